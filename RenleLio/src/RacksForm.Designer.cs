namespace RenleLio
{
    partial class RacksForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CurrentRacksLabel = new System.Windows.Forms.Label();
            this.AddButton = new System.Windows.Forms.Button();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.AddRackErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.RacksListBox = new System.Windows.Forms.ListBox();
            this.ListBoxContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RackNameLabel = new System.Windows.Forms.Label();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.PHCAAngleLabel = new System.Windows.Forms.Label();
            this.PHCAAngleComboBox = new System.Windows.Forms.ComboBox();
            this.PHCBAngleLabel = new System.Windows.Forms.Label();
            this.PHCBAngleComboBox = new System.Windows.Forms.ComboBox();
            this.CoordSysGroupBox = new System.Windows.Forms.GroupBox();
            this.PhiTextBox = new System.Windows.Forms.TextBox();
            this.PsiTextBox = new System.Windows.Forms.TextBox();
            this.ThetaTextBox = new System.Windows.Forms.TextBox();
            this.PhiLabel = new System.Windows.Forms.Label();
            this.PsiLabel = new System.Windows.Forms.Label();
            this.ThetaLabel = new System.Windows.Forms.Label();
            this.ZOffsetTextBox = new System.Windows.Forms.TextBox();
            this.YOffsetTextBox = new System.Windows.Forms.TextBox();
            this.XOffsetTextBox = new System.Windows.Forms.TextBox();
            this.ZOffsetLabel = new System.Windows.Forms.Label();
            this.YOffsetLabel = new System.Windows.Forms.Label();
            this.XOffsetLabel = new System.Windows.Forms.Label();
            this.RackTypeLabel = new System.Windows.Forms.Label();
            this.FormOkButton = new System.Windows.Forms.Button();
            this.RackTypeComboBox = new System.Windows.Forms.ComboBox();
            this.FormCancelButton = new System.Windows.Forms.Button();
            this.PHCGroupBox = new System.Windows.Forms.GroupBox();
            this.Port1ComboBox = new RackPortComboBox();
            this.Port1Label = new RackPortLabel();
            this.Port1PortTypeComboBox = new System.Windows.Forms.ComboBox();
            this.Port1PortTypeLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.AddRackErrorProvider)).BeginInit();
            this.ListBoxContextMenuStrip.SuspendLayout();
            this.CoordSysGroupBox.SuspendLayout();
            this.PHCGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CurrentRacksLabel
            // 
            this.CurrentRacksLabel.AutoSize = true;
            this.CurrentRacksLabel.Location = new System.Drawing.Point(18, 22);
            this.CurrentRacksLabel.Name = "CurrentRacksLabel";
            this.CurrentRacksLabel.Size = new System.Drawing.Size(75, 13);
            this.CurrentRacksLabel.TabIndex = 0;
            this.CurrentRacksLabel.Text = "Current Racks";
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(18, 346);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(75, 23);
            this.AddButton.TabIndex = 2;
            this.AddButton.Text = "Add";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.OnAddButton);
            // 
            // RemoveButton
            // 
            this.RemoveButton.Location = new System.Drawing.Point(222, 346);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(75, 23);
            this.RemoveButton.TabIndex = 4;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.OnRemoveButton);
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(120, 346);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(75, 23);
            this.EditButton.TabIndex = 3;
            this.EditButton.Text = "Edit";
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.OnRackEdit);
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(614, 346);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 5;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OnOk);
            // 
            // AddRackErrorProvider
            // 
            this.AddRackErrorProvider.ContainerControl = this;
            // 
            // RacksListBox
            // 
            this.RacksListBox.BackColor = System.Drawing.SystemColors.Window;
            this.RacksListBox.ContextMenuStrip = this.ListBoxContextMenuStrip;
            this.RacksListBox.FormattingEnabled = true;
            this.RacksListBox.Location = new System.Drawing.Point(21, 39);
            this.RacksListBox.Name = "RacksListBox";
            this.RacksListBox.Size = new System.Drawing.Size(120, 17);
            this.RacksListBox.TabIndex = 1;
            this.RacksListBox.SelectedIndexChanged += new System.EventHandler(this.OnRacksChanged);
            // 
            // ListBoxContextMenuStrip
            // 
            this.ListBoxContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.editToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.ListBoxContextMenuStrip.Name = "ListBoxContextMenuStrip";
            this.ListBoxContextMenuStrip.Size = new System.Drawing.Size(118, 70);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.addToolStripMenuItem.Text = "Add";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.OnAddContextClicked);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.OnEditConextClicked);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.OnRemoveContextClick);
            // 
            // RackNameLabel
            // 
            this.RackNameLabel.AutoSize = true;
            this.RackNameLabel.Location = new System.Drawing.Point(160, 43);
            this.RackNameLabel.Name = "RackNameLabel";
            this.RackNameLabel.Size = new System.Drawing.Size(64, 13);
            this.RackNameLabel.TabIndex = 3;
            this.RackNameLabel.Text = "Rack Name";
            // 
            // NameTextBox
            // 
            this.NameTextBox.CausesValidation = false;
            this.NameTextBox.Location = new System.Drawing.Point(230, 40);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(123, 20);
            this.NameTextBox.TabIndex = 6;
            // 
            // PHCAAngleLabel
            // 
            this.PHCAAngleLabel.AutoSize = true;
            this.PHCAAngleLabel.Location = new System.Drawing.Point(15, 23);
            this.PHCAAngleLabel.Name = "PHCAAngleLabel";
            this.PHCAAngleLabel.Size = new System.Drawing.Size(44, 13);
            this.PHCAAngleLabel.TabIndex = 5;
            this.PHCAAngleLabel.Text = "A Angle";
            // 
            // PHCAAngleComboBox
            // 
            this.PHCAAngleComboBox.CausesValidation = false;
            this.PHCAAngleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PHCAAngleComboBox.FormattingEnabled = true;
            this.PHCAAngleComboBox.Location = new System.Drawing.Point(117, 20);
            this.PHCAAngleComboBox.Name = "PHCAAngleComboBox";
            this.PHCAAngleComboBox.Size = new System.Drawing.Size(61, 21);
            this.PHCAAngleComboBox.TabIndex = 20;
            // 
            // PHCBAngleLabel
            // 
            this.PHCBAngleLabel.AutoSize = true;
            this.PHCBAngleLabel.Location = new System.Drawing.Point(15, 52);
            this.PHCBAngleLabel.Name = "PHCBAngleLabel";
            this.PHCBAngleLabel.Size = new System.Drawing.Size(44, 13);
            this.PHCBAngleLabel.TabIndex = 7;
            this.PHCBAngleLabel.Text = "B Angle";
            // 
            // PHCBAngleComboBox
            // 
            this.PHCBAngleComboBox.CausesValidation = false;
            this.PHCBAngleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PHCBAngleComboBox.FormattingEnabled = true;
            this.PHCBAngleComboBox.Location = new System.Drawing.Point(117, 49);
            this.PHCBAngleComboBox.Name = "PHCBAngleComboBox";
            this.PHCBAngleComboBox.Size = new System.Drawing.Size(61, 21);
            this.PHCBAngleComboBox.TabIndex = 21;
            // 
            // CoordSysGroupBox
            // 
            this.CoordSysGroupBox.Controls.Add(this.PhiTextBox);
            this.CoordSysGroupBox.Controls.Add(this.PsiTextBox);
            this.CoordSysGroupBox.Controls.Add(this.ThetaTextBox);
            this.CoordSysGroupBox.Controls.Add(this.PhiLabel);
            this.CoordSysGroupBox.Controls.Add(this.PsiLabel);
            this.CoordSysGroupBox.Controls.Add(this.ThetaLabel);
            this.CoordSysGroupBox.Controls.Add(this.ZOffsetTextBox);
            this.CoordSysGroupBox.Controls.Add(this.YOffsetTextBox);
            this.CoordSysGroupBox.Controls.Add(this.XOffsetTextBox);
            this.CoordSysGroupBox.Controls.Add(this.ZOffsetLabel);
            this.CoordSysGroupBox.Controls.Add(this.YOffsetLabel);
            this.CoordSysGroupBox.Controls.Add(this.XOffsetLabel);
            this.CoordSysGroupBox.Location = new System.Drawing.Point(163, 206);
            this.CoordSysGroupBox.Name = "CoordSysGroupBox";
            this.CoordSysGroupBox.Size = new System.Drawing.Size(316, 125);
            this.CoordSysGroupBox.TabIndex = 20;
            this.CoordSysGroupBox.TabStop = false;
            this.CoordSysGroupBox.Text = "Orientation Coordinate System";
            // 
            // PhiTextBox
            // 
            this.PhiTextBox.CausesValidation = false;
            this.PhiTextBox.Location = new System.Drawing.Point(213, 85);
            this.PhiTextBox.Name = "PhiTextBox";
            this.PhiTextBox.Size = new System.Drawing.Size(84, 20);
            this.PhiTextBox.TabIndex = 19;
            // 
            // PsiTextBox
            // 
            this.PsiTextBox.CausesValidation = false;
            this.PsiTextBox.Location = new System.Drawing.Point(213, 54);
            this.PsiTextBox.Name = "PsiTextBox";
            this.PsiTextBox.Size = new System.Drawing.Size(84, 20);
            this.PsiTextBox.TabIndex = 17;
            // 
            // ThetaTextBox
            // 
            this.ThetaTextBox.CausesValidation = false;
            this.ThetaTextBox.Location = new System.Drawing.Point(213, 25);
            this.ThetaTextBox.Name = "ThetaTextBox";
            this.ThetaTextBox.Size = new System.Drawing.Size(84, 20);
            this.ThetaTextBox.TabIndex = 15;
            // 
            // PhiLabel
            // 
            this.PhiLabel.AutoSize = true;
            this.PhiLabel.Location = new System.Drawing.Point(172, 88);
            this.PhiLabel.Name = "PhiLabel";
            this.PhiLabel.Size = new System.Drawing.Size(20, 13);
            this.PhiLabel.TabIndex = 9;
            this.PhiLabel.Text = "Rz";
            // 
            // PsiLabel
            // 
            this.PsiLabel.AutoSize = true;
            this.PsiLabel.Location = new System.Drawing.Point(172, 57);
            this.PsiLabel.Name = "PsiLabel";
            this.PsiLabel.Size = new System.Drawing.Size(20, 13);
            this.PsiLabel.TabIndex = 8;
            this.PsiLabel.Text = "Ry";
            // 
            // ThetaLabel
            // 
            this.ThetaLabel.AutoSize = true;
            this.ThetaLabel.Location = new System.Drawing.Point(172, 28);
            this.ThetaLabel.Name = "ThetaLabel";
            this.ThetaLabel.Size = new System.Drawing.Size(20, 13);
            this.ThetaLabel.TabIndex = 7;
            this.ThetaLabel.Text = "Rx";
            // 
            // ZOffsetTextBox
            // 
            this.ZOffsetTextBox.CausesValidation = false;
            this.ZOffsetTextBox.Location = new System.Drawing.Point(66, 85);
            this.ZOffsetTextBox.Name = "ZOffsetTextBox";
            this.ZOffsetTextBox.Size = new System.Drawing.Size(84, 20);
            this.ZOffsetTextBox.TabIndex = 18;
            // 
            // YOffsetTextBox
            // 
            this.YOffsetTextBox.CausesValidation = false;
            this.YOffsetTextBox.Location = new System.Drawing.Point(66, 54);
            this.YOffsetTextBox.Name = "YOffsetTextBox";
            this.YOffsetTextBox.Size = new System.Drawing.Size(84, 20);
            this.YOffsetTextBox.TabIndex = 16;
            // 
            // XOffsetTextBox
            // 
            this.XOffsetTextBox.CausesValidation = false;
            this.XOffsetTextBox.Location = new System.Drawing.Point(66, 25);
            this.XOffsetTextBox.Name = "XOffsetTextBox";
            this.XOffsetTextBox.Size = new System.Drawing.Size(84, 20);
            this.XOffsetTextBox.TabIndex = 14;
            // 
            // ZOffsetLabel
            // 
            this.ZOffsetLabel.AutoSize = true;
            this.ZOffsetLabel.Location = new System.Drawing.Point(6, 88);
            this.ZOffsetLabel.Name = "ZOffsetLabel";
            this.ZOffsetLabel.Size = new System.Drawing.Size(45, 13);
            this.ZOffsetLabel.TabIndex = 2;
            this.ZOffsetLabel.Text = "Z Offset";
            // 
            // YOffsetLabel
            // 
            this.YOffsetLabel.AutoSize = true;
            this.YOffsetLabel.Location = new System.Drawing.Point(6, 57);
            this.YOffsetLabel.Name = "YOffsetLabel";
            this.YOffsetLabel.Size = new System.Drawing.Size(45, 13);
            this.YOffsetLabel.TabIndex = 1;
            this.YOffsetLabel.Text = "Y Offset";
            // 
            // XOffsetLabel
            // 
            this.XOffsetLabel.AutoSize = true;
            this.XOffsetLabel.Location = new System.Drawing.Point(6, 28);
            this.XOffsetLabel.Name = "XOffsetLabel";
            this.XOffsetLabel.Size = new System.Drawing.Size(45, 13);
            this.XOffsetLabel.TabIndex = 0;
            this.XOffsetLabel.Text = "X Offset";
            // 
            // RackTypeLabel
            // 
            this.RackTypeLabel.AutoSize = true;
            this.RackTypeLabel.Location = new System.Drawing.Point(378, 43);
            this.RackTypeLabel.Name = "RackTypeLabel";
            this.RackTypeLabel.Size = new System.Drawing.Size(56, 13);
            this.RackTypeLabel.TabIndex = 7;
            this.RackTypeLabel.Text = "Rack type";
            // 
            // FormOkButton
            // 
            this.FormOkButton.Location = new System.Drawing.Point(515, 312);
            this.FormOkButton.Name = "FormOkButton";
            this.FormOkButton.Size = new System.Drawing.Size(75, 23);
            this.FormOkButton.TabIndex = 22;
            this.FormOkButton.Text = "Accept";
            this.FormOkButton.UseVisualStyleBackColor = true;
            this.FormOkButton.Click += new System.EventHandler(this.OnFormOk);
            // 
            // RackTypeComboBox
            // 
            this.RackTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RackTypeComboBox.FormattingEnabled = true;
            this.RackTypeComboBox.Location = new System.Drawing.Point(454, 39);
            this.RackTypeComboBox.Name = "RackTypeComboBox";
            this.RackTypeComboBox.Size = new System.Drawing.Size(121, 21);
            this.RackTypeComboBox.TabIndex = 7;
            this.RackTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnRackTypeChanged);
            // 
            // FormCancelButton
            // 
            this.FormCancelButton.CausesValidation = false;
            this.FormCancelButton.Location = new System.Drawing.Point(614, 312);
            this.FormCancelButton.Name = "FormCancelButton";
            this.FormCancelButton.Size = new System.Drawing.Size(75, 23);
            this.FormCancelButton.TabIndex = 23;
            this.FormCancelButton.Text = "Abandon";
            this.FormCancelButton.UseVisualStyleBackColor = true;
            this.FormCancelButton.Click += new System.EventHandler(this.OnFormCancel);
            // 
            // PHCGroupBox
            // 
            this.PHCGroupBox.Controls.Add(this.PHCAAngleLabel);
            this.PHCGroupBox.Controls.Add(this.PHCAAngleComboBox);
            this.PHCGroupBox.Controls.Add(this.PHCBAngleLabel);
            this.PHCGroupBox.Controls.Add(this.PHCBAngleComboBox);
            this.PHCGroupBox.Location = new System.Drawing.Point(497, 211);
            this.PHCGroupBox.Name = "PHCGroupBox";
            this.PHCGroupBox.Size = new System.Drawing.Size(200, 91);
            this.PHCGroupBox.TabIndex = 21;
            this.PHCGroupBox.TabStop = false;
            this.PHCGroupBox.Text = "Probe Head Controller";
            // 
            // Port1ComboBox
            // 
            this.Port1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Port1ComboBox.FormattingEnabled = true;
            this.Port1ComboBox.Location = new System.Drawing.Point(230, 75);
            this.Port1ComboBox.Name = "Port1ComboBox";
            this.Port1ComboBox.Size = new System.Drawing.Size(121, 21);
            this.Port1ComboBox.TabIndex = 8;
            // 
            // Port1Label
            // 
            this.Port1Label.AutoSize = true;
            this.Port1Label.Location = new System.Drawing.Point(161, 78);
            this.Port1Label.Name = "Port1Label";
            this.Port1Label.Size = new System.Drawing.Size(35, 13);
            this.Port1Label.TabIndex = 21;
            this.Port1Label.Text = "Port 1";
            // 
            // Port1PortTypeComboBox
            // 
            this.Port1PortTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Port1PortTypeComboBox.FormattingEnabled = true;
            this.Port1PortTypeComboBox.Location = new System.Drawing.Point(230, 107);
            this.Port1PortTypeComboBox.Name = "Port1PortTypeComboBox";
            this.Port1PortTypeComboBox.Size = new System.Drawing.Size(121, 21);
            this.Port1PortTypeComboBox.TabIndex = 24;
            // 
            // Port1PortTypeLabel
            // 
            this.Port1PortTypeLabel.AutoSize = true;
            this.Port1PortTypeLabel.Location = new System.Drawing.Point(161, 110);
            this.Port1PortTypeLabel.Name = "Port1PortTypeLabel";
            this.Port1PortTypeLabel.Size = new System.Drawing.Size(53, 13);
            this.Port1PortTypeLabel.TabIndex = 25;
            this.Port1PortTypeLabel.Text = "Port Type";
            // 
            // RacksForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Port1PortTypeLabel);
            this.Controls.Add(this.Port1PortTypeComboBox);
            this.Controls.Add(this.PHCGroupBox);
            this.Controls.Add(this.Port1ComboBox);
            this.Controls.Add(this.Port1Label);
            this.Controls.Add(this.FormCancelButton);
            this.Controls.Add(this.FormOkButton);
            this.Controls.Add(this.RacksListBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.RackTypeComboBox);
            this.Controls.Add(this.CoordSysGroupBox);
            this.Controls.Add(this.EditButton);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.RackTypeLabel);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.CurrentRacksLabel);
            this.Controls.Add(this.RackNameLabel);
            this.Controls.Add(this.NameTextBox);
            this.Name = "RacksForm";
            this.Size = new System.Drawing.Size(709, 381);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.AddRackErrorProvider)).EndInit();
            this.ListBoxContextMenuStrip.ResumeLayout(false);
            this.CoordSysGroupBox.ResumeLayout(false);
            this.CoordSysGroupBox.PerformLayout();
            this.PHCGroupBox.ResumeLayout(false);
            this.PHCGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label CurrentRacksLabel;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button RemoveButton;
        private System.Windows.Forms.Button EditButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.ErrorProvider AddRackErrorProvider;
        private System.Windows.Forms.ListBox RacksListBox;
        private System.Windows.Forms.Button FormCancelButton;
        private System.Windows.Forms.Button FormOkButton;
        private System.Windows.Forms.ComboBox RackTypeComboBox;
        private System.Windows.Forms.ComboBox PHCBAngleComboBox;
        private System.Windows.Forms.GroupBox CoordSysGroupBox;
        private System.Windows.Forms.TextBox PhiTextBox;
        private System.Windows.Forms.TextBox PsiTextBox;
        private System.Windows.Forms.TextBox ThetaTextBox;
        private System.Windows.Forms.Label PhiLabel;
        private System.Windows.Forms.Label PsiLabel;
        private System.Windows.Forms.Label ThetaLabel;
        private System.Windows.Forms.TextBox ZOffsetTextBox;
        private System.Windows.Forms.TextBox YOffsetTextBox;
        private System.Windows.Forms.TextBox XOffsetTextBox;
        private System.Windows.Forms.Label ZOffsetLabel;
        private System.Windows.Forms.Label YOffsetLabel;
        private System.Windows.Forms.Label XOffsetLabel;
        private System.Windows.Forms.Label PHCBAngleLabel;
        private System.Windows.Forms.Label RackTypeLabel;
        private System.Windows.Forms.ComboBox PHCAAngleComboBox;
        private System.Windows.Forms.Label PHCAAngleLabel;
        private System.Windows.Forms.Label RackNameLabel;
        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.ContextMenuStrip ListBoxContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private RackPortComboBox Port1ComboBox;
        private RackPortLabel Port1Label;
        private System.Windows.Forms.GroupBox PHCGroupBox;
        private System.Windows.Forms.Label Port1PortTypeLabel;
        private System.Windows.Forms.ComboBox Port1PortTypeComboBox;

        public int m_nKeys = 0;
        private bool[] m_bUsed = null;
        private VelbetorRegEntryData.RegEntryData m_RegEntry;
        public VelbetorRegEntryData.RegEntryData[] m_RegEntries;

        public RenleLio m_VelbetorForm = null;

        private int m_nNoneIndex = 0;
        private int m_nTotalPorts = 0;

        public enum ConnectionType
        {
            ctFixed,
            ctStylus,
            ctAJN,
            ctTP20,
            ctTP200,
            ctSM25,
            ctSH25,
            ctM2,
            ctM3,
            ctM4,
            ctM8,
            MAX_CONNECTION_TYPES
        }

        public static readonly string[] ConnectionTypeString =
        {
            "FIXED",
            "STYLUS",
            "AJN",
            "TP20",
            "TP200",
            "SM25",
            "SH25",
            "M2",
            "M3",
            "M4",
            "M8",
            ""
        };

        public static readonly bool[] ConnectionValidInRack =
        {
            false,
            false,
            true,
            true,
            true,
            true,
            true,
            false,
            false,
            false,
            false,
            false
        };

        private enum RackType
        {
            rtACR3,
            rtMCR20,
            rtSCR200,
            rtFCR25_3,
            rtFCR25_6,
            CUSTOM_RACK_TYPE
        }

        private enum nCmd
        {
            Status,
            New,
            Edit
        }

        public const string RackMaskString = @"Racks";

        private string m_Name;
        private double m_dAAngle;
        private double m_dBAngle;
        nCmd m_nCommand;
        private int m_nProcessingRegEntryIndex;
        private int[] m_nRackComboBoxIndex = null;

        RackPortComboBox[] PortBoxes = null;
        RackPortLabel[] PortLabels = null;
        RackPortTypeComboBox[] PortTypeBoxes = null;
        RackPortTypeLabel[] PortTypeLabels = null;
        int m_nPortsDisplayed = 0;

        string m_StartName;
        int m_StartType;
        string[] m_PortContents;

        int m_nRackPortCount = 0;
        string m_RackName;

        System.Windows.Forms.Form m_ParentForm = null;

        private VelbetorRegEntryData.RegEntryData m_RegData;
        private int m_CurrentRackType;
        private int m_CurrentRackIndex;
    }

}
