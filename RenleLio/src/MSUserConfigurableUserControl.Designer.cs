namespace RenleLio
{
    partial class MSUserConfigurableUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            this.PropertiesButton = new System.Windows.Forms.Button();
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
            this.MSUserUCProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MSUserUCProvider)).BeginInit();
            this.SuspendLayout();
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
            this.groupBox.Controls.Add(this.PropertiesButton);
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
            this.groupBox.Location = new System.Drawing.Point(9, 15);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(555, 205);
            this.groupBox.TabIndex = 5;
            this.groupBox.TabStop = false;
            // 
            // Axis3DBNegTextBox
            // 
            this.Axis3DBNegTextBox.Location = new System.Drawing.Point(154, 102);
            this.Axis3DBNegTextBox.Name = "Axis3DBNegTextBox";
            this.Axis3DBNegTextBox.Size = new System.Drawing.Size(52, 20);
            this.Axis3DBNegTextBox.TabIndex = 14;
            this.Axis3DBNegTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis2DBNegTextBox
            // 
            this.Axis2DBNegTextBox.Location = new System.Drawing.Point(154, 80);
            this.Axis2DBNegTextBox.Name = "Axis2DBNegTextBox";
            this.Axis2DBNegTextBox.Size = new System.Drawing.Size(52, 20);
            this.Axis2DBNegTextBox.TabIndex = 10;
            this.Axis2DBNegTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis1DBNegTextBox
            // 
            this.Axis1DBNegTextBox.Location = new System.Drawing.Point(154, 58);
            this.Axis1DBNegTextBox.Name = "Axis1DBNegTextBox";
            this.Axis1DBNegTextBox.Size = new System.Drawing.Size(52, 20);
            this.Axis1DBNegTextBox.TabIndex = 6;
            this.Axis1DBNegTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis0DBNegTextBox
            // 
            this.Axis0DBNegTextBox.Location = new System.Drawing.Point(154, 35);
            this.Axis0DBNegTextBox.Name = "Axis0DBNegTextBox";
            this.Axis0DBNegTextBox.Size = new System.Drawing.Size(52, 20);
            this.Axis0DBNegTextBox.TabIndex = 2;
            this.Axis0DBNegTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis3DBPosTextBox
            // 
            this.Axis3DBPosTextBox.Location = new System.Drawing.Point(223, 102);
            this.Axis3DBPosTextBox.Name = "Axis3DBPosTextBox";
            this.Axis3DBPosTextBox.Size = new System.Drawing.Size(52, 20);
            this.Axis3DBPosTextBox.TabIndex = 15;
            this.Axis3DBPosTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis2DBPosTextBox
            // 
            this.Axis2DBPosTextBox.Location = new System.Drawing.Point(223, 80);
            this.Axis2DBPosTextBox.Name = "Axis2DBPosTextBox";
            this.Axis2DBPosTextBox.Size = new System.Drawing.Size(52, 20);
            this.Axis2DBPosTextBox.TabIndex = 11;
            this.Axis2DBPosTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis1DBPosTextBox
            // 
            this.Axis1DBPosTextBox.Location = new System.Drawing.Point(223, 58);
            this.Axis1DBPosTextBox.Name = "Axis1DBPosTextBox";
            this.Axis1DBPosTextBox.Size = new System.Drawing.Size(52, 20);
            this.Axis1DBPosTextBox.TabIndex = 7;
            this.Axis1DBPosTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // Axis0DBPosTextBox
            // 
            this.Axis0DBPosTextBox.Location = new System.Drawing.Point(223, 35);
            this.Axis0DBPosTextBox.Name = "Axis0DBPosTextBox";
            this.Axis0DBPosTextBox.Size = new System.Drawing.Size(52, 20);
            this.Axis0DBPosTextBox.TabIndex = 3;
            this.Axis0DBPosTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidateDeadband);
            // 
            // MaxThrottleTextBox
            // 
            this.MaxThrottleTextBox.Location = new System.Drawing.Point(423, 158);
            this.MaxThrottleTextBox.Name = "MaxThrottleTextBox";
            this.MaxThrottleTextBox.Size = new System.Drawing.Size(54, 20);
            this.MaxThrottleTextBox.TabIndex = 22;
            this.MaxThrottleTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnThrottleValidate);
            // 
            // MinThrottleTextBox
            // 
            this.MinThrottleTextBox.Location = new System.Drawing.Point(358, 159);
            this.MinThrottleTextBox.Name = "MinThrottleTextBox";
            this.MinThrottleTextBox.Size = new System.Drawing.Size(54, 20);
            this.MinThrottleTextBox.TabIndex = 21;
            this.MinThrottleTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnThrottleValidate);
            // 
            // ThrottleDBMaxTextBox
            // 
            this.ThrottleDBMaxTextBox.Location = new System.Drawing.Point(223, 159);
            this.ThrottleDBMaxTextBox.Name = "ThrottleDBMaxTextBox";
            this.ThrottleDBMaxTextBox.Size = new System.Drawing.Size(52, 20);
            this.ThrottleDBMaxTextBox.TabIndex = 19;
            this.ThrottleDBMaxTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnThrottleValidate);
            // 
            // ThrottleDBMinTextBox
            // 
            this.ThrottleDBMinTextBox.Location = new System.Drawing.Point(154, 158);
            this.ThrottleDBMinTextBox.Name = "ThrottleDBMinTextBox";
            this.ThrottleDBMinTextBox.Size = new System.Drawing.Size(56, 20);
            this.ThrottleDBMinTextBox.TabIndex = 18;
            this.ThrottleDBMinTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnThrottleValidate);
            // 
            // ThrottleComboBox
            // 
            this.ThrottleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ThrottleComboBox.FormattingEnabled = true;
            this.ThrottleComboBox.Location = new System.Drawing.Point(72, 159);
            this.ThrottleComboBox.Name = "ThrottleComboBox";
            this.ThrottleComboBox.Size = new System.Drawing.Size(72, 21);
            this.ThrottleComboBox.TabIndex = 17;
            this.ThrottleComboBox.SelectedIndexChanged += new System.EventHandler(this.OnThrottleChanged);
            // 
            // Axis3ComboBox
            // 
            this.Axis3ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis3ComboBox.FormattingEnabled = true;
            this.Axis3ComboBox.Location = new System.Drawing.Point(73, 102);
            this.Axis3ComboBox.Name = "Axis3ComboBox";
            this.Axis3ComboBox.Size = new System.Drawing.Size(71, 21);
            this.Axis3ComboBox.TabIndex = 13;
            this.Axis3ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnIndex3Changed);
            // 
            // Axis2ComboBox
            // 
            this.Axis2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis2ComboBox.FormattingEnabled = true;
            this.Axis2ComboBox.Location = new System.Drawing.Point(73, 80);
            this.Axis2ComboBox.Name = "Axis2ComboBox";
            this.Axis2ComboBox.Size = new System.Drawing.Size(71, 21);
            this.Axis2ComboBox.TabIndex = 9;
            this.Axis2ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnIndex2Changed);
            // 
            // Axis1ComboBox
            // 
            this.Axis1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis1ComboBox.FormattingEnabled = true;
            this.Axis1ComboBox.Location = new System.Drawing.Point(73, 58);
            this.Axis1ComboBox.Name = "Axis1ComboBox";
            this.Axis1ComboBox.Size = new System.Drawing.Size(71, 21);
            this.Axis1ComboBox.TabIndex = 5;
            this.Axis1ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnIndex1Changed);
            // 
            // Axis0ComboBox
            // 
            this.Axis0ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Axis0ComboBox.FormattingEnabled = true;
            this.Axis0ComboBox.Location = new System.Drawing.Point(72, 35);
            this.Axis0ComboBox.Name = "Axis0ComboBox";
            this.Axis0ComboBox.Size = new System.Drawing.Size(72, 21);
            this.Axis0ComboBox.TabIndex = 1;
            this.Axis0ComboBox.SelectedIndexChanged += new System.EventHandler(this.OnIndex0Changed);
            // 
            // PropertiesButton
            // 
            this.PropertiesButton.Location = new System.Drawing.Point(402, 52);
            this.PropertiesButton.Name = "PropertiesButton";
            this.PropertiesButton.Size = new System.Drawing.Size(75, 23);
            this.PropertiesButton.TabIndex = 24;
            this.PropertiesButton.Text = "Properties";
            this.PropertiesButton.UseVisualStyleBackColor = true;
            this.PropertiesButton.Click += new System.EventHandler(this.OnProperties);
            // 
            // ThrottleInvertCheckBox
            // 
            this.ThrottleInvertCheckBox.AutoSize = true;
            this.ThrottleInvertCheckBox.Location = new System.Drawing.Point(309, 161);
            this.ThrottleInvertCheckBox.Name = "ThrottleInvertCheckBox";
            this.ThrottleInvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.ThrottleInvertCheckBox.TabIndex = 20;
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
            this.DBMaxLabel.Location = new System.Drawing.Point(221, 137);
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
            this.ThrottleUseForCNCCheckBox.Location = new System.Drawing.Point(498, 161);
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
            this.Axis3InvertCheckBox.TabIndex = 16;
            this.Axis3InvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // Axis2InvertCheckBox
            // 
            this.Axis2InvertCheckBox.AutoSize = true;
            this.Axis2InvertCheckBox.Location = new System.Drawing.Point(293, 83);
            this.Axis2InvertCheckBox.Name = "Axis2InvertCheckBox";
            this.Axis2InvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.Axis2InvertCheckBox.TabIndex = 12;
            this.Axis2InvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // Axis1InvertCheckBox
            // 
            this.Axis1InvertCheckBox.AutoSize = true;
            this.Axis1InvertCheckBox.Location = new System.Drawing.Point(293, 61);
            this.Axis1InvertCheckBox.Name = "Axis1InvertCheckBox";
            this.Axis1InvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.Axis1InvertCheckBox.TabIndex = 8;
            this.Axis1InvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // Axis0InvertCheckBox
            // 
            this.Axis0InvertCheckBox.AutoSize = true;
            this.Axis0InvertCheckBox.Location = new System.Drawing.Point(293, 38);
            this.Axis0InvertCheckBox.Name = "Axis0InvertCheckBox";
            this.Axis0InvertCheckBox.Size = new System.Drawing.Size(15, 14);
            this.Axis0InvertCheckBox.TabIndex = 4;
            this.Axis0InvertCheckBox.UseVisualStyleBackColor = true;
            // 
            // UseForCNCLabel
            // 
            this.UseForCNCLabel.AutoSize = true;
            this.UseForCNCLabel.Location = new System.Drawing.Point(483, 137);
            this.UseForCNCLabel.Name = "UseForCNCLabel";
            this.UseForCNCLabel.Size = new System.Drawing.Size(66, 13);
            this.UseForCNCLabel.TabIndex = 11;
            this.UseForCNCLabel.Text = "Use for CNC";
            // 
            // MaxLabel
            // 
            this.MaxLabel.AutoSize = true;
            this.MaxLabel.Location = new System.Drawing.Point(433, 137);
            this.MaxLabel.Name = "MaxLabel";
            this.MaxLabel.Size = new System.Drawing.Size(44, 13);
            this.MaxLabel.TabIndex = 10;
            this.MaxLabel.Text = "Max (%)";
            // 
            // MinLabel
            // 
            this.MinLabel.AutoSize = true;
            this.MinLabel.Location = new System.Drawing.Point(371, 137);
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
            this.ThrottleLabel.Location = new System.Drawing.Point(13, 161);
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
            this.OkButton.Location = new System.Drawing.Point(386, 231);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 25;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OnOk);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.CausesValidation = false;
            this.CancelButton.Location = new System.Drawing.Point(488, 231);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 26;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.OnCancel);
            // 
            // MSUserUCProvider
            // 
            this.MSUserUCProvider.ContainerControl = this;
            // 
            // MSUserConfigurableUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.groupBox);
            this.Name = "MSUserConfigurableUserControl";
            this.Size = new System.Drawing.Size(575, 278);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MSUserUCProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Label rAxisLabel;
        private System.Windows.Forms.Label zAxisLabel;
        private System.Windows.Forms.Label yAxisLabel;
        private System.Windows.Forms.Label xAxisLabel;
        private System.Windows.Forms.Label ThrottleLabel;
        private System.Windows.Forms.Label JoyAxisLabel;
        private System.Windows.Forms.Label DeadbandPlusLabel;
        private System.Windows.Forms.Label DeadbandMinusLabel;
        private System.Windows.Forms.Label InvertLabel;
        private System.Windows.Forms.Label UseForCNCLabel;
        private System.Windows.Forms.Label MaxLabel;
        private System.Windows.Forms.Label MinLabel;
        private System.Windows.Forms.CheckBox Axis2InvertCheckBox;
        private System.Windows.Forms.CheckBox Axis1InvertCheckBox;
        private System.Windows.Forms.CheckBox Axis0InvertCheckBox;
        private System.Windows.Forms.CheckBox Axis3InvertCheckBox;
        private System.Windows.Forms.CheckBox ThrottleUseForCNCCheckBox;
        private System.Windows.Forms.ErrorProvider MSUserUCProvider;
        private System.Windows.Forms.Label ThrottleInvertLabel;
        private System.Windows.Forms.Label DBMaxLabel;
        private System.Windows.Forms.Label DBMinLabel;
        private System.Windows.Forms.CheckBox ThrottleInvertCheckBox;
        private System.Windows.Forms.Button PropertiesButton;
        private System.Windows.Forms.ComboBox ThrottleComboBox;
        private System.Windows.Forms.ComboBox Axis3ComboBox;
        private System.Windows.Forms.ComboBox Axis2ComboBox;
        private System.Windows.Forms.ComboBox Axis1ComboBox;
        private System.Windows.Forms.ComboBox Axis0ComboBox;
        private System.Windows.Forms.TextBox ThrottleDBMinTextBox;
        private System.Windows.Forms.TextBox ThrottleDBMaxTextBox;
        private System.Windows.Forms.TextBox MinThrottleTextBox;
        private System.Windows.Forms.TextBox MaxThrottleTextBox;
        private System.Windows.Forms.TextBox Axis0DBPosTextBox;
        private System.Windows.Forms.TextBox Axis3DBPosTextBox;
        private System.Windows.Forms.TextBox Axis2DBPosTextBox;
        private System.Windows.Forms.TextBox Axis1DBPosTextBox;
        private System.Windows.Forms.TextBox Axis0DBNegTextBox;
        private System.Windows.Forms.TextBox Axis2DBNegTextBox;
        private System.Windows.Forms.TextBox Axis1DBNegTextBox;
        private System.Windows.Forms.TextBox Axis3DBNegTextBox;
    }
}
