/*
 * Holds one tool component's description (id, length, upper and lower connection types, rack,
 * port, name and diameter), set once through the eight-argument constructor and read back through
 * getters. Only the dialog index can change after construction, through SetDialogIndex.
 */
namespace RenleLio
{
    public class CToolComponent
    {
        /// <summary>
        /// Leaves the numeric fields at zero and the string fields null, since none are assigned
        /// here.
        /// </summary>
        public CToolComponent()
        {

        }
        public CToolComponent(uint Id, double Length, string Upper, string Lower, string Rack, int Port, string Name, double Diameter)
        {
            m_ulId = Id;
            m_dLength = Length;
            m_ctUpper = Upper;
            m_ctLower = Lower;
            m_csRack = Rack;
            m_iPort = Port;
            m_Name = Name;
            m_dDiameter = Diameter;
        }

        private uint m_ulId;
        private double m_dLength;
        private string m_ctUpper;
        private string m_ctLower;
        private string m_csRack;
        private int m_iPort;
        private string m_Name;
        /// <summary>
        /// Neither constructor sets this, so it stays 0 until SetDialogIndex is called.
        /// </summary>
        private int m_nDialogIndex;
        private double m_dDiameter;

        public uint GetId()
        {
            return m_ulId;
        }

        public double GetLength()
        {
            return m_dLength;
        }

        public string GetUpperConnectionType()
        {
            return m_ctUpper;
        }

        public string GetLowerConnectionType()
        {
            return m_ctLower;
        }

        public string GetRack()
        {
            return m_csRack;
        }

        public int GetPort()
        {
            return m_iPort;
        }

        public string GetName()
        {
            return m_Name;
        }

        public int GetDialogIndex()
        {
            return m_nDialogIndex;
        }

        public void SetDialogIndex(int nIndex)
        {
            m_nDialogIndex = nIndex;
        }

        public double GetDiameter()
        {
            return m_dDiameter;
        }
    }
}
