/*
 * Edits one registry entry's joystick settings through the native ReadRegistry and WriteRegistry
 * calls: speeds, freeze time, throttle limits and deadbands, the machine axis (X, Y, Z, R, U, V)
 * that each device channel slot drives, and per-axis deadbands and invert. LoadValues reads
 * invariant-culture text into the controls, including the aux rows that SetAxisCount built.
 * m_nAxisChannelValues maps slot to device channel, m_nChannelIndexes maps slot to machine axis,
 * and m_nChannelTypes marks the throttle axis. A combo change rewrites m_nChannelIndexes and
 * reloads that row, and Validating handlers range-check the text boxes. On Ok, if
 * ValidateAxisChannels passes, SaveCurrentEntries writes everything back and the parent form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;

namespace RenleLio
{
    /// <summary>
    /// Joystick setup page hosted in a parent form. Call order: SetEditorForm, SetParent,
    /// SetPrompts, SetRegEntry, SetAxisCount, LoadValues. Slots 0..3 are the fixed rows, and slots
    /// above 3 become aux rows.
    /// </summary>
    public class MSNonUserConfigurableUserControl : UserControl
    {
        /// <summary>
        /// A combo box carrying a slot index into m_nChannelIndexes and the channel list, so one
        /// handler can serve every aux row. The check box and text box below do the same.
        /// </summary>
        public class IndexedComboBox : System.Windows.Forms.ComboBox
        {
            /// <summary>
            /// The slot this control belongs to. It is set once in the constructor and has no
            /// setter, so the control stays bound to that slot for its whole life.
            /// </summary>
            private int m_nIndex;

            /// <summary>
            /// The argument is the slot index j from SetAxisCount, not the row position k.
            /// Location, size, name and tab index are all set by the caller after construction.
            /// </summary>
            public IndexedComboBox(int m_Index)
            {
                m_nIndex = m_Index;
            }

            /// <summary>
            /// Lets shared handlers and the row searches in UpdateAxisChannelData,
            /// SaveAxisChannelData and ValidateAxisChannels map an aux combo box back to its slot
            /// in m_nChannelIndexes.
            /// </summary>
            public int GetIndex()
            {
                return m_nIndex;
            }
        }

        /// <summary>
        /// Aux invert check box. It has no event handler of its own. Code reaches it through the
        /// combo box at the same row position k, and both are built with the same slot j.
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
        }

        /// <summary>
        /// Aux deadband text box, used for both DB- and DB+. Its Validating event goes to
        /// OnValidateDeadband, which checks every row and does not read the sender's index.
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
        }

        #region NATIVE CALLS

        /// <summary>
        /// A return of 1 is treated as success. pdwDataLen passes in the buffer size and comes back
        /// as the data length in bytes.
        /// </summary>
        [DllImport("devaservicefuncs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern uint ReadRegistry(uint dwVelbetorId, [MarshalAs(UnmanagedType.LPWStr)] string pSubKeyName, [MarshalAs(UnmanagedType.LPWStr)] string pValueName, IntPtr pData, ref uint pdwDataLen, uint dwDataType);

        /// <summary>
        /// dwDataLen counts bytes, including the UTF-16 terminator. Every caller here passes
        /// (length + 1) * 2.
        /// </summary>
        [DllImport("devaservicefuncs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern uint WriteRegistry(uint dwVelbetorId, [MarshalAs(UnmanagedType.LPWStr)] string pSubKeyName, [MarshalAs(UnmanagedType.LPWStr)] string pValueName, IntPtr pData, uint dwDataLen, uint dwDataType, uint dwDynamic);

        #endregion NATIVE CALLS
        /// <summary>
        /// Only allocates state here. Registry and editor-form access wait for the setup calls,
        /// because m_EditorForm and m_RegData are not set yet.
        /// </summary>
        public MSNonUserConfigurableUserControl()
        {
            // Must run first, because every designer control referenced later in this class is
            // created inside it.
            InitializeComponent();

            // Stays null until SetEditorForm. SetAxisCount and FindAxisIndexFromChanel dereference
            // it, so they need that call first.
            m_nAxisChannelValues = null;
            // Per-slot arrays, sized for 16 slots like m_nChannelIndexes.
            m_dNeg = new double[16];
            m_dPos = new double[16];
            m_bInvert = new bool[16];

            // Stays 0 when there are no aux axes, because SetAxisCount only sets it inside its aux
            // branch.
            m_nGroupBoxStart = 0;

            // The aux arrays stay null without aux axes. Every loop over them is bounded by
            // m_nAuxAxes, which is 0 here, so those loops do not run.
            m_AuxAxisLabels = null;
            m_AuxAxisComboBoxes = null;
            m_AuxAxisCheckBoxes = null;
            m_AuxAxisDbMinTextBox = null;
            m_AuxAxisDbMaxTextBox = null;
            

            // Number of pixels the group box grew by. It stays 0 when SetAxisCount finds no aux
            // slots.
            m_nGroupBoxGrowSize = 0;
            m_nAuxAxes = 0;
        }

        /// <summary>
        /// Must come before SetPrompts, SetAxisCount and LoadValues. They all call into
        /// m_EditorForm, and SetAxisCount also needs the channel list fetched here.
        /// </summary>
        public void SetEditorForm(RenleLio EditorForm)
        {
            m_EditorForm = EditorForm;
            // One device channel number per slot, -1 where the slot is unused.
            m_nAxisChannelValues = m_EditorForm.GetVelbetorCmmChannelList();
        }

        /// <summary>
        /// OnOk and OnCancel close this form, so it must be set before the user can press either
        /// button.
        /// </summary>
        public void SetParent(System.Windows.Forms.Form ParentForm)
        {
            m_ParentForm = ParentForm;
            // Enter presses Ok, so it goes through the same validation as a click.
            m_ParentForm.AcceptButton = OkButton;
        }

        /// <summary>
        /// Needs SetEditorForm first. Each prompt key is passed with an English text beside it.
        /// DBMinLabel, DBMaxLabel, ThrottleInvertLabel and the designer's freeze-time text are not
        /// touched here and keep their designer text.
        /// </summary>
        public void SetPrompts()
        {
            PropertiesButton.Text = m_EditorForm.GetPrompt("ID_PROPERTIES", "Properties");
            MaxSpeedLabel.Text = m_EditorForm.GetPrompt("ID_MAX_SPEED", "Max Speed");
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
            ThrottleLabel.Text = m_EditorForm.GetPrompt("ID_THROTTLE", "Throttle");
            OkButton.Text = m_EditorForm.GetPrompt("ID_OK", "Ok");
            CancelButton.Text = m_EditorForm.GetPrompt("ID_CANCEL", "Cancel");
        }

        /// <summary>
        /// Every registry read and write in this class uses VelbetorId, RegLocation, RegDataType
        /// and Dynamic from this entry, so it must be set before LoadValues.
        /// </summary>
        public void SetRegEntry(VelbetorRegEntryData.RegEntryData RegData)
        {
            m_RegData = RegData;
            // Needs SetParent first, because the parent form's title is set here.
            m_ParentForm.Text = m_RegData.KeyTitle;
        }

        /// <summary>
        /// Hides and disables the fixed rows beyond nAxis; values outside 1..4 leave all four rows
        /// shown. Disabled boxes are skipped by the deadband validators. Requires SetEditorForm,
        /// since the channel list and axis names come from it. It must run before LoadValues, which
        /// fills the aux combo boxes made here.
        /// </summary>
        public void SetAxisCount(int nAxis)
        {
            // m_nAxisCount also bounds the fixed-row loop in LoadValues, the deadband loop in
            // OnValidateDeadband, and which rows ValidateAxisChannels may take as a reference.
            m_nAxisCount = nAxis;
            // Each case hides the fixed rows from nAxis up to 3. For example, nAxis 2 hides the
            // zAxis and rAxis rows (rows 2 and 3) and keeps rows 0 and 1.
            switch (m_nAxisCount)
            {
                // One fixed row: only the xAxis row and Axis0 controls stay visible.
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
                // Two fixed rows: rows 2 and 3 are hidden.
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
                // Three fixed rows: only row 3 is hidden.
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
                // Four fixed rows: nothing is hidden.
                case 4:
                    break;
            }

            // Aux axes are slots above 3 with a channel. Example: channels {0, 1, 2, -1, 5, -1, 7}
            // give two aux axes, slots 4 and 6.
            m_nAuxAxes = 0;
            for (int i = 0; i < m_nAxisChannelValues.Length; ++i)
            {
                if ((m_nAxisChannelValues[i] != -1) && (i > 3))
                {
                    ++m_nAuxAxes;
                }
            }
            // Here, we need to adjust the size of the form to accommdate aux axes and rearrange items
            if (m_nAuxAxes > 0)
            {
                // Each aux row takes 22 pixels. With two aux axes the control and group box grow
                // by 44, and the throttle row moves down by 44.
                Size = new Size(Size.Width, Size.Height + 22 * m_nAuxAxes);
                // The height before growth is kept here, and the growth amount in
                // m_nGroupBoxGrowSize.
                m_nGroupBoxStart = groupBox.Size.Height;
                m_nGroupBoxGrowSize = 22 * m_nAuxAxes;
                groupBox.Size = new Size(groupBox.Size.Width, groupBox.Size.Height + 22 * m_nAuxAxes);
                // Everything in the throttle row and its header labels moves down by the grow
                // size, so the new aux rows fit between the fourth fixed row and the throttle row.
                // Controls above stay where they are.
                DBMinLabel.Location = new Point(DBMinLabel.Location.X, DBMinLabel.Location.Y + m_nGroupBoxGrowSize);
                DBMaxLabel.Location = new Point(DBMaxLabel.Location.X, DBMaxLabel.Location.Y + m_nGroupBoxGrowSize);
                ThrottleInvertLabel.Location = new Point(ThrottleInvertLabel.Location.X, ThrottleInvertLabel.Location.Y + m_nGroupBoxGrowSize);
                MinLabel.Location = new Point(MinLabel.Location.X, MinLabel.Location.Y + m_nGroupBoxGrowSize);
                MaxLabel.Location = new Point(MaxLabel.Location.X, MaxLabel.Location.Y + m_nGroupBoxGrowSize);
                UseForCNCLabel.Location = new Point(UseForCNCLabel.Location.X, UseForCNCLabel.Location.Y + m_nGroupBoxGrowSize);
                ThrottleLabel.Location = new Point(ThrottleLabel.Location.X, ThrottleLabel.Location.Y + m_nGroupBoxGrowSize);
                ThrottleComboBox.Location = new Point(ThrottleComboBox.Location.X, ThrottleComboBox.Location.Y + m_nGroupBoxGrowSize);
                ThrottleDBMinTextBox.Location = new Point(ThrottleDBMinTextBox.Location.X, ThrottleDBMinTextBox.Location.Y + m_nGroupBoxGrowSize);
                ThrottleDBMaxTextBox.Location = new Point(ThrottleDBMaxTextBox.Location.X, ThrottleDBMaxTextBox.Location.Y + m_nGroupBoxGrowSize);
                ThrottleInvertCheckBox.Location = new Point(ThrottleInvertCheckBox.Location.X, ThrottleInvertCheckBox.Location.Y + m_nGroupBoxGrowSize);
                MinThrottleTextBox.Location = new Point(MinThrottleTextBox.Location.X, MinThrottleTextBox.Location.Y + m_nGroupBoxGrowSize);
                MaxThrottleTextBox.Location = new Point(MaxThrottleTextBox.Location.X, MaxThrottleTextBox.Location.Y + m_nGroupBoxGrowSize);
                ThrottleUseForCNCCheckBox.Location = new Point(ThrottleUseForCNCCheckBox.Location.X, ThrottleUseForCNCCheckBox.Location.Y + m_nGroupBoxGrowSize);
                // Each aux row takes four tab stops (combo, DB-, DB+, invert), inserted after
                // Axis3InvertCheckBox (20). Row k uses 21 + 4k to 24 + 4k. With two aux rows they
                // use 21..28 and the throttle combo moves from 21 to 29.
                OkButton.TabIndex = OkButton.TabIndex + m_nAuxAxes * 4;
                CancelButton.TabIndex = CancelButton.TabIndex + m_nAuxAxes * 4;
                PropertiesButton.TabIndex = PropertiesButton.TabIndex + m_nAuxAxes * 4;
                ThrottleComboBox.TabIndex = ThrottleComboBox.TabIndex + m_nAuxAxes * 4;
                ThrottleDBMinTextBox.TabIndex = ThrottleDBMinTextBox.TabIndex + m_nAuxAxes * 4;
                ThrottleDBMaxTextBox.TabIndex = ThrottleDBMaxTextBox.TabIndex + m_nAuxAxes * 4;
                ThrottleInvertCheckBox.TabIndex = ThrottleInvertCheckBox.TabIndex + m_nAuxAxes * 4;
                MinThrottleTextBox.TabIndex = MinThrottleTextBox.TabIndex + m_nAuxAxes * 4;
                MaxThrottleTextBox.TabIndex = MaxThrottleTextBox.TabIndex + m_nAuxAxes * 4;
                ThrottleUseForCNCCheckBox.TabIndex = ThrottleUseForCNCCheckBox.TabIndex + m_nAuxAxes * 4;

                // The five arrays run in parallel: index k is the k-th aux slot in ascending slot
                // order. ValidateAxisChannels relies on that order when it takes the last combo
                // box as the highest slot.
                m_AuxAxisLabels = new Label[m_nAuxAxes];
                m_AuxAxisComboBoxes = new IndexedComboBox[m_nAuxAxes];
                m_AuxAxisCheckBoxes = new IndexedCheckBox[m_nAuxAxes];
                m_AuxAxisDbMinTextBox = new IndexedTextBox[m_nAuxAxes];
                m_AuxAxisDbMaxTextBox = new IndexedTextBox[m_nAuxAxes];

                // k counts aux rows, while j walks every slot. They differ as soon as any slot
                // above 3 is unused.
                int k = 0;

                for (int j = 0; j < m_nAxisChannelValues.Length; ++j)
                {
                    if ((m_nAxisChannelValues[j] != -1) && (j > 3))
                    {
                        m_AuxAxisLabels[k] = new Label();
                        m_AuxAxisLabels[k].AutoSize = true;
                        // Only the text before the first slash is used as the label.
                        if (m_EditorForm.m_VelbetorAxisStrings[j].Contains("/"))
                        {
                            int nIndex = m_EditorForm.m_VelbetorAxisStrings[j].IndexOf("/");
                            m_AuxAxisLabels[k].Text = m_EditorForm.m_VelbetorAxisStrings[j].Substring(0,nIndex);
                        }
                        else
                        {
                            m_AuxAxisLabels[k].Text = m_EditorForm.m_VelbetorAxisStrings[j];
                        }
                        // Row k sits 22 * (k + 1) pixels below the fourth fixed row.
                        m_AuxAxisLabels[k].Location = new Point(rAxisLabel.Location.X, rAxisLabel.Location.Y + 22 + (22 * k));
                        // The slot index j goes into each aux control so shared handlers can find
                        // m_nChannelIndexes[j].
                        m_AuxAxisComboBoxes[k] = new IndexedComboBox(j);
                        m_AuxAxisComboBoxes[k].Location = new Point(Axis3ComboBox.Location.X, Axis3ComboBox.Location.Y + 22 + (22 * k));
                        // DropDownList stops free text, so SelectedIndex can only be -1 or a list
                        // item, which OnIndexedChanged turns into -1..5.
                        m_AuxAxisComboBoxes[k].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                        m_AuxAxisComboBoxes[k].FormattingEnabled = true;
                        m_AuxAxisComboBoxes[k].Name = "Axis" + j.ToString() + "ComboBox";
                        m_AuxAxisComboBoxes[k].Size = new System.Drawing.Size(71, 20);
                        m_AuxAxisComboBoxes[k].TabIndex = Axis3InvertCheckBox.TabIndex + 1 + (4 * k);
                        // Only the combo box gets a change handler. Invert and deadband values are
                        // read from the controls when saving.
                        m_AuxAxisComboBoxes[k].SelectedIndexChanged += new System.EventHandler(this.OnIndexedChanged);

                        m_AuxAxisCheckBoxes[k] = new IndexedCheckBox(j);
                        m_AuxAxisCheckBoxes[k].Location = new Point(Axis3InvertCheckBox.Location.X, Axis3InvertCheckBox.Location.Y + 22 + (22 * k));
                        m_AuxAxisCheckBoxes[k].AutoSize = true;
                        m_AuxAxisCheckBoxes[k].Name = "Axis3" + j.ToString() + "CheckBox";
                        m_AuxAxisCheckBoxes[k].Size = new System.Drawing.Size(15, 14);
                        m_AuxAxisCheckBoxes[k].TabIndex = Axis3InvertCheckBox.TabIndex + 4 + (4 * k);
                        m_AuxAxisCheckBoxes[k].UseVisualStyleBackColor = true;

                        m_AuxAxisDbMinTextBox[k] = new IndexedTextBox(j);
                        m_AuxAxisDbMinTextBox[k].Location = new Point(Axis3DBNegTextBox.Location.X, Axis3DBNegTextBox.Location.Y + 22 + (22 * k));
                        m_AuxAxisDbMinTextBox[k].Name = "Axis" + j.ToString() + "DBNegTextBox";
                        m_AuxAxisDbMinTextBox[k].Size = new System.Drawing.Size(52, 20);
                        m_AuxAxisDbMinTextBox[k].TabIndex = Axis3InvertCheckBox.TabIndex + 2 + (4 * k);
                        // OnValidateDeadband checks every row, not only the box that raised it.
                        m_AuxAxisDbMinTextBox[k].Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);

                        m_AuxAxisDbMaxTextBox[k] = new IndexedTextBox(j);
                        m_AuxAxisDbMaxTextBox[k].Location = new Point(Axis3DBPosTextBox.Location.X, Axis3DBPosTextBox.Location.Y + 22 + (22 * k));
                        m_AuxAxisDbMaxTextBox[k].Name = "Axis" + j.ToString() + "DBPosTextBox";
                        m_AuxAxisDbMaxTextBox[k].Size = new System.Drawing.Size(52, 20);
                        m_AuxAxisDbMaxTextBox[k].TabIndex = Axis3InvertCheckBox.TabIndex + 3 + (4 * k);
                        m_AuxAxisDbMaxTextBox[k].Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);

                        // The aux controls are added to groupBox, the same container as the fixed
                        // rows. That is why copying the fixed rows' X and Y coordinates lines them
                        // up.
                        this.groupBox.Controls.Add(m_AuxAxisLabels[k]);
                        this.groupBox.Controls.Add(m_AuxAxisComboBoxes[k]);
                        this.groupBox.Controls.Add(m_AuxAxisCheckBoxes[k]);
                        this.groupBox.Controls.Add(m_AuxAxisDbMinTextBox[k]);
                        this.groupBox.Controls.Add(m_AuxAxisDbMaxTextBox[k]);
                        ++k;
                    }
                }

            }
        }
        
        /// <summary>
        /// Requires SetEditorForm, SetParent, SetRegEntry and SetAxisCount first: it uses
        /// m_EditorForm, m_RegData, m_nAxisCount and the aux controls. Each value is read as a
        /// string under m_RegData.RegLocation and parsed in the invariant culture. A failed read or
        /// a value of 2 bytes or less, no more than one UTF-16 terminator, keeps the default.
        /// </summary>
        public void LoadValues()
        {
            // All three arrays are recreated on every call, so earlier selections and throttle
            // types are dropped before the registry is read again.
            m_nChannelIndexes = new int[16];
            // Six entries, one per machine axis X, Y, Z, R, U, V. That is the same order as
            // sAxisKeys and combo items 1..6.
            m_nChannelTypes = new int[6];
            m_nInitChannelTypes = new int[6];

            // One unmanaged buffer serves every read in this method and is freed at the end.
            IntPtr pData = Marshal.AllocHGlobal(1024);
            int i;
            for (i = 0; i < 6; ++i)
            {
                // All six machine axes start as type X. Only a stored throttle type changes this
                // below.
                m_nChannelTypes[i] = (int)Axis.VELBETOR_CMM_CHANNEL_X;
            }
            for (i = 0; i < 16; ++i)
            {
                // -1 marks a slot that no machine axis uses.
                m_nChannelIndexes[i] = -1;
            }

            string sTemp;
            // Passed by ref to ReadRegistry as the buffer size, and it comes back as the length of
            // the data read. The > 2 checks below test that returned length.
            uint dwDataSize = 512;
            // Defaults used when a key is missing: MaxThrottle 100, MinThrottle 1, and 0 for the
            // speeds and freeze time.
            double dMaxThrottle = 100;
            double dMinThrottle = 1;
            double dMaxSpeed = 0;
            double dFreezeTime = 0;
            double dSpeedSearch = 0;
            double dSpeedMaxValidPoint = 0;
            bool bThrottleMotion = false;
            uint dwVelbetorId = (uint)m_RegData.VelbetorId;
            uint dwDataType = (uint)m_RegData.RegDataType;
            // One scratch entry carries decimals, range and key type to FloatFormatString. Each
            // field is set again before every use, so nothing leaks from one box to the next.
            VelbetorRegEntryData.RegEntryData tempRegData = new VelbetorRegEntryData.RegEntryData();

            m_RegData.MaskString = "#999.0";
            sTemp = "MaxThrottle";
            // Text that is not a number makes double.Parse throw FormatException, which ends
            // LoadValues at that point.
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    // Stored values use the invariant culture, and the text boxes show them in the
                    // current culture. SaveCurrentEntries reverses this.
                    dMaxThrottle = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            sTemp = "MinThrottle";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    dMinThrottle = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            // FloatFormatString gets one decimal and the 0..100 percent range for the throttle
            // limits.
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            // FloatFormatString takes the settings in tempRegData plus the value and returns a
            // format string. The number is then shown in the current culture.
            MaxThrottleTextBox.Text = dMaxThrottle.ToString(m_EditorForm.FloatFormatString(tempRegData, dMaxThrottle), CultureInfo.CurrentCulture);
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            MinThrottleTextBox.Text = dMinThrottle.ToString(m_EditorForm.FloatFormatString(tempRegData, dMinThrottle), CultureInfo.CurrentCulture);

            // The limits are copied to fields before dMaxThrottle and dMinThrottle are reused for
            // the throttle deadbands below.
            m_dMaxThrottle = dMaxThrottle;
            m_dMinThrottle = dMinThrottle;
            // Reset to 0, so a missing deadband key shows 0 rather than the throttle limit just
            // read.
            dMaxThrottle = 0;
            dMinThrottle = 0;

            sTemp = "MaxThrottleDeadband";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    dMaxThrottle = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            sTemp = "MinThrottleDeadband";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    dMinThrottle = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            ThrottleDBMaxTextBox.Text = dMaxThrottle.ToString(m_EditorForm.FloatFormatString(tempRegData, dMaxThrottle), CultureInfo.CurrentCulture);
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            ThrottleDBMinTextBox.Text = dMinThrottle.ToString(m_EditorForm.FloatFormatString(tempRegData, dMinThrottle), CultureInfo.CurrentCulture);
            
            // The text is compared directly instead of parsed, so a missing or different value
            // leaves the check box clear.
            sTemp = "ThrottleMotion";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    // Only the exact text "True" counts as true, which is what SaveCurrentEntries
                    // writes.
                    bThrottleMotion = (Marshal.PtrToStringUni(pData) == "True");
                }
            }
            // Set right away from the read value. Later reuse of bThrottleMotion does not touch
            // this check box.
            ThrottleUseForCNCCheckBox.Checked = bThrottleMotion;
            // The Speed key feeds the Max Speed box, using the editor form's speed decimals and
            // range.
            sTemp = "Speed";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    dMaxSpeed = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            // Speed boxes use the decimals and range the editor form gives for speeds.
            tempRegData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            tempRegData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            MaxSpeedTextBox.Text = dMaxSpeed.ToString(m_EditorForm.FloatFormatString(tempRegData, dMaxSpeed), CultureInfo.CurrentCulture);
            // The freeze time is stored under DisconnectTime. It is shown with one decimal, in a
            // 0..20 range.
            sTemp = "DisconnectTime";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    dFreezeTime = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)20).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            FreezeTimeTextBox.Text = dFreezeTime.ToString(m_EditorForm.FloatFormatString(tempRegData, dFreezeTime), CultureInfo.CurrentCulture);
            // SpeedSearch and SpeedMaxValidPoint follow the same read-then-format pattern as
            // Speed, with the same speed settings.
            sTemp = "SpeedSearch";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    dSpeedSearch = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            tempRegData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            tempRegData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            SpeedSearchTextBox.Text = dSpeedSearch.ToString(m_EditorForm.FloatFormatString(tempRegData, dSpeedSearch), CultureInfo.CurrentCulture);
            sTemp = "SpeedMaxValidPoint";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    dSpeedMaxValidPoint = double.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            tempRegData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            tempRegData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            MaxValidPointSpeedTextBox.Text = dSpeedMaxValidPoint.ToString(m_EditorForm.FloatFormatString(tempRegData, dSpeedMaxValidPoint), CultureInfo.CurrentCulture);

            m_dMaxThrottleDeadBand = dMaxThrottle;
            m_dMinThrottleDeadBand = dMinThrottle;
            m_bThrottleMotion = bThrottleMotion;
            m_dMaxSpeed = dMaxSpeed;
            m_dFreezeTime = dFreezeTime;
            m_dSpeedSearch = dSpeedSearch;
            m_dSpeedMaxValidPoint = dSpeedMaxValidPoint;

            // read channels
            sTemp = "X";
            // Each Channel key holds a device channel number. The slot with that channel gets
            // machine axis 0 (X) here, and 1..5 for Y, Z, R, U, V below. A stored -1 or an unknown
            // channel leaves every slot unassigned. If two keys name the same channel, the later
            // key wins.
            sTemp += "Channel";
            // The stored value is a device channel number parsed as an integer. int.Parse throws
            // on non-integer text.
            int nChannel, nIndex;
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    nChannel = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    // FindAxisIndexFromChanel turns the channel number into a slot. For example,
                    // with channels {0, 1, 2, -1, 5}, a stored XChannel of 5 gives slot 4, so
                    // m_nChannelIndexes[4] becomes 0.
                    nIndex = FindAxisIndexFromChanel(nChannel);
                    if (nIndex >= 0)
                    {
                        m_nChannelIndexes[nIndex] = 0;
                    }
                }
            }
            // Y, Z, R, U and V repeat the X pattern and assign machine axes 1 to 5. The order sets
            // which key wins when two keys share a channel.
            sTemp = "Y";
            sTemp += "Channel";
            int nChannel2, nIndex2;
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    nChannel2 = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    nIndex2 = FindAxisIndexFromChanel(nChannel2);
                    if (nIndex2 >= 0)
                    {
                        m_nChannelIndexes[nIndex2] = 1;
                    }
                }
            }
            sTemp = "Z";
            sTemp += "Channel";
            int nChannel3, nIndex3;
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    nChannel3 = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    nIndex3 = FindAxisIndexFromChanel(nChannel3);
                    if (nIndex3 >= 0)
                    {
                        m_nChannelIndexes[nIndex3] = 2;
                    }
                }
            }
            sTemp = "R";
            sTemp += "Channel";
            int nChannel4, nIndex4;
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    nChannel4 = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    nIndex4 = FindAxisIndexFromChanel(nChannel4);
                    if (nIndex4 >= 0)
                    {
                        m_nChannelIndexes[nIndex4] = 3;
                    }
                }
            }
            sTemp = "U";
            sTemp += "Channel";
            int nChannel5, nIndex5;
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    nChannel5 = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    nIndex5 = FindAxisIndexFromChanel(nChannel5);
                    if (nIndex5 >= 0)
                    {
                        m_nChannelIndexes[nIndex5] = 4;
                    }
                }
            }
            sTemp = "V";
            sTemp += "Channel";
            int nChannel6, nIndex6;
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    nChannel6 = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    nIndex6 = FindAxisIndexFromChanel(nChannel6);
                    if (nIndex6 >= 0)
                    {
                        m_nChannelIndexes[nIndex6] = 5;
                    }
                }
            }


            int nTemp;
            ComboBox theBox;
            // Combo item 0 is None and items 1..6 are X, Y, Z, R, U, V, so SelectedIndex is the
            // machine axis plus one. Setting SelectedIndex raises OnIndexNChanged, which writes
            // the same value back and refreshes the row. The call with bInit true then records the
            // loaded values.
            for (int i2 = 0; i2 < m_nAxisCount; ++i2)
            {
                // The switch below always assigns theBox. This first value only satisfies definite
                // assignment.
                theBox = Axis0ComboBox;
                switch (i2)
                {
                    case 0:
                        theBox = Axis0ComboBox;
                        break;
                    case 1:
                        theBox = Axis1ComboBox;
                        break;
                    case 2:
                        theBox = Axis2ComboBox;
                        break;
                    case 3:
                        theBox = Axis3ComboBox;
                        break;
                    // Rows beyond the four fixed ones have no combo box here; aux rows are filled
                    // in the next loop.
                    default:
                        theBox = null;
                        break;
                }
                if (theBox != null)
                {
                    // Items must be added before SelectedIndex is set, because a DropDownList
                    // index must point at an existing item.
                    theBox.Items.Add(m_EditorForm.GetPrompt("ID_NONE_TEXT", "None"));
                    theBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_1", "X"));
                    theBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_2", "Y"));
                    theBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_3", "Z"));
                    theBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_4", "R"));
                    theBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_5", "U"));
                    theBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_6", "V"));
                    // Example: if slot 1 holds machine axis 2 (Z), item 3 is selected. An
                    // unassigned slot, -1, falls to the default and selects None.
                    nTemp = m_nChannelIndexes[i2];
                    switch (nTemp)
                    {
                        case 0:
                            theBox.SelectedIndex = 1;
                            break;
                        case 1:
                            theBox.SelectedIndex = 2;
                            break;
                        case 2:
                            theBox.SelectedIndex = 3;
                            break;
                        case 3:
                            theBox.SelectedIndex = 4;
                            break;
                        case 4:
                            theBox.SelectedIndex = 5;
                            break;
                        case 5:
                            theBox.SelectedIndex = 6;
                            break;
                        default:
                            theBox.SelectedIndex = 0;
                            break;
                    }
                    // Runs after the selection. The event already refreshed the row with bInit
                    // false, and this call also fills m_dPos, m_dNeg and m_bInvert[i2].
                    UpdateAxisChannelData(i2, true);
                }
            }
            // Aux rows exist only when SetAxisCount found slots above 3 with a channel. Their
            // combo boxes are filled here, after the fixed rows.
            if (m_nAuxAxes > 0)
            {
                for (int i2 = 0; i2 < m_nAuxAxes; ++i2)
                {
                    IndexedComboBox theAuxBox = m_AuxAxisComboBoxes[i2];
                    if (theAuxBox != null)
                    {
                        theAuxBox.Items.Add(m_EditorForm.GetPrompt("ID_NONE_TEXT", "None"));
                        theAuxBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_1", "X"));
                        theAuxBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_2", "Y"));
                        theAuxBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_3", "Z"));
                        theAuxBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_4", "R"));
                        theAuxBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_5", "U"));
                        theAuxBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_6", "V"));
                        // Aux boxes look up their slot with GetIndex, because aux slots are above
                        // 3 and not contiguous with k.
                        switch (m_nChannelIndexes[theAuxBox.GetIndex()])
                        {
                            case 0:
                                theAuxBox.SelectedIndex = 1;
                                break;
                            case 1:
                                theAuxBox.SelectedIndex = 2;
                                break;
                            case 2:
                                theAuxBox.SelectedIndex = 3;
                                break;
                            case 3:
                                theAuxBox.SelectedIndex = 4;
                                break;
                            case 4:
                                theAuxBox.SelectedIndex = 5;
                                break;
                            case 5:
                                theAuxBox.SelectedIndex = 6;
                                break;
                            default:
                                theAuxBox.SelectedIndex = 0;
                                break;
                        }
                        // Passes the slot, not i2, because m_dPos and the other per-slot arrays
                        // are indexed by slot.
                        UpdateAxisChannelData(theAuxBox.GetIndex(), true);
                    }
                }
            }

            // See which axes are throttles
            sTemp = "X";
            sTemp += "Type";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {   
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    int nType = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (nType == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[0] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                    }
                }
            }
            sTemp = "Y";
            sTemp += "Type";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    int nType = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (nType == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[1] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                    }
                }
            }
            sTemp = "Z";
            sTemp += "Type";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    int nType = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (nType == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[2] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                    }
                }
            }
            sTemp = "R";
            sTemp += "Type";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    int nType = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (nType == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[3] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                    }
                }
            }
            sTemp = "U";
            sTemp += "Type";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    int nType = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (nType == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[4] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                    }
                }
            }
            sTemp = "V";
            sTemp += "Type";
            if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
            {
                if (dwDataSize > 2)
                {
                    m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                    int nType = int.Parse(m_RegData.ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
                    if (nType == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[5] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
                    }
                }
            }
            // A copy of the types as loaded, taken before the throttle combo box changes
            // m_nChannelTypes.
            for (int k = 0; k < 6; ++k)
            {
                m_nInitChannelTypes[k] = m_nChannelTypes[k];
            }

            // Same item layout as the row combo boxes, so item i + 1 means machine axis i in both.
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("ID_NONE_TEXT", "None"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_1", "X"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_2", "Y"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_3", "Z"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_4", "R"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_5", "U"));
            ThrottleComboBox.Items.Add(m_EditorForm.GetPrompt("JOYSTICK_AXIS_INDEX_6", "V"));
            // Setting SelectedIndex raises OnThrottleChanged, which clears every throttle type and
            // marks only the chosen axis. As a result, only the first axis typed as throttle, in
            // X..V order, stays marked. The loop finds no later ones, even though
            // m_nInitChannelTypes above still records them.
            ThrottleComboBox.SelectedIndex = 0;
            for (int i3 = 0; i3 < 6; ++i3)
            {
                m_bInvert[i3] = false;
                if (m_nChannelTypes[i3] == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                {
                    // Same axis order as m_nChannelTypes, so sAxisKeys[i3] names the machine axis
                    // that is typed as throttle.
                    string[] sAxisKeys = { "X", "Y", "Z", "R", "U", "V"};
                    // Item i3 + 1 stands for machine axis i3, because item 0 of the throttle box
                    // is None.
                    ThrottleComboBox.SelectedIndex = i3 + 1;

                    sTemp = sAxisKeys[i3];
                    sTemp += "Invert";
                    if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sTemp, pData, ref dwDataSize, dwDataType) == 1)
                    {
                        if (dwDataSize > 2)
                        {
                            m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                            // bThrottleMotion is reused here only as a temporary.
                            // ThrottleUseForCNCCheckBox was already set from it before this loop,
                            // so the CNC checkbox is not affected.
                            bThrottleMotion = (Marshal.PtrToStringUni(pData) == "True");
                            m_bInvert[i3] = bThrottleMotion;
                        }
                    }
                    // OnThrottleChanged has already set this box from the same Invert key. This
                    // assignment sets it again from the value just read.
                    ThrottleInvertCheckBox.Checked = m_bInvert[i3];
                }
            }
            // Frees the buffer shared by every read above. An exception thrown earlier skips this
            // line.
            Marshal.FreeHGlobal(pData);
        }

        /// <summary>
        /// Shows the deadbands and invert stored for the machine axis now assigned to slot nIndex.
        /// Picking another axis in a combo box therefore loads that axis's stored values, not the
        /// row's previous ones. Missing keys give +15, -15 and not inverted. With bInit the values
        /// read are also kept in m_dPos, m_dNeg and m_bInvert; without it only the controls change.
        /// An unassigned slot only disables its row and leaves the text as it was, and disabled
        /// boxes are skipped by the deadband validators.
        /// </summary>
        void UpdateAxisChannelData(int nIndex, bool bInit)
        {
            // Index order matches m_nChannelIndexes values: 0 is X through 5 is V.
            string[] sAxisKeys = { "X", "Y", "Z", "R", "U", "V"};
            string sKey;
            uint dataSize = 512;
            uint dwVelbetorId = (uint)m_RegData.VelbetorId;
            uint dwDataType = (uint)m_RegData.RegDataType;
            // With bInit, the slot's stored copy is reset to the defaults first, so an unassigned
            // slot ends with +15, -15 and not inverted.
            if (bInit)
            {
                m_dPos[nIndex] = 15;
                m_dNeg[nIndex] = -15;
                m_bInvert[nIndex] = false;
            }
            // Only an assigned slot has registry keys to read. Keys are named after the machine
            // axis, not the slot.
            if (m_nChannelIndexes[nIndex] != -1)
            {
                string sPos = "";
                string sNeg = "";
                double dPos = 15;
                double dNeg = -15;
                bool bInvert = false;
                // This buffer is allocated only in this branch and freed at its end, so the
                // unassigned branch needs no cleanup.
                IntPtr pData = Marshal.AllocHGlobal(1024);

                // Reset before the first read of this call, because ReadRegistry overwrites it
                // with each read's length.
                dataSize = 512;
                VelbetorRegEntryData.RegEntryData tempRegData = new VelbetorRegEntryData.RegEntryData();
                tempRegData.NumDecimals = 1;
                // Deadbands are percentages from -100 to 100 with one decimal. The validators use
                // the same limits.
                tempRegData.MinValue = ((double)-100).ToString(System.Globalization.CultureInfo.InvariantCulture);
                tempRegData.MaxValue = ((double)100).ToString(System.Globalization.CultureInfo.InvariantCulture);
                tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;

                m_RegData.MaskString = "#999.0";
                dwVelbetorId = (uint)m_RegData.VelbetorId;
                dwDataType = (uint)m_RegData.RegDataType;

                // m_nChannelIndexes[nIndex] is 0..5 here, because -1 was excluded above, so it
                // indexes sAxisKeys directly.
                sKey = sAxisKeys[m_nChannelIndexes[nIndex]];
                sKey += "DeadbandPos";
                if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, ref dataSize, dwDataType) == 1)
                {
                    if (dataSize > 2)
                    {
                        sPos = Marshal.PtrToStringUni(pData);
                        // The deadbands are stored as invariant-culture text. Non-numeric text
                        // makes double.Parse throw.
                        dPos = double.Parse(sPos, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }            
                sKey = sAxisKeys[m_nChannelIndexes[nIndex]];
                sKey += "DeadbandNeg";
                if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, ref dataSize, dwDataType) == 1)
                {
                    if (dataSize > 2)
                    {
                        sNeg = Marshal.PtrToStringUni(pData);
                        dNeg = double.Parse(sNeg, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }            
                sKey = sAxisKeys[m_nChannelIndexes[nIndex]];
                sKey += "Invert";
                if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, ref dataSize, dwDataType) == 1)
                {
                    if (dataSize > 2)
                    {
                        bInvert = (Marshal.PtrToStringUni(pData) == "True");
                    }
                }            
                // Slots 0..3 use the designer rows. Any higher slot searches the aux rows, and a
                // slot with no row changes nothing on screen.
                switch (nIndex)
                {
                    case 0:
                        Axis0DBNegTextBox.Enabled = true;
                        Axis0DBPosTextBox.Enabled = true;
                        Axis0InvertCheckBox.Enabled = true;
                        // Rows are enabled before their values are shown, because disabled boxes
                        // are skipped by the validators and would otherwise let a loaded value go
                        // unchecked.
                        Axis0InvertCheckBox.Checked = bInvert;
                        Axis0DBPosTextBox.Text = dPos.ToString(m_EditorForm.FloatFormatString(tempRegData, dPos), CultureInfo.CurrentCulture);
                        Axis0DBNegTextBox.Text = dNeg.ToString(m_EditorForm.FloatFormatString(tempRegData, dNeg), CultureInfo.CurrentCulture);
                        break;
                    case 1:
                        Axis1DBNegTextBox.Enabled = true;
                        Axis1DBPosTextBox.Enabled = true;
                        Axis1InvertCheckBox.Enabled = true;
                        Axis1InvertCheckBox.Checked = bInvert;
                        Axis1DBPosTextBox.Text = dPos.ToString(m_EditorForm.FloatFormatString(tempRegData, dPos), CultureInfo.CurrentCulture);
                        Axis1DBNegTextBox.Text = dNeg.ToString(m_EditorForm.FloatFormatString(tempRegData, dNeg), CultureInfo.CurrentCulture);
                        break;
                    case 2:
                        Axis2DBNegTextBox.Enabled = true;
                        Axis2DBPosTextBox.Enabled = true;
                        Axis2InvertCheckBox.Enabled = true;
                        Axis2InvertCheckBox.Checked = bInvert;
                        Axis2DBPosTextBox.Text = dPos.ToString(m_EditorForm.FloatFormatString(tempRegData, dPos), CultureInfo.CurrentCulture);
                        Axis2DBNegTextBox.Text = dNeg.ToString(m_EditorForm.FloatFormatString(tempRegData, dNeg), CultureInfo.CurrentCulture);
                        break;
                    case 3:
                        Axis3DBNegTextBox.Enabled = true;
                        Axis3DBPosTextBox.Enabled = true;
                        Axis3InvertCheckBox.Enabled = true;
                        Axis3InvertCheckBox.Checked = bInvert;
                        Axis3DBPosTextBox.Text = dPos.ToString(m_EditorForm.FloatFormatString(tempRegData, dPos), CultureInfo.CurrentCulture);
                        Axis3DBNegTextBox.Text = dNeg.ToString(m_EditorForm.FloatFormatString(tempRegData, dNeg), CultureInfo.CurrentCulture);
                        break;
                    default:
                        // Aux rows are found by the slot index their controls carry, not by their
                        // position k.
                        for (int i = 0; i < m_nAuxAxes; ++i)
                        {
                            if (m_AuxAxisComboBoxes[i].GetIndex() == nIndex)
                            {
                                m_AuxAxisDbMinTextBox[i].Enabled = true;
                                m_AuxAxisDbMaxTextBox[i].Enabled = true;
                                m_AuxAxisCheckBoxes[i].Enabled = true;
                                m_AuxAxisCheckBoxes[i].Checked = bInvert;
                                // The aux DbMax box holds the positive deadband and DbMin the
                                // negative one, matching the DB+ and DB- columns of the fixed
                                // rows.
                                m_AuxAxisDbMaxTextBox[i].Text = dPos.ToString(m_EditorForm.FloatFormatString(tempRegData, dPos), CultureInfo.CurrentCulture);
                                m_AuxAxisDbMinTextBox[i].Text = dNeg.ToString(m_EditorForm.FloatFormatString(tempRegData, dNeg), CultureInfo.CurrentCulture);
                                break;
                            }
                        }
                        break;
                }
                // Without bInit, m_dPos, m_dNeg and m_bInvert keep the values from the last init,
                // even though the row now shows another axis.
                if (bInit)
                {
                    m_dPos[nIndex] = dPos;
                    m_dNeg[nIndex] = dNeg;
                    m_bInvert[nIndex] = bInvert;
                }
                Marshal.FreeHGlobal(pData);
            }
            else
            {
                // Only Enabled is changed, so the text stays and an unchecked invert box keeps its
                // state until the slot is assigned again.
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
                        for (int i = 0; i < m_nAuxAxes; ++i)
                        {
                            if (m_AuxAxisComboBoxes[i].GetIndex() == nIndex)
                            {
                                m_AuxAxisDbMinTextBox[i].Enabled = false;
                                m_AuxAxisDbMaxTextBox[i].Enabled = false;
                                m_AuxAxisCheckBoxes[i].Enabled = false;
                                break;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Nothing is written. CancelButton has CausesValidation off, so an invalid field does not
        /// keep the dialog open.
        /// </summary>
        private void OnCancel(object sender, System.EventArgs e)
        {
            // Nothing is saved, so the registry keeps its values.
            m_ParentForm.Close();
        }

        /// <summary>
        /// Only the axis mapping is checked here. The text boxes were already checked by their
        /// Validating handlers, because Ok causes validation.
        /// </summary>
        private void OnOk(object sender, System.EventArgs e)
        {
            // When the mapping is rejected, the error icon stays on the offending combo box and
            // the dialog stays open for another try.
            if (ValidateAxisChannels())
            {
                // Runs after ValidateAxisChannels has rebuilt m_nChannelTypes, which SetAxisTypes
                // at the end of the save depends on.
                SaveCurrentEntries();
                m_ParentForm.Close();
            }
        }

        /// <summary>
        /// Writes the dialog to the registry, in this order: scalar settings, the Channel key of
        /// each machine axis, the deadbands of each assigned slot, the throttle invert, and last
        /// all Type keys. Each text box is parsed in the current culture and written in the
        /// invariant culture, which is the culture LoadValues parses.
        /// </summary>
        void SaveCurrentEntries()
        {
            // Same axis order as the rest of the class, so sAxisKeys[i] is machine axis i.
            string[] sAxisKeys = { "X", "Y", "Z", "R", "U", "V" };

            string sKey;
            uint dataSize = 512;
            // These defaults are overwritten by the parse before any use. double.Parse throws on
            // text the validators did not catch.
            double dMaxThrottle = 100;
            double dMinThrottle = 1;
            double dMaxSpeed = 0;
            double dFreezeTime = 0;
            double dSpeedSearch = 0;
            double dSpeedMaxValidPoint = 0;
            string sTemp = "";
            // Taken once and reused for every write in this method.
            uint dwVelbetorId = (uint)m_RegData.VelbetorId;
            uint dwDataType = (uint)m_RegData.RegDataType;
            IntPtr pData;

            sKey = "MaxThrottle";
            // Example: in a culture with a decimal comma, "12,5" parses to 12.5 and is stored as
            // "12.5". dataSize counts UTF-16 bytes plus the terminator: (4 + 1) * 2 = 10.
            dMaxThrottle = double.Parse(MaxThrottleTextBox.Text, CultureInfo.CurrentCulture);
            sTemp = dMaxThrottle.ToString(CultureInfo.InvariantCulture);
            dataSize = (uint)(sTemp.Length + 1) * 2;
            pData = Marshal.StringToHGlobalUni(sTemp);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
            // StringToHGlobalUni allocates unmanaged memory, so each write frees its buffer right
            // after the call.
            Marshal.FreeHGlobal(pData);

            sKey = "MinThrottle";
            dMinThrottle = double.Parse(MinThrottleTextBox.Text, CultureInfo.CurrentCulture);
            sTemp = dMinThrottle.ToString(CultureInfo.InvariantCulture);
            dataSize = (uint)(sTemp.Length + 1) * 2;
            pData = Marshal.StringToHGlobalUni(sTemp);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            sKey = "MaxThrottleDeadband";
            dMaxThrottle = double.Parse(ThrottleDBMaxTextBox.Text, CultureInfo.CurrentCulture);
            sTemp = dMaxThrottle.ToString(CultureInfo.InvariantCulture);
            dataSize = (uint)(sTemp.Length + 1) * 2;
            pData = Marshal.StringToHGlobalUni(sTemp);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            sKey = "MinThrottleDeadband";
            dMinThrottle = double.Parse(ThrottleDBMinTextBox.Text, CultureInfo.CurrentCulture);
            sTemp = dMinThrottle.ToString(CultureInfo.InvariantCulture);
            dataSize = (uint)(sTemp.Length + 1) * 2;
            pData = Marshal.StringToHGlobalUni(sTemp);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            sKey = "ThrottleMotion";
            // Written as "True" or "False", the exact text LoadValues compares against.
            sTemp = ThrottleUseForCNCCheckBox.Checked ? "True" : "False";
            dataSize = (uint)(sTemp.Length + 1) * 2;
            pData = Marshal.StringToHGlobalUni(sTemp);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);
            sKey = "Speed";
            dMaxSpeed = double.Parse(MaxSpeedTextBox.Text, CultureInfo.CurrentCulture);
            sTemp = dMaxSpeed.ToString(CultureInfo.InvariantCulture);
            dataSize = (uint)(sTemp.Length + 1) * 2;
            pData = Marshal.StringToHGlobalUni(sTemp);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            // The freeze-time box saves under DisconnectTime, the key LoadValues reads it from.
            sKey = "DisconnectTime";
            dFreezeTime = double.Parse(FreezeTimeTextBox.Text, CultureInfo.CurrentCulture);
            sTemp = dFreezeTime.ToString(CultureInfo.InvariantCulture);
            dataSize = (uint)(sTemp.Length + 1) * 2;
            pData = Marshal.StringToHGlobalUni(sTemp);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            sKey = "SpeedSearch";
            dSpeedSearch = double.Parse(SpeedSearchTextBox.Text, CultureInfo.CurrentCulture);
            sTemp = dSpeedSearch.ToString(CultureInfo.InvariantCulture);
            dataSize = (uint)(sTemp.Length + 1) * 2;
            pData = Marshal.StringToHGlobalUni(sTemp);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);
            sKey = "SpeedMaxValidPoint";
            dSpeedMaxValidPoint = double.Parse(MaxValidPointSpeedTextBox.Text, CultureInfo.CurrentCulture);
            sTemp = dSpeedMaxValidPoint.ToString(CultureInfo.InvariantCulture);
            dataSize = (uint)(sTemp.Length + 1) * 2;
            pData = Marshal.StringToHGlobalUni(sTemp);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            sKey = "X";
            sKey += "Channel";

            // Starts at -1, so an axis that no slot carries falls into the else branch and is
            // written as -1.
            int nIndex = -1;
            int i;
            // There is no break, so if several slots carry this axis the highest slot wins.
            // ValidateAxisChannels rejects such duplicates among the checked rows.
            for (i = 0; i < 16; ++i)
            {
                if (m_nChannelIndexes[i] == 0)
                {
                    nIndex = i;
                }
            }
            if (nIndex != -1)
            {
                // The stored value is the device channel number of the slot, not the slot index.
                // LoadValues maps it back with FindAxisIndexFromChanel.
                sTemp = m_nAxisChannelValues[nIndex].ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }
            else
            {
                // -1 marks the axis as unused. On load, FindAxisIndexFromChanel returns -1 for it
                // and no slot gets the axis.
                nIndex = -1;
                sTemp = nIndex.ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }

            // Y, Z, R, U and V repeat the X pattern for machine axes 1 to 5.
            sKey = "Y";
            sKey += "Channel";
            nIndex = -1;
            for (i = 0; i < 16; ++i)
            {
                if (m_nChannelIndexes[i] == 1)
                {
                    nIndex = i;
                }
            }
            if (nIndex != -1)
            {
                sTemp = m_nAxisChannelValues[nIndex].ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }
            else
            {
                nIndex = -1;
                sTemp = nIndex.ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }

            sKey = "Z";
            sKey += "Channel";
            nIndex = -1;
            for (i = 0; i < 16; ++i)
            {
                if (m_nChannelIndexes[i] == 2)
                {
                    nIndex = i;
                }
            }
            if (nIndex != -1)
            {
                sTemp = m_nAxisChannelValues[nIndex].ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }
            else
            {
                nIndex = -1;
                sTemp = nIndex.ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }

            sKey = "R";
            sKey += "Channel";
            nIndex = -1;
            for (i = 0; i < 16; ++i)
            {
                if (m_nChannelIndexes[i] == 3)
                {
                    nIndex = i;
                }
            }
            if (nIndex != -1)
            {
                sTemp = m_nAxisChannelValues[nIndex].ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }
            else
            {
                nIndex = -1;
                sTemp = nIndex.ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }

            sKey = "U";
            sKey += "Channel";
            nIndex = -1;
            for (i = 0; i < 16; ++i)
            {
                if (m_nChannelIndexes[i] == 4)
                {
                    nIndex = i;
                }
            }
            if (nIndex != -1)
            {
                sTemp = m_nAxisChannelValues[nIndex].ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }
            else
            {
                nIndex = -1;
                sTemp = nIndex.ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }

            sKey = "V";
            sKey += "Channel";
            nIndex = -1;
            for (i = 0; i < 16; ++i)
            {
                if (m_nChannelIndexes[i] == 5)
                {
                    nIndex = i;
                }
            }
            if (nIndex != -1)
            {
                sTemp = m_nAxisChannelValues[nIndex].ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }
            else
            {
                nIndex = -1;
                sTemp = nIndex.ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }

            // Only assigned slots are written. Deadband text on rows set to None is dropped.
            for (i = 0; i < 16; ++i)
            {
                if (m_nChannelIndexes[i] != -1)
                {
                    // Called only for assigned slots, which meets SaveAxisChannelData's
                    // precondition that m_nChannelIndexes[i] is 0..5.
                    SaveAxisChannelData(i);
                }
            }

            // This runs after the per-slot writes. If the throttle's axis also had a slot, the
            // throttle checkbox would decide the shared Invert key.
            for (i = 0; i < 6; ++i)
            {
                if (m_nChannelTypes[i] == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                {
                    // The throttle's invert goes to the same Invert key the axis rows use, named
                    // after the machine axis.
                    sKey = sAxisKeys[i];
                    sKey += "Invert";
                    sTemp = ThrottleInvertCheckBox.Checked ? "True" : "False";
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    pData = Marshal.StringToHGlobalUni(sTemp);
                    WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                    Marshal.FreeHGlobal(pData);
                }
            }
            // Type keys go last, from m_nChannelTypes as ValidateAxisChannels just rebuilt them.
            SetAxisTypes();        
        }

        /// <summary>
        /// Writes the Type key of all six machine axes, each either the X type or the throttle
        /// type. Axes that are not the throttle are always stored as X.
        /// </summary>
        void SetAxisTypes()
        {
            // Same axis order as m_nChannelTypes, so each Type key gets that axis's entry.
            string[] sAxisKeys = { "X", "Y", "Z", "R", "U", "V" };

            string sKey;
            string sTemp = "";
            uint dataSize = 512;
            uint dwVelbetorId = (uint)m_RegData.VelbetorId;
            uint dwDataType = (uint)m_RegData.RegDataType;
            int nValue;
            IntPtr pData;
            for (int i = 0; i < 6; ++i)
            {
                sKey = sAxisKeys[i];
                sKey += "Type";
                nValue = m_nChannelTypes[i];
                // Written as invariant integer text, which LoadValues reads back with int.Parse.
                sTemp = nValue.ToString(CultureInfo.InvariantCulture);
                dataSize = (uint)(sTemp.Length + 1) * 2;
                pData = Marshal.StringToHGlobalUni(sTemp);
                WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
                Marshal.FreeHGlobal(pData);
            }
        }
        /// <summary>
        /// Writes the three keys of one slot under the machine axis assigned to it. Precondition:
        /// m_nChannelIndexes[nIndex] is 0..5, which SaveCurrentEntries ensures by calling this only
        /// for assigned slots. Text is parsed in the current culture and written in the invariant
        /// culture.
        /// </summary>
        void SaveAxisChannelData(int nIndex)
        {
            // Index order matches the values 0..5 in m_nChannelIndexes.
            string[] sAxisKeys = { "X", "Y", "Z", "R", "U", "V" };
            string sKey;
            string sTemp = "";
            uint dataSize = 512;
            uint dwVelbetorId = (uint)m_RegData.VelbetorId;
            uint dwDataType = (uint)m_RegData.RegDataType;
            // Defaults used only for the local variables. The written text comes from the
            // controls.
            double dPos = 15;
            double dNeg = -15;
            bool bInvert = false;

            dataSize = 512;
            dwVelbetorId = (uint)m_RegData.VelbetorId;
            dwDataType = (uint)m_RegData.RegDataType;

            // Keys are named after the machine axis in the slot. Example: slot 5 holding Z writes
            // ZDeadbandPos, ZDeadbandNeg and ZInvert.
            sKey = sAxisKeys[m_nChannelIndexes[nIndex]];
            sKey += "DeadbandPos";
            // Slots 0..3 read the fixed rows, and higher slots read the aux row whose combo box
            // carries the same slot index.
            switch (nIndex)
            {
                case 0:
                    dPos = double.Parse(Axis0DBPosTextBox.Text, CultureInfo.CurrentCulture);
                    sTemp = dPos.ToString(CultureInfo.InvariantCulture);
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    break;
                case 1:
                    dPos = double.Parse(Axis1DBPosTextBox.Text, CultureInfo.CurrentCulture);
                    sTemp = dPos.ToString(CultureInfo.InvariantCulture);
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    break;
                case 2:
                    dPos = double.Parse(Axis2DBPosTextBox.Text, CultureInfo.CurrentCulture);
                    sTemp = dPos.ToString(CultureInfo.InvariantCulture);
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    break;
                case 3:
                    dPos = double.Parse(Axis3DBPosTextBox.Text, CultureInfo.CurrentCulture);
                    sTemp = dPos.ToString(CultureInfo.InvariantCulture);
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    break;
                default:
                    if (m_nAuxAxes > 0)
                    {
                        for (int i = 0; i < m_nAuxAxes; ++i)
                        {
                            if (m_AuxAxisComboBoxes[i].GetIndex() == nIndex)
                            {
                                dPos = double.Parse(m_AuxAxisDbMaxTextBox[i].Text, CultureInfo.CurrentCulture);
                                sTemp = dPos.ToString(CultureInfo.InvariantCulture);
                                dataSize = (uint)(sTemp.Length + 1) * 2;
                                break;
                            }
                        }
                    }
                    break;
            }
            // One write per key. The buffer is freed right after, as in SaveCurrentEntries.
            IntPtr pData = Marshal.StringToHGlobalUni(sTemp);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            // DB- follows the same slot lookup as DB+, reading the DbMin box of an aux row.
            sKey = sAxisKeys[m_nChannelIndexes[nIndex]];
            sKey += "DeadbandNeg";
            switch (nIndex)
            {
                case 0:
                    dNeg = double.Parse(Axis0DBNegTextBox.Text, CultureInfo.CurrentCulture);
                    sTemp = dNeg.ToString(CultureInfo.InvariantCulture);
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    break;
                case 1:
                    dNeg = double.Parse(Axis1DBNegTextBox.Text, CultureInfo.CurrentCulture);
                    sTemp = dNeg.ToString(CultureInfo.InvariantCulture);
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    break;
                case 2:
                    dNeg = double.Parse(Axis2DBNegTextBox.Text, CultureInfo.CurrentCulture);
                    sTemp = dNeg.ToString(CultureInfo.InvariantCulture);
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    break;
                case 3:
                    dNeg = double.Parse(Axis3DBNegTextBox.Text, CultureInfo.CurrentCulture);
                    sTemp = dNeg.ToString(CultureInfo.InvariantCulture);
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    break;
                default:
                    if (m_nAuxAxes > 0)
                    {
                        for (int i = 0; i < m_nAuxAxes; ++i)
                        {
                            if (m_AuxAxisComboBoxes[i].GetIndex() == nIndex)
                            {
                                dNeg = double.Parse(m_AuxAxisDbMinTextBox[i].Text, CultureInfo.CurrentCulture);
                                sTemp = dNeg.ToString(CultureInfo.InvariantCulture);
                                dataSize = (uint)(sTemp.Length + 1) * 2;
                                break;
                            }
                        }
                    }
                    break;
            }
            pData = Marshal.StringToHGlobalUni(sTemp);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);

            // Invert is written as "True" or "False" so LoadValues and UpdateAxisChannelData read
            // it back by exact comparison.
            sKey = sAxisKeys[m_nChannelIndexes[nIndex]];
            sKey += "Invert";
            switch (nIndex)
            {
                case 0:
                    bInvert = Axis0InvertCheckBox.Checked;
                    sTemp = bInvert ? "True" : "False";
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    break;
                case 1:
                    bInvert = Axis1InvertCheckBox.Checked;
                    sTemp = bInvert ? "True" : "False";
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    break;
                case 2:
                    bInvert = Axis2InvertCheckBox.Checked;
                    sTemp = bInvert ? "True" : "False";
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    break;
                case 3:
                    bInvert = Axis3InvertCheckBox.Checked;
                    sTemp = bInvert ? "True" : "False";
                    dataSize = (uint)(sTemp.Length + 1) * 2;
                    break;
                default:
                    if (m_nAuxAxes > 0)
                    {
                        for (int i = 0; i < m_nAuxAxes; ++i)
                        {
                            if (m_AuxAxisComboBoxes[i].GetIndex() == nIndex)
                            {
                                bInvert = m_AuxAxisCheckBoxes[i].Checked;
                                sTemp = bInvert ? "True" : "False";
                                dataSize = (uint)(sTemp.Length + 1) * 2;
                                break;
                            }
                        }
                    }
                    break;
            }
            pData = Marshal.StringToHGlobalUni(sTemp);
            WriteRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, dataSize, dwDataType, (uint)m_RegData.Dynamic);
            Marshal.FreeHGlobal(pData);
        }

        /// <summary>
        /// Checks the mapping of rows to machine axes before anything is written. Each pass takes
        /// the first assigned main row at or after index as the reference. Later rows in that pass
        /// with the same machine axis fail, and so does any row on the axis chosen in the throttle
        /// box. The failing row's combo box gets the error icon and the method
        /// returns false. A pass that finds no reference ends the loop.
        /// </summary>
        private bool ValidateAxisChannels()
        {
            // nSelect is the reference machine axis of the current pass, and index is where that
            // pass starts scanning.
            int nSelect = -1;
            bool err = true;
            // Trace with rows X, Y, X: the first pass starts at 0, takes X at row 0 as reference
            // and moves index to 1. Row 1 (Y) is not a duplicate, and row 2 (X) matches, so row 2
            // fails.
            int index = 0;
            // Rows are addressed by their slot in m_nChannelIndexes, so this count runs up to the
            // highest aux slot, or covers the main rows when there are no aux rows.
            int axisCount = (m_nAuxAxes > 0) ? m_AuxAxisComboBoxes[m_nAuxAxes - 1].GetIndex() + 1 : m_nAxisCount;
            string sMsg;

            // Trace with rows X, Y, Z and three fixed rows: the passes start at 0, 1, 2 and 3. The
            // fourth finds no assigned main row, so err stays false and the loop ends.
            while (err == true)
            {
                err = false;
                nSelect = -1;
                // Test for duplicate selections
                for (int i = index; i < axisCount; ++i)
                {
                    // Two rows on the same machine axis would make the Channel key of that axis
                    // name only one slot when saving.
                    if ((nSelect != -1) && (m_nChannelIndexes[i] == nSelect))
                    {
                        // Both failure branches use the same duplicate message, whether the clash
                        // is with another row or with the throttle.
                        sMsg = m_EditorForm.GetPrompt("ID_DUPLICATES_TEXT", "Duplicate Value");
                        index = 0;
                        err = true;
                        switch (i)
                        {
                            case 0:
                                MSNonUCProvider.SetError(Axis0ComboBox, sMsg);
                                break;
                            case 1:
                                MSNonUCProvider.SetError(Axis1ComboBox, sMsg);
                                break;
                            case 2:
                                MSNonUCProvider.SetError(Axis2ComboBox, sMsg);
                                break;
                            case 3:
                                MSNonUCProvider.SetError(Axis3ComboBox, sMsg);
                                break;
                            default:
                                for (int j = 0; j < m_nAuxAxes; ++j)
                                {
                                    if (m_AuxAxisComboBoxes[j].GetIndex() == i)
                                    {
                                        MSNonUCProvider.SetError(m_AuxAxisComboBoxes[j], sMsg);
                                        break;
                                    }
                                }
                                break;
                        }
                        // Returns at the first clash, so at most one combo box gets an error icon
                        // per Ok press.
                        return false;
                    }
                    else if ((ThrottleComboBox.SelectedIndex > 0) && (m_nChannelIndexes[i] == (ThrottleComboBox.SelectedIndex - 1)))
                    {
                        // Reached when a row, the reference included, uses the machine axis picked
                        // as the throttle. Saving both would make the row's invert and the throttle
                        // invert write the same key.
                        sMsg = m_EditorForm.GetPrompt("ID_DUPLICATES_TEXT", "Duplicate Value");
                        index = 0;
                        err = true;
                        switch (i)
                        {
                            case 0:
                                MSNonUCProvider.SetError(Axis0ComboBox, sMsg);
                                break;
                            case 1:
                                MSNonUCProvider.SetError(Axis1ComboBox, sMsg);
                                break;
                            case 2:
                                MSNonUCProvider.SetError(Axis2ComboBox, sMsg);
                                break;
                            case 3:
                                MSNonUCProvider.SetError(Axis3ComboBox, sMsg);
                                break;
                            default:
                                for (int j = 0; j < m_nAuxAxes; ++j)
                                {
                                    if (m_AuxAxisComboBoxes[j].GetIndex() == i)
                                    {
                                        MSNonUCProvider.SetError(m_AuxAxisComboBoxes[j], sMsg);
                                        break;
                                    }
                                }
                                break;
                        }
                        return false;
                    }
                    else if ((m_nChannelIndexes[i] != -1) && (nSelect == -1) && (i < m_nAxisCount))
                    {
                        // Only main rows (i < m_nAxisCount) become a reference. Moving index on by
                        // one makes the next pass start one row later, so the passes always end.
                        nSelect = m_nChannelIndexes[i];
                        err = true;
                        ++index;
                    }
                }
            }
            // On success the types are rebuilt from the throttle box alone, so at most one axis is
            // a throttle. SetAxisTypes writes this array after the save, so this must run before
            // SaveCurrentEntries.
            for (int i = 0; i < 6; ++i)
            {
                m_nChannelTypes[i] = (int)Axis.VELBETOR_CMM_CHANNEL_X;
            }
            if (ThrottleComboBox.SelectedIndex > 0)
            {
                // SelectedIndex minus one gives the machine axis, the same mapping the row combo
                // boxes use.
                m_nChannelTypes[ThrottleComboBox.SelectedIndex - 1] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;
            }
            return true;
        }

        /// <summary>
        /// Any invalid enabled deadband box, on any row, cancels the focus change, whichever box
        /// raised it.
        /// </summary>
        private void OnValidateDeadband(object sender, CancelEventArgs e)
        {
            // Rows at or above 4 pass in the fixed-row checks. Aux rows are handled by the two
            // calls after this loop.
            for (int i = 0; i < m_nAxisCount; ++i)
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
            // Both aux checks run even after a fixed row fails, so e.Cancel is only ever set to
            // true here, never reset.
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
        /// Stops at the first invalid box and selects its text.
        /// </summary>
        private bool ValidAuxAxisDeadbandPos()
        {
            // Same limits as the fixed-row deadbands: one decimal, -100 to 100.
            VelbetorRegEntryData.RegEntryData tempRegData = new VelbetorRegEntryData.RegEntryData();
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)-100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;

            for (int i = 0; i < m_nAuxAxes; ++i)
            {
                // The && skips NumericValidate for disabled boxes, so unassigned rows never block
                // a focus change. The error provider is passed along as well.
                if ((m_AuxAxisDbMaxTextBox[i].Enabled) && (!m_EditorForm.NumericValidate(m_AuxAxisDbMaxTextBox[i], tempRegData, MSNonUCProvider)))
                {
                    m_AuxAxisDbMaxTextBox[i].SelectAll();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same as the DB+ check, run over the aux DbMin boxes.
        /// </summary>
        private bool ValidAuxAxisDeadbandNeg()
        {
            VelbetorRegEntryData.RegEntryData tempRegData = new VelbetorRegEntryData.RegEntryData();
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)-100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;

            for (int i = 0; i < m_nAuxAxes; ++i)
            {
                if ((m_AuxAxisDbMinTextBox[i].Enabled) && (!m_EditorForm.NumericValidate(m_AuxAxisDbMinTextBox[i], tempRegData, MSNonUCProvider)))
                {
                    m_AuxAxisDbMinTextBox[i].SelectAll();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Slots outside 0..3 always pass; aux rows are checked by the aux methods.
        /// </summary>
        private bool ValidAxisDeadbandPos(int nAxis)
        {
            // Same limits as UpdateAxisChannelData uses when formatting these boxes.
            VelbetorRegEntryData.RegEntryData tempRegData = new VelbetorRegEntryData.RegEntryData();
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)-100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;

            // Each case checks only that row's DB+ box and selects its text on failure so the user
            // can retype it.
            switch (nAxis)
            {
                case 0:
                    if ((Axis0DBPosTextBox.Enabled) && (!m_EditorForm.NumericValidate(Axis0DBPosTextBox, tempRegData, MSNonUCProvider)))
                    {
                        Axis0DBPosTextBox.SelectAll();
                        return false;
                    }
                    break;
                case 1:
                    if ((Axis1DBPosTextBox.Enabled) && (!m_EditorForm.NumericValidate(Axis1DBPosTextBox, tempRegData, MSNonUCProvider)))
                    {
                        Axis1DBPosTextBox.SelectAll();
                        return false;
                    }
                    break;
                case 2:
                    if ((Axis2DBPosTextBox.Enabled) && (!m_EditorForm.NumericValidate(Axis2DBPosTextBox, tempRegData, MSNonUCProvider)))
                    {
                        Axis2DBPosTextBox.SelectAll();
                        return false;
                    }
                    break;
                case 3:
                    if ((Axis3DBPosTextBox.Enabled) && (!m_EditorForm.NumericValidate(Axis3DBPosTextBox, tempRegData, MSNonUCProvider)))
                    {
                        Axis3DBPosTextBox.SelectAll();
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Both limits are checked, in the range 0..100 with one decimal, whichever box raised
        /// this.
        /// </summary>
        private void OnThrottleValidate(object sender, CancelEventArgs e)
        {

            // Limits 0 to 100 with one decimal, the same ones LoadValues uses to format both
            // throttle boxes.
            VelbetorRegEntryData.RegEntryData tempRegData = new VelbetorRegEntryData.RegEntryData();
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            // Min is checked first, so when both are invalid only the Min box gets its text
            // selected.
            if (!m_EditorForm.NumericValidate(MinThrottleTextBox, tempRegData, MSNonUCProvider))
            {
                MinThrottleTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
            if (!m_EditorForm.NumericValidate(MaxThrottleTextBox, tempRegData, MSNonUCProvider))
            {
                MaxThrottleTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Shared by the speed, freeze time and throttle deadband boxes. All six are checked in a
        /// fixed order and it stops at the first failure, which may be a box other than the sender.
        /// </summary>
        private void OnOtherValidate(object sender, CancelEventArgs e)
        {
            VelbetorRegEntryData.RegEntryData tempRegData = new VelbetorRegEntryData.RegEntryData();

            // Speed settings come from the editor form, matching how LoadValues formats the speed
            // boxes.
            tempRegData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            tempRegData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            if (!m_EditorForm.NumericValidate(MaxSpeedTextBox, tempRegData, MSNonUCProvider))
            {
                MaxSpeedTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
            // Freeze time uses 0 to 20 with one decimal, the same range as its display in
            // LoadValues.
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)20).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            if (!m_EditorForm.NumericValidate(FreezeTimeTextBox, tempRegData, MSNonUCProvider))
            {
                FreezeTimeTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
            tempRegData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            tempRegData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            if (!m_EditorForm.NumericValidate(SpeedSearchTextBox, tempRegData, MSNonUCProvider))
            {
                SpeedSearchTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
            tempRegData.NumDecimals = m_EditorForm.GetSpeedDecimals();
            tempRegData.MinValue = m_EditorForm.GetLowerSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = m_EditorForm.GetUpperSpeedRange().ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            if (!m_EditorForm.NumericValidate(MaxValidPointSpeedTextBox, tempRegData, MSNonUCProvider))
            {
                MaxValidPointSpeedTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
            // Throttle deadbands use 0 to 100, unlike the axis deadbands, which allow -100 to 100.
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            if (!m_EditorForm.NumericValidate(ThrottleDBMinTextBox, tempRegData, MSNonUCProvider))
            {
                ThrottleDBMinTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;
            if (!m_EditorForm.NumericValidate(ThrottleDBMaxTextBox, tempRegData, MSNonUCProvider))
            {
                ThrottleDBMaxTextBox.SelectAll();
                e.Cancel = true;
                return;
            }
        }
        
        /// <summary>
        /// Mirror of ValidAxisDeadbandPos for the DB- boxes. Slots outside 0..3 pass.
        /// </summary>
        private bool ValidAxisDeadbandNeg(int nAxis)
        {
            VelbetorRegEntryData.RegEntryData tempRegData = new VelbetorRegEntryData.RegEntryData();
            tempRegData.NumDecimals = 1;
            tempRegData.MinValue = ((double)-100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.MaxValue = ((double)100).ToString(System.Globalization.CultureInfo.InvariantCulture);
            tempRegData.KeyType = (int)VelbetorRegEntryData.KeyType.RT_FLOAT;

            switch (nAxis)
            {
                case 0:
                    if ((Axis0DBNegTextBox.Enabled) && (!m_EditorForm.NumericValidate(Axis0DBNegTextBox, tempRegData, MSNonUCProvider)))
                    {
                        Axis0DBNegTextBox.SelectAll();
                        return false;
                    }
                    break;
                case 1:
                    if ((Axis1DBNegTextBox.Enabled) && (!m_EditorForm.NumericValidate(Axis1DBNegTextBox, tempRegData, MSNonUCProvider)))
                    {
                        Axis1DBNegTextBox.SelectAll();
                        return false;
                    }
                    break;
                case 2:
                    if ((Axis2DBNegTextBox.Enabled) && (!m_EditorForm.NumericValidate(Axis2DBNegTextBox, tempRegData, MSNonUCProvider)))
                    {
                        Axis2DBNegTextBox.SelectAll();
                        return false;
                    }
                    break;
                case 3:
                    if ((Axis3DBNegTextBox.Enabled) && (!m_EditorForm.NumericValidate(Axis3DBNegTextBox, tempRegData, MSNonUCProvider)))
                    {
                        Axis3DBNegTextBox.SelectAll();
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Item minus one gives the machine axis, so None becomes -1. SelectedIndex is -1 while
        /// nothing is selected, which the guard skips. This also runs while LoadValues fills the
        /// box.
        /// </summary>
        private void OnIndex0Changed(object sender, System.EventArgs e)
        {
            if (Axis0ComboBox.SelectedIndex >= 0)
            {
                // Example: selecting item 3 (Z) stores 2, and selecting None stores -1, which
                // disables the row's deadband and invert controls.
                m_nChannelIndexes[0] = Axis0ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(0, false);
            }
            if (MSNonUCProvider.GetError(Axis0ComboBox) != null)
            {
                // Clear removes every error icon, not only this box's.
                MSNonUCProvider.Clear();
            }
        }

        /// <summary>
        /// Same as the slot 0 handler, for Axis1ComboBox and slot 1.
        /// </summary>
        private void OnIndex1Changed(object sender, System.EventArgs e)
        {
            if (Axis1ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[1] = Axis1ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(1, false);
            }
            if (MSNonUCProvider.GetError(Axis1ComboBox) != null)
            {
                MSNonUCProvider.Clear();
            }
        }

        /// <summary>
        /// Same as the slot 0 handler, for Axis2ComboBox and slot 2.
        /// </summary>
        private void OnIndex2Changed(object sender, System.EventArgs e)
        {
            if (Axis2ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[2] = Axis2ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(2, false);
            }
            if (MSNonUCProvider.GetError(Axis2ComboBox) != null)
            {
                MSNonUCProvider.Clear();
            }
        }
        /// <summary>
        /// Same as the slot 0 handler, for Axis3ComboBox and slot 3.
        /// </summary>
        private void OnIndex3Changed(object sender, System.EventArgs e)
        {
            if (Axis3ComboBox.SelectedIndex >= 0)
            {
                m_nChannelIndexes[3] = Axis3ComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(3, false);
            }
            if (MSNonUCProvider.GetError(Axis3ComboBox) != null)
            {
                MSNonUCProvider.Clear();
            }
        }
        /// <summary>
        /// The same as the fixed-row handlers, with the slot taken from the sender.
        /// </summary>
        private void OnIndexedChanged(object sender, System.EventArgs e)
        {
            // This handler is attached only to IndexedComboBox instances in SetAxisCount, so the
            // cast matches every sender.
            IndexedComboBox theComboBox = (IndexedComboBox)sender;
            int nIndex = theComboBox.GetIndex();
            if (theComboBox.SelectedIndex >= 0)
            {
                // The slot comes from the box, so the write lands on the aux slot (above 3), not
                // on the row position.
                m_nChannelIndexes[nIndex] = theComboBox.SelectedIndex - 1;
                UpdateAxisChannelData(theComboBox.GetIndex(), false);
            }
            if (MSNonUCProvider.GetError(theComboBox) != null)
            {
                MSNonUCProvider.Clear();
            }
        }

        /// <summary>
        /// Selecting an axis makes it the only throttle and reloads its stored invert, dropping an
        /// unsaved tick. Selecting None leaves the types as they are; ValidateAxisChannels rebuilds
        /// them on Ok.
        /// </summary>
        private void OnThrottleChanged(object sender, System.EventArgs e)
        {
            if (ThrottleComboBox.SelectedIndex > 0)
            {               
                string[] sAxisKeys = { "X", "Y", "Z", "R", "U", "V" };
                string sKey;
                uint dataSize = 512;
                bool bValue = false;
                uint dwVelbetorId = (uint)m_RegData.VelbetorId;
                uint dwDataType = (uint)m_RegData.RegDataType;
                // Own buffer for this single read, freed before the check box is updated.
                IntPtr pData = Marshal.AllocHGlobal(1024);
                // We got a throttle axis selection
                for (int i = 0; i < 6; ++i)
                {
                    if (m_nChannelTypes[i] == (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE)
                    {
                        m_nChannelTypes[i] = (int)Axis.VELBETOR_CMM_CHANNEL_X;
                    }
                }
                // Example: picking item 3 marks machine axis 2 (Z) as the throttle after all
                // others were reset to X.
                m_nChannelTypes[ThrottleComboBox.SelectedIndex - 1] = (int)Axis.VELBETOR_CMM_CHANNEL_THROTTLE;

                sKey = sAxisKeys[ThrottleComboBox.SelectedIndex - 1];
                sKey += "Invert";
                if (ReadRegistry(dwVelbetorId, m_RegData.RegLocation, sKey, pData, ref dataSize, dwDataType) == 1)
                {
                    if (dataSize > 2)
                    {
                        m_RegData.ValueInReg = Marshal.PtrToStringUni(pData);
                        bValue = (Marshal.PtrToStringUni(pData) == "True");
                    }
                }
                Marshal.FreeHGlobal(pData);
                // bValue starts false, so a missing or unreadable Invert key clears the box.
                ThrottleInvertCheckBox.Checked = bValue;
            }
        }

        /// <summary>
        /// Opens the properties dialog modally with the same editor form and registry entry,
        /// following the same call order as this control.
        /// </summary>
        private void OnProperties(object sender, System.EventArgs e)
        {
            PropertiesControlForm Dlg = new PropertiesControlForm();

            CommonJoystickProperties JoystickProperties = new CommonJoystickProperties();

            JoystickProperties.SetParent(Dlg);
            JoystickProperties.SetVelbetorForm(m_EditorForm);
            JoystickProperties.SetPrompts();
            JoystickProperties.SetRegEntry(m_RegData);
            JoystickProperties.LoadValues();
            // The properties control is added only after its values are loaded, then the dialog is
            // shown modally, which blocks until it closes.
            Dlg.Controls.Add(JoystickProperties);
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Returns the first slot whose channel matches, or -1. A channel of -1 never matches, so
        /// unused slots are never returned.
        /// </summary>
        int FindAxisIndexFromChanel(int nChannel)
        {
            if (nChannel == -1)
            {
                return -1;
            }
            // Example with channels {0, 1, 2, -1, 5}: channel 5 returns slot 4, and channel 9
            // returns -1.
            for (int i = 0; i < m_nAxisChannelValues.Length; ++i)
            {
                if (m_nAxisChannelValues[i] == nChannel)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// components holds the ErrorProvider created in InitializeComponent, so disposing it here
        /// releases that provider. The base call disposes the child controls.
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
        /// Source of prompts, formatting, validation, speed settings and the channel list. Set by
        /// SetEditorForm.
        /// </summary>
        private RenleLio m_EditorForm;
        /// <summary>
        /// Registry target for every read and write. LoadValues also writes MaskString and
        /// ValueInReg into it.
        /// </summary>
        private VelbetorRegEntryData.RegEntryData m_RegData;
        /// <summary>
        /// The form hosting this control. Ok and Cancel close it, and SetRegEntry sets its title.
        /// </summary>
        private System.Windows.Forms.Form m_ParentForm;
        /// <summary>
        /// Number of fixed rows in use, as passed to SetAxisCount.
        /// </summary>
        private int m_nAxisCount;
        /// <summary>
        /// Count of aux slots, recounted by SetAxisCount. It bounds every loop over the aux arrays.
        /// </summary>
        private int m_nAuxAxes;
        /// <summary>
        /// Per slot, the machine axis 0..5 (X, Y, Z, R, U, V), or -1 for none.
        /// </summary>
        int[] m_nChannelIndexes;
        /// <summary>
        /// Per machine axis, either the X type or the throttle type.
        /// </summary>
        int[] m_nChannelTypes;
        int[] m_nInitChannelTypes;
        /// <summary>
        /// Per slot, the device channel number, or -1 for an unused slot. Its length defines how
        /// many slots exist.
        /// </summary>
        int[] m_nAxisChannelValues;
        /// <summary>
        /// Per-slot deadbands and invert as loaded with bInit in UpdateAxisChannelData.
        /// </summary>
        double[] m_dPos;
        double[] m_dNeg;
        bool[] m_bInvert;
        /// <summary>
        /// Values as LoadValues read them. Edits live only in the text boxes and are saved from
        /// there.
        /// </summary>
        double m_dMaxThrottle;
        double m_dMinThrottle;
        double m_dMaxThrottleDeadBand;
        double m_dMinThrottleDeadBand;
        double m_dMaxSpeed;
        double m_dFreezeTime;
        double m_dSpeedSearch;
        double m_dSpeedMaxValidPoint;
        bool m_bThrottleMotion;
        /// <summary>
        /// Parallel aux row arrays indexed by row position k. Each control carries its slot through
        /// GetIndex.
        /// </summary>
        Label[] m_AuxAxisLabels;
        IndexedComboBox[] m_AuxAxisComboBoxes;
        IndexedCheckBox[] m_AuxAxisCheckBoxes;
        IndexedTextBox[] m_AuxAxisDbMinTextBox;
        IndexedTextBox[] m_AuxAxisDbMaxTextBox;
        /// <summary>
        /// Group box height before SetAxisCount grew it, and the number of pixels added.
        /// </summary>
        int m_nGroupBoxStart;
        int m_nGroupBoxGrowSize;
        const int NUM_JISTICK_AXIS = 4;
        /// <summary>
        /// Container for non-visual components. It owns MSNonUCProvider and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region InitializeComponent
        /// <summary>
        /// Designer layout: tab indexes 5..20 cover the fixed rows and 21 onward the throttle row,
        /// which SetAxisCount shifts. It wires validators: speed, freeze time and throttle
        /// deadbands to OnOtherValidate, throttle limits to OnThrottleValidate, and axis deadbands
        /// to OnValidateDeadband. Axis1DBNegTextBox starts disabled, and CancelButton skips
        /// validation.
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
            this.MSNonUCProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.PropertiesButton = new System.Windows.Forms.Button();
            this.GroupBox1.SuspendLayout();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MSNonUCProvider)).BeginInit();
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
            this.MaxSpeedTextBox.Location = new System.Drawing.Point(98, 12);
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
            this.Axis1DBNegTextBox.Enabled = false;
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
            this.Axis3DBPosTextBox.Location = new System.Drawing.Point(223, 102);
            this.Axis3DBPosTextBox.Name = "Axis3DBPosTextBox";
            this.Axis3DBPosTextBox.Size = new System.Drawing.Size(54, 20);
            this.Axis3DBPosTextBox.TabIndex = 19;
            this.Axis3DBPosTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis2DBPosTextBox
            // 
            this.Axis2DBPosTextBox.Location = new System.Drawing.Point(223, 80);
            this.Axis2DBPosTextBox.Name = "Axis2DBPosTextBox";
            this.Axis2DBPosTextBox.Size = new System.Drawing.Size(54, 20);
            this.Axis2DBPosTextBox.TabIndex = 15;
            this.Axis2DBPosTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis1DBPosTextBox
            // 
            this.Axis1DBPosTextBox.Location = new System.Drawing.Point(223, 58);
            this.Axis1DBPosTextBox.Name = "Axis1DBPosTextBox";
            this.Axis1DBPosTextBox.Size = new System.Drawing.Size(54, 20);
            this.Axis1DBPosTextBox.TabIndex = 11;
            this.Axis1DBPosTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis0DBPosTextBox
            // 
            this.Axis0DBPosTextBox.Location = new System.Drawing.Point(223, 35);
            this.Axis0DBPosTextBox.Name = "Axis0DBPosTextBox";
            this.Axis0DBPosTextBox.Size = new System.Drawing.Size(54, 20);
            this.Axis0DBPosTextBox.TabIndex = 7;
            this.Axis0DBPosTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // MaxThrottleTextBox
            // 
            this.MaxThrottleTextBox.Location = new System.Drawing.Point(416, 157);
            this.MaxThrottleTextBox.Name = "MaxThrottleTextBox";
            this.MaxThrottleTextBox.Size = new System.Drawing.Size(55, 20);
            this.MaxThrottleTextBox.TabIndex = 26;
            this.MaxThrottleTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnThrottleValidate);
            // 
            // MinThrottleTextBox
            // 
            this.MinThrottleTextBox.Location = new System.Drawing.Point(344, 157);
            this.MinThrottleTextBox.Name = "MinThrottleTextBox";
            this.MinThrottleTextBox.Size = new System.Drawing.Size(55, 20);
            this.MinThrottleTextBox.TabIndex = 25;
            this.MinThrottleTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnThrottleValidate);
            // 
            // ThrottleDBMaxTextBox
            // 
            this.ThrottleDBMaxTextBox.Location = new System.Drawing.Point(223, 157);
            this.ThrottleDBMaxTextBox.Name = "ThrottleDBMaxTextBox";
            this.ThrottleDBMaxTextBox.Size = new System.Drawing.Size(54, 20);
            this.ThrottleDBMaxTextBox.TabIndex = 23;
            this.ThrottleDBMaxTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnOtherValidate);
            // 
            // ThrottleDBMinTextBox
            // 
            this.ThrottleDBMinTextBox.Location = new System.Drawing.Point(154, 157);
            this.ThrottleDBMinTextBox.Name = "ThrottleDBMinTextBox";
            this.ThrottleDBMinTextBox.Size = new System.Drawing.Size(56, 20);
            this.ThrottleDBMinTextBox.TabIndex = 22;
            this.ThrottleDBMinTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnOtherValidate);
            // 
            // ThrottleComboBox
            // 
            this.ThrottleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ThrottleComboBox.FormattingEnabled = true;
            this.ThrottleComboBox.Location = new System.Drawing.Point(72, 157);
            this.ThrottleComboBox.Name = "ThrottleComboBox";
            this.ThrottleComboBox.Size = new System.Drawing.Size(73, 21);
            this.ThrottleComboBox.TabIndex = 21;
            this.ThrottleComboBox.SelectedIndexChanged += new System.EventHandler(this.OnThrottleChanged);
            // 
            // Axis3ComboBox
            // 
            this.Axis3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis3ComboBox.FormattingEnabled = true;
            this.Axis3ComboBox.Location = new System.Drawing.Point(72, 102);
            this.Axis3ComboBox.Name = "Axis3ComboBox";
            this.Axis3ComboBox.Size = new System.Drawing.Size(72, 21);
            this.Axis3ComboBox.TabIndex = 17;
            this.Axis3ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnIndex3Changed);
            // 
            // Axis2ComboBox
            // 
            this.Axis2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis2ComboBox.FormattingEnabled = true;
            this.Axis2ComboBox.Location = new System.Drawing.Point(72, 80);
            this.Axis2ComboBox.Name = "Axis2ComboBox";
            this.Axis2ComboBox.Size = new System.Drawing.Size(72, 21);
            this.Axis2ComboBox.TabIndex = 13;
            this.Axis2ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnIndex2Changed);
            // 
            // Axis1ComboBox
            // 
            this.Axis1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis1ComboBox.FormattingEnabled = true;
            this.Axis1ComboBox.Location = new System.Drawing.Point(72, 58);
            this.Axis1ComboBox.Name = "Axis1ComboBox";
            this.Axis1ComboBox.Size = new System.Drawing.Size(72, 21);
            this.Axis1ComboBox.TabIndex = 9;
            this.Axis1ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnIndex1Changed);
            // 
            // Axis0ComboBox
            // 
            this.Axis0ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis0ComboBox.FormattingEnabled = true;
            this.Axis0ComboBox.Location = new System.Drawing.Point(72, 36);
            this.Axis0ComboBox.Name = "Axis0ComboBox";
            this.Axis0ComboBox.Size = new System.Drawing.Size(72, 21);
            this.Axis0ComboBox.TabIndex = 5;
            this.Axis0ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnIndex0Changed);
            // 
            // ThrottleInvertCheckBox
            // 
            this.ThrottleInvertCheckBox.AutoSize = true;
            this.ThrottleInvertCheckBox.Location = new System.Drawing.Point(309, 160);
            this.ThrottleInvertCheckBox.Name = "ThrottleInvertCheckBox";
            this.ThrottleInvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.ThrottleInvertCheckBox.TabIndex = 24;
            this.ThrottleInvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // ThrottleInvertLabel
            // 
            this.ThrottleInvertLabel.AutoSize = true;
            this.ThrottleInvertLabel.Location = new System.Drawing.Point(299, 137);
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
            this.ThrottleUseForCNCCheckBox.Location = new System.Drawing.Point(493, 160);
            this.ThrottleUseForCNCCheckBox.Name = "ThrottleUseForCNCCheckBox";
            this.ThrottleUseForCNCCheckBox.Size = new System.Drawing.Size(15, 14);
            this.ThrottleUseForCNCCheckBox.TabIndex = 27;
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
            this.UseForCNCLabel.Location = new System.Drawing.Point(477, 137);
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
            this.MinLabel.Location = new System.Drawing.Point(359, 137);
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
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.Location = new System.Drawing.Point(392, 314);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 29;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OnOk);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.CausesValidation = false;
            this.CancelButton.Location = new System.Drawing.Point(490, 314);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 30;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.OnCancel);
            // 
            // MSNonUCProvider
            // 
            this.MSNonUCProvider.ContainerControl = this;
            // 
            // PropertiesButton
            // 
            this.PropertiesButton.Location = new System.Drawing.Point(477, 39);
            this.PropertiesButton.Name = "PropertiesButton";
            this.PropertiesButton.Size = new System.Drawing.Size(75, 23);
            this.PropertiesButton.TabIndex = 28;
            this.PropertiesButton.Text = "Properties";
            this.PropertiesButton.UseVisualStyleBackColor = true;
            this.PropertiesButton.Click += new System.EventHandler(this.OnProperties);
            // 
            // MSNonUserConfigurableUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PropertiesButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.GroupBox1);
            this.Name = "MSNonUserConfigurableUserControl";
            this.Size = new System.Drawing.Size(575, 350);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MSNonUCProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent
        
        private Label MaxSpeedLabel;
        private Label FreezeTimeLabel;
        /// <summary>
        /// Holds the speed and freeze-time boxes. It does not grow with aux rows.
        /// </summary>
        private GroupBox GroupBox1;
        private Label SpeedSearchLabel;
        private Label MaxValidPointSpeedLabel;
        /// <summary>
        /// Holds the axis rows, the aux rows and the throttle row. SetAxisCount makes it taller by
        /// 22 pixels per aux row.
        /// </summary>
        private GroupBox groupBox;
        /// <summary>
        /// Set as the parent form's AcceptButton, so Enter triggers OnOk.
        /// </summary>
        private Button OkButton;
        private Button CancelButton;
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
        /// Saved under the Speed key and checked with the editor form's speed range.
        /// </summary>
        private TextBox MaxSpeedTextBox;
        /// <summary>
        /// Saved under the DisconnectTime key and checked in the 0..20 range.
        /// </summary>
        private TextBox FreezeTimeTextBox;
        private TextBox SpeedSearchTextBox;
        private TextBox MaxValidPointSpeedTextBox;
        private CheckBox Axis2InvertCheckBox;
        private CheckBox Axis1InvertCheckBox;
        private CheckBox Axis0InvertCheckBox;
        private CheckBox Axis3InvertCheckBox;
        /// <summary>
        /// Saved under MinThrottleDeadband, while ThrottleDBMaxTextBox goes to MaxThrottleDeadband.
        /// </summary>
        private TextBox ThrottleDBMinTextBox;
        private TextBox ThrottleDBMaxTextBox;
        /// <summary>
        /// Saved under MinThrottle, while MaxThrottleTextBox goes to MaxThrottle. Both are checked
        /// together by OnThrottleValidate.
        /// </summary>
        private TextBox MinThrottleTextBox;
        private TextBox MaxThrottleTextBox;
        /// <summary>
        /// DB+ of slot 0, written under the DeadbandPos key of whichever machine axis slot 0 holds.
        /// </summary>
        private TextBox Axis0DBPosTextBox;
        private TextBox Axis3DBPosTextBox;
        private TextBox Axis2DBPosTextBox;
        private TextBox Axis1DBPosTextBox;
        /// <summary>
        /// DB- of slot 0, written under that axis's DeadbandNeg key.
        /// </summary>
        private TextBox Axis0DBNegTextBox;
        private TextBox Axis3DBNegTextBox;
        private TextBox Axis2DBNegTextBox;
        private TextBox Axis1DBNegTextBox;
        /// <summary>
        /// Saved as ThrottleMotion with the text "True" or "False".
        /// </summary>
        private CheckBox ThrottleUseForCNCCheckBox;
        /// <summary>
        /// Error icons come from the validators and from ValidateAxisChannels. The row combo
        /// handlers clear them.
        /// </summary>
        private ErrorProvider MSNonUCProvider;
        private Label ThrottleInvertLabel;
        private Label DBMaxLabel;
        private Label DBMinLabel;
        /// <summary>
        /// Written to the Invert key of the axis chosen as throttle, after the per-slot writes.
        /// </summary>
        private CheckBox ThrottleInvertCheckBox;
        private Button PropertiesButton;
        /// <summary>
        /// Item 0 is None, and items 1..6 pick the throttle's machine axis. OnThrottleChanged
        /// updates m_nChannelTypes from it.
        /// </summary>
        private ComboBox ThrottleComboBox;
        private ComboBox Axis3ComboBox;
        private ComboBox Axis2ComboBox;
        private ComboBox Axis1ComboBox;
        /// <summary>
        /// Fixed-row combo boxes for slots 0..3, each wired to its own OnIndexNChanged handler.
        /// </summary>
        private ComboBox Axis0ComboBox;

    }
}
