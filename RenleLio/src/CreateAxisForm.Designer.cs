using System;
using System.ComponentModel;
using System.Windows.Forms;
using VelbetorRegEntryData;

namespace RenleLio
{
    public class CreateAxisForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Button OkButton;
        private Button CaCancelButton;
        private Label NameLabel;
        private TextBox NameTextBox;
        private Label ChannelLabel;
        private ErrorProvider CreateAxisErrorProvider;
        private Label PitchLabel;
        private Label CountLabel;
        private Label MaxMVoltLabel;
        private Label MaxVelocityLabel;
        private TextBox ChannelTextBox;
        private TextBox PitchTextBox;
        private TextBox MaxVelocityTextBox;
        private TextBox CountTextBox;
        private TextBox MaxmVoltTextBox;
        RegEntryData m_RegEntry;
        RenleLio m_VelbetorForm;
        RegEntryData[] m_Fields;
        string[] m_AxisNameChars;
        string m_ValidInput;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateAxisForm));
            this.OkButton = new System.Windows.Forms.Button();
            this.CaCancelButton = new System.Windows.Forms.Button();
            this.NameLabel = new System.Windows.Forms.Label();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.ChannelLabel = new System.Windows.Forms.Label();
            this.CreateAxisErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.PitchLabel = new System.Windows.Forms.Label();
            this.CountLabel = new System.Windows.Forms.Label();
            this.MaxMVoltLabel = new System.Windows.Forms.Label();
            this.MaxVelocityLabel = new System.Windows.Forms.Label();
            this.ChannelTextBox = new System.Windows.Forms.TextBox();
            this.PitchTextBox = new System.Windows.Forms.TextBox();
            this.MaxVelocityTextBox = new System.Windows.Forms.TextBox();
            this.CountTextBox = new System.Windows.Forms.TextBox();
            this.MaxmVoltTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.CreateAxisErrorProvider)).BeginInit();
            this.SuspendLayout();
            //
            // OkButton
            //
            this.OkButton.Location = new System.Drawing.Point(148, 203);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 7;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OnOkButton);
            //
            // CaCancelButton
            //
            this.CaCancelButton.CausesValidation = false;
            this.CaCancelButton.Location = new System.Drawing.Point(265, 203);
            this.CaCancelButton.Name = "CaCancelButton";
            this.CaCancelButton.Size = new System.Drawing.Size(75, 23);
            this.CaCancelButton.TabIndex = 8;
            this.CaCancelButton.Text = "Cancel";
            this.CaCancelButton.UseVisualStyleBackColor = true;
            this.CaCancelButton.Click += new System.EventHandler(this.OnCancelButton);
            //
            // NameLabel
            //
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new System.Drawing.Point(22, 36);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(35, 13);
            this.NameLabel.TabIndex = 2;
            this.NameLabel.Text = "Name";
            //
            // NameTextBox
            //
            this.NameTextBox.Location = new System.Drawing.Point(73, 33);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(33, 20);
            this.NameTextBox.TabIndex = 1;
            this.NameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnNameValidating);
            //
            // ChannelLabel
            //
            this.ChannelLabel.AutoSize = true;
            this.ChannelLabel.Location = new System.Drawing.Point(177, 36);
            this.ChannelLabel.Name = "ChannelLabel";
            this.ChannelLabel.Size = new System.Drawing.Size(46, 13);
            this.ChannelLabel.TabIndex = 4;
            this.ChannelLabel.Text = "Channel";
            //
            // CreateAxisErrorProvider
            //
            this.CreateAxisErrorProvider.ContainerControl = this;
            //
            // PitchLabel
            //
            this.PitchLabel.AutoSize = true;
            this.PitchLabel.Location = new System.Drawing.Point(22, 91);
            this.PitchLabel.Name = "PitchLabel";
            this.PitchLabel.Size = new System.Drawing.Size(31, 13);
            this.PitchLabel.TabIndex = 6;
            this.PitchLabel.Text = "Pitch";
            //
            // CountLabel
            //
            this.CountLabel.AutoSize = true;
            this.CountLabel.Location = new System.Drawing.Point(22, 147);
            this.CountLabel.Name = "CountLabel";
            this.CountLabel.Size = new System.Drawing.Size(35, 13);
            this.CountLabel.TabIndex = 9;
            this.CountLabel.Text = "Count";
            //
            // MaxMVoltLabel
            //
            this.MaxMVoltLabel.AutoSize = true;
            this.MaxMVoltLabel.Location = new System.Drawing.Point(177, 147);
            this.MaxMVoltLabel.Name = "MaxMVoltLabel";
            this.MaxMVoltLabel.Size = new System.Drawing.Size(56, 13);
            this.MaxMVoltLabel.TabIndex = 10;
            this.MaxMVoltLabel.Text = "Max mVolt";
            //
            // MaxVelocityLabel
            //
            this.MaxVelocityLabel.AutoSize = true;
            this.MaxVelocityLabel.Location = new System.Drawing.Point(177, 91);
            this.MaxVelocityLabel.Name = "MaxVelocityLabel";
            this.MaxVelocityLabel.Size = new System.Drawing.Size(67, 13);
            this.MaxVelocityLabel.TabIndex = 12;
            this.MaxVelocityLabel.Text = "Max Velocity";
            //
            // ChannelTextBox
            //
            this.ChannelTextBox.Location = new System.Drawing.Point(252, 33);
            this.ChannelTextBox.Name = "ChannelTextBox";
            this.ChannelTextBox.Size = new System.Drawing.Size(46, 20);
            this.ChannelTextBox.TabIndex = 2;
            this.ChannelTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnChannelValidating);
            //
            // PitchTextBox
            //
            this.PitchTextBox.Location = new System.Drawing.Point(73, 89);
            this.PitchTextBox.Name = "PitchTextBox";
            this.PitchTextBox.Size = new System.Drawing.Size(88, 20);
            this.PitchTextBox.TabIndex = 3;
            this.PitchTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnPitchValidate);
            //
            // MaxVelocityTextBox
            //
            this.MaxVelocityTextBox.Location = new System.Drawing.Point(252, 88);
            this.MaxVelocityTextBox.Name = "MaxVelocityTextBox";
            this.MaxVelocityTextBox.Size = new System.Drawing.Size(88, 20);
            this.MaxVelocityTextBox.TabIndex = 4;
            this.MaxVelocityTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnMaxVelocityValidating);
            //
            // CountTextBox
            //
            this.CountTextBox.Location = new System.Drawing.Point(73, 144);
            this.CountTextBox.Name = "CountTextBox";
            this.CountTextBox.Size = new System.Drawing.Size(88, 20);
            this.CountTextBox.TabIndex = 5;
            this.CountTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnCountValidate);
            //
            // MaxmVoltTextBox
            //
            this.MaxmVoltTextBox.Location = new System.Drawing.Point(252, 144);
            this.MaxmVoltTextBox.Name = "MaxmVoltTextBox";
            this.MaxmVoltTextBox.Size = new System.Drawing.Size(88, 20);
            this.MaxmVoltTextBox.TabIndex = 6;
            this.MaxmVoltTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnMaxmVoltValidating);
            //
            // CreateAxisForm
            //
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 250);
            this.Controls.Add(this.MaxmVoltTextBox);
            this.Controls.Add(this.CountTextBox);
            this.Controls.Add(this.MaxVelocityTextBox);
            this.Controls.Add(this.PitchTextBox);
            this.Controls.Add(this.ChannelTextBox);
            this.Controls.Add(this.MaxVelocityLabel);
            this.Controls.Add(this.MaxMVoltLabel);
            this.Controls.Add(this.CountLabel);
            this.Controls.Add(this.PitchLabel);
            this.Controls.Add(this.ChannelLabel);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.CaCancelButton);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CreateAxisForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CreateAxisForm";
            ((System.ComponentModel.ISupportInitialize)(this.CreateAxisErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public CreateAxisForm(RegEntryData RegEntry, RenleLio VelbetorForm, int nIndex)
        {
            InitializeComponent();
            Icon = global::RenleLio.Properties.Resources.RenleLioIcon;
            m_RegEntry = RegEntry;
            m_VelbetorForm = VelbetorForm;
            m_Fields = new RegEntryData[8];
            m_AxisNameChars = new string[16];
            this.Text = RegEntry.KeyTitle;
            OkButton.Text = m_VelbetorForm.GetPrompt("ID_OK", "Ok");
            CaCancelButton.Text = m_VelbetorForm.GetPrompt("ID_CANCEL", "Cancel");
            for (int i = 0; i < 8; ++i)
            {
                m_Fields[i] = null;
            }
            m_AxisNameChars[0] = "x";
            m_AxisNameChars[1] = "y";
            m_AxisNameChars[2] = "z";
            m_AxisNameChars[3] = "s";
            m_AxisNameChars[4] = "t";
            m_AxisNameChars[5] = "u";
            m_AxisNameChars[6] = "v";
            m_AxisNameChars[7] = "w";
            m_AxisNameChars[8] = "a";
            m_AxisNameChars[9] = "b";
            m_AxisNameChars[10] = "c";
            m_AxisNameChars[11] = "d";
            m_AxisNameChars[12] = "e";
            m_AxisNameChars[13] = "f";
            m_AxisNameChars[14] = "g";
            m_AxisNameChars[15] = "h";

            m_Fields[0] = new RegEntryData();
            m_Fields[0].RegKey = "NAME";
            m_Fields[0].VelbetorId = (int)RegEntryData.RegIdent.RS_AXIS;
            m_Fields[0].RegDataType = (int)RegEntryData.RegType.REG_SZ;
            m_Fields[0].KeyType = (int)RegEntryData.RegKeyType.AXIS_TAB;
            m_Fields[0].AxisTabIndex = nIndex;
            m_VelbetorForm.GetCurrentRegValue(m_Fields[0], nIndex);

            m_Fields[1] = new RegEntryData();
            m_Fields[1].RegKey = "CHANNEL";
            m_Fields[1].VelbetorId = (int)RegEntryData.RegIdent.RS_AXIS;
            m_Fields[1].RegDataType = (int)RegEntryData.RegType.REG_SZ;
            m_Fields[1].KeyType = (int)RegEntryData.RegKeyType.AXIS_TAB;
            m_Fields[1].AxisTabIndex = nIndex;
            m_Fields[1].MaxValue = "15";
            m_Fields[1].MinValue = "-1";
            m_Fields[1].NumDigits = 2;
            m_Fields[1].NumDecimals = 0;
            m_Fields[1].NumericDefault = "-1";
            m_VelbetorForm.GetCurrentRegValue(m_Fields[1], nIndex);

            m_Fields[2] = new RegEntryData();
            m_Fields[2].RegKey = "PITCH";
            m_Fields[2].VelbetorId = (int)RegEntryData.RegIdent.RS_AXIS;
            m_Fields[2].RegDataType = (int)RegEntryData.RegType.REG_SZ;
            m_Fields[2].KeyType = (int)RegEntryData.RegKeyType.AXIS_TAB;
            m_Fields[2].AxisTabIndex = nIndex;
            m_Fields[2].MaxValue = "10000.0";
            m_Fields[2].MinValue = "0.0";
            m_Fields[2].NumDigits = 2;
            m_Fields[2].NumDecimals = 1;
            m_Fields[2].NumericDefault = "1.0";
            m_VelbetorForm.GetCurrentRegValue(m_Fields[2], nIndex);

            m_Fields[3] = new RegEntryData();
            m_Fields[3].RegKey = "COUNT";
            m_Fields[3].VelbetorId = (int)RegEntryData.RegIdent.RS_AXIS;
            m_Fields[3].RegDataType = (int)RegEntryData.RegType.REG_SZ;
            m_Fields[3].KeyType = (int)RegEntryData.RegKeyType.AXIS_TAB;
            m_Fields[3].AxisTabIndex = nIndex;
            m_Fields[3].MaxValue = "10000.0";
            m_Fields[3].MinValue = "0.0";
            m_Fields[3].NumDigits = 2;
            m_Fields[3].NumDecimals = 1;
            m_Fields[3].NumericDefault = "1000.0";
            m_VelbetorForm.GetCurrentRegValue(m_Fields[3], nIndex);

            m_Fields[4] = new RegEntryData();
            m_Fields[4].RegKey = "MAXVOLT";
            m_Fields[4].VelbetorId = (int)RegEntryData.RegIdent.RS_AXIS;
            m_Fields[4].RegDataType = (int)RegEntryData.RegType.REG_SZ;
            m_Fields[4].KeyType = (int)RegEntryData.RegKeyType.AXIS_TAB;
            m_Fields[4].AxisTabIndex = nIndex;
            m_Fields[4].MaxValue = "10000.0";
            m_Fields[4].MinValue = "-10000.0";
            m_Fields[4].NumDigits = 5;
            m_Fields[4].NumDecimals = 1;
            m_Fields[4].NumericDefault = "9000.0";
            m_VelbetorForm.GetCurrentRegValue(m_Fields[4], nIndex);

            m_Fields[5] = new RegEntryData();
            m_Fields[5].RegKey = "MAXSPEED";
            m_Fields[5].VelbetorId = (int)RegEntryData.RegIdent.RS_AXIS;
            m_Fields[5].RegDataType = (int)RegEntryData.RegType.REG_SZ;
            m_Fields[5].KeyType = (int)RegEntryData.RegKeyType.AXIS_TAB;
            m_Fields[5].AxisTabIndex = nIndex;
            m_Fields[5].MaxValue = "1000.0";
            m_Fields[5].MinValue = "-1000.0";
            m_Fields[5].NumDigits = 4;
            m_Fields[5].NumDecimals = 1;
            m_Fields[5].NumericDefault = "20.0";
            m_VelbetorForm.GetCurrentRegValue(m_Fields[5], nIndex);

            m_Fields[6] = new RegEntryData();
            m_Fields[6].RegKey = "POSNBAND";
            m_Fields[6].VelbetorId = (int)RegEntryData.RegIdent.RS_AXIS;
            m_Fields[6].RegDataType = (int)RegEntryData.RegType.REG_SZ;
            m_Fields[6].KeyType = (int)RegEntryData.RegKeyType.AXIS_FLOAT_VALUE;
            m_Fields[6].AxisTabIndex = nIndex;
            m_Fields[6].MaxValue = "10.0";
            m_Fields[6].MinValue = "0.0";
            m_Fields[6].NumDigits = 2;
            m_Fields[6].NumDecimals = 3;
            m_Fields[6].NumericDefault = "0.1";
            m_VelbetorForm.GetCurrentRegValue(m_Fields[6], nIndex);

            m_Fields[7] = new RegEntryData();
            m_Fields[7].RegKey = "POSNTIME";
            m_Fields[7].VelbetorId = (int)RegEntryData.RegIdent.RS_AXIS;
            m_Fields[7].RegDataType = (int)RegEntryData.RegType.REG_SZ;
            m_Fields[7].KeyType = (int)RegEntryData.RegKeyType.AXIS_FLOAT_VALUE;
            m_Fields[7].AxisTabIndex = nIndex;
            m_Fields[7].MaxValue = "10000.0";
            m_Fields[7].MinValue = "0.0";
            m_Fields[7].NumDigits = 5;
            m_Fields[7].NumDecimals = 1;
            m_Fields[7].NumericDefault = "5.0";
            m_VelbetorForm.GetCurrentRegValue(m_Fields[7], nIndex);

            for (int RegIndex = 0; RegIndex < 8; ++RegIndex)
            {
                RegEntryData FoundData = m_VelbetorForm.FindMatchingAxisString(m_Fields[RegIndex].RegKey);
                if (FoundData != null)
                {
                    if (FoundData.DefaultIndex != -1)
                    {
                        m_Fields[RegIndex].ValueInReg = FoundData.Data[FoundData.DefaultIndex];
                    }
                    else if (FoundData.NumericDefault != null && FoundData.NumericDefault != "")
                    {
                        m_Fields[RegIndex].MaxValue = FoundData.MaxValue;
                        m_Fields[RegIndex].MinValue = FoundData.MinValue;
                        m_Fields[RegIndex].NumDecimals = FoundData.NumDecimals;
                        m_Fields[RegIndex].NumDigits = FoundData.NumDigits;
                        m_Fields[RegIndex].ValueInReg = FoundData.NumericDefault;
                    }
                }
                else if (m_Fields[RegIndex].NumericDefault != null && m_Fields[RegIndex].NumericDefault != "")
                {
                    m_Fields[RegIndex].ValueInReg = m_Fields[RegIndex].NumericDefault;
                }
            }
            if (m_Fields[0].ValueInReg != "")
            {
                NameTextBox.Text = m_Fields[0].ValueInReg;
            }
            else
            {
                NameTextBox.Text = m_AxisNameChars[nIndex];
            }
            int nChannel;
            try
            {
                nChannel = int.Parse(m_Fields[1].ValueInReg);
            }
            catch (Exception)
            {
                nChannel = -1;
            }
            if (nChannel == -1)
            {
                nChannel = nIndex;
            }
            ChannelTextBox.Text = nChannel.ToString(m_VelbetorForm.IntFormatString(m_Fields[1], nChannel), System.Globalization.CultureInfo.CurrentCulture);
            double dPitch = 1.0;
            try
            {
                dPitch = double.Parse(m_Fields[2].ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }
            PitchTextBox.Text = dPitch.ToString(m_VelbetorForm.FloatFormatString(m_Fields[2], dPitch), System.Globalization.CultureInfo.CurrentCulture);
            double dCount = 1000.0;
            try
            {
                dCount = double.Parse(m_Fields[3].ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }
            CountTextBox.Text = dCount.ToString(m_VelbetorForm.FloatFormatString(m_Fields[3], dCount), System.Globalization.CultureInfo.CurrentCulture);

            double dMaxVolt = 9000.0;
            try
            {
                dMaxVolt = double.Parse(m_Fields[4].ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }
            MaxmVoltTextBox.Text = dMaxVolt.ToString(m_VelbetorForm.FloatFormatString(m_Fields[4], dMaxVolt), System.Globalization.CultureInfo.CurrentCulture);
            double dVelocity = 20.0;
            try
            {
                dVelocity = double.Parse(m_Fields[5].ValueInReg, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }
            MaxVelocityTextBox.Text = dVelocity.ToString(m_VelbetorForm.FloatFormatString(m_Fields[5], dVelocity), System.Globalization.CultureInfo.CurrentCulture);
            NameTextBox.MaxLength = 1;
            m_ValidInput = "abcdefghijklmonpqrstuvwxyzABCDEFGHIFJKLMNOPQRSTUVWXYZ";
        }

		private void OnOkButton(object sender, EventArgs e)
        {
            m_Fields[0].ValueInReg = NameTextBox.Text;
            int nChannel = int.Parse(ChannelTextBox.Text, System.Globalization.NumberStyles.AllowLeadingSign
                                     | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.CurrentCulture);
            m_Fields[1].ValueInReg = nChannel.ToString(System.Globalization.CultureInfo.InvariantCulture);

            double dPitch = double.Parse(PitchTextBox.Text, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent | System.Globalization.NumberStyles.AllowLeadingSign
                | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.CurrentCulture);
            m_Fields[2].ValueInReg = dPitch.ToString(System.Globalization.CultureInfo.InvariantCulture);

            double dCount = double.Parse(CountTextBox.Text, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent | System.Globalization.NumberStyles.AllowLeadingSign
                | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.CurrentCulture);
            m_Fields[3].ValueInReg = dCount.ToString(System.Globalization.CultureInfo.InvariantCulture);

            double dMaxVolt = double.Parse(MaxmVoltTextBox.Text, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent | System.Globalization.NumberStyles.AllowLeadingSign
                | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.CurrentCulture);
            m_Fields[4].ValueInReg = dMaxVolt.ToString(System.Globalization.CultureInfo.InvariantCulture);

            double dVelocity = double.Parse(MaxVelocityTextBox.Text, System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowExponent | System.Globalization.NumberStyles.AllowLeadingSign
                | System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.CurrentCulture);
            m_Fields[5].ValueInReg = dVelocity.ToString(System.Globalization.CultureInfo.InvariantCulture);

            for (int RegIndex = 0; RegIndex < 8; ++RegIndex)
            {
                m_Fields[RegIndex].Changed = true;
                m_VelbetorForm.UpdateEntry(m_Fields[RegIndex], m_Fields[RegIndex].AxisTabIndex);
            }
            DialogResult = DialogResult.OK;
        }

        private void OnCancelButton(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void OnNameValidating(object sender, CancelEventArgs e)
        {
            for (int nIndex = 0; nIndex < NameTextBox.Text.Length; ++nIndex)
            {
                bool isMatch = true;
                for (int nCheck = 0; nCheck < m_ValidInput.Length; ++nCheck)
                {
                    if (NameTextBox.Text[nIndex] == m_ValidInput[nCheck])
                    {
                        isMatch = false;
                        break;
                    }
                }
                if (isMatch)
                {
                    string sReport = m_VelbetorForm.GetPrompt("ID_CURRENT_VALUE", "Current Value") + " " +
                                     NameTextBox.Text + " " + m_VelbetorForm.GetPrompt("ID_INVALID_CHARACTER", "Contains Invalid Characters Valid  : ") + m_ValidInput;
                    CreateAxisErrorProvider.SetError(NameTextBox, sReport);
                    NameTextBox.SelectAll();
                    e.Cancel = true;
                    return;
                }
                else
                {
                    CreateAxisErrorProvider.SetError(NameTextBox, "");
                }
            }
        }

        private void OnPitchValidate(object sender, CancelEventArgs e)
        {
            int nType = m_Fields[2].KeyType;
            m_Fields[2].KeyType = (int)RegEntryData.RegKeyType.AXIS_FLOAT_VALUE;
            if (!m_VelbetorForm.NumericValidate((TextBox)sender, m_Fields[2], CreateAxisErrorProvider))
            {
                PitchTextBox.SelectAll();
                e.Cancel = true;
            }
            m_Fields[2].KeyType = nType;
        }

        private void OnCountValidate(object sender, CancelEventArgs e)
        {
            int nType = m_Fields[3].KeyType;
            m_Fields[3].KeyType = (int)RegEntryData.RegKeyType.AXIS_FLOAT_VALUE;
            if (!m_VelbetorForm.NumericValidate((TextBox)sender, m_Fields[3], CreateAxisErrorProvider))
            {
                CountTextBox.SelectAll();
                e.Cancel = true;
            }
            m_Fields[3].KeyType = nType;

        }

        private void OnMaxmVoltValidating(object sender, CancelEventArgs e)
        {
            int nType = m_Fields[4].KeyType;
            m_Fields[4].KeyType = (int)RegEntryData.RegKeyType.AXIS_FLOAT_VALUE;
            if (!m_VelbetorForm.NumericValidate((TextBox)sender, m_Fields[4], CreateAxisErrorProvider))
            {
                MaxmVoltTextBox.SelectAll();
                e.Cancel = true;
            }
            m_Fields[4].KeyType = nType;

        }

        private void OnMaxVelocityValidating(object sender, CancelEventArgs e)
        {
            int nType = m_Fields[5].KeyType;
            m_Fields[5].KeyType = (int)RegEntryData.RegKeyType.AXIS_FLOAT_VALUE;
            if (!m_VelbetorForm.NumericValidate((TextBox)sender, m_Fields[5], CreateAxisErrorProvider))
            {
                MaxVelocityTextBox.SelectAll();
                e.Cancel = true;
            }
            m_Fields[5].KeyType = nType;
        }

        private void OnChannelValidating(object sender, CancelEventArgs e)
        {
            int nType = m_Fields[1].KeyType;
            m_Fields[1].KeyType = (int)RegEntryData.RegKeyType.AXIS_VALUE;
            if (!m_VelbetorForm.NumericValidate((TextBox)sender, m_Fields[1], CreateAxisErrorProvider))
            {
                ChannelTextBox.SelectAll();
                e.Cancel = true;
            }
            m_Fields[1].KeyType = nType;
        }

    }
}
