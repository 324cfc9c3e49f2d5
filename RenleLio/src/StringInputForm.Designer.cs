namespace RenleLio
{
    partial class StringInputForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringInputForm));
            this.PromptLabel = new System.Windows.Forms.Label();
            this.TextEditTextBox = new System.Windows.Forms.TextBox();
            this.TextEditOkButton = new System.Windows.Forms.Button();
            this.TextEditCancelButton = new System.Windows.Forms.Button();
            this.TextEditErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.TextEditErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // PromptLabel
            // 
            this.PromptLabel.AutoSize = true;
            this.PromptLabel.Location = new System.Drawing.Point(50, 48);
            this.PromptLabel.Name = "PromptLabel";
            this.PromptLabel.Size = new System.Drawing.Size(62, 13);
            this.PromptLabel.TabIndex = 0;
            this.PromptLabel.Text = "Enter Value";
            // 
            // TextEditTextBox
            // 
            this.TextEditTextBox.Location = new System.Drawing.Point(53, 89);
            this.TextEditTextBox.Name = "TextEditTextBox";
            this.TextEditTextBox.Size = new System.Drawing.Size(303, 20);
            this.TextEditTextBox.TabIndex = 1;
            this.TextEditTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnTextInputValidate);
            // 
            // TextEditOkButton
            // 
            this.TextEditOkButton.Location = new System.Drawing.Point(53, 155);
            this.TextEditOkButton.Name = "TextEditOkButton";
            this.TextEditOkButton.Size = new System.Drawing.Size(75, 23);
            this.TextEditOkButton.TabIndex = 2;
            this.TextEditOkButton.Text = "Ok";
            this.TextEditOkButton.UseVisualStyleBackColor = true;
            this.TextEditOkButton.Click += new System.EventHandler(this.OnTextEditOk);
            // 
            // TextEditCancelButton
            // 
            this.TextEditCancelButton.CausesValidation = false;
            this.TextEditCancelButton.Location = new System.Drawing.Point(178, 155);
            this.TextEditCancelButton.Name = "TextEditCancelButton";
            this.TextEditCancelButton.Size = new System.Drawing.Size(75, 23);
            this.TextEditCancelButton.TabIndex = 3;
            this.TextEditCancelButton.Text = "Cancel";
            this.TextEditCancelButton.UseVisualStyleBackColor = true;
            this.TextEditCancelButton.Click += new System.EventHandler(this.OnTextEditCancel);
            // 
            // TextEditErrorProvider
            // 
            this.TextEditErrorProvider.ContainerControl = this;
            // 
            // StringInputForm
            // 
            this.AcceptButton = this.TextEditOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 211);
            this.Controls.Add(this.TextEditCancelButton);
            this.Controls.Add(this.TextEditOkButton);
            this.Controls.Add(this.TextEditTextBox);
            this.Controls.Add(this.PromptLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StringInputForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "StringInputForm";
            ((System.ComponentModel.ISupportInitialize)(this.TextEditErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label PromptLabel;
        private System.Windows.Forms.TextBox TextEditTextBox;
        private System.Windows.Forms.Button TextEditOkButton;
        private System.Windows.Forms.Button TextEditCancelButton;
        private System.Windows.Forms.ErrorProvider TextEditErrorProvider;
    }
}
