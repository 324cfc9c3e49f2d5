/*
 * Lets the user map joystick axes to the letters X, Y, Z, R, U and V. For each mapped axis the
 * user sets a positive and a negative deadband and an invert flag. One letter can be picked as
 * throttle, with its own limits and deadbands. Every value is stored as a Unicode string through a
 * native registry helper. Call order matters: SetParent before SetRegEntry, SetEditorForm before
 * SetPrompts, SetAxisCount and LoadValues, and SetAxisCount before LoadValues, which fills the
 * auxiliary rows it builds. m_nChannelIndexes maps each row, a position in the channel list, to a
 * letter or -1. Ok runs ValidateAxisChannels and then SaveCurrentEntries.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using VelbetorRegEntryData;

namespace RenleLio
{
    public partial class MSUserConfigurableUserControl : UserControl
    {
        private const int NUM_JISTICK_AXIS = 4;
        /// <summary>
        /// Form that hosts this control; SetParent stores it, Ok and Cancel close it, and
        /// SetRegEntry writes the entry title into its caption.
        /// </summary>
        private System.Windows.Forms.Form m_ParentForm;
        /// <summary>
        /// Editor form that supplies prompts, the channel list, axis label strings, numeric
        /// validation and float format strings; every method that builds text or validates goes
        /// through it, so SetEditorForm has to run first.
        /// </summary>
        private RenleLio m_EditorForm;
        /// <summary>
        /// Registry entry description shared with the properties dialog: its id, location and data
        /// type address every read and write here, and its ValueInReg and MaskString fields are
        /// overwritten while values are loaded.
        /// </summary>
        private RegEntryData m_RegData;
        /// <summary>
        /// Number of fixed rows in use, set by SetAxisCount; rows at or above it are hidden, are
        /// not filled by LoadValues and are never taken as pivots in ValidateAxisChannels.
        /// </summary>
        private int m_nAxisCount;
        /// <summary>
        /// One entry per row, 16 in all, created in LoadValues: the letter index 0 to 5 (X, Y, Z,
        /// R, U, V) that the row is mapped to, or -1 for none. Rows 0 to 3 are the fixed rows;
        /// higher rows are auxiliary rows, reached through the GetIndex of their controls.
        /// </summary>
        private int[] m_nChannelIndexes;
        /// <summary>
        /// Type of each of the six letters, either the channel-X type or the throttle type;
        /// ValidateAxisChannels rebuilds it from the throttle combo, and SetAxisTypes writes it out
        /// as the &lt;Letter&gt;Type values.
        /// </summary>
        private int[] m_nChannelTypes;
        /// <summary>
        /// Copy of m_nChannelTypes taken in LoadValues right after the stored types are read and
        /// before the throttle combo is filled.
        /// </summary>
        private int[] m_nInitChannelTypes;
        /// <summary>
        /// Channel list from the editor form, indexed by row: the channel value at each position,
        /// or -1 where the position has none. Positions above 3 that hold a value become auxiliary
        /// rows, and the value is what SaveCurrentEntries writes as &lt;Letter&gt;Channel.
        /// </summary>
        private int[] m_nAxisChannelValues;
        /// <summary>
        /// Per-row starting deadbands and invert flags, 16 entries each; UpdateAxisChannelData sets
        /// them only when called with bInit, first to 15, -15 and false and then to what the
        /// registry holds for the mapped letter.
        /// </summary>
        private double[] m_dPos;
        private double[] m_dNeg;
        private bool[] m_bInvert;
        /// <summary>
        /// Throttle limits, deadbands and motion flag as LoadValues read them; saving takes its
        /// values from the text boxes and check box, not from these fields.
        /// </summary>
        private double m_dMaxThrottle;
        private double m_dMinThrottle;
        private double m_dMaxThrottleDeadBand;
        private double m_dMinThrottleDeadBand;
        private bool m_bThrottleMotion;

        /// <summary>
        /// Controls of the auxiliary rows, created by SetAxisCount as parallel arrays of length
        /// m_nAuxAxes: entry j of each array belongs to the same row, and each indexed control
        /// carries the row number it edits. They stay null when there are no auxiliary rows.
        /// </summary>
        private Label[] m_AuxAxisLabels;
        private IndexedComboBox[] m_AuxAxisComboBoxes;
        private IndexedCheckBox[] m_AuxAxisCheckBoxes;
        private IndexedTextBox[] m_AuxAxisDbMinTextBox;
        private IndexedTextBox[] m_AuxAxisDbMaxTextBox;

        /// <summary>
        /// Group box height before growing and the number of pixels added, 22 per auxiliary row;
        /// both are set only when SetAxisCount creates auxiliary rows.
        /// </summary>
        private int m_nGroupBoxStart;
        private int m_nGroupBoxGrowSize;
        /// <summary>
        /// Count of auxiliary rows; every loop over the auxiliary arrays is bounded by it, so while
        /// it is 0 the null arrays are not touched.
        /// </summary>
        private int m_nAuxAxes;


        /// <summary>
        /// Combo box that remembers which entry of m_nChannelIndexes it edits, so the shared
        /// OnIndexedChanged handler can tell the auxiliary rows apart.
        /// </summary>
        public class IndexedComboBox : System.Windows.Forms.ComboBox
        {
            private int m_nIndex;

            /// <summary>
            /// The argument is the row number, a channel-list position above 3, and it stays fixed
            /// for the life of the control.
            /// </summary>
            public IndexedComboBox(int m_Index)
            {
                m_nIndex = m_Index;
            }
            public int GetIndex()
            {
                return m_nIndex;
            }
        };
        /// <summary>
        /// Invert check box of an auxiliary row, tagged with its row number like the combo box.
        /// </summary>
        public class IndexedCheckBox : System.Windows.Forms.CheckBox
        {
            private int m_nIndex;

            public IndexedCheckBox(int m_Index)
            {
                m_nIndex = m_Index;
            }
            public int GetIndex()
            {
                return m_nIndex;
            }
        };
        /// <summary>
        /// Deadband text box of an auxiliary row, tagged with its row number; SaveAxisChannelData
        /// finds a row through the combo boxes and then reads the text box at the same array
        /// position.
        /// </summary>
        public class IndexedTextBox : System.Windows.Forms.TextBox
        {
            private int m_nIndex;

            public IndexedTextBox(int m_Index)
            {
                m_nIndex = m_Index;
            }
            public int GetIndex()
            {
                return m_nIndex;
            }
        };
        /// <summary>
        /// Builds the designer controls and the fixed-size per-row arrays. m_nChannelIndexes and
        /// m_nChannelTypes are created in LoadValues, not here, and m_nAxisChannelValues stays null
        /// until SetEditorForm, so saving and validation depend on those calls having run.
        /// </summary>
        public MSUserConfigurableUserControl()
        {
            InitializeComponent();
            m_nAxisChannelValues = null;
            // 16 matches the size of m_nChannelIndexes, so a row number can index these arrays
            // directly.
            m_dNeg = new double[16];
            m_dPos = new double[16];
            m_bInvert = new bool[16];
            m_nGroupBoxStart = 0;
            m_AuxAxisLabels = null;
            m_AuxAxisComboBoxes = null;
            m_AuxAxisCheckBoxes = null;
            m_AuxAxisDbMinTextBox = null;
            m_AuxAxisDbMaxTextBox = null;
            m_nGroupBoxGrowSize = 0;
            m_nAuxAxes = 0;
        }


//
// Ok / Cancel Button Handlers
// 
        void OnCancel(object sender, EventArgs e)
        {
            // CancelButton has CausesValidation turned off in the designer, so this runs even
            // while a text box fails validation, and it closes the form without writing anything.
            m_ParentForm.Close();
        }
        void OnOk(object sender, EventArgs e)
        {
            // Validation has to come before saving: besides rejecting repeated letters it rebuilds
            // m_nChannelTypes, which SaveCurrentEntries and SetAxisTypes write out. On failure the
            // form stays open and the offending combo carries the error icon.
            if (ValidateAxisChannels())
            {
                SaveCurrentEntries();
                m_ParentForm.Close();
            }

        }


//
// Saving Functions
// 
        private void SaveCurrentEntries()
        {
            // Letter names indexed by letter number; the registry value names are a letter plus a
            // suffix such as Channel, Invert, Type or DeadbandPos.
            string[] AxisRegValueStrings = { "X", "Y", "Z", "R", "U", "V" };
            string ValueString = "";
            UInt32 uiValueLen = 512;
            UInt32 uVelbetorId = (uint)m_RegData.VelbetorId;
            UInt32 uType = (uint)(m_RegData.RegDataType);
            string ValueName;
            IntPtr DataPos;
            UInt32 uDynamic = (UInt32)m_RegData.Dynamic;
            Double value;
            int nIndex;
            int i, j, k, l, m, n, o;

            ValueName = "MaxThrottle";

            // The text is parsed in the current culture, as it is shown in the box, and written in
            // the invariant culture, as LoadValues parses it. Example: in a culture with a comma
            // decimal separator, 12,5 is stored as 12.5.
            value = Double.Parse(MaxThrottleTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            ValueString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Byte length of the UTF-16 string with its terminator: for 12.5 it is (4 + 1) * 2 =
            // 10. The native buffer is freed straight after the write, since the helper only gets
            // a raw pointer.
            uiValueLen = (uint)((ValueString.Length + 1) * 2);
            DataPos = Marshal.StringToHGlobalUni(ValueString);
            WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
            Marshal.FreeHGlobal(DataPos);

            ValueName = "MinThrottle";


            value = Double.Parse(MinThrottleTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            ValueString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            uiValueLen = (uint)((ValueString.Length + 1) * 2);
            DataPos = Marshal.StringToHGlobalUni(ValueString);
            WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
            Marshal.FreeHGlobal(DataPos);


            ValueName = "MaxThrottleDeadband";

            value = Double.Parse(ThrottleDBMaxTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            ValueString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            uiValueLen = (uint)((ValueString.Length + 1) * 2);
            DataPos = Marshal.StringToHGlobalUni(ValueString);
            WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
            Marshal.FreeHGlobal(DataPos);

            ValueName = "MinThrottleDeadband";
            value = Double.Parse(ThrottleDBMinTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            ValueString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            uiValueLen = (uint)((ValueString.Length + 1) * 2);
            DataPos = Marshal.StringToHGlobalUni(ValueString);
            WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
            Marshal.FreeHGlobal(DataPos);


            // Stored as the text True or False; LoadValues compares the read text with True, so
            // any other stored text loads as unchecked.
            ValueName = "ThrottleMotion";
            ValueString = ThrottleUseForCNCCheckBox.Checked ? "True" : "False";
            uiValueLen = (uint)((ValueString.Length + 1) * 2);
            DataPos = Marshal.StringToHGlobalUni(ValueString);
            WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
            Marshal.FreeHGlobal(DataPos);

            // For each letter, the row mapped to it is searched and that row's channel value
            // written, or -1 when no row carries the letter. The loop does not stop at a match, so
            // the last matching row wins. Example: if row 2 holds letter 0 and
            // m_nAxisChannelValues[2] is 7, XChannel becomes 7.
            ValueName = "X";
            ValueName += "Channel";
            nIndex = -1;
            for (i = 0; i < 16; i++)
            {
                if (m_nChannelIndexes[i] == 0)
                {
                    nIndex = i;
                }
            }
            if (nIndex != -1)
            {
                ValueString = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                Marshal.FreeHGlobal(DataPos);
            }
            else
            {
                // A stored -1 reads back through FindAxisIndexFromChanel as no row at all, so the
                // letter loads unmapped.
                nIndex = -1;
                ValueString = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                Marshal.FreeHGlobal(DataPos);
            }
            // Same search for Y, letter 1; Z, R, U and V follow with letters 2 to 5.
            ValueName = "Y";
            ValueName += "Channel";
            nIndex = -1;
            for (j = 0; j < 16; j++)
            {
                if (m_nChannelIndexes[j] == 1)
                {
                    nIndex = j;
                }
            }
            if (nIndex != -1)
            {
                ValueString = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                Marshal.FreeHGlobal(DataPos);
            }
            else
            {
                nIndex = -1;
                ValueString = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                Marshal.FreeHGlobal(DataPos);
            }
            // Z is letter 2.
            ValueName = "Z";
            ValueName += "Channel";
            nIndex = -1;
            for (k = 0; k < 16; k++)
            {
                if (m_nChannelIndexes[k] == 2)
                {
                    nIndex = k;
                }
            }
            if (nIndex != -1)
            {
                ValueString = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                Marshal.FreeHGlobal(DataPos);
            }
            else
            {
                nIndex = -1;
                ValueString = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                Marshal.FreeHGlobal(DataPos);
            }
            // R is letter 3.
            ValueName = "R";
            ValueName += "Channel";
            nIndex = -1;
            for (l = 0; l < 16; l++)
            {
                if (m_nChannelIndexes[l] == 3)
                {
                    nIndex = l;
                }
            }
            if (nIndex != -1)
            {
                ValueString = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                Marshal.FreeHGlobal(DataPos);
            }
            else
            {
                nIndex = -1;
                ValueString = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                Marshal.FreeHGlobal(DataPos);
            }
            // U is letter 4.
            ValueName = "U";
            ValueName += "Channel";
            nIndex = -1;
            for (m = 0; m < 16; m++)
            {
                if (m_nChannelIndexes[m] == 4)
                {
                    nIndex = m;
                }
            }
            if (nIndex != -1)
            {
                ValueString = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                Marshal.FreeHGlobal(DataPos);
            }
            else
            {
                nIndex = -1;
                ValueString = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                Marshal.FreeHGlobal(DataPos);
            }
            // V is letter 5, the last entry of AxisRegValueStrings.
            ValueName = "V";
            ValueName += "Channel";
            nIndex = -1;
            for (n = 0; n < 16; n++)
            {
                if (m_nChannelIndexes[n] == 5)
                {
                    nIndex = n;
                }
            }
            if (nIndex != -1)
            {
                ValueString = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                Marshal.FreeHGlobal(DataPos);
            }
            else
            {
                nIndex = -1;
                ValueString = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                Marshal.FreeHGlobal(DataPos);
            }
            //
            // Write out all the sections
            // 
            for (o = 0; o < 16; o++)
            {
                // Deadbands and invert flags are written only for rows that carry a letter, under
                // that letter's names, so stored values for letters no row carries stay as they
                // were.
                if (m_nChannelIndexes[o] != -1)
                {
                    SaveAxisChannelData(o);
                }
            }
            // Runs after the row data, so if a row also carries the throttle letter, the throttle
            // invert check box is what is left stored as <Letter>Invert.
            for (int Index = 0; Index < 6; Index++)
            {
                if (m_nChannelTypes[Index] == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                {
                    ValueName = AxisRegValueStrings[Index];
                    ValueName += "Invert";
                    ValueString = ThrottleInvertCheckBox.Checked ? "True" : "False";
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    DataPos = Marshal.StringToHGlobalUni(ValueString);
                    WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, uDynamic);
                    Marshal.FreeHGlobal(DataPos);
                }
            }
            // Types go last; m_nChannelTypes was set by ValidateAxisChannels before OnOk called
            // this method.
            SetAxisTypes();
        }
        /// <summary>
        /// Writes &lt;Letter&gt;Type for all six letters as the decimal text of the type value, so
        /// a letter that stops being throttle is written back as the channel-X type; LoadValues
        /// only acts on the throttle value.
        /// </summary>
        void SetAxisTypes()
        {
            string[] AxisRegValueStrings = { "X", "Y", "Z", "R", "U", "V" };
            string ValueName;
            string ValueString = "";
            UInt32 uiValueLen = 512;
            UInt32 uVelbetorId = (uint)m_RegData.VelbetorId;
            UInt32 uType = (uint)(m_RegData.RegDataType);
            int value;
            IntPtr DataPos;
            for (int Index = 0; Index < 6; Index++)
            {
                //
                // First Write the Axis Types
                // 
                ValueName = AxisRegValueStrings[Index];
                ValueName += "Type";
                value = m_nChannelTypes[Index];
                ValueString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                DataPos = Marshal.StringToHGlobalUni(ValueString);
                WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(DataPos);

            }
        }
        /// <summary>
        /// Writes &lt;Letter&gt;DeadbandPos, &lt;Letter&gt;DeadbandNeg and &lt;Letter&gt;Invert for
        /// one row, under the letter the row is mapped to, so nIndex has to be a row whose entry in
        /// m_nChannelIndexes is not -1. Rows 0 to 3 read the fixed boxes; higher rows look for the
        /// auxiliary combo whose GetIndex equals the row and read the boxes at the same array
        /// position.
        /// </summary>
        void SaveAxisChannelData(int nIndex)
        {
            string[] AxisRegValueStrings = { "X", "Y", "Z", "R", "U", "V" };
            string ValueString = "";
            UInt32 uiValueLen = 512;
            UInt32 uVelbetorId = (uint)m_RegData.VelbetorId;
            UInt32 uType = (uint)(m_RegData.RegDataType);
            string ValueName;
            IntPtr DataPos;
            Double value;
            Double valueNeg;
            bool invert;
            int i, j, k;
            // 15 and -15 are the same defaults UpdateAxisChannelData shows when nothing is stored.
            value = 15;
            valueNeg = -15;
            invert = false;

            uiValueLen = 512;
            uVelbetorId = (uint)m_RegData.VelbetorId;
            uType = (uint)(m_RegData.RegDataType);

            // Example: row 5 mapped to letter 2 writes ZDeadbandPos.
            ValueName = AxisRegValueStrings[m_nChannelIndexes[nIndex]];
            ValueName += "DeadbandPos";
            switch (nIndex)
            {
                case 0:
                    value = Double.Parse(Axis0DBPosTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ValueString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    break;
                case 1:
                    value = Double.Parse(Axis1DBPosTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ValueString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    break;

                case 2:
                    value = Double.Parse(Axis2DBPosTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ValueString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    break;

                case 3:
                    value = Double.Parse(Axis3DBPosTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ValueString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    break;
                // Auxiliary rows keep the positive deadband in the DbMax box and the negative one
                // in the DbMin box.
                default:
                    if (m_nAuxAxes > 0)
                    {
                        for (j = 0; j < m_nAuxAxes; j++)
                        {
                            if (m_AuxAxisComboBoxes[j].GetIndex() == nIndex)
                            {
                                value = Double.Parse(m_AuxAxisDbMaxTextBox[j].Text, System.Globalization.CultureInfo.CurrentCulture);
                                ValueString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                                break;

                            }
                        }
                    }
                    break;

            }
            // Each value is written and its buffer freed before the next name is built, so only
            // one native string exists at a time.
            DataPos = Marshal.StringToHGlobalUni(ValueString);
            WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(DataPos);

            ValueName = AxisRegValueStrings[m_nChannelIndexes[nIndex]];
            ValueName += "DeadbandNeg";

            switch (nIndex)
            {
                case 0:
                    valueNeg = Double.Parse(Axis0DBNegTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ValueString = valueNeg.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    break;

                case 1:
                    valueNeg = Double.Parse(Axis1DBNegTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ValueString = valueNeg.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    break;

                case 2:
                    valueNeg = Double.Parse(Axis2DBNegTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ValueString = valueNeg.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    break;

                case 3:
                    valueNeg = Double.Parse(Axis3DBNegTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    ValueString = valueNeg.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    break;
                default:
                    if (m_nAuxAxes > 0)
                    {
                        for (k = 0; k < m_nAuxAxes; k++)
                        {
                            if (m_AuxAxisComboBoxes[k].GetIndex() == nIndex)
                            {
                                value = Double.Parse(m_AuxAxisDbMinTextBox[k].Text, System.Globalization.CultureInfo.CurrentCulture);
                                ValueString = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                                break;

                            }
                        }
                    }
                    break;
            }
            DataPos = Marshal.StringToHGlobalUni(ValueString);
            WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(DataPos);

            // Written as True or False from the row's check box, the same text form LoadValues and
            // UpdateAxisChannelData compare against.
            ValueName = AxisRegValueStrings[m_nChannelIndexes[nIndex]];
            ValueName += "Invert";
            switch (nIndex)
            {
                case 0:
                    invert = Axis0InvertCheckBox.Checked;
                    ValueString = invert ? "True" : "False";
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    break;
                case 1:
                    invert = Axis1InvertCheckBox.Checked;
                    ValueString = invert ? "True" : "False";
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    break;
                case 2:
                    invert = Axis2InvertCheckBox.Checked;
                    ValueString = invert ? "True" : "False";
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    break;
                case 3:
                    invert = Axis3InvertCheckBox.Checked;
                    ValueString = invert ? "True" : "False";
                    uiValueLen = (uint)((ValueString.Length + 1) * 2);
                    break;
                default:
                    if (m_nAuxAxes > 0)
                    {
                        for (i = 0; i < m_nAuxAxes; i++)
                        {
                            if (m_AuxAxisComboBoxes[i].GetIndex() == nIndex)
                            {
                                invert = m_AuxAxisCheckBoxes[i].Checked;
                                ValueString = invert ? "True" : "False";
                                uiValueLen = (uint)((ValueString.Length + 1) * 2);
                                break;

                            }
                        }
                    }
                    break;
            }
            DataPos = Marshal.StringToHGlobalUni(ValueString);
            WriteRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, uiValueLen, uType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(DataPos);

        }

//
// Validation Functions
// 
        bool ValidateAxisChannels()
        {
            // Checks that no two rows carry the same axis letter, and that no row carries the
            // letter chosen as throttle. Each pass takes the first mapped main row at
            // or after start_index as the pivot. It then compares every later row, main and
            // auxiliary, against that pivot and moves start_index on by one. The loop ends on the
            // first pass that finds no pivot. Pivots are only taken below m_nAxisCount, so there
            // are at most m_nAxisCount + 1 passes. Example: rows {0, 1, 1} pass the first pass
            // with X as pivot, then fail on the second, where row 1 is the pivot and row 2 is
            // marked.
            int i;

            int nPreviousIndex = -1;
            // Starts true so the loop runs at least once; each pass clears it, and taking a pivot
            // sets it again so another pass follows.
            Boolean found_duplicate = true;
            int start_index = 0;
            int k;
            int j;
            int l;
            // The message is fetched once and used for both failures: a letter repeated on a later
            // row, and a letter that is also the throttle letter.
            String DuplicateEntryString = m_EditorForm.GetPrompt("ID_DUPLICATES_TEXT", "Duplicate Value");
            while (found_duplicate)
            {
                found_duplicate = false;
                nPreviousIndex = -1;
                for (i = start_index; i < m_nChannelIndexes.Length; i++)
                {
                    // Only the later row is marked, not the pivot; a fixed row gets the icon on
                    // its own combo, an auxiliary row on the combo whose GetIndex equals i. The
                    // method returns at the first failure, so one call marks at most one combo.
                    if ((nPreviousIndex != -1) && (m_nChannelIndexes[i] == nPreviousIndex))
                    {
                        start_index = 0;
                        found_duplicate = true;
                        switch (i)
                        {
                            case 0:
                                MSUserUCProvider.SetError(Axis0ComboBox, DuplicateEntryString);
                                break;
                            case 1:
                                MSUserUCProvider.SetError(Axis1ComboBox, DuplicateEntryString);
                                break;
                            case 2:
                                MSUserUCProvider.SetError(Axis2ComboBox, DuplicateEntryString);
                                break;
                            case 3:
                                MSUserUCProvider.SetError(Axis3ComboBox, DuplicateEntryString);
                                break;
                            default:
                                for (k = 0; k < m_nAuxAxes; k++)
                                {
                                    if (m_AuxAxisComboBoxes[k].GetIndex() == i)
                                    {
                                        MSUserUCProvider.SetError(m_AuxAxisComboBoxes[k], DuplicateEntryString);
                                        break;
                                    }
                                }
                                break;
                        }
                        return false;
                    }
                    else if (((ThrottleComboBox.SelectedIndex > 0) &&
                        (m_nChannelIndexes[i] == ThrottleComboBox.SelectedIndex - 1)))
                    {
                        // Reached when row i, the pivot included, holds the throttle letter
                        // (throttle combo index minus one).
                        start_index = 0;
                        found_duplicate = true;
                        switch (i)
                        {
                            case 0:
                                MSUserUCProvider.SetError(Axis0ComboBox, DuplicateEntryString);
                                break;
                            case 1:
                                MSUserUCProvider.SetError(Axis1ComboBox, DuplicateEntryString);
                                break;
                            case 2:
                                MSUserUCProvider.SetError(Axis2ComboBox, DuplicateEntryString);
                                break;
                            case 3:
                                MSUserUCProvider.SetError(Axis3ComboBox, DuplicateEntryString);
                                break;
                            default:
                                for (j = 0; j < m_nAuxAxes; j++)
                                {
                                    if (m_AuxAxisComboBoxes[j].GetIndex() == i)
                                    {
                                        MSUserUCProvider.SetError(m_AuxAxisComboBoxes[j], DuplicateEntryString);
                                        break;
                                    }
                                }
                                break;
                        }
                        return false;
                    }
                    else if ((m_nChannelIndexes[i] != -1) && (nPreviousIndex == -1) && (i < m_nAxisCount))
                    {
                        nPreviousIndex = m_nChannelIndexes[i];
                        found_duplicate = true;
                        start_index++;
                    }

                }
            }
            // Reached only when nothing was marked: every letter goes back to the channel-X type,
            // and the throttle combo's letter, if any, gets the throttle type. With None selected,
            // index 0, no letter is throttle. Example: throttle combo at index 4 makes
            // m_nChannelTypes[3], letter R, the throttle.
            for (l = 0; l < 6; l++)
            {
                m_nChannelTypes[l] = (int)Axis.VELBETOR_CMM_CHANNEL_X;
            }
            if (ThrottleComboBox.SelectedIndex > 0)
            {
                m_nChannelTypes[ThrottleComboBox.SelectedIndex - 1] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
            }
            return true;
        }
        /// <summary>
        /// Shared Validating handler of every deadband box, fixed and auxiliary. It checks all
        /// fixed rows below m_nAxisCount and all auxiliary rows, not just the sender, and cancels
        /// the focus change if any enabled box fails, so focus cannot leave the box while any row
        /// holds a bad value.
        /// </summary>
        void OnValidateDeadband(object sender, CancelEventArgs e)
        {
            int i;

            for (i = 0; i < m_nAxisCount; i++)
            {
                if (!ValidAxisDeadbandPos(i))
                {
                    e.Cancel = true;
                }
                if (!ValidAxisDeadbandNeg(i))
                {
                    e.Cancel = true;
                }
            }
            // Auxiliary rows are checked after the fixed ones; each check selects the failing
            // box's text on its own.
            if (!ValidAuxAxisDeadbandPos())
            {
                e.Cancel = true;
            }
            if (!ValidAuxAxisDeadbandNeg())
            {
                e.Cancel = true;
            }

        }
        /// <summary>
        /// Checks the four throttle boxes in turn against one entry description and stops at the
        /// first failure, selecting that box's text and cancelling the focus change; boxes after it
        /// are not checked in that call.
        /// </summary>
        void OnThrottleValidate(object sender, CancelEventArgs e)
        {
            RegEntryData entry = new RegEntryData();

            // Throttle values are floats with one decimal between 0 and 100.
            entry.NumDecimals = 1;
            entry.MinValue = 0.0.ToString(System.Globalization.CultureInfo.InvariantCulture);
            entry.MaxValue = 100.0.ToString(System.Globalization.CultureInfo.InvariantCulture);
            entry.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            if (!m_EditorForm.NumericValidate(ThrottleDBMinTextBox, entry, MSUserUCProvider))
            {
                ThrottleDBMinTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
            if (!m_EditorForm.NumericValidate(ThrottleDBMaxTextBox, entry, MSUserUCProvider))
            {
                ThrottleDBMaxTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
            if (!m_EditorForm.NumericValidate(MinThrottleTextBox, entry, MSUserUCProvider))
            {
                MinThrottleTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
            if (!m_EditorForm.NumericValidate(MaxThrottleTextBox, entry, MSUserUCProvider))
            {
                MaxThrottleTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// Checks each enabled auxiliary positive-deadband box; a disabled box belongs to a row
        /// with no letter and is skipped, which matches SaveCurrentEntries writing only mapped
        /// rows.
        /// </summary>
        bool ValidAuxAxisDeadbandPos()
        {
            RegEntryData entry = new RegEntryData();
            int i;

            // Deadbands accept -100 to 100 with one decimal, wider than the throttle range, since
            // the negative side is kept as a negative number such as the default -15.
            entry.NumDecimals = 1;
            entry.MinValue = (-100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            entry.MaxValue = (100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            entry.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            for (i = 0; i < m_nAuxAxes; i++)
            {
                if (m_AuxAxisDbMaxTextBox[i].Enabled)
                {
                    if (!m_EditorForm.NumericValidate(m_AuxAxisDbMaxTextBox[i], entry, MSUserUCProvider))
                    {
                        m_AuxAxisDbMaxTextBox[i].SelectAll();
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Same as the positive check but for the DbMin boxes, which hold the negative deadband.
        /// </summary>
        bool ValidAuxAxisDeadbandNeg()
        {
            RegEntryData entry = new RegEntryData();
            int i;

            entry.NumDecimals = 1;
            entry.MinValue = (-100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            entry.MaxValue = (100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            entry.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            for (i = 0; i < m_nAuxAxes; i++)
            {
                if (m_AuxAxisDbMinTextBox[i].Enabled)
                {
                    if (!m_EditorForm.NumericValidate(m_AuxAxisDbMinTextBox[i], entry, MSUserUCProvider))
                    {
                        m_AuxAxisDbMinTextBox[i].SelectAll();
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Range check for the positive deadband of one fixed row, 0 to 3; a disabled box, or any
        /// other row number, passes.
        /// </summary>
        bool ValidAxisDeadbandPos(int nAxis)
        {
            RegEntryData entry = new RegEntryData();

            entry.NumDecimals = 1;
            entry.MinValue = (-100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            entry.MaxValue = (100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            entry.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            switch (nAxis)
            {
                case 0:
                    if (Axis0DBPosTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis0DBPosTextBox, entry, MSUserUCProvider))
                        {
                            Axis0DBPosTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;

                case 1:
                    if (Axis1DBPosTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis1DBPosTextBox, entry, MSUserUCProvider))
                        {
                            Axis1DBPosTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;

                case 2:
                    if (Axis2DBPosTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis2DBPosTextBox, entry, MSUserUCProvider))
                        {
                            Axis2DBPosTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;

                case 3:
                    if (Axis3DBPosTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis3DBPosTextBox, entry, MSUserUCProvider))
                        {
                            Axis3DBPosTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;

            }
            return true;
        }
        /// <summary>
        /// Same check for the negative deadband box of one fixed row.
        /// </summary>
        bool ValidAxisDeadbandNeg(int nAxis)
        {
            RegEntryData entry = new RegEntryData();

            entry.NumDecimals = 1;
            entry.MinValue = (-100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            entry.MaxValue = (100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            entry.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            switch (nAxis)
            {
                case 0:
                    if (Axis0DBNegTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis0DBNegTextBox, entry, MSUserUCProvider))
                        {
                            Axis0DBNegTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;

                case 1:
                    if (Axis1DBNegTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis1DBNegTextBox, entry, MSUserUCProvider))
                        {
                            Axis1DBNegTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;

                case 2:
                    if (Axis2DBNegTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis2DBNegTextBox, entry, MSUserUCProvider))
                        {
                            Axis2DBNegTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;

                case 3:
                    if (Axis3DBNegTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis3DBNegTextBox, entry, MSUserUCProvider))
                        {
                            Axis3DBNegTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;

            }
            return true;
        }
//
// Control Changed Handlers
// 
        void OnIndex0Changed(object sender, EventArgs e)
        {
            // SelectedIndex -1 means nothing is selected and is ignored. Item 0 is None, so the
            // letter is the index minus one: None gives -1, X gives 0, V gives 6 - 1 = 5.
            // UpdateAxisChannelData then loads the new letter's stored values into the row, or
            // disables it; bInit false leaves the starting values alone.
            if (Axis0ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[0] = Axis0ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(0, false);
            }
            // Clear removes every error the provider shows, so changing a marked combo also clears
            // marks on other controls.
            if (MSUserUCProvider.GetError(Axis0ComboBox) != null)
            {
                MSUserUCProvider.Clear();
            }

        }
        /// <summary>
        /// Same handling as row 0, for the y row.
        /// </summary>
        void OnIndex1Changed(object sender, EventArgs e)
        {
            if (Axis1ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[1] = Axis1ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(1, false);
            }
            if (MSUserUCProvider.GetError(Axis1ComboBox) != null)
            {
                MSUserUCProvider.Clear();
            }
        }
        /// <summary>
        /// Same handling for the z row, row 2.
        /// </summary>
        void OnIndex2Changed(object sender, EventArgs e)
        {
            if (Axis2ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[2] = Axis2ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(2, false);
            }
            if (MSUserUCProvider.GetError(Axis2ComboBox) != null)
            {
                MSUserUCProvider.Clear();
            }
        }
        /// <summary>
        /// Same handling for the r row, row 3, the last fixed row.
        /// </summary>
        void OnIndex3Changed(object sender, EventArgs e)
        {
            if (Axis3ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[3] = Axis3ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(3, false);
            }
            if (MSUserUCProvider.GetError(Axis3ComboBox) != null)
            {
                MSUserUCProvider.Clear();
            }
        }
        /// <summary>
        /// Handler of the auxiliary combos, attached in SetAxisCount; the row comes from the
        /// combo's GetIndex instead of a fixed number, and the letter mapping is the same as for
        /// the fixed rows.
        /// </summary>
        void OnIndexedChanged(object sender, EventArgs e)
        {
            IndexedComboBox control;
            control = (IndexedComboBox)sender;
            int index = control.GetIndex();
            if (control.SelectedIndex >= 0)
            {
                m_nChannelIndexes[index] = control.SelectedIndex - 1;
                UpdateAxisChannelData(control.GetIndex(), false);
            }
            if (MSUserUCProvider.GetError(control) != null)
            {
                MSUserUCProvider.Clear();
            }
        }
        void OnThrottleChanged(object sender, EventArgs e)
        {
            string[] AxisRegValueStrings = { "X", "Y", "Z", "R", "U", "V" };
            string ValueName;
            UInt32 uiValueLen = 512;
            bool invert = false;
            UInt32 uVelbetorId = (uint)m_RegData.VelbetorId;
            UInt32 uType = (uint)(m_RegData.RegDataType);
            IntPtr DataPos;
            int i;

            // Index 0, None, changes nothing here; ValidateAxisChannels drops the throttle type on
            // Ok in that case. Otherwise any letter holding the throttle type goes back to channel
            // X, so at most one letter is throttle, and the check box shows the new letter's
            // stored <Letter>Invert, unchecked if none is stored.
            if (ThrottleComboBox.SelectedIndex > 0)
            {
                DataPos = Marshal.AllocHGlobal(1024);

                for (i = 0; i < 6; i++)
                {
                    if (m_nChannelTypes[i] == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[i] = (int)Axis.VELBETOR_CMM_CHANNEL_X;
                    }
                }
                m_nChannelTypes[ThrottleComboBox.SelectedIndex - 1] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                ValueName = AxisRegValueStrings[ThrottleComboBox.SelectedIndex - 1];
                ValueName += "Invert";
                // A read result of 1 with more than 2 bytes, more than a lone UTF-16 terminator,
                // counts as a stored value.
                if ((ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1) && (uiValueLen > 2))
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);
                    invert = (Marshal.PtrToStringUni(DataPos) == "True");
                }
                ThrottleInvertCheckBox.Checked = invert;
                Marshal.FreeHGlobal(DataPos);

            }
        }
        /// <summary>
        /// Opens a modal dialog for the entry's common joystick settings, set up in the same order
        /// this control needs: parent, editor form, prompts, registry entry, then loading. It works
        /// on the same m_RegData object as this control.
        /// </summary>
        void OnProperties(object sender, EventArgs e)
        {
            PropertiesControlForm PropertiesForm = new PropertiesControlForm();
            CommonJoystickProperties MSJoyUserProperties = new CommonJoystickProperties();

            MSJoyUserProperties.SetParent(PropertiesForm);
            MSJoyUserProperties.SetVelbetorForm(m_EditorForm);
            MSJoyUserProperties.SetPrompts();
            MSJoyUserProperties.SetRegEntry(m_RegData);
            MSJoyUserProperties.LoadValues();
            PropertiesForm.Controls.Add(MSJoyUserProperties);            
            PropertiesForm.ShowDialog();
        }
//
// Reading Functions from Registry
// 
         public void LoadValues()
        {
            int i;
            int j;
            int k;
            int l;
            int nIndex;
            bool invert = false;
            int value;
            string[] AxisRegValueStrings = { "X", "Y", "Z", "R", "U", "V" };
            string ValueName;
            uint uiValueLen = 512;
            uint uVelbetorId = (uint)m_RegData.VelbetorId;
            uint uType = (uint)(m_RegData.RegDataType);
            // One 1024-byte buffer serves every read in this method and is freed at the end; the
            // row and type arrays are created anew here, so any earlier mapping is dropped.
            IntPtr DataPos = Marshal.AllocHGlobal(1024);
            m_nChannelIndexes = new int[16];
            m_nChannelTypes = new int[6];
            m_nInitChannelTypes = new int[6];

            // Starting state: every letter has the channel-X type and every row is unmapped.
            for (i = 0; i < 6; i++)
            {
                m_nChannelTypes[i] = (int)Axis.VELBETOR_CMM_CHANNEL_X;
            }
            for (i = 0; i < 16; i++)
            {
                m_nChannelIndexes[i] = -1;
            }
            // Used when a value is missing: throttle maximum 100 and minimum 1; the two throttle
            // deadbands read further down default to 0.
            Double dMaxDB = 100.0;
            Double dMinDB = 1.0;
            bool bThrottleMotion = false;
            uVelbetorId = (uint)m_RegData.VelbetorId;
            uType = (uint)(m_RegData.RegDataType);

            RegEntryData DataBlock = new RegEntryData();
            m_RegData.MaskString = "#999.0";
            ValueName = "MaxThrottle";
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                // A successful read with more than 2 bytes means a value is stored; stored numbers
                // are parsed in the invariant culture, the form SaveCurrentEntries writes.
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    dMaxDB = Double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            ValueName = "MinThrottle";
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    dMinDB = Double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            DataBlock.NumDecimals = 1;
            DataBlock.MinValue = 0.0.ToString(System.Globalization.CultureInfo.InvariantCulture);
            DataBlock.MaxValue = 100.0.ToString(System.Globalization.CultureInfo.InvariantCulture);
            DataBlock.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            // Display text uses the current culture and a format from the editor form for a
            // one-decimal float between 0 and 100, which is why saving parses the boxes in the
            // current culture.
            MaxThrottleTextBox.Text = dMaxDB.ToString(m_EditorForm.FloatFormatString(DataBlock, dMaxDB), System.Globalization.CultureInfo.CurrentCulture);
            DataBlock.NumDecimals = 1;
            DataBlock.MinValue = 0.0.ToString(System.Globalization.CultureInfo.InvariantCulture);
            DataBlock.MaxValue = 100.0.ToString(System.Globalization.CultureInfo.InvariantCulture);
            DataBlock.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            MinThrottleTextBox.Text = dMinDB.ToString(m_EditorForm.FloatFormatString(DataBlock, dMinDB), System.Globalization.CultureInfo.CurrentCulture);
            // The loaded limits are kept before the locals are reused for the throttle deadbands.
            m_dMaxThrottle = dMaxDB;
            m_dMinThrottle = dMinDB;
            dMaxDB = 0;
            dMinDB = 0;

            // MaxDb
            ValueName = "MaxThrottleDeadband";
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);


                    dMaxDB = Double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            // Min 
            ValueName = "MinThrottleDeadband";
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    dMinDB = Double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            DataBlock.NumDecimals = 1;
            DataBlock.MinValue = 0.0.ToString(System.Globalization.CultureInfo.InvariantCulture);
            DataBlock.MaxValue = 100.0.ToString(System.Globalization.CultureInfo.InvariantCulture);
            DataBlock.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            ThrottleDBMaxTextBox.Text = dMaxDB.ToString(m_EditorForm.FloatFormatString(DataBlock, dMaxDB), System.Globalization.CultureInfo.CurrentCulture);
            DataBlock.NumDecimals = 1;
            DataBlock.MinValue = 0.0.ToString(System.Globalization.CultureInfo.InvariantCulture);
            DataBlock.MaxValue = 100.0.ToString(System.Globalization.CultureInfo.InvariantCulture);
            DataBlock.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            ThrottleDBMinTextBox.Text = dMinDB.ToString(m_EditorForm.FloatFormatString(DataBlock, dMinDB), System.Globalization.CultureInfo.CurrentCulture);
            // ThrottleMotion is stored as True or False; any other text loads as unchecked.
            ValueName = "ThrottleMotion";
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    bThrottleMotion = (Marshal.PtrToStringUni(DataPos) == "True");
                }
            }
            ThrottleUseForCNCCheckBox.Checked = bThrottleMotion;
            m_dMaxThrottleDeadBand = dMaxDB;
            m_dMinThrottleDeadBand = dMinDB;
            m_bThrottleMotion = bThrottleMotion;
            // Each <Letter>Channel holds a channel value; FindAxisIndexFromChanel turns it into
            // the row at that position, and that row gets the letter. Example: YChannel 5 with 5
            // at position 1 of the channel list maps row 1 to Y. A missing value, -1 or a channel
            // not in the list leaves rows unmapped; if two letters name the same channel, the
            // later letter wins.
            ValueName = "X";
            ValueName += "Channel";
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    value = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    nIndex = FindAxisIndexFromChanel(value);
                    if (nIndex >= 0)
                    {
                        m_nChannelIndexes[nIndex] = 0;
                    }
                }
            }
            ValueName = "Y";
            ValueName += "Channel";
            nIndex = -1;
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    value = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    nIndex = FindAxisIndexFromChanel(value);
                    if (nIndex >= 0)
                    {
                        m_nChannelIndexes[nIndex] = 1;
                    }
                }
            }
            ValueName = "Z";
            ValueName += "Channel";
            nIndex = -1;
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    value = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    nIndex = FindAxisIndexFromChanel(value);
                    if (nIndex >= 0)
                    {
                        m_nChannelIndexes[nIndex] = 2;
                    }
                }
            }
            ValueName = "R";
            ValueName += "Channel";
            nIndex = -1;
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    value = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    nIndex = FindAxisIndexFromChanel(value);
                    if (nIndex >= 0)
                    {
                        m_nChannelIndexes[nIndex] = 3;
                    }
                }
            }
            ValueName = "U";
            ValueName += "Channel";
            nIndex = -1;
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    value = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    nIndex = FindAxisIndexFromChanel(value);
                    if (nIndex >= 0)
                    {
                        m_nChannelIndexes[nIndex] = 4;
                    }
                }
            }
            ValueName = "V";
            ValueName += "Channel";
            nIndex = -1;
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    value = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    nIndex = FindAxisIndexFromChanel(value);
                    if (nIndex >= 0)
                    {
                        m_nChannelIndexes[nIndex] = 5;
                    }
                }
            }
            //
            // Fill in the Combo Boxes
            // 
            for (i = 0; i < m_nAxisCount; i++)
            {
                ComboBox control;
                switch (i)
                {
                    case 0:
                        control = Axis0ComboBox;
                        break;
                    case 1:
                        control = Axis1ComboBox;
                        break;
                    case 2:
                        control = Axis2ComboBox;
                        break;
                    case 3:
                        control = Axis3ComboBox;
                        break;
                    default:
                        control = null;
                        break;

                }
                // Only rows 0 to 3 have fixed combos; higher rows are filled in the auxiliary loop
                // below. The item order None, X to V makes the selected index the letter plus one.
                if (control != null)
                {
                    control.Items.Add(m_EditorForm.GetPrompt("ID_NONE_TEXT", "None"));
                    control.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_1", "X"));
                    control.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_2", "Y"));
                    control.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_3", "Z"));
                    control.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_4", "R"));
                    control.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_5", "U"));
                    control.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_6", "V"));
                    // Setting SelectedIndex raises SelectedIndexChanged, so OnIndex0Changed and
                    // its siblings run first with bInit false; the explicit call after the switch
                    // then records the starting values with bInit true.
                    switch (m_nChannelIndexes[i])
                    {
                        case 0:
                            control.SelectedIndex = 1;
                            break;
                        case 1:
                            control.SelectedIndex = 2;
                            break;
                        case 2:
                            control.SelectedIndex = 3;
                            break;
                        case 3:
                            control.SelectedIndex = 4;
                            break;
                        case 4:
                            control.SelectedIndex = 5;
                            break;
                        case 5:
                            control.SelectedIndex = 6;
                            break;
                        default:
                            control.SelectedIndex = 0;
                            break;

                    }
                    UpdateAxisChannelData(i, true);
                }
            }
            // The auxiliary combos exist only if SetAxisCount created them; they are filled the
            // same way, using the row number each combo carries.
            if (m_nAuxAxes > 0)
            {
                for (j = 0; j < m_nAuxAxes; j++)
                {
                    if (m_AuxAxisComboBoxes[j] != null)
                    {
                        m_AuxAxisComboBoxes[j].Items.Add(m_EditorForm.GetPrompt("ID_NONE_TEXT", "None"));
                        m_AuxAxisComboBoxes[j].Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_1", "X"));
                        m_AuxAxisComboBoxes[j].Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_2", "Y"));
                        m_AuxAxisComboBoxes[j].Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_3", "Z"));
                        m_AuxAxisComboBoxes[j].Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_4", "R"));
                        m_AuxAxisComboBoxes[j].Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_5", "U"));
                        m_AuxAxisComboBoxes[j].Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_6", "V"));
                        switch (m_nChannelIndexes[m_AuxAxisComboBoxes[j].GetIndex()])
                        {
                            case 0:
                                m_AuxAxisComboBoxes[j].SelectedIndex = 1;
                                break;
                            case 1:
                                m_AuxAxisComboBoxes[j].SelectedIndex = 2;
                                break;
                            case 2:
                                m_AuxAxisComboBoxes[j].SelectedIndex = 3;
                                break;
                            case 3:
                                m_AuxAxisComboBoxes[j].SelectedIndex = 4;
                                break;
                            case 4:
                                m_AuxAxisComboBoxes[j].SelectedIndex = 5;
                                break;
                            case 5:
                                m_AuxAxisComboBoxes[j].SelectedIndex = 6;
                                break;
                            default:
                                m_AuxAxisComboBoxes[j].SelectedIndex = 0;
                                break;

                        }
                        UpdateAxisChannelData(m_AuxAxisComboBoxes[j].GetIndex(), true);
                    }
                }
            }
            // Of the stored types only the throttle value matters; any other stored number leaves
            // the letter as channel X.
            ValueName = "X";
            ValueName += "Type";
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    value = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (value == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[0] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                    }
                }
            }
            ValueName = "Y";
            ValueName += "Type";
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    value = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (value == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[1] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                    }
                }
            }
            ValueName = "Z";
            ValueName += "Type";
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    value = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (value == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[2] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                    }
                }
            }
            ValueName = "R";
            ValueName += "Type";
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    value = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (value == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[3] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                    }
                }
            }
            ValueName = "U";
            ValueName += "Type";
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    value = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (value == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[4] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                    }
                }
            }
            ValueName = "V";
            ValueName += "Type";
            if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
            {
                if (uiValueLen > 2)
                {
                    // Data is there.
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);

                    value = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (value == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[5] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                    }
                }
            }
            for (k = 0; k < 6; k++)
            {
                m_nInitChannelTypes[k] = m_nChannelTypes[k];
            }
            // Adding items leaves the throttle combo unselected; selecting index 0 picks None,
            // which OnThrottleChanged ignores.
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("ID_NONE_TEXT", "None"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_1", "X"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_2", "Y"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_3", "Z"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_4", "R"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_5", "U"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_6", "V"));
            ThrottleComboBox.SelectedIndex = 0;
            //
            // Set the initial Throttle State
            // 
            for (l = 0; l < 6; l++)
            {
                // Selecting a throttle letter's item fires OnThrottleChanged, which turns every
                // other throttle letter back into channel X and loads the invert flag, so only the
                // first stored throttle letter survives. The code here reads the same flag again
                // and records it in m_bInvert. Example: ZType stored as throttle selects item 3.
                m_bInvert[l] = false;
                if (m_nChannelTypes[l] == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                {
                    ThrottleComboBox.SelectedIndex = l + 1;
                    ValueName = AxisRegValueStrings[l];
                    ValueName += "Invert";
                    if ((ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1) && (uiValueLen > 2))
                    {
                        m_RegData.ValueInReg = Marshal.PtrToStringUni(DataPos);
                        invert = (Marshal.PtrToStringUni(DataPos) == "True");
                        m_bInvert[l] = invert;
                    }
                    ThrottleInvertCheckBox.Checked = invert;
                }
            }
            Marshal.FreeHGlobal(DataPos);
        }

        /// <summary>
        /// Shows the stored deadbands and invert flag of the letter mapped to row nIndex in that
        /// row's controls and enables them, or disables the controls when the row has no letter.
        /// Values missing from the registry show as 15, -15 and unchecked. With bInit the shown
        /// values also become the row's starting values.
        /// </summary>
        private void UpdateAxisChannelData(int nIndex, bool bInit) 
        {
            string[] AxisRegValueStrings = { "X", "Y", "Z", "R", "U", "V" };
            string ValueName;
            uint uiValueLen = 512;
            uint uVelbetorId = (uint)m_RegData.VelbetorId;
            uint uType = (uint)(m_RegData.RegDataType);
            int j;
            int k;

            // Defaults are recorded first, so an unmapped row still gets 15, -15 and false as its
            // starting values.
            if (bInit)                                  // Init so set default Values
            {
                // Init the Values
                m_dPos[nIndex] = 15;
                m_dNeg[nIndex] = -15;
                m_bInvert[nIndex] = false;
            }
            if (m_nChannelIndexes[nIndex] != -1)
            {
                string DeadbandPosStr;
                string DeadbandNegStr;
                Double DeadbandPos = 15.0;
                Double DeadbandNeg = -15.0;
                bool invert;
                IntPtr DataPos;
                RegEntryData DataBlock = new RegEntryData();

                DeadbandPosStr = "";
                DeadbandNegStr = "";
                DeadbandPos = 15.0;
                DeadbandNeg = -15.0;
                invert = false;
                DataPos = Marshal.AllocHGlobal(1024);

                // Reset before reading, since ReadRegistry writes the stored length back through
                // its ref argument.
                uiValueLen = 512;
                DataBlock.NumDecimals = 1;
                DataBlock.MinValue = (-100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
                DataBlock.MaxValue = 100.0.ToString(System.Globalization.CultureInfo.InvariantCulture);
                DataBlock.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;

                m_RegData.MaskString = "#999.0";
                uVelbetorId = (uint)m_RegData.VelbetorId;
                uType = (uint)(m_RegData.RegDataType);

                // Names come from the letter, not the row, so moving a letter to another row
                // brings its stored values along. Example: row 1 mapped to R reads RDeadbandPos
                // and RDeadbandNeg.
                ValueName = AxisRegValueStrings[m_nChannelIndexes[nIndex]];
                ValueName += "DeadbandPos";
                if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
                {
                    if (uiValueLen > 2)
                    {
                        // Data is there.
                        DeadbandPosStr = Marshal.PtrToStringUni(DataPos);

                        DeadbandPos = Double.Parse(DeadbandPosStr, System.Globalization.CultureInfo.InvariantCulture);

                    }
                }
                ValueName = AxisRegValueStrings[m_nChannelIndexes[nIndex]];
                ValueName += "DeadbandNeg";
                if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
                {
                    if (uiValueLen > 2)
                    {
                        // Data is there.
                        DeadbandNegStr = Marshal.PtrToStringUni(DataPos);

                        DeadbandNeg = Double.Parse(DeadbandNegStr, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                ValueName = AxisRegValueStrings[m_nChannelIndexes[nIndex]];
                ValueName += "Invert";
                if (ReadRegistry(uVelbetorId, m_RegData.RegLocation, ValueName, DataPos, ref uiValueLen, uType) == 1)
                {
                    if (uiValueLen > 2)
                    {
                        // Data is there.
                        invert = (Marshal.PtrToStringUni(DataPos) == "True");
                    }
                }

                // Text is written in the current culture, matching the current-culture parse in
                // SaveAxisChannelData and the -100 to 100 range the validators use.
                switch (nIndex)
                {
                    case 0:
                        Axis0DBNegTextBox.Enabled = true;
                        Axis0DBPosTextBox.Enabled = true;
                        Axis0InvertCheckBox.Enabled = true;
                        Axis0InvertCheckBox.Checked = invert;
                        Axis0DBPosTextBox.Text = DeadbandPos.ToString(m_EditorForm.FloatFormatString(DataBlock, DeadbandPos), System.Globalization.CultureInfo.CurrentCulture);
                        Axis0DBNegTextBox.Text = DeadbandNeg.ToString(m_EditorForm.FloatFormatString(DataBlock, DeadbandNeg), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    case 1:
                        Axis1DBNegTextBox.Enabled = true;
                        Axis1DBPosTextBox.Enabled = true;
                        Axis1InvertCheckBox.Enabled = true;
                        Axis1InvertCheckBox.Checked = invert;
                        Axis1DBPosTextBox.Text = DeadbandPos.ToString(m_EditorForm.FloatFormatString(DataBlock, DeadbandPos), System.Globalization.CultureInfo.CurrentCulture);
                        Axis1DBNegTextBox.Text = DeadbandNeg.ToString(m_EditorForm.FloatFormatString(DataBlock, DeadbandNeg), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    case 2:
                        Axis2DBNegTextBox.Enabled = true;
                        Axis2DBPosTextBox.Enabled = true;
                        Axis2InvertCheckBox.Enabled = true;
                        Axis2InvertCheckBox.Checked = invert;
                        Axis2DBPosTextBox.Text = DeadbandPos.ToString(m_EditorForm.FloatFormatString(DataBlock, DeadbandPos), System.Globalization.CultureInfo.CurrentCulture);
                        Axis2DBNegTextBox.Text = DeadbandNeg.ToString(m_EditorForm.FloatFormatString(DataBlock, DeadbandNeg), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    case 3:
                        Axis3DBNegTextBox.Enabled = true;
                        Axis3DBPosTextBox.Enabled = true;
                        Axis3InvertCheckBox.Enabled = true;
                        Axis3InvertCheckBox.Checked = invert;
                        Axis3DBPosTextBox.Text = DeadbandPos.ToString(m_EditorForm.FloatFormatString(DataBlock, DeadbandPos), System.Globalization.CultureInfo.CurrentCulture);
                        Axis3DBNegTextBox.Text = DeadbandNeg.ToString(m_EditorForm.FloatFormatString(DataBlock, DeadbandNeg), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    // For an auxiliary row the positive value goes to the DbMax box and the
                    // negative one to the DbMin box; if no auxiliary combo carries the row,
                    // nothing changes.
                    default:
                        for (j = 0; j < m_nAuxAxes; j++)
                        {
                            if (m_AuxAxisComboBoxes[j].GetIndex() == nIndex)
                            {

                                m_AuxAxisDbMinTextBox[j].Enabled = true;
                                m_AuxAxisDbMaxTextBox[j].Enabled = true;
                                m_AuxAxisCheckBoxes[j].Enabled = true;
                                m_AuxAxisCheckBoxes[j].Checked = invert;
                                m_AuxAxisDbMaxTextBox[j].Text = DeadbandPos.ToString(m_EditorForm.FloatFormatString(DataBlock, DeadbandPos), System.Globalization.CultureInfo.CurrentCulture);
                                m_AuxAxisDbMinTextBox[j].Text = DeadbandNeg.ToString(m_EditorForm.FloatFormatString(DataBlock, DeadbandNeg), System.Globalization.CultureInfo.CurrentCulture);
                                break;
                            }
                        }
                        break;

                }
                // Starting values record what was shown, defaults included when nothing was
                // stored.
                if (bInit)
                {
                    // Init the Values
                    m_dPos[nIndex] = DeadbandPos;
                    m_dNeg[nIndex] = DeadbandNeg;
                    m_bInvert[nIndex] = invert;
                }
                Marshal.FreeHGlobal(DataPos);
            }
            else
            {
                // Disabled boxes keep their last text; the validators skip them and
                // SaveCurrentEntries does not write unmapped rows.
                switch (nIndex)
                {
                    case 0:
                        Axis0DBNegTextBox.Enabled = false;
                        Axis0DBPosTextBox.Enabled = false;
                        Axis0InvertCheckBox.Enabled = false;
                        break;
                    case 1:
                        Axis1DBNegTextBox.Enabled = false;
                        Axis1DBPosTextBox.Enabled = false;
                        Axis1InvertCheckBox.Enabled = false;
                        break;
                    case 2:
                        Axis2DBNegTextBox.Enabled = false;
                        Axis2DBPosTextBox.Enabled = false;
                        Axis2InvertCheckBox.Enabled = false;
                        break;
                    case 3:
                        Axis3DBNegTextBox.Enabled = false;
                        Axis3DBPosTextBox.Enabled = false;
                        Axis3InvertCheckBox.Enabled = false;
                        break;
                    default:
                        for (k = 0; k < m_nAuxAxes; k++)
                        {
                            if (m_AuxAxisComboBoxes[k].GetIndex() == nIndex)
                            {

                                m_AuxAxisDbMinTextBox[k].Enabled = false;
                                m_AuxAxisDbMaxTextBox[k].Enabled = false;
                                m_AuxAxisCheckBoxes[k].Enabled = false;
                                break;
                            }
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// Hides the fixed rows at or above nAxis, then builds one auxiliary row per channel-list
        /// position above 3 that holds a channel, growing the control downward. It reads
        /// m_nAxisChannelValues and the editor form's axis strings, so SetEditorForm has to run
        /// first, and it must come before LoadValues, which fills the auxiliary combos.
        /// </summary>
        public void SetAxisCount(int nAxis)
        {
            int i;
            int j;
            int Offset;
            int l;

            m_nAxisCount = nAxis;
            // A count of 1 keeps only the x row, 2 keeps x and y, 3 hides only the r row, and 4
            // keeps all four; any other count hides nothing.
            switch(m_nAxisCount)
            {
                
                case 1:
                    yAxisLabel.Enabled = false;
                    yAxisLabel.Visible = false;
                    Axis1ComboBox.Enabled = false;
                    Axis1ComboBox.Visible = false;
                    Axis1DBNegTextBox.Enabled = false;
                    Axis1DBNegTextBox.Visible = false;
                    Axis1DBPosTextBox.Enabled = false;
                    Axis1DBPosTextBox.Visible = false;
                    Axis1InvertCheckBox.Enabled = false;
                    Axis1InvertCheckBox.Visible = false;

                    zAxisLabel.Enabled = false;
                    zAxisLabel.Visible = false;
                    Axis2ComboBox.Enabled = false;
                    Axis2ComboBox.Visible = false;
                    Axis2DBNegTextBox.Enabled = false;
                    Axis2DBNegTextBox.Visible = false;
                    Axis2DBPosTextBox.Enabled = false;
                    Axis2DBPosTextBox.Visible = false;
                    Axis2InvertCheckBox.Enabled = false;
                    Axis2InvertCheckBox.Visible = false;

                    rAxisLabel.Enabled = false;
                    rAxisLabel.Visible = false;
                    Axis3ComboBox.Enabled = false;
                    Axis3ComboBox.Visible = false;
                    Axis3DBNegTextBox.Enabled = false;
                    Axis3DBNegTextBox.Visible = false;
                    Axis3DBPosTextBox.Enabled = false;
                    Axis3DBPosTextBox.Visible = false;
                    Axis3InvertCheckBox.Enabled = false;
                    Axis3InvertCheckBox.Visible = false;

                    break;
                case 2:
                    zAxisLabel.Enabled = false;
                    zAxisLabel.Visible = false;
                    Axis2ComboBox.Enabled = false;
                    Axis2ComboBox.Visible = false;
                    Axis2DBNegTextBox.Enabled = false;
                    Axis2DBNegTextBox.Visible = false;
                    Axis2DBPosTextBox.Enabled = false;
                    Axis2DBPosTextBox.Visible = false;
                    Axis2InvertCheckBox.Enabled = false;
                    Axis2InvertCheckBox.Visible = false;

                    rAxisLabel.Enabled = false;
                    rAxisLabel.Visible = false;
                    Axis3ComboBox.Enabled = false;
                    Axis3ComboBox.Visible = false;
                    Axis3DBNegTextBox.Enabled = false;
                    Axis3DBNegTextBox.Visible = false;
                    Axis3DBPosTextBox.Enabled = false;
                    Axis3DBPosTextBox.Visible = false;
                    Axis3InvertCheckBox.Enabled = false;
                    Axis3InvertCheckBox.Visible = false;

                    break;
                case 3:
                    rAxisLabel.Enabled = false;
                    rAxisLabel.Visible = false;
                    Axis3ComboBox.Enabled = false;
                    Axis3ComboBox.Visible = false;
                    Axis3DBNegTextBox.Enabled = false;
                    Axis3DBNegTextBox.Visible = false;
                    Axis3DBPosTextBox.Enabled = false;
                    Axis3DBPosTextBox.Visible = false;
                    Axis3InvertCheckBox.Enabled = false;
                    Axis3InvertCheckBox.Visible = false;
                    break;
                case 4:
                    break;
            }
            //
            // Axis Support > 4 
            // Can support a certain number of AuxAxes (all have the same number of channels)
            // to add any bigger change the form size and CHANNELS_PER_AUX_AXIS to something larger.
            // 
            const int CHANNELS_PER_AUX_AXIS = 4;
            // A position counts when its channel is not -1 and it lies past the four fixed rows.
            // Example: channel list {3, 4, -1, 6, 8, -1, 9} gives two auxiliary rows, at positions
            // 4 and 6.
            m_nAuxAxes = 0;
            for (l = 0; l < m_nAxisChannelValues.Length; l++)
            {
                if ((m_nAxisChannelValues[l] != -1) && (l > 3))
                {
                    m_nAuxAxes++;
                }
            }
            if (m_nAuxAxes > 0)
            {
                // Each auxiliary row adds 22 pixels, the spacing of the fixed rows. Example: with
                // 2 auxiliary rows the control grows from its designer height of 278 to 322, the
                // group box from 205 to 249, and the throttle row moves from about y 159 to 203.
                this.Size = new Size(this.Size.Width, (this.Size.Height + (22 * m_nAuxAxes)));
                m_nGroupBoxStart = groupBox.Size.Height;
                m_nGroupBoxGrowSize = 22 * m_nAuxAxes;
                groupBox.Size = new Size(groupBox.Size.Width, groupBox.Size.Height + (22 * m_nAuxAxes));
                DBMinLabel.Location = new Point(DBMinLabel.Location.X, (DBMinLabel.Location.Y + (m_nGroupBoxGrowSize)));
                DBMaxLabel.Location = new Point(DBMaxLabel.Location.X, (DBMaxLabel.Location.Y + (m_nGroupBoxGrowSize)));
                ThrottleInvertLabel.Location = new Point(ThrottleInvertLabel.Location.X, (ThrottleInvertLabel.Location.Y + (m_nGroupBoxGrowSize)));
                MinLabel.Location = new Point(MinLabel.Location.X, (MinLabel.Location.Y + (m_nGroupBoxGrowSize)));
                MaxLabel.Location = new Point(MaxLabel.Location.X, (MaxLabel.Location.Y + (m_nGroupBoxGrowSize)));
                UseForCNCLabel.Location = new Point(UseForCNCLabel.Location.X, (UseForCNCLabel.Location.Y + (m_nGroupBoxGrowSize)));
                ThrottleLabel.Location = new Point(ThrottleLabel.Location.X, (ThrottleLabel.Location.Y + (m_nGroupBoxGrowSize)));
                ThrottleComboBox.Location = new Point(ThrottleComboBox.Location.X, (ThrottleComboBox.Location.Y + (m_nGroupBoxGrowSize)));
                ThrottleDBMinTextBox.Location = new Point(ThrottleDBMinTextBox.Location.X, (ThrottleDBMinTextBox.Location.Y + (m_nGroupBoxGrowSize)));
                ThrottleDBMaxTextBox.Location = new Point(ThrottleDBMaxTextBox.Location.X, (ThrottleDBMaxTextBox.Location.Y + (m_nGroupBoxGrowSize)));
                ThrottleInvertCheckBox.Location = new Point(ThrottleInvertCheckBox.Location.X, (ThrottleInvertCheckBox.Location.Y + (m_nGroupBoxGrowSize)));
                MinThrottleTextBox.Location = new Point(MinThrottleTextBox.Location.X, (MinThrottleTextBox.Location.Y + (m_nGroupBoxGrowSize)));
                MaxThrottleTextBox.Location = new Point(MaxThrottleTextBox.Location.X, (MaxThrottleTextBox.Location.Y + (m_nGroupBoxGrowSize)));
                ThrottleUseForCNCCheckBox.Location = new Point(ThrottleUseForCNCCheckBox.Location.X, (ThrottleUseForCNCCheckBox.Location.Y + (m_nGroupBoxGrowSize)));
                // Controls after the axis rows move 4 tab stops per auxiliary row, leaving room
                // for each auxiliary row's combo, DB- box, DB+ box and check box. Example: with
                // one auxiliary row the throttle combo goes from tab 17 to 21.
                OkButton.TabIndex = OkButton.TabIndex + (m_nAuxAxes * CHANNELS_PER_AUX_AXIS);
                CancelButton.TabIndex = CancelButton.TabIndex + (m_nAuxAxes * CHANNELS_PER_AUX_AXIS);
                PropertiesButton.TabIndex = PropertiesButton.TabIndex + (m_nAuxAxes * CHANNELS_PER_AUX_AXIS);
                ThrottleComboBox.TabIndex = ThrottleComboBox.TabIndex + (m_nAuxAxes * CHANNELS_PER_AUX_AXIS);
                ThrottleDBMinTextBox.TabIndex = ThrottleDBMinTextBox.TabIndex + (m_nAuxAxes * CHANNELS_PER_AUX_AXIS);
                ThrottleDBMaxTextBox.TabIndex = ThrottleDBMaxTextBox.TabIndex + (m_nAuxAxes * CHANNELS_PER_AUX_AXIS);
                ThrottleInvertCheckBox.TabIndex = ThrottleInvertCheckBox.TabIndex + (m_nAuxAxes * CHANNELS_PER_AUX_AXIS);
                MinThrottleTextBox.TabIndex = MinThrottleTextBox.TabIndex + (m_nAuxAxes * CHANNELS_PER_AUX_AXIS);
                MaxThrottleTextBox.TabIndex = MaxThrottleTextBox.TabIndex + (m_nAuxAxes * CHANNELS_PER_AUX_AXIS);
                ThrottleUseForCNCCheckBox.TabIndex = ThrottleUseForCNCCheckBox.TabIndex + (m_nAuxAxes * CHANNELS_PER_AUX_AXIS);
                m_AuxAxisLabels = new Label[m_nAuxAxes];
                m_AuxAxisComboBoxes = new IndexedComboBox[m_nAuxAxes];
                m_AuxAxisCheckBoxes = new IndexedCheckBox[m_nAuxAxes];
                m_AuxAxisDbMinTextBox = new IndexedTextBox[m_nAuxAxes];
                m_AuxAxisDbMaxTextBox = new IndexedTextBox[m_nAuxAxes];
                j = 0;
                // j counts created rows while i walks the channel list, so the arrays stay dense
                // while each control keeps its channel-list position i as its row.
                for (i = 0; i < m_nAxisChannelValues.Length; i++)
                {
                    if ((m_nAxisChannelValues[i] != -1) && (i > 3))
                    {
                        m_AuxAxisLabels[j] = new System.Windows.Forms.Label();
                        m_AuxAxisLabels[j].AutoSize = true;
                        // The label shows the axis string up to its first slash, so Foo/Bar shows
                        // Foo; a string without a slash is shown whole.
                        if (m_EditorForm.m_VelbetorAxisStrings[i].Contains("/"))
                        {
                            Offset = m_EditorForm.m_VelbetorAxisStrings[i].IndexOf("/");
                            m_AuxAxisLabels[j].Text = m_EditorForm.m_VelbetorAxisStrings[i].Substring(0, Offset);
                        }
                        else
                        {
                            m_AuxAxisLabels[j].Text = m_EditorForm.m_VelbetorAxisStrings[i];
                        }
                        // Rows are stacked 22 pixels apart, starting one row below the r row and
                        // lined up with the fixed columns.
                        m_AuxAxisLabels[j].Location = new Point(rAxisLabel.Location.X, rAxisLabel.Location.Y + 22 + (22 * j));

                        m_AuxAxisComboBoxes[j] = new IndexedComboBox(i);
                        m_AuxAxisComboBoxes[j].Location = new Point(Axis3ComboBox.Location.X, Axis3ComboBox.Location.Y + 22 + (22 * j));
                        m_AuxAxisComboBoxes[j].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                        m_AuxAxisComboBoxes[j].FormattingEnabled = true;
                        m_AuxAxisComboBoxes[j].Name = "Axis" + i.ToString() + "ComboBox";
                        m_AuxAxisComboBoxes[j].Size = new System.Drawing.Size(71, 20);
                        // Tab order of auxiliary row j continues after the r row's check box, tab
                        // 16: combo 17 + 4j, DB- 18 + 4j, DB+ 19 + 4j, invert 20 + 4j.
                        m_AuxAxisComboBoxes[j].TabIndex = Axis3InvertCheckBox.TabIndex + 1 + (4 * j);
                        // The handler reads the row back from GetIndex, so one handler serves
                        // every auxiliary combo.
                        m_AuxAxisComboBoxes[j].SelectedIndexChanged += new System.EventHandler(this.OnIndexedChanged);

                        m_AuxAxisCheckBoxes[j] = new IndexedCheckBox(i);
                        m_AuxAxisCheckBoxes[j].Location = new Point(Axis3InvertCheckBox.Location.X, Axis3InvertCheckBox.Location.Y + 22 + (22 * j));
                        m_AuxAxisCheckBoxes[j].AutoSize = true;
                        m_AuxAxisCheckBoxes[j].Name = "Axis3" + i.ToString() + "CheckBox";
                        m_AuxAxisCheckBoxes[j].Size = new System.Drawing.Size(15, 14);
                        m_AuxAxisCheckBoxes[j].TabIndex = Axis3InvertCheckBox.TabIndex + 4 + (4 * j);
                        m_AuxAxisCheckBoxes[j].UseVisualStyleBackColor = true;

                        m_AuxAxisDbMinTextBox[j] = new IndexedTextBox(i);
                        m_AuxAxisDbMinTextBox[j].Location = new Point(Axis3DBNegTextBox.Location.X, Axis3DBNegTextBox.Location.Y + 22 + (22 * j));
                        m_AuxAxisDbMinTextBox[j].Name = "Axis" + i.ToString() + "DBNegTextBox";
                        m_AuxAxisDbMinTextBox[j].Size = new System.Drawing.Size(52, 20);
                        m_AuxAxisDbMinTextBox[j].TabIndex = Axis3InvertCheckBox.TabIndex + 2 + (4 * j);
                        // Same Validating handler as the fixed deadband boxes, which checks every
                        // row at once.
                        m_AuxAxisDbMinTextBox[j].Validating += OnValidateDeadband;

                        m_AuxAxisDbMaxTextBox[j] = new IndexedTextBox(i);
                        m_AuxAxisDbMaxTextBox[j].Location = new Point(Axis3DBPosTextBox.Location.X, Axis3DBPosTextBox.Location.Y + 22 + (22 * j));
                        m_AuxAxisDbMaxTextBox[j].Name = "Axis" + i.ToString() + "DBPosTextBox";
                        m_AuxAxisDbMaxTextBox[j].Size = new System.Drawing.Size(52, 20);
                        m_AuxAxisDbMaxTextBox[j].TabIndex = Axis3InvertCheckBox.TabIndex + 3 + (4 * j);
                        m_AuxAxisDbMaxTextBox[j].Validating += OnValidateDeadband;

                        // The controls go into the group box, which has already been grown to fit
                        // them.
                        groupBox.Controls.Add(m_AuxAxisLabels[j]);

                        groupBox.Controls.Add(m_AuxAxisComboBoxes[j]);
                        groupBox.Controls.Add(m_AuxAxisCheckBoxes[j]);
                        groupBox.Controls.Add(m_AuxAxisDbMinTextBox[j]);
                        groupBox.Controls.Add(m_AuxAxisDbMaxTextBox[j]);

                        j++;
                    }

                }
            }
        }

        /// <summary>
        /// Stores the editor form and takes its channel list, which defines the rows; SetAxisCount,
        /// LoadValues, saving and FindAxisIndexFromChanel all index that list.
        /// </summary>
        public void SetEditorForm(RenleLio EditorForm)
        {
            m_EditorForm = EditorForm;
            m_nAxisChannelValues = m_EditorForm.GetVelbetorCmmChannelList();
        }
        /// <summary>
        /// Makes Enter in the parent form act as Ok, with the same checks and save as a click. Must
        /// run before SetRegEntry, which writes the parent's caption.
        /// </summary>
        public void SetParent(System.Windows.Forms.Form ParentForm)
        {
            m_ParentForm = ParentForm;
            m_ParentForm.AcceptButton = OkButton;
        }
        /// <summary>
        /// Replaces the designer texts with prompts from the editor form, each requested with a key
        /// and a default text, so SetEditorForm has to run first.
        /// </summary>
        public void SetPrompts()
        {
            PropertiesButton.Text = m_EditorForm.GetPrompt("ID_PROPERTIES", "Properties");
            JoyAxisLabel.Text = m_EditorForm.GetPrompt("ID_JOY_AXIS", "Joy Axis");
            DeadbandMinusLabel.Text = m_EditorForm.GetPrompt("ID_DB_MINUS", "DB- (%)");
            DeadbandPlusLabel.Text = m_EditorForm.GetPrompt("ID_DB_PLUS", "DB+ (%)");
            InvertLabel.Text = m_EditorForm.GetPrompt("ID_INVERT", "Invert");
            xAxisLabel.Text = m_EditorForm.GetPrompt("ID_XAXIS", "xAxis");
            yAxisLabel.Text = m_EditorForm.GetPrompt("ID_YAXIS", "yAxis");
            zAxisLabel.Text = m_EditorForm.GetPrompt("ID_ZAXIS", "zAxis");
            rAxisLabel.Text = m_EditorForm.GetPrompt("ID_SAXIS", "sAxis");
            MinLabel.Text = m_EditorForm.GetPrompt("ID_MIN_LABEL", "Min (%)");
            MaxLabel.Text = m_EditorForm.GetPrompt("ID_MAX_LABEL", "Max (%)");
            UseForCNCLabel.Text = m_EditorForm.GetPrompt("ID_USE_FOR_CNC", "Use for CNC");
            ThrottleLabel.Text = m_EditorForm.GetPrompt("ID_THROTTLE", "Throttle");
            OkButton.Text = m_EditorForm.GetPrompt("ID_OK", "Ok");
            CancelButton.Text = m_EditorForm.GetPrompt("ID_CANCEL", "Cancel");
        }
      
        /// <summary>
        /// Stores the entry that addresses every registry read and write and shows its KeyTitle as
        /// the parent form's caption, so SetParent must already have run.
        /// </summary>
        public void SetRegEntry(RegEntryData RegData)
        {
            m_RegData = RegData;
            m_ParentForm.Text = m_RegData .KeyTitle;
        }

        /// <summary>
        /// Returns the first position in the channel list that holds nChannel, which is the row
        /// that channel belongs to. -1 means no channel and returns -1 at once, so a stored -1
        /// never matches an unused -1 position. Example: list {2, 5, 7} and channel 7 gives 2;
        /// channel 9 gives -1.
        /// </summary>
        private int FindAxisIndexFromChanel(int nChannel)
        {
            int i;
            if (nChannel == -1)
            {
                return -1;
            }
            for (i = 0; i < m_nAxisChannelValues.Length; i++)
            {
                if (m_nAxisChannelValues[i] == nChannel)
                {
                    return i;
                }
            }
            return -1;
        }



//
// DLL Imports
// 
        [DllImport("devaservicefuncs.dll", EntryPoint = "ReadRegistry", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern uint ReadRegistry(uint dwVelbetorId, string pSubKeyName, string pValueName, System.IntPtr pData, ref uint pdwDataLen, uint dwDataType);

        /// <summary>
        /// The native helpers take the subkey and value names as UTF-16 strings and the data as a
        /// raw buffer with its length in bytes. Callers treat a ReadRegistry result of 1 as success
        /// and read the stored length back through its ref argument; for WriteRegistry they pass
        /// the byte length with the terminator included.
        /// </summary>
        [DllImport("devaservicefuncs.dll", EntryPoint = "WriteRegistry", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern uint WriteRegistry(uint dwVelbetorId, string pSubKeyName, string pValueName, System.IntPtr pData, uint dwDataLen, uint dwDataType, uint dwDynamic);

    }


}
