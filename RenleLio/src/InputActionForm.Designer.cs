namespace RenleLio
{
    partial class InputActionForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputActionForm));
            this.InputActionOkButton = new System.Windows.Forms.Button();
            this.InputActionCancelButton = new System.Windows.Forms.Button();
            this.InputTypeLabel = new System.Windows.Forms.Label();
            this.InputTypeComboBox = new System.Windows.Forms.ComboBox();
            this.InputIndexLabel = new System.Windows.Forms.Label();
            this.InputLevelLabel = new System.Windows.Forms.Label();
            this.InputLevelComboBox = new System.Windows.Forms.ComboBox();
            this.InputIndexTextBox = new System.Windows.Forms.TextBox();
            this.InputActionErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.InputActionErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // InputActionOkButton
            // 
            this.InputActionOkButton.Location = new System.Drawing.Point(130, 145);
            this.InputActionOkButton.Name = "InputActionOkButton";
            this.InputActionOkButton.Size = new System.Drawing.Size(75, 23);
            this.InputActionOkButton.TabIndex = 4;
            this.InputActionOkButton.Text = "Ok";
            this.InputActionOkButton.UseVisualStyleBackColor = true;
            this.InputActionOkButton.Click += new System.EventHandler(this.OnInputActionOkButton);
            // 
            // InputActionCancelButton
            // 
            this.InputActionCancelButton.CausesValidation = false;
            this.InputActionCancelButton.Location = new System.Drawing.Point(231, 145);
            this.InputActionCancelButton.Name = "InputActionCancelButton";
            this.InputActionCancelButton.Size = new System.Drawing.Size(75, 23);
            this.InputActionCancelButton.TabIndex = 5;
            this.InputActionCancelButton.Text = "Cancel";
            this.InputActionCancelButton.UseVisualStyleBackColor = true;
            this.InputActionCancelButton.Click += new System.EventHandler(this.OnInputActionCancel);
            // 
            // InputTypeLabel
            // 
            this.InputTypeLabel.AutoSize = true;
            this.InputTypeLabel.Location = new System.Drawing.Point(17, 36);
            this.InputTypeLabel.Name = "InputTypeLabel";
            this.InputTypeLabel.Size = new System.Drawing.Size(58, 13);
            this.InputTypeLabel.TabIndex = 2;
            this.InputTypeLabel.Text = "Input Type";
            // 
            // InputTypeComboBox
            // 
            this.InputTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputTypeComboBox.FormattingEnabled = true;
            this.InputTypeComboBox.Location = new System.Drawing.Point(130, 36);
            this.InputTypeComboBox.Name = "InputTypeComboBox";
            this.InputTypeComboBox.Size = new System.Drawing.Size(176, 21);
            this.InputTypeComboBox.TabIndex = 1;
            // 
            // InputIndexLabel
            // 
            this.InputIndexLabel.AutoSize = true;
            this.InputIndexLabel.Location = new System.Drawing.Point(17, 93);
            this.InputIndexLabel.Name = "InputIndexLabel";
            this.InputIndexLabel.Size = new System.Drawing.Size(60, 13);
            this.InputIndexLabel.TabIndex = 4;
            this.InputIndexLabel.Text = "Input Index";
            // 
            // InputLevelLabel
            // 
            this.InputLevelLabel.AutoSize = true;
            this.InputLevelLabel.Location = new System.Drawing.Point(154, 94);
            this.InputLevelLabel.Name = "InputLevelLabel";
            this.InputLevelLabel.Size = new System.Drawing.Size(60, 13);
            this.InputLevelLabel.TabIndex = 6;
            this.InputLevelLabel.Text = "Input Level";
            // 
            // InputLevelComboBox
            // 
            this.InputLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputLevelComboBox.FormattingEnabled = true;
            this.InputLevelComboBox.Location = new System.Drawing.Point(225, 90);
            this.InputLevelComboBox.Name = "InputLevelComboBox";
            this.InputLevelComboBox.Size = new System.Drawing.Size(81, 21);
            this.InputLevelComboBox.TabIndex = 3;
            // 
            // InputIndexTextBox
            // 
            this.InputIndexTextBox.Location = new System.Drawing.Point(83, 90);
            this.InputIndexTextBox.Name = "InputIndexTextBox";
            this.InputIndexTextBox.Size = new System.Drawing.Size(54, 20);
            this.InputIndexTextBox.TabIndex = 2;
            this.InputIndexTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnInputIndex);
            // 
            // InputActionErrorProvider
            // 
            this.InputActionErrorProvider.ContainerControl = this;
            // 
            // InputActionForm
            // 
            this.AcceptButton = this.InputActionOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 196);
            this.Controls.Add(this.InputIndexTextBox);
            this.Controls.Add(this.InputLevelComboBox);
            this.Controls.Add(this.InputLevelLabel);
            this.Controls.Add(this.InputIndexLabel);
            this.Controls.Add(this.InputTypeComboBox);
            this.Controls.Add(this.InputTypeLabel);
            this.Controls.Add(this.InputActionCancelButton);
            this.Controls.Add(this.InputActionOkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "InputActionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "InputActionForm";
            ((System.ComponentModel.ISupportInitialize)(this.InputActionErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button InputActionOkButton;
        private System.Windows.Forms.Button InputActionCancelButton;
        private System.Windows.Forms.Label InputTypeLabel;
        private System.Windows.Forms.ComboBox InputTypeComboBox;
        private System.Windows.Forms.Label InputIndexLabel;
        private System.Windows.Forms.Label InputLevelLabel;
        private System.Windows.Forms.ComboBox InputLevelComboBox;
        private System.Windows.Forms.TextBox InputIndexTextBox;
        private System.Windows.Forms.ErrorProvider InputActionErrorProvider;
    }
}
