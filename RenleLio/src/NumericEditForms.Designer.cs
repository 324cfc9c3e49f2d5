namespace RenleLio
{
    partial class NumericEditForms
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumericEditForms));
            this.NumEditOkButton = new System.Windows.Forms.Button();
            this.NumEditCancelButton = new System.Windows.Forms.Button();
            this.MaskedPropertyLabel = new System.Windows.Forms.Label();
            this.NumericError = new System.Windows.Forms.ErrorProvider(this.components);
            this.NumericTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.NumericError)).BeginInit();
            this.SuspendLayout();
            //
            // NumEditOkButton
            //
            this.NumEditOkButton.Location = new System.Drawing.Point(42, 126);
            this.NumEditOkButton.Name = "NumEditOkButton";
            this.NumEditOkButton.Size = new System.Drawing.Size(75, 23);
            this.NumEditOkButton.TabIndex = 1;
            this.NumEditOkButton.Text = "Ok";
            this.NumEditOkButton.UseVisualStyleBackColor = true;
            this.NumEditOkButton.Click += new System.EventHandler(this.OnNumericOk);
            //
            // NumEditCancelButton
            //
            this.NumEditCancelButton.CausesValidation = false;
            this.NumEditCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.NumEditCancelButton.Location = new System.Drawing.Point(166, 126);
            this.NumEditCancelButton.Name = "NumEditCancelButton";
            this.NumEditCancelButton.Size = new System.Drawing.Size(75, 23);
            this.NumEditCancelButton.TabIndex = 2;
            this.NumEditCancelButton.Text = "Cancel";
            this.NumEditCancelButton.UseVisualStyleBackColor = true;
            this.NumEditCancelButton.Click += new System.EventHandler(this.OnNumericCancel);
            //
            // MaskedPropertyLabel
            //
            this.MaskedPropertyLabel.AutoSize = true;
            this.MaskedPropertyLabel.Location = new System.Drawing.Point(39, 34);
            this.MaskedPropertyLabel.Name = "MaskedPropertyLabel";
            this.MaskedPropertyLabel.Size = new System.Drawing.Size(62, 13);
            this.MaskedPropertyLabel.TabIndex = 3;
            this.MaskedPropertyLabel.Text = "Enter Value";
            //
            // NumericError
            //
            this.NumericError.ContainerControl = this;
            //
            // NumericTextBox
            //
            this.NumericTextBox.Location = new System.Drawing.Point(42, 71);
            this.NumericTextBox.Name = "NumericTextBox";
            this.NumericTextBox.Size = new System.Drawing.Size(100, 20);
            this.NumericTextBox.TabIndex = 0;
            this.NumericTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnNumericValidate);
            //
            // NumericEditForms
            //
            this.AcceptButton = this.NumEditOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.NumEditCancelButton;
            this.ClientSize = new System.Drawing.Size(275, 182);
            this.Controls.Add(this.NumericTextBox);
            this.Controls.Add(this.MaskedPropertyLabel);
            this.Controls.Add(this.NumEditCancelButton);
            this.Controls.Add(this.NumEditOkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "NumericEditForms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NumericEditForms";
            ((System.ComponentModel.ISupportInitialize)(this.NumericError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button NumEditOkButton;
        private System.Windows.Forms.Button NumEditCancelButton;
        private System.Windows.Forms.Label MaskedPropertyLabel;
        private System.Windows.Forms.ErrorProvider NumericError;
        private System.Windows.Forms.TextBox NumericTextBox;
    }
}
