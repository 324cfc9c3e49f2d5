/*
 * Edits one joystick's settings, kept as text values under a single store location, through the
 * native ReadRegistry and WriteRegistry imports. After SetEditorForm, SetParent, SetRegEntry and
 * SetAxisCount, LoadValues fills the speed, throttle and deadband boxes and builds two maps:
 * m_nChannelIndexes from joystick row to machine axis X to V, and m_nChannelTypes from machine
 * axis to type, with one axis as the throttle. Combo handlers keep both maps current and redisplay
 * the chosen axis's stored values, while Validating handlers check the numeric boxes through the
 * editor form. On Ok, ValidateAxisChannels rejects duplicate axes and rebuilds the types, then
 * SaveCurrentEntries writes everything back as invariant-culture text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VelbetorRegEntryData;

namespace RenleLio
{
    /// <summary>
    /// A Uter Control for joystick controls
    /// </summary>
    public class EosPoliNonUserConfigurableUserControl : UserControl
    {
        /// <summary>
        /// A number of different references required by the Uter Control
        /// </summary>
        private System.Windows.Forms.Form m_ParentForm;
        /// <summary>
        /// Null until SetEditorForm. Nearly every method reaches through it for prompts, number
        /// formats, the speed decimals and range, NumericValidate and the channel list, so calling
        /// SetPrompts, LoadValues or any handler before SetEditorForm throws a
        /// NullReferenceException.
        /// </summary>
        private RenleLio m_EditorForm;
        /// <summary>
        /// LoadValues and OnThrottleChanged write the text they read into its ValueInReg, and
        /// LoadValues and UpdateAxisChannelData set its MaskString, so the entry object the host
        /// passes in is changed while the dialog is open.
        /// </summary>
        private RegEntryData m_RegData;

        /// <summary>
        /// Only rows 0 to m_nAxisCount - 1 are loaded, checked for duplicates, validated and saved.
        /// It is set only by SetAxisCount and bounds the row loops in LoadValues,
        /// ValidateAxisChannels, OnValidateDeadband and SaveCurrentEntries.
        /// </summary>
        private int m_nAxisCount;
        /// <summary>
        /// Per joystick row, this holds the machine axis 0..5 (X, Y, Z, R, U, V) or -1 for None.
        /// The combo item index is this value + 1.
        /// </summary>
        private int[] m_nChannelIndexes;
        /// <summary>
        /// Per machine axis X..V, 2 marks the throttle and 1 a normal axis. OnThrottleChanged can
        /// leave a 0 until Ok rebuilds the types.
        /// </summary>
        private int[] m_nChannelTypes;
        /// <summary>
        /// There are NUM_JISTICK_AXIS + 2 = 6 machine axes: X, Y, Z, R, U, V.
        /// </summary>
        private const int NUM_JISTICK_AXIS = 4;

        /// <summary>
        /// These fields receive the values parsed by LoadValues, before any editing. Saving takes
        /// its numbers from the text boxes, so these fields hold what was loaded, not what the user
        /// typed.
        /// </summary>
        private double m_dMaxThrottle;
        private double m_dMinThrottle;
        /// <summary>
        /// Filled near the end of the plain reads in LoadValues from the locals dMaxThrottle and
        /// dMinThrottle, which by then hold the MaxThrottleDeadband and MinThrottleDeadband values,
        /// not the throttle limits.
        /// </summary>
        private double m_dMaxThrottleDeadBand;
        private double m_dMinThrottleDeadBand;
        private double m_dMaxSpeed;
        private double m_dFreezeTime;
        private double m_dSpeedSearch;
        private double m_dSpeedMaxValidPoint;
        /// <summary>
        /// Keeps the ThrottleMotion flag as loaded. LoadValues later reuses its local
        /// bThrottleMotion for the throttle invert value, so after that point this field and the
        /// checkbox are the only places the loaded flag survives.
        /// </summary>
        private bool m_bThrottleMotion;
        /// <summary>
        /// Channel numbers come from the editor form. A channel's position in this array is the
        /// joystick row it belongs to.
        /// </summary>
        private int[] m_nAxisChannelValues;
        /// <summary>
        /// Keeps the types exactly as read from XType to VType, including the case of two axes
        /// stored with the throttle type, which m_nChannelTypes no longer shows once the throttle
        /// combo has been set.
        /// </summary>
        private int[] m_nInitChannelTypes;
        /// <summary>
        /// Caches filled by UpdateAxisChannelData when it is called with bInit, with defaults 15,
        /// -15 and false; there the index is the joystick row. The throttle loop at the end of
        /// LoadValues also clears and sets m_bInvert, but indexes it by machine axis 0 to 5 instead
        /// of by row.
        /// </summary>
        private double[] m_dPos;
        private double[] m_dNeg;
        private bool[] m_bInvert;

        #region IMPORTS
        /// <summary>
        /// Reads one named value under pSubKeyName into the caller's native buffer. Every caller
        /// passes an HGlobal buffer, a byte length by reference and the entry's data type, compares
        /// the return with RegReturns.RegSuccess, and treats a length above 2 left in pdwDataLen as
        /// text to decode with PtrToStringUni.
        /// </summary>
        [DllImport("devaservicefuncs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern uint ReadRegistry(uint dwVelbetorId, string pSubKeyName,
                                          string pValueName, IntPtr pData, ref uint pdwDataLen, uint dwDataType);
        /// <summary>
        /// Writes one named value. Every caller passes UTF-16 text made by
        /// Marshal.StringToHGlobalUni, its byte length including the terminator, the entry's data
        /// type and its Dynamic flag, and frees the text right after the call.
        /// </summary>
        [DllImport("devaservicefuncs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern uint WriteRegistry(uint dwVelbetorId, string pSubKeyName, string pValueName,
                                          IntPtr pData, uint dwDataLen, uint dwDataType, uint dwDynamic);
        #endregion

        /// <summary>
        /// Designer container that owns the ErrorProvider created in InitializeComponent; Dispose
        /// releases it along with the provider.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label MaxSpeedLabel;
        private Label FreezeTimeLabel;
        private GroupBox GroupBox1;
        private Label SpeedSearchLabel;
        private TextBox MaxValidPointSpeedTextBox;
        private TextBox SpeedSearchTextBox;

        private TextBox FreezeTimeTextBox;
        private TextBox MaxSpeedTextBox;
        private Label MaxValidPointSpeedLabel;
        private GroupBox groupBox;
        private Button OkButton;
        private Button CancelButton;
        /// <summary>
        /// The four row labels are set by SetPrompts. rAxisLabel, the label of row 3, takes the
        /// ID_SAXIS prompt with the text "sAxis" passed alongside, and SetAxisCount hides it
        /// together with the Axis3 controls.
        /// </summary>
        private Label rAxisLabel;
        private Label zAxisLabel;
        private Label yAxisLabel;
        private Label xAxisLabel;
        private Label ThrottleLabel;
        private Label JoyAxisLabel;
        private Label DeadbandPlusLabel;
        private Label DeadbandMinusLabel;
        private Label InvertLabel;
        private Label UseForCNCLabel;
        private Label MaxLabel;
        private Label MinLabel;
        /// <summary>
        /// Row invert checkboxes have no event handlers. UpdateAxisChannelData sets them from the
        /// Invert key of the row's chosen machine axis, and SaveAxisChannelData reads them when
        /// saving.
        /// </summary>
        private CheckBox Axis2InvertCheckBox;
        private CheckBox Axis1InvertCheckBox;
        private CheckBox Axis0InvertCheckBox;
        private CheckBox Axis3InvertCheckBox;
        /// <summary>
        /// Row deadband boxes for rows 0 to 3, with Axis3DBNegTextBox declared further down. All
        /// eight raise OnValidateDeadband on Validating and are checked against -100 to 100 with
        /// one decimal.
        /// </summary>
        private TextBox Axis2DBNegTextBox;
        private TextBox Axis1DBNegTextBox;
        private TextBox Axis0DBNegTextBox;
        private TextBox Axis3DBPosTextBox;
        private TextBox Axis2DBPosTextBox;
        private TextBox Axis1DBPosTextBox;
        private TextBox Axis0DBPosTextBox;
        /// <summary>
        /// Throttle limit boxes backing the MaxThrottle and MinThrottle keys; both are validated by
        /// OnThrottleValidate in the range 0 to 100.
        /// </summary>
        private TextBox MaxThrottleTextBox;
        private TextBox MinThrottleTextBox;
        /// <summary>
        /// Throttle deadband boxes backing the MaxThrottleDeadband and MinThrottleDeadband keys;
        /// they are validated by OnOtherValidate, not by the deadband handler used for the rows.
        /// </summary>
        private TextBox ThrottleDBMaxTextBox;
        private TextBox ThrottleDBMinTextBox;
        /// <summary>
        /// Backs the ThrottleMotion key, which is written as "True" or "False" and read back by
        /// exact comparison with "True".
        /// </summary>
        private CheckBox ThrottleUseForCNCCheckBox;
        /// <summary>
        /// Holds the error marks set by NumericValidate on text boxes and by ValidateAxisChannels
        /// on a row combo.
        /// </summary>
        private ErrorProvider EosPoliNonUCProvider;
        private Label ThrottleInvertLabel;
        private Label DBMaxLabel;
        private Label DBMinLabel;
        /// <summary>
        /// One checkbox for the throttle's invert flag. It has no key of its own: OnThrottleChanged
        /// loads it from the Invert key of the throttle's machine axis, and SaveCurrentEntries
        /// writes it back to that same key.
        /// </summary>
        private CheckBox ThrottleInvertCheckBox;
        /// <summary>
        /// Item 0 is None and item n is machine axis n - 1. Changing it runs OnThrottleChanged, and
        /// ValidateAxisChannels reads its SelectedIndex both for the duplicate check and to rebuild
        /// the types.
        /// </summary>
        private ComboBox ThrottleComboBox;
        /// <summary>
        /// Row combos for rows 3 down to 0. Each is a DropDownList, so only listed items can be
        /// chosen, and each SelectedIndexChanged handler writes m_nChannelIndexes for its own row.
        /// </summary>
        private ComboBox Axis3ComboBox;
        private ComboBox Axis2ComboBox;
        private ComboBox Axis1ComboBox;
        private ComboBox Axis0ComboBox;
        private TextBox Axis3DBNegTextBox;

        /// <summary>
        /// Builds the controls only. m_EditorForm, m_RegData and the channel maps are still null,
        /// so the host must run the Set methods and LoadValues before the user can interact with
        /// the control.
        /// </summary>
        public EosPoliNonUserConfigurableUserControl()
        {
            // Wiring the handlers here raises no events yet, because the combos start with no
            // items and their selection does not change until LoadValues fills them.
            InitializeComponent();

            // m_nAxisChannelValues stays null until SetEditorForm is called. The cache arrays have
            // 16 slots, more than the four rows and six machine axes that are used.
            m_nAxisChannelValues = null;
            m_dNeg = new double[16];
            m_dPos = new double[16];
            m_bInvert = new bool[16];
        }

        /// <summary>
        /// Allow a reference to the Editor Form to be stored locally
        /// </summary>
        public void SetEditorForm(RenleLio EditorForm)
        {
            // Must be called before LoadValues. FindAxisIndexFromChanel reads the channel list
            // fetched here, and every prompt, format and range comes from this form.
            m_EditorForm = EditorForm;
            // The list is indexed by joystick row. SaveCurrentEntries reads m_nAxisChannelValues
            // at each assigned row's index, so it needs at least as many entries as there are
            // active rows, and FindAxisIndexFromChanel walks its full length.
            m_nAxisChannelValues = m_EditorForm.GetVelbetorCmmChannelList();
        }

        /// <summary>
        /// Allow a reference to the parent Form for this control to be stored and used
        /// </summary>
        /// <param name="ParentForm"></param>
        public void SetParent(System.Windows.Forms.Form ParentForm)
        {
            // Must come before SetRegEntry, which writes the dialog title to this form. Making
            // OkButton the AcceptButton lets Enter run OnOk and its channel check.
            m_ParentForm = ParentForm;
            m_ParentForm.AcceptButton = OkButton;
        }

        /// <summary>
        /// Ensure that all of the prompts match the current language
        /// </summary>
        public void SetPrompts()
        {
            // Needs SetEditorForm to have been called first.
            MaxSpeedLabel.Text = m_EditorForm.GetPrompt("ID_MAX_SPEED", "Max Speed");
            // Each call passes a prompt key and the English text to show alongside it. The method
            // covers the speed labels, the table headers, the four row labels, the throttle label
            // and the two buttons.
            FreezeTimeLabel.Text = m_EditorForm.GetPrompt("ID_FREEZE_TIME", "Freeze Time");
            SpeedSearchLabel.Text = m_EditorForm.GetPrompt("ID_SPEED_SEARCH", "Speed Search");
            MaxValidPointSpeedLabel.Text = m_EditorForm.GetPrompt("ID_MAX_VALID_POINT_SPEED", "Max Valid Point Speed");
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
            // ThrottleInvertLabel, DBMinLabel and DBMaxLabel are not set here and keep the texts
            // given in InitializeComponent. FreezeTimeLabel's designer text "Freeze Time (s)" is
            // replaced through the ID_FREEZE_TIME prompt, passed with "Freeze Time".
            ThrottleLabel.Text = m_EditorForm.GetPrompt("ID_THROTTLE", "Throttle");
            OkButton.Text = m_EditorForm.GetPrompt("ID_OK", "Ok");
            CancelButton.Text = m_EditorForm.GetPrompt("ID_CANCEL", "Cancel");
        }

        /// <summary>
        /// Allow a reference to the registry entry to be saved
        /// </summary>
        public void SetRegEntry(RegEntryData RegData)
        {
            // The entry supplies the store id, location, data type and dynamic flag used by every
            // read and write in this control.
            m_RegData = RegData;
            // Needs SetParent first, because the title is written to m_ParentForm and that field
            // is null until then.
            m_ParentForm.Text = m_RegData.KeyTitle;
        }

        /// <summary>
        /// Allow a reference to the number of axes on this joystick to be saved
        /// </summary>
        public void SetAxisCount(int nAxis)
        {
            // Must be called before LoadValues, because the row loops there and in the validate
            // and save paths run up to m_nAxisCount. Counts 1 to 3 hide the unused rows, while 4
            // or any other value leaves all four rows shown. Rows are disabled as well as hidden
            // because the deadband validators skip only disabled boxes.
            m_nAxisCount = nAxis;
            // Each case only turns controls off, so a second call with a larger count does not
            // bring hidden rows back. Example: SetAxisCount(2) keeps rows 0 and 1, that is
            // xAxisLabel, yAxisLabel and the Axis0 and Axis1 controls, and hides rows 2 and 3.
            switch (m_nAxisCount)
            {
                // With one axis only row 0 stays: this case removes yAxisLabel and the Axis1
                // controls first, then rows 2 and 3.
                case 1:
                    // Disable and hide Axis2 fields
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
                    // Disable and hide Axis3 fields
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
                    // Row 3 is rAxisLabel with the Axis3 combo, deadband boxes and invert
                    // checkbox.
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
                    // Disable and hide Axis3 fields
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
                // Only row 3 is removed here, leaving three rows.
                case 3:
                    // Disable and hide Axis4 fields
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
                // A count of 0 or a negative count matches no case, so nothing is hidden, but
                // every row loop then runs zero times and LoadValues leaves all four combos empty.
                case 4:
                    break;
            }
        }
        /// <summary>
        /// Address how to load values from registry when used with the registry
        /// </summary>
        public void LoadValues()
        {
            // The arrays are recreated on every call, so any mapping held before is replaced. Rows
            // keep -1, meaning None, and axes keep the plain type unless the keys read below say
            // otherwise.
            m_nChannelIndexes = new int[16];
            m_nChannelTypes = new int[NUM_JISTICK_AXIS + 2];
            m_nInitChannelTypes = new int[NUM_JISTICK_AXIS + 2];
            // One native buffer serves every read below and is freed at the end of the method.
            IntPtr pRegEntry = Marshal.AllocHGlobal(1024);
            int i;
            // Every machine axis starts as type 1. Only a stored type of 2 changes it below.
            for (i = 0; i < NUM_JISTICK_AXIS + 2; i++) // Axes: X, Y, Z, R, U, V
            {
                m_nChannelTypes[i] = (int)Axis.VELBETOR_CMM_CHANNEL_X;
            }
            // Whatever the loop's comment lists, the code simply marks all 16 slots as None; only
            // slots 0 to 3 have combos.
            for (i = 0; i < 16; i++) // Channels: xChannel, yChannel, zChannel, rChannel, uChannel, vChannel, sChannel, pyChanne, pxChannel, h1Channel, h2Channel, p1Channel, p2Channel, p3Channel, p4Channel, tChannel
            {
                m_nChannelIndexes[i] = -1;
            }

            string strRegSubkeyPath;

            // Passed by reference to every ReadRegistry call in this method; the value each read
            // leaves there is what the following "> 2" test checks.
            UInt32 nRegEntryLength = 512;

            // Defaults apply when a key is missing or empty: throttle 1 to 100, everything else 0,
            // and ThrottleMotion off.
            double dMaxThrottle = 100;
            double dMinThrottle = 1;
            double dMaxSpeed = 0;
            double dFreezeTime = 0;
            double dSpeedSearch = 0;
            double dSpeedMaxValidPoint = 0;
            bool bThrottleMotion = false;

            // Cast once and reused for every read in this method; the location comes from
            // m_RegData at each call.
            UInt32 dwVelbetorId = (UInt32)m_RegData.VelbetorId;
            UInt32 dwDataType = (UInt32)m_RegData.RegDataType;
            // One mask object is reused. Each box's NumDecimals, MinValue, MaxValue and KeyType
            // are set again right before its FloatFormatString call, so no setting carries over
            // from one box to the next.
            VelbetorRegEntryData.RegEntryData MaskData = new VelbetorRegEntryData.RegEntryData();

            m_RegData.MaskString = "#999.0";

            // Get the registry value for MaxThrottle
            strRegSubkeyPath = "MaxThrottle";

            // Any return other than RegSuccess leaves the default untouched and nothing is shown
            // to the user. Example: a missing MaxThrottle key leaves 100 in MaxThrottleTextBox.
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                // A returned length of 2 or less is treated as empty, and the default set above is
                // kept.
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    // Values are stored in invariant form and shown in the current culture. A
                    // stored "12.5" appears as "12,5" under a comma-decimal culture, and
                    // SaveCurrentEntries parses it back with the current culture. A stored string
                    // that is not an invariant number makes double.Parse throw here.
                    dMaxThrottle = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            // Get the registry value for MinThrottle
            strRegSubkeyPath = "MinThrottle";
            // Same pattern as MaxThrottle: the default of 1 stays unless a non-empty value is read
            // and parsed.
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    dMinThrottle = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            // Display the value with the correct format
            MaskData.NumDecimals = 1;
            // Throttle min and max are shown with one decimal in 0 to 100, the same mask that
            // OnThrottleValidate checks.
            MaskData.MinValue = ((double)(0)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = ((double)(100)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            // FloatFormatString builds the format from the mask and the value, and the text is
            // rendered in the current culture, the same culture SaveCurrentEntries parses with.
            MaxThrottleTextBox.Text = dMaxThrottle.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                        dMaxThrottle),
                                                                        System.Globalization.CultureInfo.CurrentCulture);
            MaskData.NumDecimals = 1;
            MaskData.MinValue = ((double)(0)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = ((double)(100)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            MinThrottleTextBox.Text = dMinThrottle.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                        dMinThrottle),
                                                                        System.Globalization.CultureInfo.CurrentCulture);
            // Save the values
            m_dMaxThrottle = dMaxThrottle;
            m_dMinThrottle = dMinThrottle;
            dMaxThrottle = 0;
            dMinThrottle = 0;
            // Get the registry value for MaxThrottleDeadband
            strRegSubkeyPath = "MaxThrottleDeadband";
            // Read into dMaxThrottle, which from here on holds the throttle's maximum deadband.
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    dMaxThrottle = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            // Get the registry value for MinThrottleDeadband
            strRegSubkeyPath = "MinThrottleDeadband";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    dMinThrottle = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            // Display the value with the correct format
            MaskData.NumDecimals = 1;
            MaskData.MinValue = ((double)(0)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = ((double)(100)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            // Throttle deadbands use the same 0 to 100 mask with one decimal, matching the last
            // two checks in OnOtherValidate.
            ThrottleDBMaxTextBox.Text = dMaxThrottle.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                        dMaxThrottle),
                                                                        System.Globalization.CultureInfo.CurrentCulture);
            MaskData.NumDecimals = 1;
            MaskData.MinValue = ((double)(0)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = ((double)(100)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            ThrottleDBMinTextBox.Text = dMinThrottle.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                        dMinThrottle),
                                                                        System.Globalization.CultureInfo.CurrentCulture);
            // Get the registry value for ThrottleMotion
            strRegSubkeyPath = "ThrottleMotion";
            // When this key is missing or empty the checkbox stays unchecked, since
            // bThrottleMotion starts false.
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    // Boolean keys hold the exact text "True" or "False". Any other text,
                    // including "true", reads as false.
                    bThrottleMotion = (Marshal.PtrToStringUni(pRegEntry) == "True");
                }
            }
            ThrottleUseForCNCCheckBox.Checked = bThrottleMotion;

            // Get the registry value for MaxSpeed
            strRegSubkeyPath = "Speed";
            // The key named "Speed" backs MaxSpeedTextBox, and SaveCurrentEntries writes that box
            // back under the same name.
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    dMaxSpeed = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            // Display value in correct format
            MaskData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            // Speeds use the editor's speed decimals and range, the same as OnOtherValidate.
            MaskData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            MaxSpeedTextBox.Text = dMaxSpeed.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                        dMaxSpeed),
                                                                        System.Globalization.CultureInfo.CurrentCulture);

            //Get the registry value for DisconnectTime
            strRegSubkeyPath = "DisconnectTime";
            // The key named "DisconnectTime" backs FreezeTimeTextBox. It is shown with one decimal
            // in 0 to 20, the range OnOtherValidate enforces for that box.
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    dFreezeTime = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            // Display value in current format
            MaskData.NumDecimals = 1;
            MaskData.MinValue = ((double)(0)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = ((double)(20)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            FreezeTimeTextBox.Text = dFreezeTime.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                         dFreezeTime),
                                                                         System.Globalization.CultureInfo.CurrentCulture);
            //Get the registry value for SpeedSearch
            strRegSubkeyPath = "SpeedSearch";
            // SpeedSearch and SpeedMaxValidPoint follow the MaxSpeed pattern: default 0, shown
            // with the editor's speed decimals and range.
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    dSpeedSearch = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            //Display value in correct format
            MaskData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            MaskData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            SpeedSearchTextBox.Text = dSpeedSearch.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                        dSpeedSearch),
                                                                         System.Globalization.CultureInfo.CurrentCulture);
            //Get the registry value for MaxValidSpeed
            strRegSubkeyPath = "SpeedMaxValidPoint";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    dSpeedMaxValidPoint = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            //Display value in current format.
            MaskData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            MaskData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            MaxValidPointSpeedTextBox.Text = dSpeedMaxValidPoint.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                        dSpeedMaxValidPoint),
                                                                        System.Globalization.CultureInfo.CurrentCulture);
            //Store the values
            m_dMaxThrottleDeadBand = dMaxThrottle;
            m_dMinThrottleDeadBand = dMinThrottle;
            m_dMaxSpeed = dMaxSpeed;
            m_dFreezeTime = dFreezeTime;
            m_dSpeedSearch = dSpeedSearch;
            m_dSpeedMaxValidPoint = dSpeedMaxValidPoint;
            m_bThrottleMotion = bThrottleMotion;

            // Get the registry value for xChannel
            strRegSubkeyPath = "X";
            strRegSubkeyPath += "Channel";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    // int.Parse with the invariant culture accepts only whole numbers, with an
                    // optional sign; text such as "5.0" makes it throw and ends LoadValues.
                    int nChannel = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    // The stored value is a channel number, and its position in the editor's
                    // channel list is the joystick row. Example: XChannel = 5 with the list {3, 5,
                    // 7} gives row 1, so m_nChannelIndexes[1] = 0 and row 1 shows X. A channel
                    // that is not in the list, or -1, assigns no row to X.
                    int nIndex = FindAxisIndexFromChanel(nChannel);
                    if (nIndex >= 0)
                        m_nChannelIndexes[nIndex] = 0;
                }
            }
            // Get the registry value for yChannel
            strRegSubkeyPath = "Y";
            strRegSubkeyPath += "Channel";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    int nChannel = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    int nIndex = FindAxisIndexFromChanel(nChannel);
                    if (nIndex >= 0)
                        m_nChannelIndexes[nIndex] = 1;
                }
            }
            // Get the registry value for zChannel
            strRegSubkeyPath = "Z";
            strRegSubkeyPath += "Channel";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    int nChannel = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    int nIndex = FindAxisIndexFromChanel(nChannel);
                    if (nIndex >= 0)
                        m_nChannelIndexes[nIndex] = 2;
                }
            }
            // Get the registry value for rChannel
            strRegSubkeyPath = "R";
            strRegSubkeyPath += "Channel";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    int nChannel = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    int nIndex = FindAxisIndexFromChanel(nChannel);
                    if (nIndex >= 0)
                        m_nChannelIndexes[nIndex] = 3;
                }
            }
            // Get the registry value for uChannel
            strRegSubkeyPath = "U";
            strRegSubkeyPath += "Channel";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    int nChannel = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    int nIndex = FindAxisIndexFromChanel(nChannel);
                    if (nIndex >= 0)
                        m_nChannelIndexes[nIndex] = 4;
                }
            }
            // Get the registry value for vChannel
            strRegSubkeyPath = "V";
            strRegSubkeyPath += "Channel";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    int nChannel = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    int nIndex = FindAxisIndexFromChanel(nChannel);
                    if (nIndex >= 0)
                        m_nChannelIndexes[nIndex] = 5;
                }
            }

            // Initialize Combo boxes with channels and set initial values
            int axis = 0;
            // Only rows below m_nAxisCount get items, so hidden rows keep an empty combo.
            ComboBox stIndex = Axis0ComboBox;
            // Each pass picks the combo for the row, fills it with the seven fixed items, selects
            // the loaded axis and reloads that row's deadbands and invert flag.
            for (axis = 0; axis < m_nAxisCount; axis++)
            {
                switch (axis)
                {
                    case 0:
                        stIndex = Axis0ComboBox;
                        break;
                    case 1:
                        stIndex = Axis1ComboBox;
                        break;
                    case 2:
                        stIndex = Axis2ComboBox;
                        break;
                    case 3:
                        stIndex = Axis3ComboBox;
                        break;
                    default:
                        // Reached only when m_nAxisCount is above 4; those rows have no controls
                        // and are skipped.
                        stIndex = null;
                        break;
                }
                if (stIndex != null)
                {
                    // Item order must match strAxis in the other methods: item 0 is None and items
                    // 1 to 6 are X, Y, Z, R, U, V.
                    stIndex.Items.Add(m_EditorForm.GetPrompt("ID_NONE_TEXT", "None"));
                    stIndex.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_1", "X"));
                    stIndex.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_2", "Y"));
                    stIndex.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_3", "Z"));
                    stIndex.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_4", "R"));
                    stIndex.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_5", "U"));
                    stIndex.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_6", "V"));
                    // A loaded index 0..5 selects item index + 1, and -1 selects None.
                    switch (m_nChannelIndexes[axis])
                    {
                        case 0:
                            stIndex.SelectedIndex = 1;
                            break;
                        case 1:
                            stIndex.SelectedIndex = 2;
                            break;
                        case 2:
                            stIndex.SelectedIndex = 3;
                            break;
                        case 3:
                            stIndex.SelectedIndex = 4;
                            break;
                        case 4:
                            stIndex.SelectedIndex = 5;
                            break;
                        case 5:
                            stIndex.SelectedIndex = 6;
                            break;
                        default:
                            stIndex.SelectedIndex = 0;
                            break;
                    }
                    // Setting SelectedIndex above has already run the OnIndexNChanged handler,
                    // which refreshed the row without caching. This second call passes true, so
                    // the loaded deadbands and invert flag are also kept in m_dPos, m_dNeg and
                    // m_bInvert.
                    UpdateAxisChannelData(axis, true);
                }
            }

            //Get the registry value for X axis
            strRegSubkeyPath = "X";
            strRegSubkeyPath += "Type";
            // Declared once and reused for the six Type reads that follow.
            int nType;
            // Only the value 2 is recognized. Any other stored type leaves the axis at 1.
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    nType = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (nType == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                        m_nChannelTypes[0] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                }
            }
            //Get the registry value for Y axis
            strRegSubkeyPath = "Y";
            strRegSubkeyPath += "Type";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    nType = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (nType == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                        m_nChannelTypes[1] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                }
            }
            //Get the registry value for Z axis
            strRegSubkeyPath = "Z";
            strRegSubkeyPath += "Type";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    nType = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (nType == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                        m_nChannelTypes[2] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                }
            }
            //Get the registry value for R axis
            strRegSubkeyPath = "R";
            strRegSubkeyPath += "Type";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    nType = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (nType == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                        m_nChannelTypes[3] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                }
            }
            //Get the registry value for U axis
            strRegSubkeyPath = "U";
            strRegSubkeyPath += "Type";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    nType = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (nType == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                        m_nChannelTypes[4] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                }
            }
            //Get the registry value for V axis
            strRegSubkeyPath = "V";
            strRegSubkeyPath += "Type";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
            {
                if (nRegEntryLength > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                    nType = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (nType == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                        m_nChannelTypes[5] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                }
            }
            // The snapshot is taken before the throttle combo is filled. Setting
            // ThrottleComboBox.SelectedIndex below runs OnThrottleChanged, which rewrites
            // m_nChannelTypes.
            for (i = 0; i < NUM_JISTICK_AXIS + 2; i++) // Axes: X, Y, Z, R, U, V
            {
                m_nInitChannelTypes[i] = m_nChannelTypes[i];
            }
            // Initialize Combo box 
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("ID_NONE_TEXT", "None"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_1", "X"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_2", "Y"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_3", "Z"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_4", "R"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_5", "U"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_6", "V"));
            // Starts at None and stays there when no machine axis was stored as type 2.
            ThrottleComboBox.SelectedIndex = 0;
            int nChan;
            // nChan runs over machine axes X to V, not joystick rows. Axes carrying the throttle
            // type get the combo pointed at them and their Invert key read; the others only get
            // m_bInvert cleared.
            for (nChan = 0; nChan < NUM_JISTICK_AXIS + 2; nChan++)
            {
                m_bInvert[nChan] = false;
                if (m_nChannelTypes[nChan] == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                {
                    string[] strInvert = { "X", "Y", "Z", "R", "U", "V" };
                    // This fires OnThrottleChanged, which sets every other type-2 entry to 0.
                    // Later entries then no longer match, so the first stored throttle axis wins.
                    // Example: with XType and ZType both stored as 2, X is selected and Z's type
                    // becomes 0.
                    ThrottleComboBox.SelectedIndex = nChan + 1;
                    // Example: nChan = 1 builds the key "YInvert".
                    strRegSubkeyPath = strInvert[nChan];
                    strRegSubkeyPath += "Invert";
                    // OnThrottleChanged, raised by the selection just above, has already read this
                    // key into ThrottleInvertCheckBox; this second read also records the flag in
                    // m_bInvert.
                    if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
                    {
                        if (nRegEntryLength > 2)
                        {
                            m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                            // bThrottleMotion is reused here for the invert flag. The
                            // ThrottleMotion value was already stored in m_bThrottleMotion.
                            bThrottleMotion = (Marshal.PtrToStringUni(pRegEntry) == "True");
                            m_bInvert[nChan] = bThrottleMotion;
                        }
                    }
                    // A missing or empty key leaves m_bInvert[nChan] false, so the checkbox ends
                    // unchecked.
                    ThrottleInvertCheckBox.Checked = m_bInvert[nChan];
                }
            }
            // Releases the single buffer allocated at the top of the method, which every read
            // above shared.
            Marshal.FreeHGlobal(pRegEntry);
        }

        /// <summary>
        /// This method is common to other similar methods in other user controls
        /// for this project. It allows one Axis information to be updated when
        /// some other values have been updated
        /// </summary>
        /// <param name="nIndex"></param>
        /// <param name="bInit"></param>
        private void UpdateAxisChannelData(int nIndex, bool bInit)
        {
            // Shows the stored deadbands and invert flag for the machine axis chosen on row
            // nIndex, or disables the row when it is None. With bInit the values read are also
            // cached in m_dPos, m_dNeg and m_bInvert. The combo handlers pass false, so changing a
            // selection only refreshes the display.
            string strRegSubkeyPath;
            // Same letter order as combo items 1 to 6, so m_nChannelIndexes[nIndex] indexes this
            // array directly.
            string[] strAxis = { "X", "Y", "Z", "R", "U", "V" };
            uint nRegEntryLength = 512;

            UInt32 dwVelbetorId = (UInt32)m_RegData.VelbetorId;
            UInt32 dwDataType = (UInt32)m_RegData.RegDataType;
            // Allocated here and freed on both the assigned path and the None path below.
            IntPtr pRegEntry = Marshal.AllocHGlobal(1024);

            if (bInit)
            {
                // Cache defaults are +15 and -15 percent with no inversion. They stay in place
                // when the row is None.
                m_dPos[nIndex] = 15;
                m_dNeg[nIndex] = -15;
                m_bInvert[nIndex] = false;
            }

            // -1 is what the row combo handlers store for the None item and what LoadValues leaves
            // for rows no Channel key mapped.
            if (m_nChannelIndexes[nIndex] != -1)
            {
                string strTemp = "";
                string strNeg = "";
                // A missing or empty key leaves these defaults on screen.
                double dPos = 15;
                double dNeg = -15;
                bool bInvert = false;
                nRegEntryLength = 512;
                VelbetorRegEntryData.RegEntryData MaskData = new VelbetorRegEntryData.RegEntryData();
                MaskData.NumDecimals = 1;
                // Deadbands are shown with one decimal in the range -100 to 100, the same mask
                // that ValidAxisDeadbandPos and ValidAxisDeadbandNeg check.
                MaskData.MinValue = (-100).ToString(System.Globalization.CultureInfo.InvariantCulture);
                MaskData.MaxValue = ((double)(100)).ToString(System.Globalization.CultureInfo.InvariantCulture);
                MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
                m_RegData.MaskString = "#999.0";

                dwVelbetorId = (UInt32)m_RegData.VelbetorId;
                dwDataType = (UInt32)m_RegData.RegDataType;
                // Keys are named after the machine axis, not the joystick row. Example: row 1
                // mapped to Z reads ZDeadbandPos, ZDeadbandNeg and ZInvert.
                strRegSubkeyPath = strAxis[m_nChannelIndexes[nIndex]];

                // Get the registry value for AxisDeadbandPos
                strRegSubkeyPath += "DeadbandPos";
                // A failed or empty read keeps dPos at 15; a stored value that is not an invariant
                // number makes double.Parse throw.
                if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
                {
                    if (nRegEntryLength > 2)
                    {
                        strTemp = Marshal.PtrToStringUni(pRegEntry);
                        dPos = double.Parse(strTemp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                // Get the registry value for AxisDeadbandNEg
                strRegSubkeyPath = strAxis[m_nChannelIndexes[nIndex]];
                strRegSubkeyPath += "DeadbandNeg";
                // Same handling for the negative deadband, whose default is -15.
                if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
                {
                    if (nRegEntryLength > 2)
                    {
                        strNeg = Marshal.PtrToStringUni(pRegEntry);
                        dNeg = double.Parse(strNeg, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                // Get the registry value for AxisInvert
                strRegSubkeyPath = strAxis[m_nChannelIndexes[nIndex]];
                strRegSubkeyPath += "Invert";
                // As in LoadValues, only the exact text "True" sets the flag; anything else reads
                // as false.
                if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, dwDataType) == (uint)RegReturns.RegSuccess)
                {
                    if (nRegEntryLength > 2)
                    {
                        bInvert = (Marshal.PtrToStringUni(pRegEntry) == "True");
                    }
                }
                // Enables the row's three value controls and fills them; the combo itself is not
                // touched here. An nIndex above 3 matches no case, so only the cache below is
                // updated.
                switch (nIndex)
                {
                    case 0:
                        Axis0DBNegTextBox.Enabled = true;
                        Axis0DBPosTextBox.Enabled = true;
                        Axis0InvertCheckBox.Enabled = true;
                        Axis0InvertCheckBox.Checked = bInvert;
                        // The boxes use the one-decimal mask and the current culture, so
                        // SaveAxisChannelData can parse the text back with the current culture.
                        Axis0DBPosTextBox.Text = dPos.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                                      dPos),
                                                                                      System.Globalization.CultureInfo.CurrentCulture);
                        Axis0DBNegTextBox.Text = dNeg.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                                      dNeg),
                                                                                      System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    case 1:
                        Axis1DBNegTextBox.Enabled = true;
                        Axis1DBPosTextBox.Enabled = true;
                        Axis1InvertCheckBox.Enabled = true;
                        Axis1InvertCheckBox.Checked = bInvert;
                        Axis1DBPosTextBox.Text = dPos.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                                      dPos),
                                                                                      System.Globalization.CultureInfo.CurrentCulture);
                        Axis1DBNegTextBox.Text = dNeg.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                                      dNeg),
                                                                                      System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    case 2:
                        Axis2DBNegTextBox.Enabled = true;
                        Axis2DBPosTextBox.Enabled = true;
                        Axis2InvertCheckBox.Enabled = true;
                        Axis2InvertCheckBox.Checked = bInvert;
                        Axis2DBPosTextBox.Text = dPos.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                                      dPos),
                                                                                      System.Globalization.CultureInfo.CurrentCulture);
                        Axis2DBNegTextBox.Text = dNeg.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                                      dNeg),
                                                                                      System.Globalization.CultureInfo.CurrentCulture);
                        break;
                    case 3:
                        Axis3DBNegTextBox.Enabled = true;
                        Axis3DBPosTextBox.Enabled = true;
                        Axis3InvertCheckBox.Enabled = true;
                        Axis3InvertCheckBox.Checked = bInvert;
                        Axis3DBPosTextBox.Text = dPos.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                                      dPos),
                                                                                      System.Globalization.CultureInfo.CurrentCulture);
                        Axis3DBNegTextBox.Text = dNeg.ToString(m_EditorForm.FloatFormatString(MaskData,
                                                                                      dNeg),
                                                                                      System.Globalization.CultureInfo.CurrentCulture);
                        break;
                }
                if (bInit)
                {
                    m_dPos[nIndex] = dPos;
                    m_dNeg[nIndex] = dNeg;
                    m_bInvert[nIndex] = bInvert;
                }
                // The buffer is freed on both exits. This path returns early, so the disabling
                // code below runs only for a None row.
                Marshal.FreeHGlobal(pRegEntry);
                return;
            }
            Marshal.FreeHGlobal(pRegEntry);
            // A None row keeps its last text but is disabled. The deadband validators skip
            // disabled boxes, and SaveCurrentEntries skips rows that are set to None.
            switch (nIndex)
            {
                // Only the value controls are disabled; the combo stays enabled so another axis
                // can be chosen for the row.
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

        /// <summary>
        /// This code is also common to all similar Joystick change channel 
        /// selection code. 
        /// </summary>
        private void OnCancel(object sender, System.EventArgs e)
        {
            // Nothing is written on Cancel. CancelButton has CausesValidation set to false, so it
            // works even while a field holds invalid text.
            m_ParentForm.Close();
        }

        /// <summary>
        /// on Ok call method to save changes to the registry and close the control
        /// </summary>
        private void OnOk(object sender, EventArgs e)
        {
            // Only the channel mapping is checked here. The numeric fields rely on their
            // Validating handlers having kept valid text. On a duplicate, nothing is written and
            // the dialog stays open.
            if (ValidateAxisChannels() == true)
            {
                // Each key is written as soon as its box is parsed, so if a parse inside
                // SaveCurrentEntries throws, the keys written before it stay written and Close is
                // not reached.
                SaveCurrentEntries();
                m_ParentForm.Close();
            }
        }
        /// <summary>
        /// Take all of the changes from this user control and write them to the registry
        /// </summary>
        private void SaveCurrentEntries()
        {
            // Order of writes: the plain fields, then the channel map, then the per-row deadbands,
            // then the throttle invert, and last the axis types. The method is called only after
            // ValidateAxisChannels has succeeded, which is what makes m_nChannelTypes current.
            string strRegSubkeyPath;
            // Same letter order as the combo items, used near the end to name the throttle axis's
            // Invert key.
            string[] strAxis = { "X", "Y", "Z", "R", "U", "V" };

            uint nRegEntryLength = 512;
            // These defaults are replaced by parsed box text before any of them is written.
            double MaxThrottle = 100;
            double MinThrottle = 1;
            double MaxThrottleDeadBand = 0;
            double MinThrottleDeadBand = 0;
            double MaxSpeed = 0;
            double FreezeTime = 0;
            double SpeedSearch = 0;
            double MaxValidPointSpeed = 0;
            String strValue = "";
            // The id and data type are cast once; the location and Dynamic flag are read from
            // m_RegData at each write.
            UInt32 nVelbetorId = (UInt32)m_RegData.VelbetorId;
            UInt32 nDataType = (UInt32)m_RegData.RegDataType;

            // MaxThrottle
            strRegSubkeyPath = "MaxThrottle";
            // Text is parsed in the current culture and written in invariant form, so LoadValues
            // can parse it whatever the user's locale is. double.Parse throws if the box holds
            // text that does not parse in the current culture.
            MaxThrottle = double.Parse(MaxThrottleTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strValue = MaxThrottle.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The length is in bytes for the UTF-16 string plus its terminator. Example: "12.5"
            // gives (4 + 1) * 2 = 10.
            nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
            // StringToHGlobalUni allocates unmanaged memory holding the text and its terminator;
            // it is freed right after the write, and pUnText is reused for every later value.
            IntPtr pUnText = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pUnText);

            // MinThrottle
            strRegSubkeyPath = "MinThrottle";
            // Same parse, invariant format, byte length and write pattern as MaxThrottle.
            MinThrottle = double.Parse(MinThrottleTextBox.Text, System.Globalization.CultureInfo.CurrentCulture); 
            strValue = MinThrottle.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
            pUnText = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pUnText);

            // MaxThrottleDeadBand
            strRegSubkeyPath = "MaxThrottleDeadband";
            // The throttle deadband boxes go to MaxThrottleDeadband and MinThrottleDeadband, the
            // keys LoadValues reads them from.
            MaxThrottleDeadBand = double.Parse(ThrottleDBMaxTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strValue = MaxThrottleDeadBand.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
            pUnText = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pUnText);

            // MinThrottleDeadBand
            strRegSubkeyPath = "MinThrottleDeadband";
            MinThrottleDeadBand = double.Parse(ThrottleDBMinTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strValue = MinThrottleDeadBand.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
            pUnText = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pUnText);

            // ThrottleMotion
            strRegSubkeyPath = "ThrottleMotion";
            // "True" and "False" are the only texts that LoadValues recognizes.
            strValue = (ThrottleUseForCNCCheckBox.Checked == true) ? "True" : "False";
            nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
            pUnText = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pUnText);

            // MaxSpeed
            strRegSubkeyPath = "Speed";
            MaxSpeed = double.Parse(MaxSpeedTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strValue = MaxSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
            pUnText = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pUnText);

            // FreezeTime
            strRegSubkeyPath = "DisconnectTime";
            FreezeTime = double.Parse(FreezeTimeTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strValue = FreezeTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
            pUnText = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pUnText);

            // SpeedSearch
            strRegSubkeyPath = "SpeedSearch";
            SpeedSearch = double.Parse(SpeedSearchTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strValue = SpeedSearch.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
            pUnText = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pUnText);

            // MaxValidPointSpeed
            strRegSubkeyPath = "SpeedMaxValidPoint";
            MaxValidPointSpeed = double.Parse(MaxValidPointSpeedTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
            strValue = MaxValidPointSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
            pUnText = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pUnText);

            // X Channel
            strRegSubkeyPath = "X";
            strRegSubkeyPath += "Channel";
            // nIndex ends as the row mapped to X, or stays -1 when no active row is.
            int nIndex = -1;
            int axis = 0;
            // The last row mapped to X wins. ValidateAxisChannels has already ruled out two rows
            // sharing a machine axis.
            for (axis = 0; axis < m_nAxisCount; axis++)
            {
                if (m_nChannelIndexes[axis] == 0)
                    nIndex = axis;
            }
            if (nIndex != -1)
            {
                // This writes the channel number for that row, the inverse of the lookup that
                // LoadValues does through FindAxisIndexFromChanel.
                strValue = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                pUnText = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pUnText);
            }
            else
            {
                // -1 is written when no row uses X, so an earlier mapping in the store is
                // replaced. FindAxisIndexFromChanel treats -1 as no row on the next load.
                nIndex = -1;
                strValue = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                pUnText = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pUnText);
            }

            // Y Channel
            strRegSubkeyPath = "Y";
            strRegSubkeyPath += "Channel";
            // The Y to V blocks repeat the X block with axis indexes 1 to 5. Example: rows {1, -1}
            // with the channel list {3, 5} write YChannel = "3", while XChannel and the other four
            // get "-1".
            nIndex = -1;
            for (axis = 0; axis < m_nAxisCount; axis++)
            {
                if (m_nChannelIndexes[axis] == 1)
                    nIndex = axis;
            }
            if (nIndex != -1)
            {
                strValue = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                pUnText = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pUnText);

            }
            else
            {
                nIndex = -1;
                strValue = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                pUnText = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pUnText);
            }

            // Z Channel
            strRegSubkeyPath = "Z";
            // Z is machine axis index 2 in m_nChannelIndexes.
            strRegSubkeyPath += "Channel";
            nIndex = -1;
            for (axis = 0; axis < m_nAxisCount; axis++)
            {
                if (m_nChannelIndexes[axis] == 2)
                    nIndex = axis;
            }
            if (nIndex != -1)
            {
                strValue = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                pUnText = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pUnText);

            }
            else
            {
                nIndex = -1;
                strValue = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                pUnText = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pUnText);
            }
            // R Channel
            strRegSubkeyPath = "R";
            // R is machine axis index 3.
            strRegSubkeyPath += "Channel";
            nIndex = -1;
            for (axis = 0; axis < m_nAxisCount; axis++)
            {
                if (m_nChannelIndexes[axis] == 3)
                    nIndex = axis;
            }
            if (nIndex != -1)
            {
                strValue = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                pUnText = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pUnText);
            }
            else
            {
                nIndex = -1;
                strValue = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                pUnText = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pUnText);
            }

            // U Channel
            strRegSubkeyPath = "U";
            // U is machine axis index 4.
            strRegSubkeyPath += "Channel";
            nIndex = -1;
            for (axis = 0; axis < m_nAxisCount; axis++)
            {
                if (m_nChannelIndexes[axis] == 4)
                    nIndex = axis;
            }
            if (nIndex != -1)
            {
                strValue = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                pUnText = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pUnText);
            }
            else
            {
                nIndex = -1;
                strValue = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                pUnText = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pUnText);
            }

            // V Channel
            strRegSubkeyPath = "V";
            // V is machine axis index 5.
            strRegSubkeyPath += "Channel";
            nIndex = -1;
            for (axis = 0; axis < m_nAxisCount; axis++)
            {
                if (m_nChannelIndexes[axis] == 5)
                    nIndex = axis;
            }
            if (nIndex != -1)
            {
                strValue = m_nAxisChannelValues[nIndex].ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                pUnText = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pUnText);
            }
            else
            {
                nIndex = -1;
                strValue = nIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                pUnText = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pUnText);
            }

            // Deadband and invert keys are written only for assigned rows, under the machine axis
            // letter. A row set to None leaves the keys of its former axis untouched.
            for (axis = 0; axis < m_nAxisCount; axis++)
            {
                if (m_nChannelIndexes[axis] != -1)
                {
                    // Each assigned row writes three keys under its machine axis letter, taken
                    // from that row's boxes.
                    SaveAxisChannelData(axis);
                }
            }

            // The single throttle invert checkbox is written to the Invert key of whichever
            // machine axis carries type 2. After ValidateAxisChannels there is at most one such
            // axis.
            for (axis = 0; axis < NUM_JISTICK_AXIS + 2; axis++)
            {
                if (m_nChannelTypes[axis] == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                {
                    // Example: a throttle on U writes UInvert from ThrottleInvertCheckBox.
                    // ValidateAxisChannels rejects any row on the throttle's axis, so the row
                    // writes above and this write never target the same Invert key.
                    strRegSubkeyPath = strAxis[axis];
                    strRegSubkeyPath += "Invert";
                    strValue = (ThrottleInvertCheckBox.Checked == true) ? "True" : "False";
                    nRegEntryLength = (UInt32)((strValue.Length + 1)*2);
                    pUnText = Marshal.StringToHGlobalUni(strValue);
                    WriteRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, nDataType, (uint)m_RegData.Dynamic);
                    Marshal.FreeHGlobal(pUnText);
                }
            }

            // This runs last and writes all six type keys from m_nChannelTypes, as
            // ValidateAxisChannels left them.
            SetAxisTypes();

        }

        /// <summary>
        /// Writes XType through VType, each as a decimal string "1" or "2". Every key is written,
        /// not only the changed ones.
        /// </summary>
        private void SetAxisTypes()
        {
            string[] strAxis = { "X", "Y", "Z", "R", "U", "V" };
            string strRegSubkeyPath;
            string strValue = "";
            uint nRegEntryLength = 512;
            UInt32 dwVelbetorId = (UInt32)m_RegData.VelbetorId;
            UInt32 dwDataType = (UInt32)m_RegData.RegDataType;
            int nType;
            IntPtr pRegEntry;
            int i;
            // All six keys are written on every save, including those of axes that no row or
            // throttle uses.
            for (i = 0; i < NUM_JISTICK_AXIS + 2; i++) // Axes: X, Y, Z, R, U, V
            {
                strRegSubkeyPath = strAxis[i];
                strRegSubkeyPath += "Type";
                // After ValidateAxisChannels every entry is either the plain type or the throttle
                // type, so a 0 left by OnThrottleChanged is never written on the Ok path.
                nType = m_nChannelTypes[i];
                strValue = nType.ToString(System.Globalization.CultureInfo.InvariantCulture);
                nRegEntryLength = (uint)((strValue.Length + 1) * 2);
                // One allocation per key, freed at the end of the same iteration.
                pRegEntry = Marshal.StringToHGlobalUni(strValue);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, nRegEntryLength, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pRegEntry);
            }

        }

        /// <summary>
        /// Writes the row's deadbands and invert flag under keys named for its machine axis. The
        /// caller must ensure m_nChannelIndexes[nIndex] is 0..5, because -1 would fall outside
        /// strAxis; SaveCurrentEntries calls this only for assigned rows. Example: row 2 mapped to
        /// R writes RDeadbandPos, RDeadbandNeg and RInvert from the Axis2 boxes.
        /// </summary>
        private void SaveAxisChannelData(int nIndex)
        {
            string[] strAxis = { "X", "Y", "Z", "R", "U", "V" };
            string strRegSubkeyPath;
            string strValue = "";
            uint nRegEntryLength = 512;
            UInt32 dwVelbetorId = (UInt32)m_RegData.VelbetorId;
            UInt32 dwDataType = (UInt32)m_RegData.RegDataType;
            double dPos = 15;
            double dNeg = -15;
            bool bInvert = false;
            nRegEntryLength = 512;
            dwVelbetorId = (UInt32)m_RegData.VelbetorId;
            dwDataType = (UInt32)m_RegData.RegDataType;

            // Key names come from the row's machine axis, the same letters UpdateAxisChannelData
            // reads from.
            strRegSubkeyPath = strAxis[m_nChannelIndexes[nIndex]];
            strRegSubkeyPath += "DeadbandPos";
            switch (nIndex)
            {
                case 0:
                    // Parsed in the current culture and written in invariant form, with the byte
                    // length counted as (characters + 1) * 2.
                    dPos = double.Parse(Axis0DBPosTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dPos.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nRegEntryLength = (uint)((strValue.Length + 1)*2);
                    break;
                case 1:
                    dPos = double.Parse(Axis1DBPosTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dPos.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nRegEntryLength = (uint)((strValue.Length + 1)*2);
                    break;
                case 2:
                    dPos = double.Parse(Axis2DBPosTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dPos.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nRegEntryLength = (uint)((strValue.Length + 1)*2);
                    break;
                case 3:
                    dPos = double.Parse(Axis3DBPosTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dPos.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nRegEntryLength = (uint)((strValue.Length + 1)*2);
                    break;
            }

            // Each of the three writes allocates its own copy and frees it before the next key
            // name is built.
            IntPtr pUnText = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pUnText);

            strRegSubkeyPath = strAxis[m_nChannelIndexes[nIndex]];
            strRegSubkeyPath += "DeadbandNeg";
            switch (nIndex)
            {
                case 0:
                    dNeg = double.Parse(Axis0DBNegTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dNeg.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nRegEntryLength = (uint)((strValue.Length + 1)*2);
                    break;
                case 1:
                    dNeg = double.Parse(Axis1DBNegTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dNeg.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nRegEntryLength = (uint)((strValue.Length + 1)*2);
                    break;
                case 2:
                    dNeg = double.Parse(Axis2DBNegTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dNeg.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nRegEntryLength = (uint)((strValue.Length + 1)*2);
                    break;
                case 3:
                    dNeg = double.Parse(Axis3DBNegTextBox.Text, System.Globalization.CultureInfo.CurrentCulture);
                    strValue = dNeg.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    nRegEntryLength = (uint)((strValue.Length + 1)*2);
                    break;
            }

            pUnText = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pUnText);

            strRegSubkeyPath = strAxis[m_nChannelIndexes[nIndex]];
            strRegSubkeyPath += "Invert";
            switch (nIndex)
            {
                case 0:
                    bInvert = Axis0InvertCheckBox.Checked;
                    // Each row's flag is written as "True" or "False", matching the exact
                    // comparison in UpdateAxisChannelData.
                    strValue = (bInvert == true) ? "True" : "False";
                    nRegEntryLength = (uint)((strValue.Length + 1)*2);
                    break;
                case 1:
                    bInvert = Axis1InvertCheckBox.Checked;
                    strValue = (bInvert == true) ? "True" : "False";
                    nRegEntryLength = (uint)((strValue.Length + 1)*2);
                    break;
                case 2:
                    bInvert = Axis2InvertCheckBox.Checked;
                    strValue = (bInvert == true) ? "True" : "False";
                    nRegEntryLength = (uint)((strValue.Length + 1)*2);
                    break;
                case 3:
                    bInvert = Axis3InvertCheckBox.Checked;
                    strValue = (bInvert == true) ? "True" : "False";
                    nRegEntryLength = (uint)((strValue.Length + 1)*2);
                    break;
            }

            pUnText = Marshal.StringToHGlobalUni(strValue);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pUnText, nRegEntryLength, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pUnText);

        }

        /// <summary>
        /// Each pass takes the first assigned row at or after nCount as its reference and compares
        /// every later row with it. nCount grows by one per pass, so every assigned row becomes the
        /// reference once and every pair of rows is checked. The loop ends after a pass that finds
        /// no assigned row. Rows set to None hold -1, which never equals a reference, so several
        /// None rows are allowed. Example with three rows {0, -1, 0}: the first pass takes X from
        /// row 0, skips row 1 and flags row 2.
        /// </summary>
        private bool ValidateAxisChannels()
        {
            // nLastChannel is the reference machine axis for the current pass; -1 means no
            // reference has been picked yet.
            int nLastChannel = -1;
            bool bLoop = true;
            int nCount = 0;
            int i;
            string strError;

            while (bLoop)
            {
                bLoop = false;
                // Reset at the start of each pass, so every pass picks its own reference from the
                // rows at or after nCount.
                nLastChannel = -1;

                for (i = nCount; i < m_nAxisCount; i++)
                {
                    // Duplicates error 
                    if (nLastChannel != -1)
                    {
                        // A match with the pass's reference is a second row on the same machine
                        // axis; only that later row's combo gets the mark.
                        if (m_nChannelIndexes[i] == nLastChannel)
                        {
                            strError = m_EditorForm.GetPrompt("ID_DUPLICATES_TEXT", "Duplicate Value");
                            nCount = 0;
                            bLoop = true;
                            switch (i)
                            {
                                case 0:
                                    EosPoliNonUCProvider.SetError(Axis0ComboBox, strError);
                                    break;
                                case 1:
                                    EosPoliNonUCProvider.SetError(Axis1ComboBox, strError);
                                    break;
                                case 2:
                                    EosPoliNonUCProvider.SetError(Axis2ComboBox, strError);
                                    break;
                                case 3:
                                    EosPoliNonUCProvider.SetError(Axis3ComboBox, strError);
                                    break;
                            }
                            // Returns at the first conflict found, so at most one combo is marked
                            // per Ok press and the types are left as they were.
                            return false;
                        }
                    }
                    // Example: throttle on Y (item 2) and row 0 on Y (index 1) marks
                    // Axis0ComboBox, because one machine axis cannot be both a row and the
                    // throttle.
                    if (ThrottleComboBox.SelectedIndex > 0)
                    {
                        // Throttle item n is machine axis n - 1, so this compares the row's
                        // machine axis with the throttle's, the pass's reference row
                        // included.
                        if (m_nChannelIndexes[i] == ThrottleComboBox.SelectedIndex - 1)
                        {
                            strError = m_EditorForm.GetPrompt("ID_DUPLICATES_TEXT", "Duplicate Value");
                            nCount = 0;
                            bLoop = true;
                            switch (i)
                            {
                                case 0:
                                        EosPoliNonUCProvider.SetError(Axis0ComboBox, strError);
                                        break;
                                    case 1:
                                        EosPoliNonUCProvider.SetError(Axis1ComboBox, strError);
                                        break;
                                    case 2:
                                        EosPoliNonUCProvider.SetError(Axis2ComboBox, strError);
                                        break;
                                    case 3:
                                        EosPoliNonUCProvider.SetError(Axis3ComboBox, strError);
                                        break;
                            }
                            return false;
                        }
                    }
                    // The first assigned row met in the pass becomes the reference; bLoop = true
                    // requests another pass, and nCount++ moves that pass's starting row one
                    // further on.
                    if (m_nChannelIndexes[i] != -1 && nLastChannel == -1 && i < m_nAxisCount)
                    {
                        nLastChannel = m_nChannelIndexes[i];
                        bLoop = true;
                        nCount++;
                    }
                }
            }

            // Types are rebuilt only here, and only after the channel check has passed. The
            // throttle's machine axis gets 2 and every other axis gets 1, which clears any 0 left
            // by OnThrottleChanged. SaveCurrentEntries writes these values through SetAxisTypes,
            // so this must run before it.
            for (i = 0; i < NUM_JISTICK_AXIS + 2; i++) // Axes: X, Y, Z, R, U, V
            {
                m_nChannelTypes[i] = (int)Axis.VELBETOR_CMM_CHANNEL_X;
            }
            // Example: throttle item 4 (R) gives m_nChannelTypes[3] the throttle type and the
            // other five the plain type; None leaves all six plain.
            if (ThrottleComboBox.SelectedIndex > 0)
                m_nChannelTypes[ThrottleComboBox.SelectedIndex - 1] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
            return true;
        }

        /// <summary>
        /// Ensure that the values we have for deadband are in the correct format
        /// </summary>
        private void OnValidateDeadband(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This handler is hooked to all eight deadband boxes. Leaving any one of them rechecks
            // every row, and Cancel keeps focus in the box being left until all rows pass.
            int i;
            // The loop keeps going after a failure, so every invalid box on every active row gets
            // its error mark and selection, not only the first one found.
            for (i = 0; i < m_nAxisCount; i++)
            {
                if (ValidAxisDeadbandPos(i) == false)
                    e.Cancel = true;
                if (ValidAxisDeadbandNeg(i) == false)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Ensure that the values we have for throttle are in the correct format
        /// </summary>
        private void OnThrottleValidate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both throttle boxes share this handler and the 0 to 100 range with one decimal. Min
            // is checked first, and the max check is skipped when min fails.
            VelbetorRegEntryData.RegEntryData MaskData = new VelbetorRegEntryData.RegEntryData();
            MaskData.NumDecimals = 1;
            MaskData.MinValue = ((double) 0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = ((double) 100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;

            // NumericValidate gets the box, the mask and the error provider; on a false return the
            // text is selected so the user can retype it.
            if (m_EditorForm.NumericValidate(MinThrottleTextBox, MaskData, EosPoliNonUCProvider) == false)
            {
                MinThrottleTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
            if (m_EditorForm.NumericValidate(MaxThrottleTextBox, MaskData, EosPoliNonUCProvider) == false)
            {
                MaxThrottleTextBox.SelectAll();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Ensure that the values we have for other controls are in the correct format
        /// </summary>
        private void OnOtherValidate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This handler is shared by the four speed and time boxes and the two throttle
            // deadband boxes. Every field is checked in this order, whichever box raised the
            // event, and the first failure cancels. Speeds use the editor's speed range, freeze
            // time 0 to 20, and throttle deadbands 0 to 100.
            VelbetorRegEntryData.RegEntryData MaskData = new VelbetorRegEntryData.RegEntryData();
            MaskData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            MaskData.MinValue = (m_EditorForm.GetLowerSpeedRange()).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = (m_EditorForm.GetUpperSpeedRange()).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            // The order is MaxSpeed, FreezeTime, SpeedSearch, MaxValidPointSpeed, ThrottleDBMin,
            // ThrottleDBMax; the first box that fails is selected even when a different box raised
            // the event.
            if (m_EditorForm.NumericValidate(MaxSpeedTextBox, MaskData, EosPoliNonUCProvider) == false)
            {
                MaxSpeedTextBox.SelectAll();
                e.Cancel = true;
                return;
            }


            MaskData.NumDecimals = 1;
            MaskData.MinValue = ((double)(0)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = ((double)(20)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            if (m_EditorForm.NumericValidate(FreezeTimeTextBox, MaskData, EosPoliNonUCProvider) == false)
            {
                FreezeTimeTextBox.SelectAll();
                e.Cancel = true;
                return;
            }

            MaskData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            MaskData.MinValue = (m_EditorForm.GetLowerSpeedRange()).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = (m_EditorForm.GetUpperSpeedRange()).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            if (m_EditorForm.NumericValidate(SpeedSearchTextBox, MaskData, EosPoliNonUCProvider) == false)
            {
                SpeedSearchTextBox.SelectAll();
                e.Cancel = true;
                return;
            }

            MaskData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            MaskData.MinValue = (m_EditorForm.GetLowerSpeedRange()).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = (m_EditorForm.GetUpperSpeedRange()).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            if (m_EditorForm.NumericValidate(MaxValidPointSpeedTextBox, MaskData, EosPoliNonUCProvider) == false)
            {
                MaxValidPointSpeedTextBox.SelectAll();
                e.Cancel = true;
                return;
            }

            // Throttle deadbands share the 0 to 100, one-decimal mask with the throttle limits in
            // OnThrottleValidate.
            MaskData.NumDecimals = 1;
            MaskData.MinValue = ((double)(0)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = ((double)(100)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            if (m_EditorForm.NumericValidate(ThrottleDBMinTextBox, MaskData, EosPoliNonUCProvider) == false)
            {
                ThrottleDBMinTextBox.SelectAll();
                e.Cancel = true;
                return;
            }

            MaskData.NumDecimals = 1;
            MaskData.MinValue = ((double)(0)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = ((double)(100)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            if (m_EditorForm.NumericValidate(ThrottleDBMaxTextBox, MaskData, EosPoliNonUCProvider) == false)
            {
                ThrottleDBMaxTextBox.SelectAll();
                e.Cancel = true;
            }

        }

        /// <summary>
        /// A number of validation methods suitable for doing validation on certain control
        /// types on the user control
        /// </summary>
        private bool ValidAxisDeadbandPos(int nAxis)
        {
            // Both signs are allowed on the positive side, so a DB+ value of -5 passes this check.
            VelbetorRegEntryData.RegEntryData MaskData = new VelbetorRegEntryData.RegEntryData();
            MaskData.NumDecimals = 1;
            MaskData.MinValue = (-100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = ((double)(100)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            // An nAxis outside 0 to 3 matches no case and returns true.
            switch (nAxis)
            {
                case 0:
                    // Disabled boxes are not checked, so a row that is set to None or hidden by
                    // SetAxisCount never blocks focus.
                    if (Axis0DBPosTextBox.Enabled == true)
                        if (m_EditorForm.NumericValidate(Axis0DBPosTextBox, MaskData, EosPoliNonUCProvider) == false)
                        {
                            Axis0DBPosTextBox.SelectAll();
                            return false;
                        }
                    break;
                case 1:
                    if (Axis1DBPosTextBox.Enabled == true)
                        if (m_EditorForm.NumericValidate(Axis1DBPosTextBox, MaskData, EosPoliNonUCProvider) == false)
                        {
                            Axis1DBPosTextBox.SelectAll();
                            return false;
                        }
                    break;
                case 2:
                    if (Axis2DBPosTextBox.Enabled == true)
                        if (m_EditorForm.NumericValidate(Axis2DBPosTextBox, MaskData, EosPoliNonUCProvider) == false)
                        {
                            Axis2DBPosTextBox.SelectAll();
                            return false;
                        }
                    break;
                case 3:
                    if (Axis3DBPosTextBox.Enabled == true)
                        if (m_EditorForm.NumericValidate(Axis3DBPosTextBox, MaskData, EosPoliNonUCProvider) == false)
                        {
                            Axis3DBPosTextBox.SelectAll();
                            return false;
                        }
                    break;
            }
            return true;
        }

        /// <summary>
        /// A number of validation methods suitable for doing validation on certain control
        /// types on the user control
        /// </summary>
        private bool ValidAxisDeadbandNeg(int nAxis)
        {
            VelbetorRegEntryData.RegEntryData MaskData = new VelbetorRegEntryData.RegEntryData();
            MaskData.NumDecimals = 1;
            MaskData.MinValue = (-100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.MaxValue = ((double)(100)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            MaskData.KeyType = (int)VelbetorRegEntryData.RegValueTypes.RegDWORD;
            // The negative side uses the same -100 to 100 range, so a DB- value of 20 also passes.
            switch (nAxis)
            {
                case 0:
                    if (Axis0DBNegTextBox.Enabled == true)
                        if (m_EditorForm.NumericValidate(Axis0DBNegTextBox, MaskData, EosPoliNonUCProvider) == false)
                        {
                            Axis0DBNegTextBox.SelectAll();
                            return false;
                        }
                    break;
                case 1:
                    if (Axis1DBNegTextBox.Enabled == true)
                        if (m_EditorForm.NumericValidate(Axis1DBNegTextBox, MaskData, EosPoliNonUCProvider) == false)
                        {
                            Axis1DBNegTextBox.SelectAll();
                            return false;
                        }
                    break;
                case 2:
                    if (Axis2DBNegTextBox.Enabled == true)
                        if (m_EditorForm.NumericValidate(Axis2DBNegTextBox, MaskData, EosPoliNonUCProvider) == false)
                        {
                            Axis2DBNegTextBox.SelectAll();
                            return false;
                        }
                    break;
                case 3:
                    if (Axis3DBNegTextBox.Enabled == true)
                        if (m_EditorForm.NumericValidate(Axis3DBNegTextBox, MaskData, EosPoliNonUCProvider) == false)
                        {
                            Axis3DBNegTextBox.SelectAll();
                            return false;
                        }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Change the channel linked to an axis if required and change the displayed axis info
        /// </summary>
        private void OnIndex0Changed(object sender, System.EventArgs e)
        {
            if (Axis0ComboBox.SelectedIndex >= 0)
            {
                // Combo item 0 is None, so item n maps to machine axis n - 1 and None maps to -1.
                // SelectedIndex is -1 only while the combo has no selection, and that case leaves
                // the mapping unchanged.
                m_nChannelIndexes[0] = Axis0ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(0, false);
            }
            // ErrorProvider.Clear removes the error marks from every control, not only from this
            // combo.
            if (EosPoliNonUCProvider.GetError(Axis0ComboBox) != null)
                EosPoliNonUCProvider.Clear();
        }

        /// <summary>
        /// Change the channel linked to an axis if required and change the displayed axis info
        /// </summary>
        private void OnIndex1Changed(object sender, System.EventArgs e)
        {
            // Row 1 follows the row 0 handler: item n maps to axis n - 1, then the row is
            // redisplayed without caching.
            if (Axis1ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[1] = Axis1ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(1, false);
            }
            if (EosPoliNonUCProvider.GetError(Axis1ComboBox) != null)
                EosPoliNonUCProvider.Clear();
        }

        /// <summary>
        /// Change the channel linked to an axis if required and change the displayed axis info
        /// </summary>
        private void OnIndex2Changed(object sender, System.EventArgs e)
        {
            // Row 2, same mapping and redisplay as row 0.
            if (Axis2ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[2] = Axis2ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(2, false);
            }
            if (EosPoliNonUCProvider.GetError(Axis2ComboBox) != null)
                EosPoliNonUCProvider.Clear();
        }

        /// <summary>
        /// Change the channel linked to an axis if required and change the displayed axis info
        /// </summary>
        private void OnIndex3Changed(object sender, System.EventArgs e)
        {
            // Row 3, same mapping and redisplay as row 0.
            if (Axis3ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[3] = Axis3ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(3, false);
            }
            if (EosPoliNonUCProvider.GetError(Axis3ComboBox) != null)
                EosPoliNonUCProvider.Clear();
        }

        /// <summary>
        /// Change the throttle display values whenever the throttle selection is changed
        /// </summary>
        private void OnThrottleChanged(object sender, System.EventArgs e)
        {
            // Choosing None changes nothing here. The previous throttle axis keeps type 2 until
            // ValidateAxisChannels rebuilds all types on Ok.
            if (ThrottleComboBox.SelectedIndex > 0)
            {
                string[] strAxis = { "X", "Y", "Z", "R", "U", "V" };
                string strRegSubkeyPath;
                uint nRegEntryLength = 512;
                bool bInvert = false;
                UInt32 nVelbetorId = (UInt32)m_RegData.VelbetorId;
                UInt32 nDataType = (UInt32)m_RegData.RegDataType;
                // Allocated only when a real axis is chosen, and freed at the end of this branch.
                IntPtr pRegEntry = Marshal.AllocHGlobal(1024);
                int i;

                // Only one machine axis may be the throttle. The old one is set to 0 here, and
                // ValidateAxisChannels later turns every non-throttle type back to 1.
                for (i = 0; i < NUM_JISTICK_AXIS + 2; i++) // Axes: X, Y, Z, R, U, V
                {
                    if (m_nChannelTypes[i] == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[i] = 0;
                    }
                }
                // Example: choosing Z (item 3) gives m_nChannelTypes[2] the throttle type and
                // reads ZInvert.
                m_nChannelTypes[ThrottleComboBox.SelectedIndex - 1] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                strRegSubkeyPath = strAxis[ThrottleComboBox.SelectedIndex - 1];
                strRegSubkeyPath += "Invert";

                // Get the registry value for Invert
                if (ReadRegistry(nVelbetorId, m_RegData.RegLocation, strRegSubkeyPath, pRegEntry, ref nRegEntryLength, nDataType) == (uint)RegReturns.RegSuccess)
                {
                    if (nRegEntryLength > 2)
                    {
                        m_RegData.ValueInReg = Marshal.PtrToStringUni(pRegEntry);
                        bInvert = (Marshal.PtrToStringUni(pRegEntry) == "True");
                    }
                }
                // A missing or empty Invert key unchecks the box, so moving the throttle does not
                // carry the previous axis's flag over.
                ThrottleInvertCheckBox.Checked = bInvert;
                Marshal.FreeHGlobal(pRegEntry);
            }
        }

        /// <summary>
        /// Identify if a channel is already in use by this user control and return the correct index
        /// </summary>
        private int FindAxisIndexFromChanel(int nChannel)
        {
            // -1 is the value written for an unassigned axis and must never match a channel. The
            // method returns the first matching position, which is the joystick row. It needs
            // SetEditorForm to have filled m_nAxisChannelValues first.
            if (nChannel == -1) return -1;
            for (int i = 0; i < m_nAxisChannelValues.Length; i++)
            {
                if (m_nAxisChannelValues[i] == nChannel)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Disposes the designer container, which holds the ErrorProvider, then the base control,
        /// which disposes its child controls.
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
        /// Designer layout. Validating is wired so the four speed and time boxes and the two
        /// throttle deadband boxes run OnOtherValidate, the throttle limits run OnThrottleValidate
        /// and the eight row deadband boxes run OnValidateDeadband. Each combo's
        /// SelectedIndexChanged goes to its handler, and the Ok and Cancel clicks go to OnOk and
        /// OnCancel. All combos are DropDownList and the checkboxes have no handlers. Tab order
        /// runs through the speed boxes, then row by row as combo, DB-, DB+ and invert, then the
        /// throttle row, then Ok and Cancel.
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
            this.ThrottleDBMaxTextBox = new System.Windows.Forms.TextBox();
            this.ThrottleDBMinTextBox = new System.Windows.Forms.TextBox();
            this.ThrottleComboBox = new System.Windows.Forms.ComboBox();
            this.Axis3ComboBox = new System.Windows.Forms.ComboBox();
            this.Axis2ComboBox = new System.Windows.Forms.ComboBox();
            this.Axis1ComboBox = new System.Windows.Forms.ComboBox();
            this.Axis0ComboBox = new System.Windows.Forms.ComboBox();
            this.ThrottleInvertCheckBox = new System.Windows.Forms.CheckBox();
            this.ThrottleInvertLabel = new System.Windows.Forms.Label();
            this.DBMaxLabel = new System.Windows.Forms.Label();
            this.DBMinLabel = new System.Windows.Forms.Label();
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
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.EosPoliNonUCProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.GroupBox1.SuspendLayout();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EosPoliNonUCProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // MaxSpeedLabel
            // 
            this.MaxSpeedLabel.AutoSize = true;
            this.MaxSpeedLabel.Location = new System.Drawing.Point(13, 15);
            this.MaxSpeedLabel.Name = "MaxSpeedLabel";
            this.MaxSpeedLabel.Size = new System.Drawing.Size(61, 13);
            this.MaxSpeedLabel.TabIndex = 0;
            this.MaxSpeedLabel.Text = "Max Speed";
            // 
            // FreezeTimeLabel
            // 
            this.FreezeTimeLabel.AutoSize = true;
            this.FreezeTimeLabel.Location = new System.Drawing.Point(245, 15);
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
            this.MaxValidPointSpeedTextBox.Location = new System.Drawing.Point(340, 51);
            this.MaxValidPointSpeedTextBox.Name = "MaxValidPointSpeedTextBox";
            this.MaxValidPointSpeedTextBox.Size = new System.Drawing.Size(80, 20);
            this.MaxValidPointSpeedTextBox.TabIndex = 4;
            this.MaxValidPointSpeedTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnOtherValidate);
            // 
            // SpeedSearchTextBox
            // 
            this.SpeedSearchTextBox.Location = new System.Drawing.Point(98, 51);
            this.SpeedSearchTextBox.Name = "SpeedSearchTextBox";
            this.SpeedSearchTextBox.Size = new System.Drawing.Size(100, 20);
            this.SpeedSearchTextBox.TabIndex = 3;
            this.SpeedSearchTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnOtherValidate);
            // 
            // FreezeTimeTextBox
            // 
            this.FreezeTimeTextBox.Location = new System.Drawing.Point(340, 12);
            this.FreezeTimeTextBox.Name = "FreezeTimeTextBox";
            this.FreezeTimeTextBox.Size = new System.Drawing.Size(80, 20);
            this.FreezeTimeTextBox.TabIndex = 2;
            this.FreezeTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnOtherValidate);
            // 
            // MaxSpeedTextBox
            // 
            this.MaxSpeedTextBox.Location = new System.Drawing.Point(98, 11);
            this.MaxSpeedTextBox.Name = "MaxSpeedTextBox";
            this.MaxSpeedTextBox.Size = new System.Drawing.Size(100, 20);
            this.MaxSpeedTextBox.TabIndex = 1;
            this.MaxSpeedTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnOtherValidate);
            // 
            // MaxValidPointSpeedLabel
            // 
            this.MaxValidPointSpeedLabel.AutoSize = true;
            this.MaxValidPointSpeedLabel.Location = new System.Drawing.Point(220, 54);
            this.MaxValidPointSpeedLabel.Name = "MaxValidPointSpeedLabel";
            this.MaxValidPointSpeedLabel.Size = new System.Drawing.Size(114, 13);
            this.MaxValidPointSpeedLabel.TabIndex = 6;
            this.MaxValidPointSpeedLabel.Text = "Max Valid Point Speed";
            // 
            // SpeedSearchLabel
            // 
            this.SpeedSearchLabel.AutoSize = true;
            this.SpeedSearchLabel.Location = new System.Drawing.Point(13, 54);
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
            this.groupBox.Controls.Add(this.ThrottleDBMaxTextBox);
            this.groupBox.Controls.Add(this.ThrottleDBMinTextBox);
            this.groupBox.Controls.Add(this.ThrottleComboBox);
            this.groupBox.Controls.Add(this.Axis3ComboBox);
            this.groupBox.Controls.Add(this.Axis2ComboBox);
            this.groupBox.Controls.Add(this.Axis1ComboBox);
            this.groupBox.Controls.Add(this.Axis0ComboBox);
            this.groupBox.Controls.Add(this.ThrottleInvertCheckBox);
            this.groupBox.Controls.Add(this.ThrottleInvertLabel);
            this.groupBox.Controls.Add(this.DBMaxLabel);
            this.groupBox.Controls.Add(this.DBMinLabel);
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
            this.groupBox.Size = new System.Drawing.Size(556, 188);
            this.groupBox.TabIndex = 5;
            this.groupBox.TabStop = false;
            // 
            // Axis3DBNegTextBox
            // 
            this.Axis3DBNegTextBox.Location = new System.Drawing.Point(154, 102);
            this.Axis3DBNegTextBox.Name = "Axis3DBNegTextBox";
            this.Axis3DBNegTextBox.Size = new System.Drawing.Size(56, 20);
            this.Axis3DBNegTextBox.TabIndex = 18;
            this.Axis3DBNegTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis2DBNegTextBox
            // 
            this.Axis2DBNegTextBox.Location = new System.Drawing.Point(154, 80);
            this.Axis2DBNegTextBox.Name = "Axis2DBNegTextBox";
            this.Axis2DBNegTextBox.Size = new System.Drawing.Size(56, 20);
            this.Axis2DBNegTextBox.TabIndex = 14;
            this.Axis2DBNegTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis1DBNegTextBox
            // 
            this.Axis1DBNegTextBox.Location = new System.Drawing.Point(154, 58);
            this.Axis1DBNegTextBox.Name = "Axis1DBNegTextBox";
            this.Axis1DBNegTextBox.Size = new System.Drawing.Size(56, 20);
            this.Axis1DBNegTextBox.TabIndex = 10;
            this.Axis1DBNegTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis0DBNegTextBox
            // 
            this.Axis0DBNegTextBox.Location = new System.Drawing.Point(154, 35);
            this.Axis0DBNegTextBox.Name = "Axis0DBNegTextBox";
            this.Axis0DBNegTextBox.Size = new System.Drawing.Size(56, 20);
            this.Axis0DBNegTextBox.TabIndex = 6;
            this.Axis0DBNegTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis3DBPosTextBox
            // 
            this.Axis3DBPosTextBox.Location = new System.Drawing.Point(233, 102);
            this.Axis3DBPosTextBox.Name = "Axis3DBPosTextBox";
            this.Axis3DBPosTextBox.Size = new System.Drawing.Size(53, 20);
            this.Axis3DBPosTextBox.TabIndex = 19;
            this.Axis3DBPosTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis2DBPosTextBox
            // 
            this.Axis2DBPosTextBox.Location = new System.Drawing.Point(232, 80);
            this.Axis2DBPosTextBox.Name = "Axis2DBPosTextBox";
            this.Axis2DBPosTextBox.Size = new System.Drawing.Size(53, 20);
            this.Axis2DBPosTextBox.TabIndex = 15;
            this.Axis2DBPosTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis1DBPosTextBox
            // 
            this.Axis1DBPosTextBox.Location = new System.Drawing.Point(232, 58);
            this.Axis1DBPosTextBox.Name = "Axis1DBPosTextBox";
            this.Axis1DBPosTextBox.Size = new System.Drawing.Size(53, 20);
            this.Axis1DBPosTextBox.TabIndex = 11;
            this.Axis1DBPosTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis0DBPosTextBox
            // 
            this.Axis0DBPosTextBox.Location = new System.Drawing.Point(232, 35);
            this.Axis0DBPosTextBox.Name = "Axis0DBPosTextBox";
            this.Axis0DBPosTextBox.Size = new System.Drawing.Size(53, 20);
            this.Axis0DBPosTextBox.TabIndex = 7;
            this.Axis0DBPosTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // MaxThrottleTextBox
            // 
            this.MaxThrottleTextBox.Location = new System.Drawing.Point(430, 158);
            this.MaxThrottleTextBox.Name = "MaxThrottleTextBox";
            this.MaxThrottleTextBox.Size = new System.Drawing.Size(53, 20);
            this.MaxThrottleTextBox.TabIndex = 26;
            this.MaxThrottleTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnThrottleValidate);
            // 
            // MinThrottleTextBox
            // 
            this.MinThrottleTextBox.Location = new System.Drawing.Point(354, 159);
            this.MinThrottleTextBox.Name = "MinThrottleTextBox";
            this.MinThrottleTextBox.Size = new System.Drawing.Size(58, 20);
            this.MinThrottleTextBox.TabIndex = 25;
            this.MinThrottleTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnThrottleValidate);
            // 
            // ThrottleDBMaxTextBox
            // 
            this.ThrottleDBMaxTextBox.Location = new System.Drawing.Point(223, 159);
            this.ThrottleDBMaxTextBox.Name = "ThrottleDBMaxTextBox";
            this.ThrottleDBMaxTextBox.Size = new System.Drawing.Size(54, 20);
            this.ThrottleDBMaxTextBox.TabIndex = 23;
            this.ThrottleDBMaxTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnOtherValidate);
            // 
            // ThrottleDBMinTextBox
            // 
            this.ThrottleDBMinTextBox.Location = new System.Drawing.Point(154, 159);
            this.ThrottleDBMinTextBox.Name = "ThrottleDBMinTextBox";
            this.ThrottleDBMinTextBox.Size = new System.Drawing.Size(56, 20);
            this.ThrottleDBMinTextBox.TabIndex = 22;
            this.ThrottleDBMinTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnOtherValidate);
            // 
            // ThrottleComboBox
            // 
            this.ThrottleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ThrottleComboBox.FormattingEnabled = true;
            this.ThrottleComboBox.Location = new System.Drawing.Point(73, 157);
            this.ThrottleComboBox.Name = "ThrottleComboBox";
            this.ThrottleComboBox.Size = new System.Drawing.Size(75, 21);
            this.ThrottleComboBox.TabIndex = 21;
            this.ThrottleComboBox.SelectedIndexChanged += new System.EventHandler(this.OnThrottleChanged);
            // 
            // Axis3ComboBox
            // 
            this.Axis3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis3ComboBox.FormattingEnabled = true;
            this.Axis3ComboBox.Location = new System.Drawing.Point(72, 102);
            this.Axis3ComboBox.Name = "Axis3ComboBox";
            this.Axis3ComboBox.Size = new System.Drawing.Size(76, 21);
            this.Axis3ComboBox.TabIndex = 17;
            this.Axis3ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnIndex3Changed);
            // 
            // Axis2ComboBox
            // 
            this.Axis2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis2ComboBox.FormattingEnabled = true;
            this.Axis2ComboBox.Location = new System.Drawing.Point(72, 80);
            this.Axis2ComboBox.Name = "Axis2ComboBox";
            this.Axis2ComboBox.Size = new System.Drawing.Size(76, 21);
            this.Axis2ComboBox.TabIndex = 13;
            this.Axis2ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnIndex2Changed);
            // 
            // Axis1ComboBox
            // 
            this.Axis1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis1ComboBox.FormattingEnabled = true;
            this.Axis1ComboBox.Location = new System.Drawing.Point(72, 58);
            this.Axis1ComboBox.Name = "Axis1ComboBox";
            this.Axis1ComboBox.Size = new System.Drawing.Size(76, 21);
            this.Axis1ComboBox.TabIndex = 9;
            this.Axis1ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnIndex1Changed);
            // 
            // Axis0ComboBox
            // 
            this.Axis0ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis0ComboBox.FormattingEnabled = true;
            this.Axis0ComboBox.Location = new System.Drawing.Point(72, 36);
            this.Axis0ComboBox.Name = "Axis0ComboBox";
            this.Axis0ComboBox.Size = new System.Drawing.Size(76, 21);
            this.Axis0ComboBox.TabIndex = 5;
            this.Axis0ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnIndex0Changed);
            // 
            // ThrottleInvertCheckBox
            // 
            this.ThrottleInvertCheckBox.AutoSize = true;
            this.ThrottleInvertCheckBox.Location = new System.Drawing.Point(314, 162);
            this.ThrottleInvertCheckBox.Name = "ThrottleInvertCheckBox";
            this.ThrottleInvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.ThrottleInvertCheckBox.TabIndex = 24;
            this.ThrottleInvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // ThrottleInvertLabel
            // 
            this.ThrottleInvertLabel.AutoSize = true;
            this.ThrottleInvertLabel.Location = new System.Drawing.Point(307, 137);
            this.ThrottleInvertLabel.Name = "ThrottleInvertLabel";
            this.ThrottleInvertLabel.Size = new System.Drawing.Size(34, 13);
            this.ThrottleInvertLabel.TabIndex = 34;
            this.ThrottleInvertLabel.Text = "Invert";
            // 
            // DBMaxLabel
            // 
            this.DBMaxLabel.AutoSize = true;
            this.DBMaxLabel.Location = new System.Drawing.Point(230, 137);
            this.DBMaxLabel.Name = "DBMaxLabel";
            this.DBMaxLabel.Size = new System.Drawing.Size(62, 13);
            this.DBMaxLabel.TabIndex = 33;
            this.DBMaxLabel.Text = "DB Max (%)";
            // 
            // DBMinLabel
            // 
            this.DBMinLabel.AutoSize = true;
            this.DBMinLabel.Location = new System.Drawing.Point(151, 137);
            this.DBMinLabel.Name = "DBMinLabel";
            this.DBMinLabel.Size = new System.Drawing.Size(59, 13);
            this.DBMinLabel.TabIndex = 32;
            this.DBMinLabel.Text = "DB Min (%)";
            // 
            // ThrottleUseForCNCCheckBox
            // 
            this.ThrottleUseForCNCCheckBox.AutoSize = true;
            this.ThrottleUseForCNCCheckBox.Location = new System.Drawing.Point(501, 162);
            this.ThrottleUseForCNCCheckBox.Name = "ThrottleUseForCNCCheckBox";
            this.ThrottleUseForCNCCheckBox.Size = new System.Drawing.Size(15, 14);
            this.ThrottleUseForCNCCheckBox.TabIndex = 27;
            this.ThrottleUseForCNCCheckBox.UseVisualStyleBackColor = true;
            // 
            // Axis3InvertCheckBox
            // 
            this.Axis3InvertCheckBox.AutoSize = true;
            this.Axis3InvertCheckBox.Location = new System.Drawing.Point(305, 105);
            this.Axis3InvertCheckBox.Name = "Axis3InvertCheckBox";
            this.Axis3InvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.Axis3InvertCheckBox.TabIndex = 20;
            this.Axis3InvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // Axis2InvertCheckBox
            // 
            this.Axis2InvertCheckBox.AutoSize = true;
            this.Axis2InvertCheckBox.Location = new System.Drawing.Point(305, 82);
            this.Axis2InvertCheckBox.Name = "Axis2InvertCheckBox";
            this.Axis2InvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.Axis2InvertCheckBox.TabIndex = 16;
            this.Axis2InvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // Axis1InvertCheckBox
            // 
            this.Axis1InvertCheckBox.AutoSize = true;
            this.Axis1InvertCheckBox.Location = new System.Drawing.Point(305, 61);
            this.Axis1InvertCheckBox.Name = "Axis1InvertCheckBox";
            this.Axis1InvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.Axis1InvertCheckBox.TabIndex = 12;
            this.Axis1InvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // Axis0InvertCheckBox
            // 
            this.Axis0InvertCheckBox.AutoSize = true;
            this.Axis0InvertCheckBox.Location = new System.Drawing.Point(305, 38);
            this.Axis0InvertCheckBox.Name = "Axis0InvertCheckBox";
            this.Axis0InvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.Axis0InvertCheckBox.TabIndex = 8;
            this.Axis0InvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // UseForCNCLabel
            // 
            this.UseForCNCLabel.AutoSize = true;
            this.UseForCNCLabel.Location = new System.Drawing.Point(481, 137);
            this.UseForCNCLabel.Name = "UseForCNCLabel";
            this.UseForCNCLabel.Size = new System.Drawing.Size(66, 13);
            this.UseForCNCLabel.TabIndex = 11;
            this.UseForCNCLabel.Text = "Use for CNC";
            // 
            // MaxLabel
            // 
            this.MaxLabel.AutoSize = true;
            this.MaxLabel.Location = new System.Drawing.Point(427, 137);
            this.MaxLabel.Name = "MaxLabel";
            this.MaxLabel.Size = new System.Drawing.Size(44, 13);
            this.MaxLabel.TabIndex = 10;
            this.MaxLabel.Text = "Max (%)";
            // 
            // MinLabel
            // 
            this.MinLabel.AutoSize = true;
            this.MinLabel.Location = new System.Drawing.Point(351, 137);
            this.MinLabel.Name = "MinLabel";
            this.MinLabel.Size = new System.Drawing.Size(41, 13);
            this.MinLabel.TabIndex = 9;
            this.MinLabel.Text = "Min (%)";
            // 
            // InvertLabel
            // 
            this.InvertLabel.AutoSize = true;
            this.InvertLabel.Location = new System.Drawing.Point(302, 16);
            this.InvertLabel.Name = "InvertLabel";
            this.InvertLabel.Size = new System.Drawing.Size(34, 13);
            this.InvertLabel.TabIndex = 8;
            this.InvertLabel.Text = "Invert";
            // 
            // DeadbandPlusLabel
            // 
            this.DeadbandPlusLabel.AutoSize = true;
            this.DeadbandPlusLabel.Location = new System.Drawing.Point(229, 16);
            this.DeadbandPlusLabel.Name = "DeadbandPlusLabel";
            this.DeadbandPlusLabel.Size = new System.Drawing.Size(45, 13);
            this.DeadbandPlusLabel.TabIndex = 7;
            this.DeadbandPlusLabel.Text = "DB+ (%)";
            // 
            // DeadbandMinusLabel
            // 
            this.DeadbandMinusLabel.AutoSize = true;
            this.DeadbandMinusLabel.Location = new System.Drawing.Point(151, 16);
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
            this.ThrottleLabel.Location = new System.Drawing.Point(13, 162);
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
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(388, 314);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 28;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OnOk);
            // 
            // CancelButton
            // 
            this.CancelButton.CausesValidation = false;
            this.CancelButton.Location = new System.Drawing.Point(478, 314);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 29;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.OnCancel);
            // 
            // EosPoliNonUCProvider
            // 
            this.EosPoliNonUCProvider.ContainerControl = this;
            // 
            // EosPoliNonUserConfigurableUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.GroupBox1);
            this.Name = "EosPoliNonUserConfigurableUserControl";
            this.Size = new System.Drawing.Size(575, 350);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EosPoliNonUCProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
