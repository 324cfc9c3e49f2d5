using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VelbetorRegEntryData;
using System.Globalization;

namespace RenleLio
{
    public partial class Deva031UserConfigurableUserControl : UserControl
    {
        #region Variables
        /// <summary>
        /// Four matches the axis rows Axis0 to Axis3 that InitializeComponent lays out.
        /// </summary>
        private const int NUM_JISTICK_AXIS = 4;
        /// <summary>
        /// Set by SetParent. SetRegEntry writes its caption and OnOk and OnCancel close it, so it
        /// must be set before any of them runs.
        /// </summary>
        private Form m_ParentForm;			//parent dialog box
        /// <summary>
        /// SetPrompts, LoadValues, the validators and OnProperties all call into this form, so
        /// SetEditorForm must run before them.
        /// </summary>
        private RenleLio m_EditorForm;	//Reference to main editor form	
        /// <summary>
        /// Supplies DevaId, RegLocation, RegDataType and Dynamic to every registry call. LoadValues
        /// and UpdateAxisChannelData also write its MaskString and ValueInReg, so the caller's
        /// object is changed through this reference.
        /// </summary>
        private RegEntryData m_RegData;		//Reference User Control Data
        /// <summary>
        /// Number of active axis rows, set by SetAxisCount. The loops in LoadValues,
        /// SaveCurrentEntries, ValidateAxisChannels and OnValidateDeadband stop here, so rows at or
        /// beyond it are never loaded, checked or saved.
        /// </summary>
        private int m_nAxisCount;
        /// <summary>
        /// One entry per axis row, equal to that row's combo SelectedIndex minus one: -1 none, 0 X,
        /// 1 Y, 2 R. The value also indexes the five-name prefix list {X, Y, R, U, V}, so 2 names R
        /// and not Z. LoadValues allocates it with 16 entries; until then it is null.
        /// </summary>
        private int[] m_nChannelIndexes;
        /// <summary>
        /// Six channel types in X, Y, Z, R, U, V order, which SetAxisTypes writes back on save.
        /// LoadValues sets Z (index 2) to throttle and the other five to rotary.
        /// </summary>
        private int[] m_nChannelTypes;
        /// <summary>
        /// Copy of the channel types as first set by LoadValues.
        /// </summary>
        private int[] m_nInitChannelTypes;
        /// <summary>
        /// Throttle maximum, minimum and motion flag exactly as LoadValues read them. They are kept
        /// separately from the text boxes and check box, which the user may change.
        /// </summary>
        private double m_dMaxThrottle;
        private double m_dMinThrottle;
        private bool m_bThrottleMotion;
        /// <summary>
        /// Channel numbers from the editor form, indexed by axis row. The XChannel value saved for
        /// row j is m_nAxisChannelValues[j], and FindAxisIndexFromChanel maps a stored number back
        /// to a row by searching this array.
        /// </summary>
        private int[] m_nAxisChannelValues;
        /// <summary>
        /// Per-row deadband and invert values, filled only when UpdateAxisChannelData runs with
        /// bInit true. The constructor sizes them to 16 to match m_nChannelIndexes.
        /// </summary>
        double[] m_dPos;
        double[] m_dNeg;
        bool[] m_bInvert;
        #endregion

        #region DLL Imports
        /// <summary>
        /// Reads a named value under pSubKeyName into the caller's unmanaged buffer and returns a
        /// status that callers compare with Errors.ERROR_SUCCESS. pdwDataLen is passed by ref.
        /// Callers check it afterwards and treat a length no larger than one char, which is a bare
        /// terminator, as empty.
        /// </summary>
        [DllImport("devaservicefuncs.dll", CharSet = CharSet.Unicode,
        CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern uint ReadRegistry(uint dwDevaId,
            [In, MarshalAs(UnmanagedType.LPWStr)] string pSubKeyName,
            [In, MarshalAs(UnmanagedType.LPWStr)] string pValueName,
            IntPtr pData, ref uint pdwDataLen, uint dwDataType);

        /// <summary>
        /// Writes dwDataLen bytes from pData. Every caller here passes a UTF-16 copy from
        /// StringToHGlobalUni with a length of (chars + 1) * 2, so the null terminator is included:
        /// "15" gives 6 bytes. Each caller frees the buffer right after the call.
        /// </summary>
        [DllImport("devaservicefuncs.dll", CharSet = CharSet.Unicode,
        CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern uint
            WriteRegistry(uint dwDevaId,
            [MarshalAs(UnmanagedType.LPWStr)] string pSubKeyName,
            [MarshalAs(UnmanagedType.LPWStr)] string pValueName,
            IntPtr pData, uint dwDataLen, uint dwDataType, uint dwDynamic);
        #endregion

        #region Constructor
        public Deva031UserConfigurableUserControl()
        {
            // Creates the controls and wires their Validating, SelectedIndexChanged and Click
            // handlers, so it must come before any other use of the controls.
            InitializeComponent();
            // Stays null until SetEditorForm fetches the channel list from the editor form.
            m_nAxisChannelValues = null;
            // Sixteen slots match m_nChannelIndexes, although only rows 0 to 3 are ever filled.
            m_dNeg = new double[16];
            m_dPos = new double[16];
            m_bInvert = new bool[16];
        }
        #endregion

        #region Set Up Routines
        /// <summary>
        /// Required to store Editor Form Reference and Prompts for error handling.
        /// </summary>
        /// <param name="EditorForm">Reference to parent of User Control</param>
        public void SetEditorForm(RenleLio EditorForm)
        {
            // Must run before SetPrompts, LoadValues and any Validating handler, because all of
            // them dereference this reference.
            m_EditorForm = EditorForm;
            // Row-indexed channel numbers that SaveCurrentEntries writes and
            // FindAxisIndexFromChanel searches. Calling this method again replaces the list.
            m_nAxisChannelValues = m_EditorForm.GetVelbetorCmmChannelList();
        }

        /// <summary>
        /// Required to previde container functions for setting buttrons and cancel control
        /// </summary>
        /// <param name="ParentForm">Form that houses User Control</param>
        public void SetParent(Form ParentForm)
        {
            // Must come before SetRegEntry, which sets this form's caption.
            m_ParentForm = ParentForm;
            // Pressing Enter in the parent form now triggers OnOk, so the duplicate-channel check
            // runs before anything is saved.
            m_ParentForm.AcceptButton = OkButton;
        }

        /// <summary>
        /// Required to set UI prompts for labels.
        /// </summary>
        public void SetPrompts()
        {
            // Each GetPrompt call passes a lookup key and an English fallback. The text shown is
            // whatever the editor form returns for that key.
            PropertiesButton.Text = m_EditorForm.GetPrompt("ID_PROPERTIES", "Properties");
            JoyAxisLabel.Text = m_EditorForm.GetPrompt("ID_JOY_AXIS", "Joy Axis");

            DeadbandMinusLabel.Text = m_EditorForm.GetPrompt("ID_DB_MINUS", "DB- (%)");
            DeadbandPlusLabel.Text = m_EditorForm.GetPrompt("ID_DB_PLUS", "DB+ (%)");
            InvertLabel.Text = m_EditorForm.GetPrompt("ID_INVERT", "Invert");
            xAxisLabel.Text = m_EditorForm.GetPrompt("ID_XAXIS", "xAxis");
            yAxisLabel.Text = m_EditorForm.GetPrompt("ID_YAXIS", "yAxis");
            zAxisLabel.Text = m_EditorForm.GetPrompt("ID_ZAXIS", "zAxis");
            // The fourth row's label is looked up under ID_SAXIS with the fallback sAxis, so it
            // replaces the rAxis text set in InitializeComponent. The row is still saved as the R
            // channel.
            rAxisLabel.Text = m_EditorForm.GetPrompt("ID_SAXIS", "sAxis");

            // These labels head the throttle row. The throttle boxes under them are range-checked
            // by OnThrottleValidate.
            MinLabel.Text = m_EditorForm.GetPrompt("ID_MIN_LABEL", "Min (%)");
            MaxLabel.Text = m_EditorForm.GetPrompt("ID_MAX_LABEL", "Max (%)");
            UseForCNCLabel.Text = m_EditorForm.GetPrompt("ID_USE_FOR_CNC", "Use for CNC");
            ThrottleLabel.Text = m_EditorForm.GetPrompt("ID_THROTTLE", "Throttle");


            // The button captions are localised here too. Ok is also the parent's AcceptButton.
            OkButton.Text = m_EditorForm.GetPrompt("ID_OK", "Ok");
            CancelButton.Text = m_EditorForm.GetPrompt("ID_CANCEL", "Cancel");
        }

        /// <summary>
        /// Required to set registry parameters for User Control
        /// </summary>
        /// <param name="RegData">Structure containing registry read/write parameters</param>
        public void SetRegEntry(RegEntryData RegData)
        {
            // The entry is kept by reference. Every later read and write takes its DevaId,
            // RegLocation, RegDataType and Dynamic from it.
            m_RegData = RegData;
            // SetParent must have run first, because m_ParentForm is null until then.
            m_ParentForm.Text = m_RegData.KeyTitle;
        }

        /// <summary>
        /// Will disable joystick axes given number of axes.
        /// </summary>
        /// <param name="nAxis">number of joystick axes</param>
        public void SetAxisCount(int nAxis)
        {
            // Must be set before LoadValues, which fills combos and loads values only for the
            // first m_nAxisCount rows.
            m_nAxisCount = nAxis;
            // Only the counts 1, 2 and 3 hide anything; 4 or any other value leaves all four rows
            // showing. Controls are hidden and disabled, never removed, and nothing here shows
            // them again, so a later call with a larger count does not restore them.
            switch (m_nAxisCount)
            {
                // One axis: rows 1, 2 and 3 are hidden. Their disabled deadband boxes then pass
                // ValidAxisDeadbandPos and ValidAxisDeadbandNeg without being checked.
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
                // Two axes: rows 2 and 3 are hidden and disabled. Rows 0 and 1 stay as
                // InitializeComponent left them.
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
                // Three axes: only row 3, the fourth row, is hidden and disabled.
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
            }
        }

        #endregion

        #region Property Set up Functions
        /// <summary>
        /// Used to ope properties dialox and set parameteres.
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="e">nothing passed</param>
        private void OnProperties(Object sender, EventArgs e)
        {
            // Builds a separate modal properties dialog. Its control is set up in the same order
            // this control needs: parent, editor form, prompts, registry entry, then LoadValues.
            // It shares this control's editor form and registry entry.
            PropertiesControlForm PropertiesForm = new PropertiesControlForm();
            CommonJoystickProperties Props = new CommonJoystickProperties();
            Props.SetParent(PropertiesForm);
            Props.SetVelbetorForm(m_EditorForm);
            Props.SetPrompts();
            Props.SetRegEntry(m_RegData);
            Props.LoadValues();
            PropertiesForm.Controls.Add(Props);
            // ShowDialog blocks until the properties dialog closes. Nothing here reads its result
            // or refreshes this control afterwards.
            PropertiesForm.ShowDialog();
        }
        #endregion

        #region OK/Cancel Buttons
        /// <summary>
        /// Called by cancel button to kill form without saving data.
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="e">nothing passed</param>
        private void OnCancel(Object sender, EventArgs e)
        {
            // Closes the parent form without writing anything. InitializeComponent sets
            // CausesValidation to false on CancelButton, so a deadband or throttle box holding a
            // bad value cannot keep focus and block this click.
            m_ParentForm.Close();
        }

        /// <summary>
        /// Called by ok button to kill form and save data.
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="e">nothing passed</param>
        private void OnOk(Object sender, EventArgs e)
        {
            // Only duplicate channel choices are checked here. The text boxes rely on their
            // Validating handlers, which fire as focus leaves each box. On a duplicate, an error
            // icon is set on the later combo and the form stays open.
            if (ValidateAxisChannels())
            {
                // Writes go straight to the registry before the form closes. The values do not
                // depend on the m_dPos, m_dNeg or m_bInvert caches.
                SaveCurrentEntries();
                m_ParentForm.Close();
            }
        }

        /// <summary>
        /// Writes the throttle values, the six XChannel to VChannel numbers, each mapped row's
        /// deadband and invert values, and finally the six type values. Numbers are parsed from the
        /// boxes in the current culture and written in the invariant culture, so 12,5 typed under a
        /// comma-decimal locale is stored as "12.5". double.Parse throws on text it cannot read, so
        /// this relies on the Validating handlers having accepted every box.
        /// </summary>
        private void SaveCurrentEntries()
        {
            string strValueName;
            uint dwDataLen = 256 * sizeof(char);
            double dTemp = 100;
            double dTemp1 = 0x1;
            string StrValue = "";

            // The registry id and data type are the same for every write in this method.
            uint m_Id = (uint)m_RegData.DevaId;
            uint m_Type = (uint)m_RegData.RegDataType;

            strValueName = "MaxThrottle";
            // The box shows current-culture text. The value is rewritten in invariant form so that
            // LoadValues can parse it under any locale.
            dTemp = double.Parse(MaxThrottleTextBox.Text, CultureInfo.CurrentCulture);
            StrValue = dTemp.ToString(CultureInfo.InvariantCulture);
            // The byte length includes the null terminator: "100" is 3 chars, so (3 + 1) * 2 = 8
            // bytes.
            dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
            // Each value gets its own unmanaged UTF-16 copy, which is freed straight after its
            // write.
            IntPtr pData = Marshal.StringToHGlobalUni(StrValue);
            WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            strValueName = "MinThrottle";
            dTemp1 = double.Parse(MinThrottleTextBox.Text, CultureInfo.CurrentCulture);
            StrValue = dTemp1.ToString(CultureInfo.InvariantCulture);
            dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
            pData = Marshal.StringToHGlobalUni(StrValue);
            WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            strValueName = "ThrottleMotion";
            // Booleans are stored as the literal strings True and False, which LoadValues compares
            // against exactly.
            StrValue = (ThrottleUseForCNCCheckBox.Checked ? "True" : "False");
            dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
            pData = Marshal.StringToHGlobalUni(StrValue);
            WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            // For each channel name, the loop below searches the rows for one set to that channel
            // index. If several rows match, the last one wins, but ValidateAxisChannels has
            // already rejected duplicates by this point.
            strValueName = "X";
            strValueName += "Channel";
            int nTemp = -1;
            for (int j = 0; j < m_nAxisCount; j++)
            {
                if (m_nChannelIndexes[j] == 0)
                    nTemp = j;
            }

            // The stored value is the channel number held for that row, not the row index. With a
            // channel list of {5, 6, 7, 8} and row 2 set to X, XChannel becomes 7.
            if (nTemp != -1)
            {
                StrValue = m_nAxisChannelValues[nTemp].ToString(CultureInfo.InvariantCulture);
                dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                pData = Marshal.StringToHGlobalUni(StrValue);
                WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                    pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }
            else
            {
                // No row uses X, so -1 is stored. On the next load, FindAxisIndexFromChanel maps
                // -1 back to no row.
                nTemp = -1;
                StrValue = nTemp.ToString(CultureInfo.InvariantCulture);
                dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                pData = Marshal.StringToHGlobalUni(StrValue);
                WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                    pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }

            // Same search for Y, which is channel index 1 and the third combo item.
            strValueName = "Y";
            strValueName += "Channel";
            nTemp = -1;
            for (int j = 0; j < m_nAxisCount; j++)
            {
                if (m_nChannelIndexes[j] == 1)
                    nTemp = j;
            }
            if (nTemp != -1)
            {
                StrValue = m_nAxisChannelValues[nTemp].ToString(CultureInfo.InvariantCulture);
                dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                pData = Marshal.StringToHGlobalUni(StrValue);
                WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                    pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }
            else
            {
                nTemp = -1;
                StrValue = nTemp.ToString(CultureInfo.InvariantCulture);
                dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                pData = Marshal.StringToHGlobalUni(StrValue);
                WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                    pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }

            // The combos offer no Z choice, so ZChannel is always written as -1.
            strValueName = "Z";
            strValueName += "Channel";
            nTemp = -1;
            StrValue = nTemp.ToString(CultureInfo.InvariantCulture);
            dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
            pData = Marshal.StringToHGlobalUni(StrValue);
            WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            // R is channel index 2, the fourth combo item, which is shown under the fourth-axis
            // prompt.
            strValueName = "R";
            strValueName += "Channel";
            nTemp = -1;
            for (int j = 0; j < m_nAxisCount; j++)
            {
                if (m_nChannelIndexes[j] == 2)
                    nTemp = j;
            }
            if (nTemp != -1)
            {
                StrValue = m_nAxisChannelValues[nTemp].ToString(CultureInfo.InvariantCulture);
                dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                pData = Marshal.StringToHGlobalUni(StrValue);
                WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                    pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }
            else
            {
                nTemp = -1;
                StrValue = nTemp.ToString(CultureInfo.InvariantCulture);
                dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                pData = Marshal.StringToHGlobalUni(StrValue);
                WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                    pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }

            // U has no combo item either, so it is always stored as -1.
            strValueName = "U";
            strValueName += "Channel";
            nTemp = -1;
            StrValue = nTemp.ToString(CultureInfo.InvariantCulture);
            dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
            pData = Marshal.StringToHGlobalUni(StrValue);
            WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            // V, like U, is always written as -1.
            strValueName = "V";
            strValueName += "Channel";
            nTemp = -1;
            StrValue = nTemp.ToString(CultureInfo.InvariantCulture);
            dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
            pData = Marshal.StringToHGlobalUni(StrValue);
            WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            //save individual values
            for (int j = 0; j < m_nAxisCount; j++)
            {
                // Rows set to None have no channel name to save under, so they are skipped. Their
                // boxes are disabled and keep whatever text they last showed.
                if (m_nChannelIndexes[j] != -1)
                    SaveAxisChannelData(j);
            }
            // Type values come last and are written for all six channels whatever the mapping.
            // They are the values LoadValues set.
            SetAxisTypes();
        }

        /// <summary>
        /// Writes XType to VType from m_nChannelTypes. This prefix list includes Z, so here index 2
        /// is Z, unlike the five-name list for deadbands, where index 2 is R.
        /// </summary>
        private void SetAxisTypes()
        {
            string[] ChannelPrefix = { "X", "Y", "Z", "R", "U", "V" };
            string strValueName ;
            string StrValue = "";
            uint dwDataLen = 256 * sizeof(char);

            uint m_Id = (uint)m_RegData.DevaId;
            uint m_Type = (uint)m_RegData.RegDataType;

            for (int j = 0; j < 6; j++)
            {
                strValueName = ChannelPrefix[j];
                strValueName += "Type";
                // The throttle or rotary enum value is stored as its integer text in invariant
                // form.
                int mgsType = (int)m_nChannelTypes[j];
                StrValue = mgsType.ToString(CultureInfo.InvariantCulture);
                dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                IntPtr pData = Marshal.StringToHGlobalUni(StrValue);
                WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                    pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }
        }

        /// <summary>
        /// Writes the deadband and invert values for axis row nIndex (0 to 3) under the name of the
        /// channel that row maps to. For example, row 1 set to R (index 2) writes RDeadbandPos,
        /// RDeadbandNeg and RInvert. The caller must skip rows at -1, because the channel index
        /// selects from the prefix list.
        /// </summary>
        private void SaveAxisChannelData(int nIndex)
        {
            // Indexed by the channel index: 0 X, 1 Y, 2 R. The combos never produce the entries
            // for U and V.
            string[] ChannelPrefix = { "X", "Y", "R", "U", "V" };
            string strValueName;
            string StrValue = "";
            uint dwDataLen = 256 * sizeof(char);

            uint m_Id = (uint)m_RegData.DevaId;
            uint m_Type = (uint)m_RegData.RegDataType;

            // These defaults and the 256-char length are overwritten in every case from 0 to 3.
            double dPos = 15;
            double dNeg = -15;
            bool bInvert = false;

            dwDataLen = 256 * sizeof(char);

            strValueName = ChannelPrefix[m_nChannelIndexes[nIndex]];
            strValueName += "DeadbandPos";
            switch (nIndex)
            {
                case 0:
                    // The text is parsed as shown, in the current culture, and stored in invariant
                    // form so the read in UpdateAxisChannelData parses it.
                    dPos = double.Parse(Axis0DBPosTextBox.Text, CultureInfo.CurrentCulture);
                    StrValue = dPos.ToString(CultureInfo.InvariantCulture);
                    dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                    break;
                case 1:
                    dPos = double.Parse(Axis1DBPosTextBox.Text, CultureInfo.CurrentCulture);
                    StrValue = dPos.ToString(CultureInfo.InvariantCulture);
                    dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                    break;
                case 2:
                    dPos = double.Parse(Axis2DBPosTextBox.Text, CultureInfo.CurrentCulture);
                    StrValue = dPos.ToString(CultureInfo.InvariantCulture);
                    dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                    break;
                case 3:
                    dPos = double.Parse(Axis3DBPosTextBox.Text, CultureInfo.CurrentCulture);
                    StrValue = dPos.ToString(CultureInfo.InvariantCulture);
                    dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                    break;
            }
            IntPtr pData = Marshal.StringToHGlobalUni(StrValue);
            WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);


            strValueName = ChannelPrefix[m_nChannelIndexes[nIndex]];
            strValueName += "DeadbandNeg";
            switch (nIndex)
            {
                case 0:
                    // Same parse for the negative deadband box of the row. Its sign is stored as
                    // typed.
                    dNeg = double.Parse(Axis0DBNegTextBox.Text, CultureInfo.CurrentCulture);
                    StrValue = dNeg.ToString(CultureInfo.InvariantCulture);
                    dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                    break;
                case 1:
                    dNeg = double.Parse(Axis1DBNegTextBox.Text, CultureInfo.CurrentCulture);
                    StrValue = dNeg.ToString(CultureInfo.InvariantCulture);
                    dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                    break;
                case 2:
                    dNeg = double.Parse(Axis2DBNegTextBox.Text, CultureInfo.CurrentCulture);
                    StrValue = dNeg.ToString(CultureInfo.InvariantCulture);
                    dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                    break;
                case 3:
                    dNeg = double.Parse(Axis3DBNegTextBox.Text, CultureInfo.CurrentCulture);
                    StrValue = dNeg.ToString(CultureInfo.InvariantCulture);
                    dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                    break;
            }



            pData = Marshal.StringToHGlobalUni(StrValue);
            WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            strValueName = ChannelPrefix[m_nChannelIndexes[nIndex]];
            strValueName += "Invert";
            switch (nIndex)
            {
                case 0:
                    bInvert = Axis0InvertCheckBox.Checked;
                    // Stored as True or False so the exact string comparison in
                    // UpdateAxisChannelData reads it back.
                    if (bInvert == true)
                    { StrValue = "True"; }
                    else { StrValue = "False"; }

                    dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                    break;
                case 1:
                    bInvert = Axis1InvertCheckBox.Checked;
                    if (bInvert == true)
                    { StrValue = "True"; }
                    else { StrValue = "False"; }
                    dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                    break;
                case 2:
                    bInvert = Axis2InvertCheckBox.Checked;
                    if (bInvert == true)
                    { StrValue = "True"; }
                    else { StrValue = "False"; }
                    dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                    break;
                case 3:
                    bInvert = Axis3InvertCheckBox.Checked;
                    if (bInvert == true)
                    { StrValue = "True"; }
                    else { StrValue = "False"; }
                    dwDataLen = (uint)((StrValue.Length + 1) * sizeof(char));
                    break;
            }

            pData = Marshal.StringToHGlobalUni(StrValue);
            WriteRegistry(m_Id, m_RegData.RegLocation, strValueName,
                pData, (uint)dwDataLen, m_Type, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);
        }

        /// <summary>
        /// Tests for duplications in axis selections.
        /// </summary>
        /// <returns>true if no errors</returns>
        private bool ValidateAxisChannels()
        {
            // Each pass takes the first row at or after nStartIndex that has a channel as the
            // reference and compares every later row with it. nStartIndex moves up by one per
            // pass, so each row that has a channel becomes a reference in turn. Rows set to None
            // never match, because the reference is never -1.
            int nValue = -1;
            bool bFlag = true;
            int nStartIndex = 0;
            // The loop ends when a pass finds no reference row, that is once nStartIndex has moved
            // past every row with a channel or reached m_nAxisCount.
            while (bFlag == true)
            {
                bFlag = false;
                nValue = -1;

                for (int i = nStartIndex; i < m_nAxisCount; i++)
                {
                    // Trace with rows [X, None, X], which are [0, -1, 0]: the first pass takes row
                    // 0 (value 0) as the reference, skips row 1 and finds 0 again at row 2, so
                    // Axis2ComboBox gets the error.
                    if (nValue != -1)
                    {
                        if (m_nChannelIndexes[i] == nValue)
                        {
                            // The message is localised through the editor form, falling back to
                            // Duplicate Value.
                            String strMessage = m_EditorForm.GetPrompt("ID_DUPLICATES_TEXT",
                                "Duplicate Value");
                            nStartIndex = 0;
                            bFlag = true;
                            // The error icon goes on the later row of the duplicate pair, the one
                            // the scan reached second.
                            switch (i)
                            {
                                case 0: Deva031NonUCProvider.SetError(Axis0ComboBox, strMessage);
                                    break;
                                case 1: Deva031NonUCProvider.SetError(Axis1ComboBox, strMessage);
                                    break;
                                case 2: Deva031NonUCProvider.SetError(Axis2ComboBox, strMessage);
                                    break;
                                case 3: Deva031NonUCProvider.SetError(Axis3ComboBox, strMessage);
                                    break;
                            }
                            // Stops at the first duplicate found. Any further duplicates appear on
                            // a later Ok after this one is corrected.
                            return false;
                        }
                    }

                    if (m_nChannelIndexes[i] != -1)
                    {
                        // The first row with a channel in this pass becomes the reference, and
                        // bFlag requests another pass.
                        if (nValue == -1)
                        {
                            if (i < m_nAxisCount)
                            {
                                nValue = m_nChannelIndexes[i];
                                bFlag = true;
                                // Trace with rows [0, 1, -1, 1]: pass one uses 0 and finds no
                                // match; pass two starts at row 1, uses 1, and flags row 3.
                                nStartIndex++;
                            }
                        }

                    }
                }
            }

            // Reached only after a pass finds no reference row, with no duplicate found along the
            // way.
            return true;
        }


        #endregion

        #region Read Write Registry Section

        /// <summary>
        /// Runs when focus leaves any deadband box, but rechecks the positive and negative boxes of
        /// every active row. A bad value in another row therefore also cancels here and keeps focus
        /// in the current box. Both checks run for each row, so every bad box reaches
        /// NumericValidate.
        /// </summary>
        void OnValidateDeadband(object sender, CancelEventArgs e)
        {
            for (int j = 0; j < m_nAxisCount; j++)
            {
                if (ValidAxisDeadbandPos(j) == false)
                    e.Cancel = true;
                if (ValidAxisDeadbandNeg(j) == false)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Shared by both throttle boxes and checks both whichever one fired. Min is checked first
        /// and a failure returns at once, so Max is checked only when Min passes. The allowed range
        /// is 0 to 100 with one decimal.
        /// </summary>
        void OnThrottleValidate(object sender, CancelEventArgs e)
        {
            // A temporary RegEntryData carries only the limits and type passed to NumericValidate.
            // The control's own m_RegData is not touched.
            RegEntryData RegData = new RegEntryData();
            RegData.NumDecimals = 1;
            RegData.MinValue = 0.0f.ToString(CultureInfo.InvariantCulture);
            RegData.MaxValue = 100.0f.ToString(CultureInfo.InvariantCulture);
            RegData.KeyType = (int)RegistryKeyType.REG_TYPE_FLOAT;
            if (!m_EditorForm.NumericValidate(MinThrottleTextBox, RegData,
                Deva031NonUCProvider))
            {
                // The bad text is selected so the user can type over it. Cancelling the event
                // keeps focus in the box.
                MinThrottleTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
            // Reached only when Min passed. Nothing here compares Max with Min.
            if (!m_EditorForm.NumericValidate(MaxThrottleTextBox, RegData,
                Deva031NonUCProvider))
            {
                MaxThrottleTextBox.SelectAll();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Checks the positive-deadband box of row nAxis against -100 to 100 with one decimal.
        /// Disabled boxes, which belong to hidden rows or rows set to None, pass unchecked, and so
        /// does any nAxis outside 0 to 3.
        /// </summary>
        bool ValidAxisDeadbandPos(int nAxis)
        {
            RegEntryData RegData = new RegEntryData();
            RegData.NumDecimals = 1;
            RegData.MinValue = (-100.0f).ToString(CultureInfo.InvariantCulture);
            RegData.MaxValue = (100.0f).ToString(CultureInfo.InvariantCulture);
            RegData.KeyType = (int)RegistryKeyType.REG_TYPE_FLOAT;

            switch (nAxis)
            {
                case 0:
                    // SetAxisCount disables hidden rows and UpdateAxisChannelData disables None
                    // rows, so neither kind can hold focus here.
                    if (Axis0DBPosTextBox.Enabled == true)
                    {
                        if (!m_EditorForm.NumericValidate(Axis0DBPosTextBox, RegData,
                       Deva031NonUCProvider))
                        {
                            Axis0DBPosTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                case 1:
                    if (Axis1DBPosTextBox.Enabled == true)
                    {
                        if (!m_EditorForm.NumericValidate(Axis1DBPosTextBox, RegData,
                       Deva031NonUCProvider))
                        {
                            Axis1DBPosTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                case 2:
                    if (Axis2DBPosTextBox.Enabled == true)
                    {
                        if (!m_EditorForm.NumericValidate(Axis2DBPosTextBox, RegData,
                       Deva031NonUCProvider))
                        {
                            Axis2DBPosTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                case 3:
                    if (Axis3DBPosTextBox.Enabled == true)
                    {
                        if (!m_EditorForm.NumericValidate(Axis3DBPosTextBox, RegData,
                       Deva031NonUCProvider))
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
        /// Same check as ValidAxisDeadbandPos, applied to the negative box of the row. It uses the
        /// same -100 to 100 limits and one decimal, and disabled boxes are skipped.
        /// </summary>
        bool ValidAxisDeadbandNeg(int nAxis)
        {
            RegEntryData RegData = new RegEntryData();
            RegData.NumDecimals = 1;
            RegData.MinValue = (-100.0f).ToString(CultureInfo.InvariantCulture);
            RegData.MaxValue = (100.0f).ToString(CultureInfo.InvariantCulture);
            RegData.KeyType = (int)RegistryKeyType.REG_TYPE_FLOAT;

            switch (nAxis)
            {
                case 0:
                    if (Axis0DBNegTextBox.Enabled == true)
                    {
                        if (!m_EditorForm.NumericValidate(Axis0DBNegTextBox, RegData,
                       Deva031NonUCProvider))
                        {
                            Axis0DBNegTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                case 1:
                    if (Axis1DBNegTextBox.Enabled == true)
                    {
                        if (!m_EditorForm.NumericValidate(Axis1DBNegTextBox, RegData,
                        Deva031NonUCProvider))
                        {
                            Axis1DBNegTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                case 2:
                    if (Axis2DBNegTextBox.Enabled == true)
                    {
                        if (!m_EditorForm.NumericValidate(Axis2DBNegTextBox, RegData,
                        Deva031NonUCProvider))
                        {
                            Axis2DBNegTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
                case 3:
                    if (Axis3DBNegTextBox.Enabled == true)
                    {
                        if (!m_EditorForm.NumericValidate(Axis3DBNegTextBox, RegData,
                        Deva031NonUCProvider))
                        {
                            Axis3DBNegTextBox.SelectAll();
                            return false;
                        }
                    }
                    break;
            }
            return true;
        }


        /// <summary>
        /// Called when user selects new Channel on AXIS 0.
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="e">nothing passed</param>
        private void OnIndex0Changed(Object sender, EventArgs e)
        {
            // The items are None, X, Y and R, so SelectedIndex minus one gives -1, 0, 1 or 2. This
            // handler also fires when LoadValues sets SelectedIndex, before that method's own
            // initialising call.
            if (Axis0ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[0] = Axis0ComboBox.SelectedIndex - 1;
                // Passing bInit as false reloads the row's boxes from the stored values of the
                // newly chosen channel, replacing what the user typed. The m_dPos, m_dNeg and
                // m_bInvert caches are left unchanged.
                UpdateAxisChannelData(0, false);
            }
            // Clear removes every error the provider shows, not only this combo's, so picking a
            // new channel also removes a duplicate mark on another row.
            if (Deva031NonUCProvider.GetError(Axis0ComboBox) != null)
            { Deva031NonUCProvider.Clear(); }
        }

        /// <summary>
        /// Called when user selects new Channel on AXIS 1.
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="e">nothing passed</param>
        private void OnIndex1Changed(Object sender, EventArgs e)
        {
            // Same as row 0, for the second combo and entry 1 of m_nChannelIndexes.
            if (Axis1ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[1] = Axis1ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(1, false);
            }
            if (Deva031NonUCProvider.GetError(Axis1ComboBox) != null)
            { Deva031NonUCProvider.Clear(); }
        }

        /// <summary>
        /// Called when user selects new Channel on AXIS 2.
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="e">nothing passed</param>
        private void OnIndex2Changed(Object sender, EventArgs e)
        {
            // Same as row 0, for the third combo and entry 2.
            if (Axis2ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[2] = Axis2ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(2, false);
            }
            if (Deva031NonUCProvider.GetError(Axis2ComboBox) != null)
            { Deva031NonUCProvider.Clear(); }
        }

        /// <summary>
        /// Called when user selects new Channel on AXIS 3.
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="e">nothing passed</param>
        private void OnIndex3Changed(Object sender, EventArgs e)
        {
            // Same as row 0, for the fourth combo and entry 3.
            if (Axis3ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[3] = Axis3ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(3, false);
            }
            if (Deva031NonUCProvider.GetError(Axis3ComboBox) != null)
            { Deva031NonUCProvider.Clear(); }
        }

        /// <summary>
        /// Maps a stored channel number back to its axis row, and the first matching position wins.
        /// With a list of {5, 6, 7, 8}, channel 7 gives row 2. -1 or a number not in the list gives
        /// -1, which leaves the row at None. SetEditorForm must have filled the list first.
        /// </summary>
        private int FindAxisIndexFromChanel(int nChannel)
        {
            if (nChannel == -1)
                return -1;

            for (int j = 0; j < m_nAxisChannelValues.Length; j++)
            {
                if (m_nAxisChannelValues[j] == nChannel)
                    return j;
            }
            return -1;
        }

        /// <summary>
        /// Called when to update all registry data for a given axis
        /// </summary>
        /// <param name="nIndex">axis to update</param>
        /// <param name="bInit">if true then initiallize else not</param>
        private void UpdateAxisChannelData(int nIndex,bool bInit)
        {
            // Five-name list in which index 2 is R, matching the fourth combo item.
            string[] ChannelPrefix = { "X", "Y", "R", "U", "V" };
            uint dwDataLen = 256 * sizeof(char);

            uint m_Id = (uint)m_RegData.DevaId;
            uint m_Type = (uint)m_RegData.RegDataType;

            // Initialisation resets the cache to the same defaults the reads fall back to, so a
            // None row keeps 15, -15 and false.
            if (bInit == true)
            {
                m_dPos[nIndex] = 15;
                m_dNeg[nIndex] = -15;
                m_bInvert[nIndex] = false;
            }

            // A row with a channel is loaded and its boxes enabled. A None row is only disabled
            // and its text left as it was.
            if (m_nChannelIndexes[nIndex] != -1)
            {
                string strValueName;
                string DBPos = "";
                string DBNeg = "";
                // Defaults used when a value is missing, fails to read, or holds only a
                // terminator.
                double dPos = 15;
                double dNeg = -15;
                bool bInvert=false;
                dwDataLen = 256 * sizeof(char);
                RegEntryData RegData = new RegEntryData();
                RegData.NumDecimals = 1;
                RegData.MinValue = (-100.0f).ToString(CultureInfo.InvariantCulture);
                RegData.MaxValue = (100.0f).ToString(CultureInfo.InvariantCulture);
                RegData.KeyType = (int)RegistryKeyType.REG_TYPE_FLOAT;
                // Written onto the shared registry entry, so the caller's RegEntryData object
                // receives this mask.
                m_RegData.MaskString = "#999.0";
                //Allocate an unmanaged buffer for the native call and string conversion.
                IntPtr pData = Marshal.AllocHGlobal(1024);
                m_Id = (uint)m_RegData.DevaId;
                m_Type = (uint)m_RegData.RegDataType;
                //First Get Pos value
                strValueName = ChannelPrefix[m_nChannelIndexes[nIndex]];
                strValueName += "DeadbandPos";
                // A value is used only when the read reports success and returns more than a bare
                // two-byte terminator.
                if (ReadRegistry(m_Id, m_RegData.RegLocation, strValueName, pData, ref dwDataLen, m_Type)
                    == (uint)Errors.ERROR_SUCCESS && dwDataLen > sizeof(char))
                {
                    // PtrToStringUni reads up to the first null, so a shorter value read into the
                    // reused buffer is not mixed with an earlier, longer one.
                    DBPos = Marshal.PtrToStringUni(pData);
                    // The stored text is in invariant form, such as "12.5", whatever the user's
                    // locale. double.Parse throws if it holds anything else.
                    dPos = double.Parse(DBPos, CultureInfo.InvariantCulture);
                }

                strValueName = ChannelPrefix[m_nChannelIndexes[nIndex]];
                strValueName += "DeadbandNeg";
                if (ReadRegistry(m_Id, m_RegData.RegLocation, strValueName, pData, ref dwDataLen, m_Type)
                    == (uint)Errors.ERROR_SUCCESS && dwDataLen > sizeof(char))
                {
                    DBNeg = Marshal.PtrToStringUni(pData);
                    dNeg = double.Parse(DBNeg, CultureInfo.InvariantCulture);
                }
                strValueName = ChannelPrefix[m_nChannelIndexes[nIndex]];
                strValueName += "Invert";
                if (ReadRegistry(m_Id, m_RegData.RegLocation, strValueName, pData, ref dwDataLen, m_Type)
                    == (uint)Errors.ERROR_SUCCESS && dwDataLen > sizeof(char))
                {
                    // Any text other than exactly True counts as not inverted.
                    bInvert = (Marshal.PtrToStringUni(pData) == "True");
                }
                // Enabling the boxes undoes the disable left by an earlier None choice. The text
                // is formatted in the current culture using the editor's format for one decimal
                // within -100 to 100.
                switch (nIndex)
                {
                    case 0:
                        Axis0DBNegTextBox.Enabled = true;
                        Axis0DBPosTextBox.Enabled = true;
                        Axis0InvertCheckBox.Enabled = true;
                        Axis0InvertCheckBox.Checked = bInvert;
                        Axis0DBPosTextBox.Text = dPos.ToString(
                                       m_EditorForm.FloatFormatString(RegData,
                                       dPos), CultureInfo.CurrentCulture);
                        Axis0DBNegTextBox.Text = dNeg.ToString(
                                      m_EditorForm.FloatFormatString(RegData,
                                      dNeg), CultureInfo.CurrentCulture);
                        break;
                    case 1:
                        Axis1DBNegTextBox.Enabled = true;
                        Axis1DBPosTextBox.Enabled = true;
                        Axis1InvertCheckBox.Enabled = true;
                        Axis1InvertCheckBox.Checked = bInvert;
                        Axis1DBPosTextBox.Text = dPos.ToString(
                                       m_EditorForm.FloatFormatString(RegData,
                                       dPos), CultureInfo.CurrentCulture);
                        Axis1DBNegTextBox.Text = dNeg.ToString(
                                      m_EditorForm.FloatFormatString(RegData,
                                      dNeg), CultureInfo.CurrentCulture);
                        break;
                    case 2:
                        Axis2DBNegTextBox.Enabled = true;
                        Axis2DBPosTextBox.Enabled = true;
                        Axis2InvertCheckBox.Enabled = true;
                        Axis2InvertCheckBox.Checked = bInvert;
                        Axis2DBPosTextBox.Text = dPos.ToString(
                                       m_EditorForm.FloatFormatString(RegData,
                                       dPos), CultureInfo.CurrentCulture);
                        Axis2DBNegTextBox.Text = dNeg.ToString(
                                      m_EditorForm.FloatFormatString(RegData,
                                      dNeg), CultureInfo.CurrentCulture);
                        break;
                    case 3:
                        Axis3DBNegTextBox.Enabled = true;
                        Axis3DBPosTextBox.Enabled = true;
                        Axis3InvertCheckBox.Enabled = true;
                        Axis3InvertCheckBox.Checked = bInvert;
                        Axis3DBPosTextBox.Text = dPos.ToString(
                                       m_EditorForm.FloatFormatString(RegData,
                                       dPos), CultureInfo.CurrentCulture);
                        Axis3DBNegTextBox.Text = dNeg.ToString(
                                      m_EditorForm.FloatFormatString(RegData,
                                      dNeg), CultureInfo.CurrentCulture);

                        break;
                }

                // Only the initialising pass from LoadValues fills the cache. Later combo changes
                // leave the cached values as loaded.
                if (bInit == true)
                {
                    m_dPos[nIndex] = dPos;
                    m_dNeg[nIndex] = dNeg;
                    m_bInvert[nIndex] = bInvert;
                }

                // The buffer is allocated and freed only on this branch. The None branch needs no
                // registry read.
                Marshal.FreeHGlobal(pData);
            }
            else
            {
                // Disabling these boxes also exempts them from ValidAxisDeadbandPos and
                // ValidAxisDeadbandNeg.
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
                }
            }

        }

        /// <summary>
        /// Called when user Loads up setting values from registry
        /// </summary>
        public void LoadValues()
        {
            // Fresh arrays are created here. The combo handlers cannot run earlier, because the
            // combos have no items until this method adds them.
            m_nChannelIndexes = new int[16];
            m_nChannelTypes = new int[6];
            m_nInitChannelTypes = new int[6];
            //Allocate an unmanaged buffer for the native call and string conversion.
            IntPtr pData = Marshal.AllocHGlobal(1024);

            // Channel types in X, Y, Z, R, U, V order: index 2 (Z) is throttle and the rest are
            // rotary. SetAxisTypes writes these same values on every save.
            for (int j = 0; j < 6; j++)
            {
                if (j == 2)
                    m_nChannelTypes[j] = (int)RenleLio.JOYSTICK_AXIS_TYPES.JOYSTICK_AXIS_TYPE_THROTTLE;
                else
                    m_nChannelTypes[j] = (int)RenleLio.JOYSTICK_AXIS_TYPES.JOYSTICK_AXIS_TYPE_ROTARY;
                m_nInitChannelTypes[j] = m_nChannelTypes[j];
            }
            // Every row starts at None. Only rows matched by a stored XChannel, YChannel or
            // RChannel value get a channel.
            for (int i = 0; i < 16; i++)
            {
                m_nChannelIndexes[i] = -1;
            }
            String strValueName;
            uint dwDataLen = 256 * sizeof(char);
            // Defaults used when a value is missing: maximum 100, minimum 1, throttle motion off.
            double dMaxThrottle = 100;
            double dMinThrottle = 1;
            bool bThrottleMotion = false;
            uint m_Id = (uint)m_RegData.DevaId;
            uint m_Type = (uint)m_RegData.RegDataType;
            RegEntryData RegData = new RegEntryData();
            // Sets the mask on the shared registry entry, as UpdateAxisChannelData also does.
            m_RegData.MaskString = "#999.0";
            //start reading each variable
            strValueName = "MaxThrottle";
            // The value is used only on success and with more than a terminator. The stored text
            // is in invariant form.
            if (ReadRegistry(m_Id, m_RegData.RegLocation, strValueName, pData, ref dwDataLen, m_Type) == (uint)Errors.ERROR_SUCCESS && dwDataLen > sizeof(char))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                dMaxThrottle = double.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
            }

            strValueName = "MinThrottle";
            if (ReadRegistry(m_Id, m_RegData.RegLocation, strValueName, pData, ref dwDataLen, m_Type) == (uint)Errors.ERROR_SUCCESS && dwDataLen > sizeof(char))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                dMinThrottle = double.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
            }
            // Both boxes use the same 0 to 100, one-decimal limits, and FloatFormatString chooses
            // the display format from these limits and the value.
            RegData.NumDecimals = 1;
            RegData.MinValue = 0.0f.ToString( CultureInfo.InvariantCulture);
            RegData.MaxValue = 100.0f.ToString(CultureInfo.InvariantCulture);
            RegData.KeyType = (int)RegistryKeyType.REG_TYPE_FLOAT;
            MaxThrottleTextBox.Text = dMaxThrottle.ToString(
                m_EditorForm.FloatFormatString(RegData,
                dMaxThrottle), CultureInfo.CurrentCulture);
            RegData.NumDecimals = 1;
            RegData.MinValue = 0.0f.ToString(CultureInfo.InvariantCulture);
            RegData.MaxValue = 100.0f.ToString(CultureInfo.InvariantCulture);
            RegData.KeyType = (int)RegistryKeyType.REG_TYPE_FLOAT;
            MinThrottleTextBox.Text = dMinThrottle.ToString(
                m_EditorForm.FloatFormatString(RegData,
                dMinThrottle), CultureInfo.CurrentCulture);

            strValueName = "ThrottleMotion";
            if (ReadRegistry(m_Id, m_RegData.RegLocation, strValueName, pData, ref dwDataLen, m_Type) == (uint)Errors.ERROR_SUCCESS && dwDataLen > sizeof(char))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                // Only the exact string True turns the check box on.
                bThrottleMotion = (Marshal.PtrToStringUni(pData) == "True");
            }
            ThrottleUseForCNCCheckBox.Checked = bThrottleMotion;



            // Keeps the loaded values apart from the editable controls.
            m_dMaxThrottle = dMaxThrottle;
            m_dMinThrottle = dMinThrottle;
            m_bThrottleMotion = bThrottleMotion;

            strValueName = "X";
            strValueName += "Channel";

            int nValue;
            // XChannel holds a channel number, and the row at that position in the editor's list
            // gets channel index 0. If the Y or R values point at the same row, the later read
            // overwrites it.
            if (ReadRegistry(m_Id, m_RegData.RegLocation, strValueName, pData, ref dwDataLen, m_Type) == (uint)Errors.ERROR_SUCCESS && dwDataLen > sizeof(char))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                // int.Parse throws if the stored text is not an integer in invariant form.
                int nTemp = int.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
                nValue = FindAxisIndexFromChanel(nTemp);

                if (nValue >= 0)
                    m_nChannelIndexes[nValue] = 0;
            }

            strValueName = "Y";
            strValueName += "Channel";

            if (ReadRegistry(m_Id, m_RegData.RegLocation, strValueName, pData, ref dwDataLen, m_Type) == (uint)Errors.ERROR_SUCCESS && dwDataLen > sizeof(char))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                int nTemp = int.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
                nValue = FindAxisIndexFromChanel(nTemp);

                if (nValue >= 0)
                    m_nChannelIndexes[nValue] = 1;
            }

            strValueName = "Z";
            strValueName += "Channel";

            // ZChannel is read and parsed, but no row is given Z, because the combos offer only X,
            // Y and R.
            if (ReadRegistry(m_Id, m_RegData.RegLocation, strValueName, pData, ref dwDataLen, m_Type) == (uint)Errors.ERROR_SUCCESS && dwDataLen > sizeof(char))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                int nTemp = int.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
                nValue = FindAxisIndexFromChanel(nTemp);
            }

            strValueName = "R";
            strValueName += "Channel";

            if (ReadRegistry(m_Id, m_RegData.RegLocation, strValueName, pData, ref dwDataLen, m_Type) == (uint)Errors.ERROR_SUCCESS && dwDataLen > sizeof(char))
            {
                m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                int nTemp = int.Parse(m_RegData.ValueInReg, CultureInfo.InvariantCulture);
                nValue = FindAxisIndexFromChanel(nTemp);

                // R is channel index 2, which the combo shows as its fourth item.
                if (nValue >= 0)
                    m_nChannelIndexes[nValue] = 2;
            }
            //Fill in Start drop down
            ComboBox Axis=null;
            // Only the first m_nAxisCount rows get items and loaded values, so SetAxisCount must
            // have run before this.
            for (int j = 0; j < m_nAxisCount; j++)
            {
                switch(j)
                {
                    case 0: Axis = Axis0ComboBox;break;
                    case 1: Axis = Axis1ComboBox; break;
                    case 2: Axis = Axis2ComboBox; break;
                    case 3: Axis = Axis3ComboBox; break;
                    default: Axis = null; break;
                }
                if (Axis != null)
                {
                    // The item order None, X, Y, R fixes the SelectedIndex minus one mapping used
                    // by the OnIndex handlers. The third prompt key jumps to index 4 for R.
                    Axis.Items.Add(m_EditorForm.GetPrompt("ID_NONE_TEXT", "None"));
                    Axis.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_1", "X"));
                    Axis.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_2", "Y"));
                    Axis.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_4", "R"));
                    // Setting SelectedIndex fires the row's OnIndex handler, which loads the row
                    // with bInit false. The call below then loads it again with bInit true to fill
                    // the caches.
                    switch (m_nChannelIndexes[j])
                    {
                        case 0: Axis.SelectedIndex = 1; break;
                        case 1: Axis.SelectedIndex = 2; break;
                        case 2: Axis.SelectedIndex = 3; break;
                        default: Axis.SelectedIndex = 0;break;
                    }
                    UpdateAxisChannelData(j,true);
                }
            }
            // Freed after all reads here. UpdateAxisChannelData allocates and frees its own
            // buffer.
            Marshal.FreeHGlobal(pData);
        }

        #endregion
    }

}
