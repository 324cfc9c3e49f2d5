/*
 * Drop-down of connection types valid in a rack for one port, loaded from and saved to the master
 * racks form. LoadProperty lists the valid types and keeps a table from list position to type
 * ordinal. It selects the default type, then replaces that selection with the stored type string
 * when one exists. SaveProperty writes the displayed text only when it differs from what was
 * loaded.
 */
using System.Windows.Forms;

namespace RenleLio
{
    public class RackPortTypeComboBox : ComboBox
    {
        int m_nIndex;
        RacksForm m_Master;    // master racks form
        string LoadValue;
        RacksForm.ConnectionType m_DefaultPortType;
        /// <summary>
        /// Maps a list position to a ConnectionType ordinal; unused slots hold -1 so they never
        /// match a real type.
        /// </summary>
        int[] m_nIndexLookup;

        public RackPortTypeComboBox()
        {
            m_Master = null;
            m_nIndex = -1;
            LoadValue = "";
            m_DefaultPortType = RacksForm.ConnectionType.ctAJN;

            m_nIndexLookup = new int[11];
            
            for (int i = 0; i < 11; i++ )
                m_nIndexLookup[i] = -1;
        }

        public void SetMasterForm(RacksForm Master)
        {
            m_Master = Master;
        }

        public void SetIndex(int nIndex)
        {
            m_nIndex = nIndex;
        }

        public void SetDefaultPortType( RacksForm.ConnectionType pType )
        {
            m_DefaultPortType = pType;
        }
        

        public void LoadProperty()
        {
            for (int i = 0; i < 11; i++)
            {
                // Only valid types are listed, so positions are packed: if only ordinals 2 and 5
                // are valid, the table starts [2, 5, -1, ...].
                if (RacksForm.ConnectionValidInRack[i])
                {
                    this.Items.Add(m_Master.MatchPortTypeString((RacksForm.ConnectionType)i));
                    m_nIndexLookup[this.Items.Count - 1] = i;
                }
            }

            if (this.Items.Count > 0)
            {
                for (int i = 0; i < 11; i++)
                {
                    // With that table and a default of ordinal 5, position 1 is selected; a
                    // default type that is not listed leaves SelectedIndex at -1.
                    if (m_nIndexLookup[i] == (int)m_DefaultPortType)
                    {
                        this.SelectedIndex = i;
                    }
                }
            }
            

            // With an empty stored string the default selection stays and LoadValue is empty, so
            // the next save always writes.
            string LoadTypeConfig = m_Master.LoadPortType(m_nIndex);
            LoadValue = LoadTypeConfig;
            if (LoadTypeConfig != "")
            {
                // When the default type was not in the list, the first item stands in for it.
                if (this.SelectedIndex < 0 )
                {
                    this.SelectedIndex = 0;
                }
                // If the stored string names a type not in the list, that selection remains.
                if ((string)this.Items[this.SelectedIndex] != LoadTypeConfig)
                {
                    // The string is turned into a type and looked up through the table, not
                    // matched by position.
                    RacksForm.ConnectionType pType = m_Master.PortTypeFromString(LoadTypeConfig);
                    for (int i = 0; i < 11; i++)
                    {
                        if (m_nIndexLookup[i] == (int)pType)
                        {
                            this.SelectedIndex = i;
                        }
                    }
                }
            }
        }

        public void SaveProperty()
        {
            string PropertyValue = "";

            PropertyValue = this.Items[this.SelectedIndex].ToString();

            // Writing only on change keeps an untouched port from being saved again.
            if (PropertyValue != LoadValue)
                m_Master.SavePortType(m_nIndex, PropertyValue );
        }

        public void ForceChanged()
        {
            LoadValue = "";
        }

    }
}
