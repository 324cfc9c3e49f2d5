/*
 * Edits one joystick entry in a settings store that is read and written through the native
 * ReadRegistry and WriteRegistry imports. The entry holds speed and freeze-time values, a throttle
 * range with a CNC flag, and up to four rows that each map a stored channel value to joystick axis
 * X, Y or R, with deadbands and an invert flag. After the setup calls, LoadValues reads each value
 * into an unmanaged buffer, parses it with the invariant culture and shows it formatted for the
 * current culture. Combo changes reload a row's deadband boxes from the store. On Ok, the
 * duplicate-axis check gates SaveCurrentEntries, which writes every value back as a UTF-16 string
 * and closes the host form. The per-row channel index array is the shared state: loading, the
 * combo handlers, validation and saving all read it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices; // for Marshalling class

namespace RenleLio
{
    /// <summary>
    /// Joystick settings control hosted in a parent form. Expected call order: SetEditorForm,
    /// SetParent, SetPrompts, SetRegEntry, SetAxisCount, then LoadValues. SetRegEntry needs the
    /// parent, and LoadValues needs the editor form, the entry and the axis count.
    /// </summary>
    public class Velbetor031NonUserConfigurableUserControl : UserControl
    {
        private const int NUM_JISTICK_AXIS = 4;

        /// <summary>
        /// Builds the designer controls, then sizes the per-row deadband and invert arrays.
        /// m_nChannelIndexes is not allocated here, only in LoadValues, so LoadValues must run
        /// before any row combo can raise its change handler.
        /// </summary>
        public Velbetor031NonUserConfigurableUserControl()
        {
            // Creates the controls and hooks the Validating, SelectedIndexChanged and Click
            // handlers. The combos start with no items, so no selection change fires while this
            // runs.
            InitializeComponent();
            // Stays null until SetEditorForm; FindAxisIndexFromChanel dereferences it.
            m_nAxisChannelValues = null;
            // 16 entries, one per row, matching m_nChannelIndexes.
            m_dNeg = new Double[16];
            m_dPos = new Double[16];
            m_bInvert = new bool[16];
        }
        /// <summary>
        /// Also fetches the per-row channel values that map stored channels to rows and back.
        /// </summary>
        public void SetEditorForm(RenleLio EditorForm)
        {
            m_EditorForm = EditorForm;
            // The list holds one channel value per row. Its length bounds the search in
            // FindAxisIndexFromChanel, and SaveCurrentEntries indexes it by row number when it
            // writes XChannel, YChannel and RChannel.
            m_nAxisChannelValues = m_EditorForm.GetVelbetorCmmChannelList();
        }
        /// <summary>
        /// AcceptButton makes Enter in the parent form trigger OnOk.
        /// </summary>
        public void SetParent(Form ParentForm)
        {
            m_ParentForm = ParentForm;
            m_ParentForm.AcceptButton = OkButton;
        }
        /// <summary>
        /// Passes a prompt ID and an English text to GetPrompt for each caption, overwriting the
        /// captions set in InitializeComponent. It dereferences m_EditorForm, so SetEditorForm must
        /// run first.
        /// </summary>
        public void SetPrompts() 
        {
            MaxSpeedLabel.Text = m_EditorForm.GetPrompt("ID_MAX_SPEED", "max Speed");
            FreezeTimeLabel.Text = m_EditorForm.GetPrompt("ID_FREEZE_TIME", "Freeze Time");
            SpeedSearchLabel.Text = m_EditorForm.GetPrompt("ID_SPEED_SEARCH", "Speed Search");
            MaxValidPointSpeedLabel.Text = m_EditorForm.GetPrompt("ID_MAX_VALID_POINT_SPEED", "Max Valid Point Speed");
            PropertiesButton.Text = m_EditorForm.GetPrompt("ID_PROPERTIES", "Properties");

            JoyAxisLabel.Text = m_EditorForm.GetPrompt("ID_JOY_AXIS", "Joy Axis");
            DeadbandMinusLabel.Text = m_EditorForm.GetPrompt("ID_DB_MINUS", "DB- (%)");
            DeadbandPlusLabel.Text = m_EditorForm.GetPrompt("ID_DB_PLUS", "DB+ (%)");
            InvertLabel.Text = m_EditorForm.GetPrompt("ID_INVERT", "Invert");
            xAxisLabel.Text = m_EditorForm.GetPrompt("ID_XAXIS", "xAxis");
            yAxisLabel.Text = m_EditorForm.GetPrompt("ID_YAXIS", "yAxis");
            zAxisLabel.Text = m_EditorForm.GetPrompt("ID_ZAXIS", "zAxis");
            // The fourth row's label takes the ID_SAXIS prompt, while the designer and the combo
            // item call that axis R.
            rAxisLabel.Text = m_EditorForm.GetPrompt("ID_SAXIS", "sAxis");
            MinLabel.Text = m_EditorForm.GetPrompt("ID_MIN_LABEL", "min (%)");
            MaxLabel.Text = m_EditorForm.GetPrompt("ID_MAX_LABEL", "Max (%)");
            UseForCNCLabel.Text = m_EditorForm.GetPrompt("ID_USE_FOR_CNC", "Use for CNC");
            ThrottleLabel.Text = m_EditorForm.GetPrompt("ID_THROTTLE", "Throttle");
            OkButton.Text = m_EditorForm.GetPrompt("ID_OK", "Ok");
            CancelButton.Text = m_EditorForm.GetPrompt("ID_CANCEL", "Cancel");
        }
        /// <summary>
        /// Sets the parent form's caption, so SetParent must have run first.
        /// </summary>
        public void SetRegEntry(VelbetorRegEntryData.RegEntryData RegData) 
        { 
            m_RegData = RegData;
            m_ParentForm.Text = m_RegData.KeyTitle;
        }
        /// <summary>
        /// Hides the rows from nAxis upward. 1 leaves only the first row, 2 the first two, 3 the
        /// first three. Any other value, including 4, leaves all four rows shown. m_nAxisCount also
        /// bounds every later loop over rows.
        /// </summary>
        public void SetAxisCount(int nAxis)
        {
            m_nAxisCount = nAxis;
            switch (m_nAxisCount)
            {
                // Each hidden control is also disabled, which keeps it out of the tab order and
                // makes ValidAxisDeadbandPos and ValidAxisDeadbandNeg treat its boxes as valid.
                // Rows this switch leaves alone keep the enabled state set by the designer.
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
                default:
                    break;
            }
        }
        /// <summary>
        /// Reads the whole entry and fills the dialog in this order: general and throttle values,
        /// as-loaded copies, stored X, Y and R channels mapped back onto rows, then each visible
        /// row's combo items, selection and deadbands. It needs SetEditorForm, SetRegEntry and
        /// SetAxisCount first. A stored number that is not valid text for Double.Parse or
        /// Int32.Parse throws.
        /// </summary>
        public void LoadValues()
        {
            // Sixteen row slots, although at most four rows are shown. Slots past the row count
            // stay -1 unless a stored channel matches them.
            m_nChannelIndexes = new int[16];
            m_nChannelTypes = new int[6];
            m_nInitChannelTypes = new int[6];

            int i;
            // Z (slot 2 of X, Y, Z, R, U, V) gets type 2 and every other axis type 1.
            // m_nInitChannelTypes keeps a copy of these starting values.
            for (i = 0; i < 6; ++i)
            {
                if (i == 2)
                {
                    m_nChannelTypes[i] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                }
                else
                {
                    m_nChannelTypes[i] = (int)Axis.VELBETOR_CMM_CHANNEL_X;
                }
                m_nInitChannelTypes[i] = m_nChannelTypes[i];
            }

            // preset indexes to errors - the original registry file may have
            // tcp and other channel definitions
            for (i = 0; i < 16; ++i)
            {
                // -1 is the None channel index; rows not matched by a stored channel stay None.
                m_nChannelIndexes[i] = -1;
            }

            string strEntry;
            // This is 512, half the buffer's byte size. ReadRegistry takes it by ref, so each nLen
            // > 2 test sees whatever the preceding call left in it.
            uint nLen = 1024 / 2;
            double dMaxThrottle;
            double dMinThrottle;
            double dMaxSpeed;
            double dFreezeTime;
            double dSpeedSearch;
            double dMaxValidPointSpeed;
            int nChannel, nIndex;
            bool b;

            // One 1024-byte unmanaged buffer is reused for every read in this method and freed at
            // its end.
            IntPtr pData = Marshal.AllocHGlobal(1024);
            // Both numbers come from the entry given to SetRegEntry, and every native call in this
            // method reuses them together with m_RegData.RegLocation.
            uint nVelbetorId = (uint)m_RegData.VelbetorId;
            uint nDataType = (uint)m_RegData.RegDataType;       // REG_SZ

            // One descriptor is reused for every field shown below. Decimals, bounds and key type
            // are all reassigned before each FloatFormatString call, so one field's range never
            // carries into the next.
            VelbetorRegEntryData.RegEntryData InputData = new VelbetorRegEntryData.RegEntryData();

            // Also set in UpdateAxisChannelData, which can run later from a combo change.
            m_RegData.MaskString = "#999.0";

            // We can initialize default values in case we didn't find them in the registry
            dMaxThrottle = 100.0;
            dMinThrottle = 1.0;
            dMaxSpeed = 0.0;
            dFreezeTime = 0.0;
            dSpeedSearch = 0.0;
            dMaxValidPointSpeed = 0.0;
            b = false;

            strEntry = "MaxThrottle";
            // A value counts only if ReadRegistry returns 1 and reports a length above 2;
            // otherwise the default set above stays. Stored numbers are parsed with the invariant
            // culture, matching how SaveCurrentEntries writes them.
            if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData, ref nLen, nDataType) == 1 &&
                nLen > (2))
            {
                // ValueInReg is overwritten by every successful read in this method, so afterwards
                // it holds the text of the last key that was found.
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                dMaxThrottle = Double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
            }
            strEntry = "MinThrottle";
            if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData, ref nLen, nDataType) == 1 &&
                nLen > (2))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                dMinThrottle = Double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
            }
            // Both throttle boxes use 0..100 with one decimal, the same descriptor
            // OnThrottleValidate checks against when focus leaves either box.
            InputData.NumDecimals = 1;
            InputData.MinValue = (0.00).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = (100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            // FloatFormatString returns the format string used with ToString. The result uses the
            // current culture, which is the culture SaveCurrentEntries parses these boxes with.
            MaxThrottleTextBox.Text = dMaxThrottle.ToString(m_EditorForm.FloatFormatString(InputData, dMaxThrottle), System.Globalization.CultureInfo.CurrentCulture);
            InputData.NumDecimals = 1;
            InputData.MinValue = (0.00).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = (100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            MinThrottleTextBox.Text = dMinThrottle.ToString(m_EditorForm.FloatFormatString(InputData, dMinThrottle), System.Globalization.CultureInfo.CurrentCulture);
            strEntry = "ThrottleMotion";
            if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData, ref nLen, nDataType) == 1 &&
                nLen > (2))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                // Exact, case-sensitive match against the "True" that SaveCurrentEntries writes;
                // any other stored text reads as false.
                b = (Marshal.PtrToStringUni(pData) == "True");
            }
            // b is still false when the key is absent or too short, so the box starts unchecked.
            ThrottleUseForCNCCheckBox.Checked = b;

            strEntry = "Speed";
            if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData, ref nLen, nDataType) == 1 &&
                nLen > (2))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                dMaxSpeed = Double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
            }
            // The three speed fields take their decimals and limits from the editor form rather
            // than fixed numbers, and OnOtherValidate uses the same three calls, so display and
            // validation agree.
            InputData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            InputData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            MaxSpeedTextBox.Text = dMaxSpeed.ToString(m_EditorForm.FloatFormatString(InputData, dMaxSpeed), System.Globalization.CultureInfo.CurrentCulture);

            strEntry = "DisconnectTime";
            if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData, ref nLen, nDataType) == 1 &&
                nLen > (2))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                dFreezeTime = Double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
            }
            // DisconnectTime feeds the Freeze Time box. Its fixed 0..20 range with one decimal
            // matches the check in OnOtherValidate.
            InputData.NumDecimals = 1;
            InputData.MinValue = (0.00).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = (20.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            FreezeTimeTextBox.Text = dFreezeTime.ToString(m_EditorForm.FloatFormatString(InputData, dFreezeTime), System.Globalization.CultureInfo.CurrentCulture);

            strEntry = "SpeedSearch";
            if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData, ref nLen, nDataType) == 1 &&
                nLen > (2))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                dSpeedSearch = Double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
            }
            InputData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            InputData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            SpeedSearchTextBox.Text = dSpeedSearch.ToString(m_EditorForm.FloatFormatString(InputData, dSpeedSearch), System.Globalization.CultureInfo.CurrentCulture);

            strEntry = "SpeedMaxValidPoint";
            if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData, ref nLen, nDataType) == 1 &&
                nLen > (2))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                dMaxValidPointSpeed = Double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
            }
            InputData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            InputData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            MaxValidPointSpeedTextBox.Text = dMaxValidPointSpeed.ToString(m_EditorForm.FloatFormatString(InputData, dMaxValidPointSpeed), System.Globalization.CultureInfo.CurrentCulture);

            // Copies of the values as loaded, before any editing in the dialog.
            m_dMaxThrottle = dMaxThrottle;
            m_dMinThrottle = dMinThrottle;
            m_dMaxSpeed = dMaxSpeed;
            m_dFreezeTime = dFreezeTime;
            m_dSpeedSearch = dSpeedSearch;
            m_dSpeedMaxValidPoint = dMaxValidPointSpeed;
            m_bThrottleMotion = b;

            // Set values for X Joystick Info
            strEntry = "X";
            strEntry += "Channel";
            // Stored XChannel holds a channel value, which is turned back into a row. Example:
            // with channel values {3, 5, 7, 9} and XChannel "5", row 1 gets channel index 0 and
            // Axis1ComboBox shows X. A stored -1 or a value not in the list leaves every row as
            // None.
            if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData, ref nLen, nDataType) == 1 &&
                nLen > (2))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                nChannel = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                // The lookup yields a row number, and that row is then marked with axis index 0.
                // When two stored channels resolve to the same row, the one read later overwrites
                // it: Y replaces X, and R replaces either.
                nIndex = FindAxisIndexFromChanel(nChannel); 
                if (nIndex >= 0)
                {
                    m_nChannelIndexes[nIndex] = 0;
                }
            }
            // Set values for Y Joystick Info
            strEntry = "Y";
            strEntry += "Channel";
            if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData, ref nLen, nDataType) == 1 &&
                nLen > (2))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                // Same decoding as XChannel. A row found here is marked 1, which its combo later
                // shows at position 2, Y.
                nChannel = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                nIndex = FindAxisIndexFromChanel(nChannel);
                if (nIndex >= 0)
                {
                    m_nChannelIndexes[nIndex] = 1;
                }
            }
            // Set values for Z Joystick Info
            strEntry = "Z";
            strEntry += "Channel";
            if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData, ref nLen, nDataType) == 1 &&
                nLen > (2))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                nChannel = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                nIndex = FindAxisIndexFromChanel(nChannel);
            }
            // Set values for R Joystick Info
            strEntry = "R";
            strEntry += "Channel";
            // RChannel is read after X and Y, so when stored channels collide on one row, R is
            // what that row ends up showing.
            if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData, ref nLen, nDataType) == 1 &&
                nLen > (2))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                nChannel = Int32.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                nIndex = FindAxisIndexFromChanel(nChannel);
                if (nIndex >= 0)
                {
                    m_nChannelIndexes[nIndex] = 2;
                }
            }

            // initialize combo boxes
            int nAxis;
            ComboBox cb;
            // Example of the row bound: with a row count of 2 and a stored YChannel whose value
            // sits at position 3 of the channel list, m_nChannelIndexes[3] becomes 1. That row
            // never gets a combo, and SaveCurrentEntries only searches rows 0 and 1, so it then
            // writes YChannel as -1.
            for (nAxis = 0; nAxis < m_nAxisCount; ++nAxis)
            {
                // cb is preset and then reassigned in every arm. The default arm's null makes the
                // check below skip row numbers past 3.
                cb = Axis0ComboBox;
                switch (nAxis)
                {
                    case 0:
                        cb = Axis0ComboBox;
                        break;
                    case 1:
                        cb = Axis1ComboBox;
                        break;
                    case 2:
                        cb = Axis2ComboBox;
                        break;
                    case 3:
                        cb = Axis3ComboBox;
                        break;
                    default:
                        cb = null;
                        break;
                }

                // cb is null only for row numbers above 3, which happen only when SetAxisCount
                // received a count above 4.
                if (cb != null)
                {
                    // Items are appended, so calling LoadValues again on the same control adds a
                    // second set to each combo.
                    cb.Items.Add(m_EditorForm.GetPrompt("ID_NONE_TEXT", "None"));
                    // The order None, X, Y, R is what the OnIndexNChanged handlers depend on when
                    // they subtract one from SelectedIndex. Inserting or reordering an item shifts
                    // every channel index stored and written.
                    cb.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_1", "X"));
                    cb.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_2", "Y"));
                    cb.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_4", "R"));              // note this is 4 - not index 3
                    // Selection is channel index + 1, so -1 (None) or any value outside 0..2
                    // selects None.
                    switch (m_nChannelIndexes[nAxis])
                    {
                        case 0:
                            cb.SelectedIndex = 1;   // Index 0 in registry 
                            break;
                        case 1:
                            cb.SelectedIndex = 2;   // index 1 in registry
                            break;
                        case 2:
                            cb.SelectedIndex = 3;   // index 2 in registry
                            break;
                        default:
                            cb.SelectedIndex = 0;
                            break;
                    }
                    // Setting SelectedIndex above raises SelectedIndexChanged, so OnIndexNChanged
                    // has already run UpdateAxisChannelData(nAxis, false) for this row. This
                    // second call, with bInit true, runs last, so m_dPos, m_dNeg and m_bInvert end
                    // up holding the stored values.
                    UpdateAxisChannelData(nAxis, true);
                }
            }

            // UpdateAxisChannelData allocates and frees its own buffer, so this one is only needed
            // for the reads made directly in this method.
            Marshal.FreeHGlobal(pData);
        }
        /// <summary>
        /// Fills row nIndex's deadband and invert controls from the store keys of the axis the row
        /// is mapped to. Example: channel index 2 reads RDeadbandPos, RDeadbandNeg and RInvert.
        /// Keys that are absent fall back to +15, -15 and not inverted. With bInit false the text
        /// boxes are overwritten with stored values, so switching a combo discards edits made on
        /// that row.
        /// </summary>
        private void UpdateAxisChannelData(int nIndex, bool bInit)
        {
            string KeyName;
            string[] AxisNames = {"X", "Y", "R", "U", "V"};
            // Reset again before the first read below. It is only used on the mapped-row path.
            uint nLen = 1024 / 2;

            // Allocated on every call, including None rows where nothing is read, and freed at the
            // end.
            IntPtr pData = Marshal.AllocHGlobal(1024);
            uint nVelbetorId = (uint)m_RegData.VelbetorId;
            uint nDataType = (uint)m_RegData.RegDataType;       // REG_SZ

            // default values if no values in the registry
            if (bInit)
            {
                // Deadband defaults: +15 and -15 percent, not inverted. They apply only on the
                // initial load, when bInit is true.
                m_dPos[nIndex] = 15.0;
                m_dNeg[nIndex] = -15.0;
                m_bInvert[nIndex] = false;
            }
            if (m_nChannelIndexes[nIndex] != -1) // Not "None"
            {
                string strPos = "";
                string strNeg = "";
                // These local fallbacks repeat the bInit defaults, so an absent key shows 15.0 and
                // -15.0 in the boxes even on a combo change, when bInit is false.
                Double dPos = 15.0;
                Double dNeg = -15.0;
                bool bInvert = false;

                // ReadRegistry can change nLen through ref, so it is set back to 512 before this
                // row's reads.
                nLen = 1024 / 2;
                VelbetorRegEntryData.RegEntryData InputData = new VelbetorRegEntryData.RegEntryData();
                InputData.NumDecimals = 1;
                // Deadbands use -100..100 with one decimal, the descriptor that
                // ValidAxisDeadbandPos and ValidAxisDeadbandNeg also build. Either sign is
                // accepted in either box.
                InputData.MinValue = (-100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
                InputData.MaxValue = (100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
                InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;

                m_RegData.MaskString = "#999.0";

                nVelbetorId = (uint)m_RegData.VelbetorId;
                nDataType = (uint)m_RegData.RegDataType;       // REG_SZ

                // m_nChannelIndexes[nIndex] is 0..2 here, guarded by the check above. AxisNames
                // has no Z, so index 2 maps to the R keys.
                KeyName = AxisNames[m_nChannelIndexes[nIndex]];
                KeyName += "DeadbandPos";
                if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, KeyName, pData, ref nLen, nDataType) == 1 &&
                    nLen > (2))
                {
                    strPos = Marshal.PtrToStringUni(pData);
                    dPos = Double.Parse(strPos, System.Globalization.CultureInfo.InvariantCulture);
                }
                KeyName = AxisNames[m_nChannelIndexes[nIndex]];
                KeyName += "DeadbandNeg";
                if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, KeyName, pData, ref nLen, nDataType) == 1 &&
                    nLen > (2))
                {
                    strNeg = Marshal.PtrToStringUni(pData);
                    dNeg = Double.Parse(strNeg, System.Globalization.CultureInfo.InvariantCulture);
                }
                KeyName = AxisNames[m_nChannelIndexes[nIndex]];
                KeyName += "Invert";
                if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, KeyName, pData, ref nLen, nDataType) == 1 &&
                    nLen > (2))
                {
                    // An absent or short Invert key leaves bInvert false, so the box is unchecked
                    // after a switch to an axis with no stored flag.
                    bInvert = (Marshal.PtrToStringUni(pData) == "True");
                }
                // Enabling here undoes the disable applied by an earlier None selection for this
                // row. Only this row's three controls change.
                switch (nIndex)
                {
                    case 0:
                        Axis0DBNegTextBox.Enabled = true;
                        Axis0DBPosTextBox.Enabled = true;
                        Axis0InvertCheckBox.Enabled = true;
                        Axis0InvertCheckBox.Checked = bInvert;
                        Axis0DBPosTextBox.Text = dPos.ToString(m_EditorForm.FloatFormatString(InputData, dPos), System.Globalization.CultureInfo.CurrentCulture);
                        Axis0DBNegTextBox.Text = dNeg.ToString(m_EditorForm.FloatFormatString(InputData, dNeg), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    case 1:
                        Axis1DBNegTextBox.Enabled = true;
                        Axis1DBPosTextBox.Enabled = true;
                        Axis1InvertCheckBox.Enabled = true;
                        Axis1InvertCheckBox.Checked = bInvert;
                        Axis1DBPosTextBox.Text = dPos.ToString(m_EditorForm.FloatFormatString(InputData, dPos), System.Globalization.CultureInfo.CurrentCulture);
                        Axis1DBNegTextBox.Text = dNeg.ToString(m_EditorForm.FloatFormatString(InputData, dNeg), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    case 2:
                        Axis2DBNegTextBox.Enabled = true;
                        Axis2DBPosTextBox.Enabled = true;
                        Axis2InvertCheckBox.Enabled = true;
                        Axis2InvertCheckBox.Checked = bInvert;
                        Axis2DBPosTextBox.Text = dPos.ToString(m_EditorForm.FloatFormatString(InputData, dPos), System.Globalization.CultureInfo.CurrentCulture);
                        Axis2DBNegTextBox.Text = dNeg.ToString(m_EditorForm.FloatFormatString(InputData, dNeg), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    case 3:
                        Axis3DBNegTextBox.Enabled = true;
                        Axis3DBPosTextBox.Enabled = true;
                        Axis3InvertCheckBox.Enabled = true;
                        Axis3InvertCheckBox.Checked = bInvert;
                        Axis3DBPosTextBox.Text = dPos.ToString(m_EditorForm.FloatFormatString(InputData, dPos), System.Globalization.CultureInfo.CurrentCulture);
                        Axis3DBNegTextBox.Text = dNeg.ToString(m_EditorForm.FloatFormatString(InputData, dNeg), System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    default:
                        break;
                }

                // Only the initial load records the stored values; later combo changes update the
                // boxes but leave these arrays alone.
                if (bInit)
                {
                    m_dPos[nIndex] = dPos;
                    m_dNeg[nIndex] = dNeg;
                    m_bInvert[nIndex] = bInvert;
                }
            }
            else    // It is "None"
            {
                // Text and check state are left as they are. Switching the row back to an axis
                // reloads them from the store.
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
                        break;
                }
            }
            Marshal.FreeHGlobal(pData);
        }
        /// <summary>
        /// Opens the common joystick properties in a modal dialog that reads the same entry.
        /// ShowDialog blocks until that dialog closes.
        /// </summary>
        private void OnProperties(object sender, EventArgs e)
        {
            PropertiesControlForm VelbetorControlForm = new PropertiesControlForm();
            CommonJoystickProperties GUCProperties = new CommonJoystickProperties();

            GUCProperties.SetParent(VelbetorControlForm);
            GUCProperties.SetVelbetorForm(m_EditorForm);
            GUCProperties.SetPrompts();
            // Hands over this control's m_RegData, so the properties dialog edits the same entry.
            GUCProperties.SetRegEntry(m_RegData);
            GUCProperties.LoadValues();

            VelbetorControlForm.Controls.Add(GUCProperties);
            VelbetorControlForm.ShowDialog();
        }
        private void OnCancel(object sender, EventArgs e)
        {
            // Closes the host form without writing anything; every value entered since LoadValues
            // is dropped.
            m_ParentForm.Close();
        }
        /// <summary>
        /// Only the duplicate-axis rule is checked here; the numeric ranges are checked by the
        /// Validating handlers as focus leaves each box. Save runs before Close so the parent form
        /// is still open while writing.
        /// </summary>
        private void OnOk(object sender, EventArgs e)
        {
            if (ValidateAxisChannels())
            {
                SaveCurrentEntries();
                m_ParentForm.Close();
            }
        }
        /// <summary>
        /// Writes the dialog back in a fixed order: throttle values, the four general values, the
        /// X, Z, R, U and V channel keys, the deadbands and invert flag of each mapped row, then
        /// the axis types. Each box is parsed with Double.Parse in the current culture, so text
        /// that does not parse throws, and the writes made before it remain in the store.
        /// </summary>
        private void SaveCurrentEntries()
        {
            // Handle The Throttle Entries
            string strEntry;
            uint nLen = 1024 / 2;
            double dMaxThrottle = 100.0;
            double dMinThrottle = 1.0;
            double dMaxSpeed = 0.0;
            double dFreezeTime = 0.0;
            double dSpeedSearch = 0.0;
            double dMaxValidPointSpeed = 0.0;
            string strTemp = "";

            uint nVelbetorId = (uint)m_RegData.VelbetorId;
            uint nDataType = (uint)m_RegData.RegDataType;       // REG_SZ

            strEntry = "MaxThrottle";
            // Text boxes show current-culture numbers while the store holds invariant ones.
            // Example: 12.5 is shown as "12,5" under a comma-decimal culture and written back as
            // "12.5".
            dMaxThrottle = Double.Parse(MaxThrottleTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strTemp = dMaxThrottle.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Byte length of the UTF-16 string plus its terminator, which StringToHGlobalUni also
            // writes. Example: "12.5" gives (4 + 1) * 2 = 10.
            nLen = (uint)((strTemp.Length + 1) * 2);
            // StringToHGlobalUni makes a new unmanaged UTF-16 copy for each value. Each copy is
            // freed right after its write, and the same pattern repeats for every key below.
            IntPtr pData2 = Marshal.StringToHGlobalUni(strTemp);
            // The return value of WriteRegistry is not examined here or in any later write, so the
            // save goes on whatever each call reports.
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData2);

            strEntry = "MinThrottle";
            dMinThrottle = Double.Parse(MinThrottleTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strTemp = dMinThrottle.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nLen = (uint)((strTemp.Length + 1) * 2);
            pData2 = Marshal.StringToHGlobalUni(strTemp);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData2);

            strEntry = "ThrottleMotion";
            // Written as "True" or "False", the exact text LoadValues compares against when it
            // reads ThrottleMotion back.
            strTemp = ThrottleUseForCNCCheckBox.Checked ? "True" : "False";
            nLen = (uint)((strTemp.Length + 1) * 2);
            pData2 = Marshal.StringToHGlobalUni(strTemp);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData2);

            // Handle general axis entries
            strEntry = "Speed";
            dMaxSpeed = Double.Parse(MaxSpeedTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strTemp = dMaxSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nLen = (uint)((strTemp.Length + 1) * 2);
            pData2 = Marshal.StringToHGlobalUni(strTemp);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData2);

            strEntry = "DisconnectTime";
            dFreezeTime = Double.Parse(FreezeTimeTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strTemp = dFreezeTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nLen = (uint)((strTemp.Length + 1) * 2);
            pData2 = Marshal.StringToHGlobalUni(strTemp);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData2);

            strEntry = "SpeedSearch";
            dSpeedSearch = Double.Parse(SpeedSearchTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strTemp = dSpeedSearch.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nLen = (uint)((strTemp.Length + 1) * 2);
            pData2 = Marshal.StringToHGlobalUni(strTemp);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData2);

            strEntry = "SpeedMaxValidPoint";
            dMaxValidPointSpeed = Double.Parse(MaxValidPointSpeedTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strTemp = dMaxValidPointSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nLen = (uint)((strTemp.Length + 1) * 2);
            pData2 = Marshal.StringToHGlobalUni(strTemp);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData2);

            strEntry = "X";
            strEntry += "Channel";
            int nAxis, nIndex = -1;
            // Picks the row mapped to X and writes that row's channel value, not the row number.
            // Example: with channel values {3, 5, 7, 9} and row 1 set to X, XChannel is written as
            // "5". When no row is X, "-1" is written. ValidateAxisChannels has already run from
            // OnOk, so at most one row matches.
            for (nAxis = 0; nAxis < m_nAxisCount; ++nAxis)
            {
                if (m_nChannelIndexes[nAxis] == 0)
                {
                    nIndex = nAxis;
                }
            }
            if (nIndex != -1)
            {
                switch (nIndex)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    default: 
                        break;
                }
                // Indexing the channel list by row number is the reverse of the
                // FindAxisIndexFromChanel lookup in LoadValues, so a save followed by a load puts
                // X back on the same row.
                strTemp = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                nLen = (uint)((strTemp.Length + 1) * 2);
                pData2 = Marshal.StringToHGlobalUni(strTemp);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                    (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData2);
            }
            else
            {
                // -1 is the value LoadValues treats as no row, so the next load leaves every row
                // free of X.
                nIndex = -1;
                strTemp = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nLen = (uint)((strTemp.Length + 1) * 2);
                pData2 = Marshal.StringToHGlobalUni(strTemp);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                    (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData2);
            }

            // Same search and write as XChannel, for rows holding channel index 1.
            strEntry = "Y";
            strEntry += "Channel";
            nIndex = -1;
            for (nAxis = 0; nAxis < m_nAxisCount; ++nAxis)
            {
                if (m_nChannelIndexes[nAxis] == 1)
                {
                    nIndex = nAxis;
                }
            }
            if (nIndex != -1)
            {
                switch (nIndex)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    default:
                        break;
                }
                strTemp = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                nLen = (uint)((strTemp.Length + 1) * 2);
                pData2 = Marshal.StringToHGlobalUni(strTemp);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                    (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData2);
            }
            else
            {
                nIndex = -1;
                strTemp = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nLen = (uint)((strTemp.Length + 1) * 2);
                pData2 = Marshal.StringToHGlobalUni(strTemp);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                    (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData2);
            }

            // Z, U and V channels are always written as -1 here, whatever was stored before.
            strEntry = "Z";
            strEntry += "Channel";
            nIndex = -1;
            nIndex = -1;
            strTemp = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nLen = (uint)((strTemp.Length + 1) * 2);
            pData2 = Marshal.StringToHGlobalUni(strTemp);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData2);

            // R is channel index 2, matching the combo's R item and the R keys read by
            // UpdateAxisChannelData.
            strEntry = "R";
            strEntry += "Channel";
            nIndex = -1;
            for (nAxis = 0; nAxis < m_nAxisCount; ++nAxis)
            {
                if (m_nChannelIndexes[nAxis] == 2)
                {
                    nIndex = nAxis;
                }
            }
            if (nIndex != -1)
            {
                switch (nIndex)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    default:
                        break;
                }
                strTemp = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                nLen = (uint)((strTemp.Length + 1) * 2);
                pData2 = Marshal.StringToHGlobalUni(strTemp);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                    (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData2);
            }
            else  // Not Used
            {
                nIndex = -1;
                strTemp = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nLen = (uint)((strTemp.Length + 1) * 2);
                pData2 = Marshal.StringToHGlobalUni(strTemp);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                    (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData2);
            }

            strEntry = "U";
            strEntry += "Channel";
            nIndex = -1;
            nIndex = -1;
            strTemp = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nLen = (uint)((strTemp.Length + 1) * 2);
            pData2 = Marshal.StringToHGlobalUni(strTemp);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData2);

            strEntry = "V";
            strEntry += "Channel";
            nIndex = -1;
            nIndex = -1;
            strTemp = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nLen = (uint)((strTemp.Length + 1) * 2);
            pData2 = Marshal.StringToHGlobalUni(strTemp);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strEntry, pData2, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData2);

            // Rows set to None keep whatever text their disabled boxes hold, and nothing is
            // written for them.
            for (nIndex = 0; nIndex < m_nAxisCount; ++nIndex)
            {
                if (m_nChannelIndexes[nIndex] != -1) // Not "None"
                {
                    SaveAxisChannelData(nIndex);
                }
            }
            // Runs after the channel and deadband writes, so every save ends by rewriting XType
            // through VType.
            SetAxisTypes();
        }
        /// <summary>
        /// Writes XType..VType on every save. Only LoadValues sets m_nChannelTypes, so Z is written
        /// as 2 and the rest as 1. This table includes Z, unlike the five-name table used for
        /// deadband keys.
        /// </summary>
        private void SetAxisTypes()
        {
            string[] AxisNames = { "X", "Y", "Z", "R", "U", "V" };
            string KeyName;
            string strValue = "";
            uint nLen = 1024 / 2;
            uint nVelbetorId = (uint)m_RegData.VelbetorId;
            uint nDataType = (uint)m_RegData.RegDataType;
            int nType;
            IntPtr pData;
            int i;

            // Six passes, one per name. AxisNames and m_nChannelTypes must keep six entries in the
            // same X, Y, Z, R, U, V order.
            for (i = 0; i < 6; ++i)
            {
                KeyName = AxisNames[i];
                KeyName += "Type";
                nType = m_nChannelTypes[i];
                strValue = nType.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nLen = (uint)((strValue.Length + 1) * 2);
                pData = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, KeyName, pData, nLen, nDataType,
                    (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }
            return;
        }
        /// <summary>
        /// Writes row nIndex's deadbands and invert flag under the key of its mapped axis. The
        /// caller must pass only rows whose channel index is not -1, since that index selects the
        /// key name. Text is parsed in the current culture and stored in the invariant one.
        /// </summary>
        private void SaveAxisChannelData(int nIndex)
        {
            // Same five-name table as UpdateAxisChannelData, so a channel index loads and saves
            // under the same key names. The two tables must change together.
            string [] AxisNames = {"X", "Y", "R", "U", "V"};
            string KeyName;
            string strValue = "";
            uint nLen = 1024/2;
            uint nVelbetorId = (uint)m_RegData.VelbetorId;
            uint nDataType = (uint)m_RegData.RegDataType;
            Double dPos = 15.0;
            Double dNeg = -15.0;
            bool bInvert = false;
            IntPtr pData;

            // handle the individual joys
            nLen = 1024 / 2; 
            nVelbetorId = (uint)m_RegData.VelbetorId;
            nDataType = (uint)m_RegData.RegDataType;

            // Example: row 1 mapped to Y (channel index 1) writes YDeadbandPos from
            // Axis1DBPosTextBox, then YDeadbandNeg and YInvert from that row's other two controls.
            KeyName = AxisNames[m_nChannelIndexes[nIndex]];
            KeyName += "DeadbandPos";
            switch (nIndex)
            {
                case 0:
                    dPos = Double.Parse(Axis0DBPosTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dPos.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nLen = (uint)((strValue.Length + 1) * 2);
                    break;
                case 1:
                    dPos = Double.Parse(Axis1DBPosTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dPos.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nLen = (uint)((strValue.Length + 1) * 2);
                    break;
                case 2:
                    dPos = Double.Parse(Axis2DBPosTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dPos.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nLen = (uint)((strValue.Length + 1) * 2);
                    break;
                case 3:
                    dPos = Double.Parse(Axis3DBPosTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dPos.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nLen = (uint)((strValue.Length + 1) * 2);
                    break;
                default:
                    break;
            }
            pData = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, KeyName, pData, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            KeyName = AxisNames[m_nChannelIndexes[nIndex]];
            KeyName += "DeadbandNeg";
            switch (nIndex)
            {
                case 0:
                    dNeg = Double.Parse(Axis0DBNegTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dNeg.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nLen = (uint)((strValue.Length + 1) * 2);
                    break;
                case 1:
                    dNeg = Double.Parse(Axis1DBNegTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dNeg.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nLen = (uint)((strValue.Length + 1) * 2);
                    break;
                case 2:
                    dNeg = Double.Parse(Axis2DBNegTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dNeg.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nLen = (uint)((strValue.Length + 1) * 2);
                    break;
                case 3:
                    dNeg = Double.Parse(Axis3DBNegTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dNeg.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nLen = (uint)((strValue.Length + 1) * 2);
                    break;
                default:
                    break;
            }
            pData = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, KeyName, pData, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            KeyName = AxisNames[m_nChannelIndexes[nIndex]];
            KeyName += "Invert";
            switch(nIndex)
            {
                case 0:
                    bInvert = Axis0InvertCheckBox.Checked;
                    // Same "True" or "False" text that UpdateAxisChannelData compares against when
                    // it reads the flag back.
                    strValue = bInvert ? "True" : "False";
                    nLen = (uint)((strValue.Length + 1) * 2);
                    break;
                case 1:
                    bInvert = Axis1InvertCheckBox.Checked;
                    strValue = bInvert ? "True" : "False";
                    nLen = (uint)((strValue.Length + 1) * 2);
                    break;
                case 2:
                    bInvert = Axis2InvertCheckBox.Checked;
                    strValue = bInvert ? "True" : "False";
                    nLen = (uint)((strValue.Length + 1) * 2);
                    break;
                case 3:
                    bInvert = Axis3InvertCheckBox.Checked;
                    strValue = bInvert ? "True" : "False";
                    nLen = (uint)((strValue.Length + 1) * 2);
                    break;
                default:
                    break;
            }
            pData = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, KeyName, pData, nLen, nDataType,
                (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);
        }
        /// <summary>
        /// Rejects two rows that map to the same joystick axis; any number of rows may be None
        /// (-1). Each pass takes the first assigned row at or after nStart and flags any later row
        /// holding the same axis. nStart advances by one per pass, so the loop ends once no
        /// assigned row remains at or after it. Example: rows {0, -1, 0} make pass 1 pick X at row
        /// 0, then flag Axis2ComboBox and return false. The error marks the later row of the pair.
        /// </summary>
        private bool ValidateAxisChannels()
        {
            int nFound = -1;
            bool bStart = true;
            int nStart = 0;
            int i;

            while (bStart)
            {
                bStart = false;
                nFound = -1;
                for (i = nStart; i < m_nAxisCount; ++i)
                {
                    if (nFound != -1)
                    {
                        // Later rows are compared with the axis found first in this pass. nFound
                        // is never -1 on this branch, so None rows cannot match it.
                        if (m_nChannelIndexes[i] == nFound)
                        {
                            string strTitle = m_EditorForm.GetPrompt("ID_DUPLICATES_TEXT", "Duplicate Value");
                            nStart = 0;
                            bStart = true;
                            switch (i)
                            {
                                case 0:
                                    Velbetor031NonUCProvider.SetError(Axis0ComboBox, strTitle);
                                    break;
                                case 1:
                                    Velbetor031NonUCProvider.SetError(Axis1ComboBox, strTitle);
                                    break;
                                case 2:
                                    Velbetor031NonUCProvider.SetError(Axis2ComboBox, strTitle);
                                    break;
                                case 3:
                                    Velbetor031NonUCProvider.SetError(Axis3ComboBox, strTitle);
                                    break;
                                default:
                                    break;
                            }
                            return false;
                        }
                    }
                    else
                    {    // I Found one
                        if ((m_nChannelIndexes[i] != -1) && (nFound == -1 && i < m_nAxisCount))
                        {
                            // nFound takes the axis of the first assigned row at or after nStart.
                            // Every later row in this pass is compared with it.
                            nFound = m_nChannelIndexes[i];
                            bStart = true;
                            // Example with three rows {0, 1, -1}: pass 1 finds X at row 0 and sees
                            // no later X, and nStart becomes 1. Pass 2 finds Y at row 1, and
                            // nStart becomes 2. Pass 3 sees only None at row 2, so bStart stays
                            // false and the loop ends.
                            ++nStart;
                        }
                    }
                }
            }
            // Reached after a pass that finds no assigned row without a repeat, which includes the
            // case where every row is None or the row count is zero.
            return true;
        }
        /// <summary>
        /// Leaving any deadband box re-checks every visible row, not only the sender. Disabled
        /// boxes, meaning rows set to None, are skipped. If any row fails, focus stays in the box
        /// being left, even when the bad value is in another row.
        /// </summary>
        private void OnValidateDeadband(object sender, CancelEventArgs e)
        {
            int i;
            for (i = 0; i < m_nAxisCount; ++i)
            {
                if (!ValidAxisDeadbandPos(i))
                {
                    // The loop does not stop at a failure, so every visible row's boxes are still
                    // checked and each failing one gets SelectAll.
                    e.Cancel = true;
                }
                if (!ValidAxisDeadbandNeg(i))
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Min and max throttle share a 0..100 range with one decimal. Min is checked first, and a
        /// failure there stops the max check.
        /// </summary>
        private void OnThrottleValidate(object sender, CancelEventArgs e)
        {
            // A new descriptor is built on each call. Both throttle boxes share it because their
            // limits are the same.
            VelbetorRegEntryData.RegEntryData InputData = new VelbetorRegEntryData.RegEntryData();
            InputData.NumDecimals = 1;
            InputData.MinValue = (0.00).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = (100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            if (!m_EditorForm.NumericValidate(MinThrottleTextBox, InputData, Velbetor031NonUCProvider))
            {
                MinThrottleTextBox.SelectAll();
                e.Cancel = true;
            }
            else if (!m_EditorForm.NumericValidate(MaxThrottleTextBox, InputData, Velbetor031NonUCProvider))
            {
                MaxThrottleTextBox.SelectAll();
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Leaving any of the four boxes re-checks all of them in order and stops at the first
        /// failure. The speed fields take their range and decimals from the editor form; freeze
        /// time uses 0..20 with one decimal.
        /// </summary>
        private void OnOtherValidate(object sender, CancelEventArgs e)
        {
            VelbetorRegEntryData.RegEntryData InputData = new VelbetorRegEntryData.RegEntryData();

            InputData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            InputData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            // e.Cancel keeps focus in the box being left, while SelectAll highlights the failing
            // box, which may be a different one of the four since they all share this handler.
            if (!m_EditorForm.NumericValidate(MaxSpeedTextBox, InputData, Velbetor031NonUCProvider))
            {
                MaxSpeedTextBox.SelectAll();
                e.Cancel = true;
                return; 
            }

            InputData.NumDecimals = 1;
            InputData.MinValue = (0.00).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = (20.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            if (!m_EditorForm.NumericValidate(FreezeTimeTextBox, InputData, Velbetor031NonUCProvider))
            {
                FreezeTimeTextBox.SelectAll();
                e.Cancel = true;
                return;
            }

            InputData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            InputData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            if (!m_EditorForm.NumericValidate(SpeedSearchTextBox, InputData, Velbetor031NonUCProvider))
            {
                SpeedSearchTextBox.SelectAll();
                e.Cancel = true;
                return;
            } 

            InputData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            InputData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            if (!m_EditorForm.NumericValidate(MaxValidPointSpeedTextBox, InputData, Velbetor031NonUCProvider))
            {
                MaxValidPointSpeedTextBox.SelectAll();
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Checks one row's positive deadband box against -100..100 with one decimal. A disabled
        /// box, meaning a None or hidden row, and any row number outside 0..3 count as valid. On
        /// failure the text is selected so the user can retype it.
        /// </summary>
        private bool ValidAxisDeadbandPos(int nAxis)
        {
            VelbetorRegEntryData.RegEntryData InputData = new VelbetorRegEntryData.RegEntryData();
            InputData.NumDecimals = 1;
            InputData.MinValue = (-100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = (100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            switch (nAxis)
            {
                case 0:
                    if (Axis0DBPosTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis0DBPosTextBox, InputData, Velbetor031NonUCProvider))
                        {
                            Axis0DBPosTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                case 1:
                    if (Axis1DBPosTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis1DBPosTextBox, InputData, Velbetor031NonUCProvider))
                        {
                            Axis1DBPosTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                case 2:
                    if (Axis2DBPosTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis2DBPosTextBox, InputData, Velbetor031NonUCProvider))
                        {
                            Axis2DBPosTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                case 3:
                    if (Axis3DBPosTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis3DBPosTextBox, InputData, Velbetor031NonUCProvider))
                        {
                            Axis3DBPosTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Same check for the negative deadband box with the same -100..100 range, so neither box's
        /// sign is enforced by this check.
        /// </summary>
        private bool ValidAxisDeadbandNeg(int nAxis)
        {
            VelbetorRegEntryData.RegEntryData InputData = new VelbetorRegEntryData.RegEntryData();
            InputData.NumDecimals = 1;
            InputData.MinValue = (-100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.MaxValue = (100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            InputData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            switch (nAxis)
            {
                case 0:
                    if (Axis0DBNegTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis0DBNegTextBox, InputData, Velbetor031NonUCProvider))
                        {
                            Axis0DBNegTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                case 1:
                    if (Axis1DBNegTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis1DBNegTextBox, InputData, Velbetor031NonUCProvider))
                        {
                            Axis1DBNegTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                case 2:
                    if (Axis2DBNegTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis2DBNegTextBox, InputData, Velbetor031NonUCProvider))
                        {
                            Axis2DBNegTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                case 3:
                    if (Axis3DBNegTextBox.Enabled)
                    {
                        if (!m_EditorForm.NumericValidate(Axis3DBNegTextBox, InputData, Velbetor031NonUCProvider))
                        {
                            Axis3DBNegTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Handler for the first row's combo; OnIndex1Changed to OnIndex3Changed repeat it for rows
        /// 1 to 3. Choosing an axis reloads that row's deadbands and invert flag from that axis's
        /// keys.
        /// </summary>
        private void OnIndex0Changed(object sender, EventArgs e)
        {
            if (Axis0ComboBox.SelectedIndex >= 0)
            {
                // Combo positions are channel indexes shifted by one: None 0 → -1, X 1 → 0, Y 2 →
                // 1, R 3 → 2. A SelectedIndex of -1 (nothing selected) is ignored.
                m_nChannelIndexes[0] = Axis0ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(0, false);
            }
            // Clear drops every error the provider holds, including any set on deadband or speed
            // boxes, not only this combo's.
            if (Velbetor031NonUCProvider.GetError(Axis0ComboBox) != null)
            {
                Velbetor031NonUCProvider.Clear();
            }
        }
        private void OnIndex1Changed(object sender, EventArgs e)
        {
            if (Axis1ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[1] = Axis1ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(1, false);
            }
            if (Velbetor031NonUCProvider.GetError(Axis1ComboBox) != null)
            {
                Velbetor031NonUCProvider.Clear();
            }
        }
        private void OnIndex2Changed(object sender, EventArgs e)
        {
            if (Axis2ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[2] = Axis2ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(2, false);
            }
            if (Velbetor031NonUCProvider.GetError(Axis2ComboBox) != null)
            {
                Velbetor031NonUCProvider.Clear();
            }
        }
        private void OnIndex3Changed(object sender, EventArgs e)
        {
            if (Axis3ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[3] = Axis3ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(3, false);
            }
            if (Velbetor031NonUCProvider.GetError(Axis3ComboBox) != null)
            {
                Velbetor031NonUCProvider.Clear();
            }
        }
        /// <summary>
        /// Returns the first row whose channel value equals nChannel, or -1 for -1 or no match.
        /// Needs m_nAxisChannelValues from SetEditorForm.
        /// </summary>
        private int FindAxisIndexFromChanel(int nChannel)
        {
            int nIndex = -1;
            // -1 returns at once without a search, so a -1 entry in the channel list can never be
            // matched.
            if (nChannel == -1)
            {
                return nIndex;
            }
            for (int i = 0; i < m_nAxisChannelValues.Length; ++i)
            {
                if (m_nAxisChannelValues[i] == nChannel)
                {
                    nIndex = i;
                    // Example: with the list {3, 5, 5, 9} and nChannel 5, the result is 1; the
                    // second 5, at position 2, is never returned.
                    break;
                }
            }
            return nIndex;
        }
        /// <summary>
        /// Disposing the designer container also releases the error provider created with it. The
        /// base call then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Cancel has CausesValidation off, so it can close the form while a box holds an invalid
        /// value. Every numeric box validates on Validating through the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MaxSpeedLabel = new System.Windows.Forms.Label();
            this.FreezeTimeLabel = new System.Windows.Forms.Label();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.MaxValidPointSpeedTextBox = new System.Windows.Forms.TextBox();
            this.SpeedSearchTextBox = new System.Windows.Forms.TextBox();
            this.FreezeTimeTextBox = new System.Windows.Forms.TextBox();
            this.MaxSpeedTextBox = new System.Windows.Forms.TextBox();
            this.MaxValidPointSpeedLabel = new System.Windows.Forms.Label();
            this.SpeedSearchLabel = new System.Windows.Forms.Label();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.Axis3DBNegTextBox = new System.Windows.Forms.TextBox();
            this.Axis2DBNegTextBox = new System.Windows.Forms.TextBox();
            this.Axis1DBNegTextBox = new System.Windows.Forms.TextBox();
            this.Axis0DBNegTextBox = new System.Windows.Forms.TextBox();
            this.Axis3DBPosTextBox = new System.Windows.Forms.TextBox();
            this.Axis2DBPosTextBox = new System.Windows.Forms.TextBox();
            this.Axis1DBPosTextBox = new System.Windows.Forms.TextBox();
            this.Axis0DBPosTextBox = new System.Windows.Forms.TextBox();
            this.MaxThrottleTextBox = new System.Windows.Forms.TextBox();
            this.MinThrottleTextBox = new System.Windows.Forms.TextBox();
            this.Axis3ComboBox = new System.Windows.Forms.ComboBox();
            this.Axis2ComboBox = new System.Windows.Forms.ComboBox();
            this.Axis1ComboBox = new System.Windows.Forms.ComboBox();
            this.Axis0ComboBox = new System.Windows.Forms.ComboBox();
            this.ThrottleUseForCNCCheckBox = new System.Windows.Forms.CheckBox();
            this.Axis3InvertCheckBox = new System.Windows.Forms.CheckBox();
            this.Axis2InvertCheckBox = new System.Windows.Forms.CheckBox();
            this.Axis1InvertCheckBox = new System.Windows.Forms.CheckBox();
            this.Axis0InvertCheckBox = new System.Windows.Forms.CheckBox();
            this.UseForCNCLabel = new System.Windows.Forms.Label();
            this.MaxLabel = new System.Windows.Forms.Label();
            this.MinLabel = new System.Windows.Forms.Label();
            this.InvertLabel = new System.Windows.Forms.Label();
            this.DeadbandPlusLabel = new System.Windows.Forms.Label();
            this.DeadbandMinusLabel = new System.Windows.Forms.Label();
            this.JoyAxisLabel = new System.Windows.Forms.Label();
            this.ThrottleLabel = new System.Windows.Forms.Label();
            this.rAxisLabel = new System.Windows.Forms.Label();
            this.zAxisLabel = new System.Windows.Forms.Label();
            this.yAxisLabel = new System.Windows.Forms.Label();
            this.xAxisLabel = new System.Windows.Forms.Label();
            this.PropertiesButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.Velbetor031NonUCProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.GroupBox1.SuspendLayout();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Velbetor031NonUCProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // MaxSpeedLabel
            // 
            this.MaxSpeedLabel.AutoSize = true;
            this.MaxSpeedLabel.Location = new System.Drawing.Point(13, 19);
            this.MaxSpeedLabel.Name = "MaxSpeedLabel";
            this.MaxSpeedLabel.Size = new System.Drawing.Size(61, 13);
            this.MaxSpeedLabel.TabIndex = 0;
            this.MaxSpeedLabel.Text = "Max Speed";
            // 
            // FreezeTimeLabel
            // 
            this.FreezeTimeLabel.AutoSize = true;
            this.FreezeTimeLabel.Location = new System.Drawing.Point(221, 19);
            this.FreezeTimeLabel.Name = "FreezeTimeLabel";
            this.FreezeTimeLabel.Size = new System.Drawing.Size(79, 13);
            this.FreezeTimeLabel.TabIndex = 2;
            this.FreezeTimeLabel.Text = "Freeze Time (s)";
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.MaxValidPointSpeedTextBox);
            this.GroupBox1.Controls.Add(this.SpeedSearchTextBox);
            this.GroupBox1.Controls.Add(this.FreezeTimeTextBox);
            this.GroupBox1.Controls.Add(this.MaxSpeedTextBox);
            this.GroupBox1.Controls.Add(this.MaxValidPointSpeedLabel);
            this.GroupBox1.Controls.Add(this.SpeedSearchLabel);
            this.GroupBox1.Controls.Add(this.FreezeTimeLabel);
            this.GroupBox1.Controls.Add(this.MaxSpeedLabel);
            this.GroupBox1.Location = new System.Drawing.Point(9, 8);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(437, 90);
            this.GroupBox1.TabIndex = 4;
            this.GroupBox1.TabStop = false;
            // 
            // MaxValidPointSpeedTextBox
            // 
            this.MaxValidPointSpeedTextBox.Location = new System.Drawing.Point(340, 55);
            this.MaxValidPointSpeedTextBox.Name = "MaxValidPointSpeedTextBox";
            this.MaxValidPointSpeedTextBox.Size = new System.Drawing.Size(80, 20);
            this.MaxValidPointSpeedTextBox.TabIndex = 4;
            this.MaxValidPointSpeedTextBox.Validating += new CancelEventHandler(this.OnOtherValidate);
            // 
            // SpeedSearchTextBox
            // 
            this.SpeedSearchTextBox.Location = new System.Drawing.Point(98, 55);
            this.SpeedSearchTextBox.Name = "SpeedSearchTextBox";
            this.SpeedSearchTextBox.Size = new System.Drawing.Size(100, 20);
            this.SpeedSearchTextBox.TabIndex = 3;
            this.SpeedSearchTextBox.Validating += new CancelEventHandler(this.OnOtherValidate);
            // 
            // FreezeTimeTextBox
            // 
            this.FreezeTimeTextBox.Location = new System.Drawing.Point(340, 16);
            this.FreezeTimeTextBox.Name = "FreezeTimeTextBox";
            this.FreezeTimeTextBox.Size = new System.Drawing.Size(80, 20);
            this.FreezeTimeTextBox.TabIndex = 2;
            this.FreezeTimeTextBox.Validating += new CancelEventHandler(this.OnOtherValidate);
            // 
            // MaxSpeedTextBox
            // 
            this.MaxSpeedTextBox.Location = new System.Drawing.Point(98, 16);
            this.MaxSpeedTextBox.Name = "MaxSpeedTextBox";
            this.MaxSpeedTextBox.Size = new System.Drawing.Size(100, 20);
            this.MaxSpeedTextBox.TabIndex = 1;
            this.MaxSpeedTextBox.Validating += new CancelEventHandler(this.OnOtherValidate);
            // 
            // MaxValidPointSpeedLabel
            // 
            this.MaxValidPointSpeedLabel.AutoSize = true;
            this.MaxValidPointSpeedLabel.Location = new System.Drawing.Point(221, 58);
            this.MaxValidPointSpeedLabel.Name = "MaxValidPointSpeedLabel";
            this.MaxValidPointSpeedLabel.Size = new System.Drawing.Size(114, 13);
            this.MaxValidPointSpeedLabel.TabIndex = 6;
            this.MaxValidPointSpeedLabel.Text = "Max Valid Point Speed";
            // 
            // SpeedSearchLabel
            // 
            this.SpeedSearchLabel.AutoSize = true;
            this.SpeedSearchLabel.Location = new System.Drawing.Point(13, 58);
            this.SpeedSearchLabel.Name = "SpeedSearchLabel";
            this.SpeedSearchLabel.Size = new System.Drawing.Size(75, 13);
            this.SpeedSearchLabel.TabIndex = 4;
            this.SpeedSearchLabel.Text = "Speed Search";
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.Axis3DBNegTextBox);
            this.groupBox.Controls.Add(this.Axis2DBNegTextBox);
            this.groupBox.Controls.Add(this.Axis1DBNegTextBox);
            this.groupBox.Controls.Add(this.Axis0DBNegTextBox);
            this.groupBox.Controls.Add(this.Axis3DBPosTextBox);
            this.groupBox.Controls.Add(this.Axis2DBPosTextBox);
            this.groupBox.Controls.Add(this.Axis1DBPosTextBox);
            this.groupBox.Controls.Add(this.Axis0DBPosTextBox);
            this.groupBox.Controls.Add(this.MaxThrottleTextBox);
            this.groupBox.Controls.Add(this.MinThrottleTextBox);
            this.groupBox.Controls.Add(this.Axis3ComboBox);
            this.groupBox.Controls.Add(this.Axis2ComboBox);
            this.groupBox.Controls.Add(this.Axis1ComboBox);
            this.groupBox.Controls.Add(this.Axis0ComboBox);
            this.groupBox.Controls.Add(this.ThrottleUseForCNCCheckBox);
            this.groupBox.Controls.Add(this.Axis3InvertCheckBox);
            this.groupBox.Controls.Add(this.Axis2InvertCheckBox);
            this.groupBox.Controls.Add(this.Axis1InvertCheckBox);
            this.groupBox.Controls.Add(this.Axis0InvertCheckBox);
            this.groupBox.Controls.Add(this.UseForCNCLabel);
            this.groupBox.Controls.Add(this.MaxLabel);
            this.groupBox.Controls.Add(this.MinLabel);
            this.groupBox.Controls.Add(this.InvertLabel);
            this.groupBox.Controls.Add(this.DeadbandPlusLabel);
            this.groupBox.Controls.Add(this.DeadbandMinusLabel);
            this.groupBox.Controls.Add(this.JoyAxisLabel);
            this.groupBox.Controls.Add(this.ThrottleLabel);
            this.groupBox.Controls.Add(this.rAxisLabel);
            this.groupBox.Controls.Add(this.zAxisLabel);
            this.groupBox.Controls.Add(this.yAxisLabel);
            this.groupBox.Controls.Add(this.xAxisLabel);
            this.groupBox.Location = new System.Drawing.Point(9, 109);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(437, 188);
            this.groupBox.TabIndex = 5;
            this.groupBox.TabStop = false;
            // 
            // Axis3DBNegTextBox
            // 
            this.Axis3DBNegTextBox.Location = new System.Drawing.Point(157, 102);
            this.Axis3DBNegTextBox.Name = "Axis3DBNegTextBox";
            this.Axis3DBNegTextBox.Size = new System.Drawing.Size(54, 20);
            this.Axis3DBNegTextBox.TabIndex = 18;
            this.Axis3DBNegTextBox.Validating += new CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis2DBNegTextBox
            // 
            this.Axis2DBNegTextBox.Location = new System.Drawing.Point(156, 80);
            this.Axis2DBNegTextBox.Name = "Axis2DBNegTextBox";
            this.Axis2DBNegTextBox.Size = new System.Drawing.Size(55, 20);
            this.Axis2DBNegTextBox.TabIndex = 14;
            this.Axis2DBNegTextBox.Validating += new CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis1DBNegTextBox
            // 
            this.Axis1DBNegTextBox.Location = new System.Drawing.Point(157, 58);
            this.Axis1DBNegTextBox.Name = "Axis1DBNegTextBox";
            this.Axis1DBNegTextBox.Size = new System.Drawing.Size(54, 20);
            this.Axis1DBNegTextBox.TabIndex = 10;
            this.Axis1DBNegTextBox.Validating += new CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis0DBNegTextBox
            // 
            this.Axis0DBNegTextBox.Location = new System.Drawing.Point(157, 35);
            this.Axis0DBNegTextBox.Name = "Axis0DBNegTextBox";
            this.Axis0DBNegTextBox.Size = new System.Drawing.Size(54, 20);
            this.Axis0DBNegTextBox.TabIndex = 6;
            this.Axis0DBNegTextBox.Validating += new CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis3DBPosTextBox
            // 
            this.Axis3DBPosTextBox.Location = new System.Drawing.Point(224, 102);
            this.Axis3DBPosTextBox.Name = "Axis3DBPosTextBox";
            this.Axis3DBPosTextBox.Size = new System.Drawing.Size(50, 20);
            this.Axis3DBPosTextBox.TabIndex = 19;
            this.Axis3DBPosTextBox.Validating += new CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis2DBPosTextBox
            // 
            this.Axis2DBPosTextBox.Location = new System.Drawing.Point(224, 80);
            this.Axis2DBPosTextBox.Name = "Axis2DBPosTextBox";
            this.Axis2DBPosTextBox.Size = new System.Drawing.Size(50, 20);
            this.Axis2DBPosTextBox.TabIndex = 15;
            this.Axis2DBPosTextBox.Validating += new CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis1DBPosTextBox
            // 
            this.Axis1DBPosTextBox.Location = new System.Drawing.Point(224, 57);
            this.Axis1DBPosTextBox.Name = "Axis1DBPosTextBox";
            this.Axis1DBPosTextBox.Size = new System.Drawing.Size(50, 20);
            this.Axis1DBPosTextBox.TabIndex = 11;
            this.Axis1DBPosTextBox.Validating += new CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis0DBPosTextBox
            // 
            this.Axis0DBPosTextBox.Location = new System.Drawing.Point(224, 35);
            this.Axis0DBPosTextBox.Name = "Axis0DBPosTextBox";
            this.Axis0DBPosTextBox.Size = new System.Drawing.Size(50, 20);
            this.Axis0DBPosTextBox.TabIndex = 7;
            this.Axis0DBPosTextBox.Validating += new CancelEventHandler(this.OnValidateDeadband);
            // 
            // MaxThrottleTextBox
            // 
            this.MaxThrottleTextBox.Location = new System.Drawing.Point(164, 156);
            this.MaxThrottleTextBox.Name = "MaxThrottleTextBox";
            this.MaxThrottleTextBox.Size = new System.Drawing.Size(73, 20);
            this.MaxThrottleTextBox.TabIndex = 22;
            this.MaxThrottleTextBox.Validating += new CancelEventHandler(this.OnThrottleValidate);
            // 
            // MinThrottleTextBox
            // 
            this.MinThrottleTextBox.Location = new System.Drawing.Point(75, 156);
            this.MinThrottleTextBox.Name = "MinThrottleTextBox";
            this.MinThrottleTextBox.Size = new System.Drawing.Size(73, 20);
            this.MinThrottleTextBox.TabIndex = 21;
            this.MinThrottleTextBox.Validating += new CancelEventHandler(this.OnThrottleValidate);
            // 
            // Axis3ComboBox
            // 
            this.Axis3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis3ComboBox.FormattingEnabled = true;
            this.Axis3ComboBox.Location = new System.Drawing.Point(73, 102);
            this.Axis3ComboBox.Name = "Axis3ComboBox";
            this.Axis3ComboBox.Size = new System.Drawing.Size(78, 21);
            this.Axis3ComboBox.TabIndex = 17;
            this.Axis3ComboBox.SelectedIndexChanged += new EventHandler(this.OnIndex3Changed);
            // 
            // Axis2ComboBox
            // 
            this.Axis2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis2ComboBox.FormattingEnabled = true;
            this.Axis2ComboBox.Location = new System.Drawing.Point(73, 80);
            this.Axis2ComboBox.Name = "Axis2ComboBox";
            this.Axis2ComboBox.Size = new System.Drawing.Size(78, 21);
            this.Axis2ComboBox.TabIndex = 13;
            this.Axis2ComboBox.SelectedIndexChanged += new EventHandler(this.OnIndex2Changed);
            // 
            // Axis1ComboBox
            // 
            this.Axis1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis1ComboBox.FormattingEnabled = true;
            this.Axis1ComboBox.ItemHeight = 13;
            this.Axis1ComboBox.Location = new System.Drawing.Point(73, 58);
            this.Axis1ComboBox.Name = "Axis1ComboBox";
            this.Axis1ComboBox.Size = new System.Drawing.Size(78, 21);
            this.Axis1ComboBox.TabIndex = 9;
            this.Axis1ComboBox.SelectedIndexChanged += new EventHandler(this.OnIndex1Changed);
            // 
            // Axis0ComboBox
            // 
            this.Axis0ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis0ComboBox.FormattingEnabled = true;
            this.Axis0ComboBox.ItemHeight = 13;
            this.Axis0ComboBox.Location = new System.Drawing.Point(73, 35);
            this.Axis0ComboBox.Name = "Axis0ComboBox";
            this.Axis0ComboBox.Size = new System.Drawing.Size(78, 21);
            this.Axis0ComboBox.TabIndex = 5;
            this.Axis0ComboBox.SelectedIndexChanged += new EventHandler(this.OnIndex0Changed);
            // 
            // ThrottleUseForCNCCheckBox
            // 
            this.ThrottleUseForCNCCheckBox.AutoSize = true;
            this.ThrottleUseForCNCCheckBox.Location = new System.Drawing.Point(259, 158);
            this.ThrottleUseForCNCCheckBox.Name = "ThrottleUseForCNCCheckBox";
            this.ThrottleUseForCNCCheckBox.Size = new System.Drawing.Size(15, 14);
            this.ThrottleUseForCNCCheckBox.TabIndex = 23;
            this.ThrottleUseForCNCCheckBox.UseVisualStyleBackColor = true;
            // 
            // Axis3InvertCheckBox
            // 
            this.Axis3InvertCheckBox.AutoSize = true;
            this.Axis3InvertCheckBox.Location = new System.Drawing.Point(293, 105);
            this.Axis3InvertCheckBox.Name = "Axis3InvertCheckBox";
            this.Axis3InvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.Axis3InvertCheckBox.TabIndex = 20;
            this.Axis3InvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // Axis2InvertCheckBox
            // 
            this.Axis2InvertCheckBox.AutoSize = true;
            this.Axis2InvertCheckBox.Location = new System.Drawing.Point(293, 83);
            this.Axis2InvertCheckBox.Name = "Axis2InvertCheckBox";
            this.Axis2InvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.Axis2InvertCheckBox.TabIndex = 16;
            this.Axis2InvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // Axis1InvertCheckBox
            // 
            this.Axis1InvertCheckBox.AutoSize = true;
            this.Axis1InvertCheckBox.Location = new System.Drawing.Point(293, 61);
            this.Axis1InvertCheckBox.Name = "Axis1InvertCheckBox";
            this.Axis1InvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.Axis1InvertCheckBox.TabIndex = 12;
            this.Axis1InvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // Axis0InvertCheckBox
            // 
            this.Axis0InvertCheckBox.AutoSize = true;
            this.Axis0InvertCheckBox.Location = new System.Drawing.Point(293, 38);
            this.Axis0InvertCheckBox.Name = "Axis0InvertCheckBox";
            this.Axis0InvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.Axis0InvertCheckBox.TabIndex = 8;
            this.Axis0InvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // UseForCNCLabel
            // 
            this.UseForCNCLabel.AutoSize = true;
            this.UseForCNCLabel.Location = new System.Drawing.Point(256, 137);
            this.UseForCNCLabel.Name = "UseForCNCLabel";
            this.UseForCNCLabel.Size = new System.Drawing.Size(66, 13);
            this.UseForCNCLabel.TabIndex = 11;
            this.UseForCNCLabel.Text = "Use for CNC";
            // 
            // MaxLabel
            // 
            this.MaxLabel.AutoSize = true;
            this.MaxLabel.Location = new System.Drawing.Point(165, 137);
            this.MaxLabel.Name = "MaxLabel";
            this.MaxLabel.Size = new System.Drawing.Size(44, 13);
            this.MaxLabel.TabIndex = 10;
            this.MaxLabel.Text = "Max (%)";
            // 
            // MinLabel
            // 
            this.MinLabel.AutoSize = true;
            this.MinLabel.Location = new System.Drawing.Point(74, 137);
            this.MinLabel.Name = "MinLabel";
            this.MinLabel.Size = new System.Drawing.Size(41, 13);
            this.MinLabel.TabIndex = 9;
            this.MinLabel.Text = "Min (%)";
            // 
            // InvertLabel
            // 
            this.InvertLabel.AutoSize = true;
            this.InvertLabel.Location = new System.Drawing.Point(290, 16);
            this.InvertLabel.Name = "InvertLabel";
            this.InvertLabel.Size = new System.Drawing.Size(34, 13);
            this.InvertLabel.TabIndex = 8;
            this.InvertLabel.Text = "Invert";
            // 
            // DeadbandPlusLabel
            // 
            this.DeadbandPlusLabel.AutoSize = true;
            this.DeadbandPlusLabel.Location = new System.Drawing.Point(220, 16);
            this.DeadbandPlusLabel.Name = "DeadbandPlusLabel";
            this.DeadbandPlusLabel.Size = new System.Drawing.Size(45, 13);
            this.DeadbandPlusLabel.TabIndex = 7;
            this.DeadbandPlusLabel.Text = "DB+ (%)";
            // 
            // DeadbandMinusLabel
            // 
            this.DeadbandMinusLabel.AutoSize = true;
            this.DeadbandMinusLabel.Location = new System.Drawing.Point(153, 16);
            this.DeadbandMinusLabel.Name = "DeadbandMinusLabel";
            this.DeadbandMinusLabel.Size = new System.Drawing.Size(42, 13);
            this.DeadbandMinusLabel.TabIndex = 6;
            this.DeadbandMinusLabel.Text = "DB- (%)";
            // 
            // JoyAxisLabel
            // 
            this.JoyAxisLabel.AutoSize = true;
            this.JoyAxisLabel.Location = new System.Drawing.Point(70, 16);
            this.JoyAxisLabel.Name = "JoyAxisLabel";
            this.JoyAxisLabel.Size = new System.Drawing.Size(45, 13);
            this.JoyAxisLabel.TabIndex = 5;
            this.JoyAxisLabel.Text = "Joy Axis";
            // 
            // ThrottleLabel
            // 
            this.ThrottleLabel.AutoSize = true;
            this.ThrottleLabel.Location = new System.Drawing.Point(13, 159);
            this.ThrottleLabel.Name = "ThrottleLabel";
            this.ThrottleLabel.Size = new System.Drawing.Size(43, 13);
            this.ThrottleLabel.TabIndex = 4;
            this.ThrottleLabel.Text = "Throttle";
            // 
            // rAxisLabel
            // 
            this.rAxisLabel.AutoSize = true;
            this.rAxisLabel.Location = new System.Drawing.Point(13, 105);
            this.rAxisLabel.Name = "rAxisLabel";
            this.rAxisLabel.Size = new System.Drawing.Size(29, 13);
            this.rAxisLabel.TabIndex = 3;
            this.rAxisLabel.Text = "rAxis";
            // 
            // zAxisLabel
            // 
            this.zAxisLabel.AutoSize = true;
            this.zAxisLabel.Location = new System.Drawing.Point(13, 83);
            this.zAxisLabel.Name = "zAxisLabel";
            this.zAxisLabel.Size = new System.Drawing.Size(31, 13);
            this.zAxisLabel.TabIndex = 2;
            this.zAxisLabel.Text = "zAxis";
            // 
            // yAxisLabel
            // 
            this.yAxisLabel.AutoSize = true;
            this.yAxisLabel.Location = new System.Drawing.Point(13, 61);
            this.yAxisLabel.Name = "yAxisLabel";
            this.yAxisLabel.Size = new System.Drawing.Size(31, 13);
            this.yAxisLabel.TabIndex = 1;
            this.yAxisLabel.Text = "yAxis";
            // 
            // xAxisLabel
            // 
            this.xAxisLabel.AutoSize = true;
            this.xAxisLabel.Location = new System.Drawing.Point(13, 38);
            this.xAxisLabel.Name = "xAxisLabel";
            this.xAxisLabel.Size = new System.Drawing.Size(31, 13);
            this.xAxisLabel.TabIndex = 0;
            this.xAxisLabel.Text = "xAxis";
            // 
            // PropertiesButton
            // 
            this.PropertiesButton.Location = new System.Drawing.Point(9, 314);
            this.PropertiesButton.Name = "PropertiesButton";
            this.PropertiesButton.Size = new System.Drawing.Size(75, 23);
            this.PropertiesButton.TabIndex = 24;
            this.PropertiesButton.Text = "Properties";
            this.PropertiesButton.UseVisualStyleBackColor = true;
            this.PropertiesButton.Click += new EventHandler(this.OnProperties);
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(286, 314);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 25;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new EventHandler(this.OnOk);
            // 
            // CancelButton
            // 
            this.CancelButton.CausesValidation = false;
            this.CancelButton.Location = new System.Drawing.Point(371, 314);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 26;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new EventHandler(this.OnCancel);
            // 
            // Velbetor031NonUCProvider
            // 
            this.Velbetor031NonUCProvider.ContainerControl = this;
            // 
            // Velbetor031NonUserConfigurableUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.PropertiesButton);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.GroupBox1);
            this.Name = "Velbetor031NonUserConfigurableUserControl";
            this.Size = new System.Drawing.Size(463, 359);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Velbetor031NonUCProvider)).EndInit();
            this.ResumeLayout(false);
        }
        private System.ComponentModel.IContainer components;
        private Label MaxSpeedLabel;
        private Label FreezeTimeLabel;
        private GroupBox GroupBox1;
        private Label SpeedSearchLabel;
        private Label MaxValidPointSpeedLabel;
        private GroupBox groupBox;
        private Button PropertiesButton;
        private Button OkButton;
        private Button CancelButton;
        /// <summary>
        /// Host form given to SetParent. Its caption, AcceptButton and Close are all driven from
        /// this control.
        /// </summary>
        private Form m_ParentForm;
        private Label rAxisLabel;
        private Label zAxisLabel;
        private Label yAxisLabel;
        private Label xAxisLabel;
        /// <summary>
        /// Supplies prompts, number formats, speed ranges, numeric validation and the per-row
        /// channel list. Almost every method dereferences it.
        /// </summary>
        private RenleLio m_EditorForm;
        private Label ThrottleLabel;
        private Label JoyAxisLabel;
        private Label DeadbandPlusLabel;
        private Label DeadbandMinusLabel;
        private Label InvertLabel;
        private Label UseForCNCLabel;
        private Label MaxLabel;
        private Label MinLabel;
        /// <summary>
        /// The entry being edited. Its id, location, data type and Dynamic flag are passed to every
        /// native read and write.
        /// </summary>
        private VelbetorRegEntryData.RegEntryData m_RegData;
        private int m_nAxisCount;
        private CheckBox Axis2InvertCheckBox;
        private CheckBox Axis1InvertCheckBox;
        private CheckBox Axis0InvertCheckBox;
        private CheckBox Axis3InvertCheckBox;
        private CheckBox ThrottleUseForCNCCheckBox;
        /// <summary>
        /// Holds the duplicate-axis errors set by ValidateAxisChannels and is passed to
        /// NumericValidate by the range validators, so one Clear removes both kinds.
        /// </summary>
        private ErrorProvider Velbetor031NonUCProvider;
        /// <summary>
        /// Per row, the joystick axis it is mapped to: -1 None, 0 X, 1 Y, 2 R. Reallocated by each
        /// LoadValues call.
        /// </summary>
        private int[] m_nChannelIndexes;
        /// <summary>
        /// Type per axis in the order X, Y, Z, R, U, V, written by SetAxisTypes.
        /// </summary>
        private int[] m_nChannelTypes;
        private int[] m_nInitChannelTypes;
        private double m_dMaxThrottle;
        private double m_dMinThrottle;
        private double m_dMaxSpeed;
        private double m_dFreezeTime;
        private double m_dSpeedSearch;
        private double m_dSpeedMaxValidPoint;
        private bool m_bThrottleMotion;
        /// <summary>
        /// Each row's number appears in the names of its combo, deadband boxes and invert box, and
        /// it is also the index into the per-row arrays.
        /// </summary>
        private ComboBox Axis3ComboBox;
        private ComboBox Axis2ComboBox;
        private ComboBox Axis1ComboBox;
        private ComboBox Axis0ComboBox;
        private TextBox MaxSpeedTextBox;
        private TextBox FreezeTimeTextBox;
        private TextBox SpeedSearchTextBox;
        private TextBox MaxValidPointSpeedTextBox;
        private TextBox MinThrottleTextBox;
        private TextBox MaxThrottleTextBox;
        private TextBox Axis0DBPosTextBox;
        private TextBox Axis3DBPosTextBox;
        private TextBox Axis2DBPosTextBox;
        private TextBox Axis1DBPosTextBox;
        private TextBox Axis0DBNegTextBox;
        private TextBox Axis2DBNegTextBox;
        private TextBox Axis1DBNegTextBox;
        private TextBox Axis3DBNegTextBox;
        /// <summary>
        /// Per row, the channel value written as XChannel, YChannel or RChannel when that row is
        /// mapped.
        /// </summary>
        private int[] m_nAxisChannelValues;
        /// <summary>
        /// Row values recorded when the row is first loaded: positive deadband, negative deadband
        /// and invert flag, indexed by row number.
        /// </summary>
        private double[] m_dPos;
        private double[] m_dNeg;
        private bool[] m_bInvert;

        #region dll importdefinitions

        /// <summary>
        /// Cdecl with UTF-16 strings. A return of 1 is treated as a successful read.
        /// </summary>
        [DllImport("devaservicefuncs.dll", CallingConvention = CallingConvention.Cdecl,
        CharSet = CharSet.Unicode)]
        private static extern uint ReadRegistry(uint dwVelbetorId, string pSubKeyName,
            string pValueName, System.IntPtr pData, ref uint pdwDataLen,
            uint dwDataType  /* 0 for Return Error, else REG_SZ, REG_DWORD */
         );

        /// <summary>
        /// The data length is in bytes, including the terminator; dwDynamic takes the entry's
        /// Dynamic flag.
        /// </summary>
        [DllImport("devaservicefuncs.dll", CallingConvention = CallingConvention.Cdecl,
         CharSet = CharSet.Unicode)]
        private static extern uint WriteRegistry(uint dwVelbetorId, string pSubKeyName,
            string pValueName, System.IntPtr pData, uint dwDataLen,
            uint dwDataType,  /* 0 for Return Error, else REG_SZ, REG_DWORD */
            uint dwDynamic    /* 0 if not dynamic link, else 1 */
        );
        #endregion
    }
}
