namespace RenleLio
{
    partial class BackupRestoreProductSelect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupRestoreProductSelect));
            this.OkButton = new System.Windows.Forms.Button();
            this.BrpsCancelButton = new System.Windows.Forms.Button();
            this.SelectProductsLabel = new System.Windows.Forms.Label();
            this.ChangeStatusLabel = new System.Windows.Forms.Label();
            this.ProductCheckBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(236, 205);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OnOkButton);
            // 
            // BrpsCancelButton
            // 
            this.BrpsCancelButton.CausesValidation = false;
            this.BrpsCancelButton.Location = new System.Drawing.Point(336, 205);
            this.BrpsCancelButton.Name = "BrpsCancelButton";
            this.BrpsCancelButton.Size = new System.Drawing.Size(75, 23);
            this.BrpsCancelButton.TabIndex = 3;
            this.BrpsCancelButton.Text = "Cancel";
            this.BrpsCancelButton.UseVisualStyleBackColor = true;
            this.BrpsCancelButton.Click += new System.EventHandler(this.OnCancelButton);
            // 
            // SelectProductsLabel
            // 
            this.SelectProductsLabel.AutoSize = true;
            this.SelectProductsLabel.Location = new System.Drawing.Point(31, 51);
            this.SelectProductsLabel.Name = "SelectProductsLabel";
            this.SelectProductsLabel.Size = new System.Drawing.Size(82, 13);
            this.SelectProductsLabel.TabIndex = 2;
            this.SelectProductsLabel.Text = "Select Products";
            // 
            // ChangeStatusLabel
            // 
            this.ChangeStatusLabel.Location = new System.Drawing.Point(31, 84);
            this.ChangeStatusLabel.Name = "ChangeStatusLabel";
            this.ChangeStatusLabel.Size = new System.Drawing.Size(380, 100);
            this.ChangeStatusLabel.TabIndex = 4;
            // 
            // ProductCheckBox1
            // 
            this.ProductCheckBox1.AutoSize = true;
            this.ProductCheckBox1.Location = new System.Drawing.Point(135, 50);
            this.ProductCheckBox1.Name = "ProductCheckBox1";
            this.ProductCheckBox1.Size = new System.Drawing.Size(69, 17);
            this.ProductCheckBox1.TabIndex = 5;
            this.ProductCheckBox1.Text = "Product1";
            this.ProductCheckBox1.UseVisualStyleBackColor = true;
            // 
            // BackupRestoreProductSelect
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(435, 249);
            this.Controls.Add(this.ProductCheckBox1);
            this.Controls.Add(this.ChangeStatusLabel);
            this.Controls.Add(this.SelectProductsLabel);
            this.Controls.Add(this.BrpsCancelButton);
            this.Controls.Add(this.OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "BackupRestoreProductSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BackupRestoreProductSelect";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button BrpsCancelButton;
        private System.Windows.Forms.Label SelectProductsLabel;
        private System.Windows.Forms.Label ChangeStatusLabel;
        private System.Windows.Forms.CheckBox ProductCheckBox1;
    }
}
