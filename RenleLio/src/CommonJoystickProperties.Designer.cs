using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenleLio
    {
    partial class CommonJoystickProperties
        {
        private System.Windows.Forms.GroupBox MainButtonGroupBox;
        private System.Windows.Forms.CheckBox CNCPointWhenClickedCheckBox;
        private System.Windows.Forms.TextBox DescTextBox;
        private System.Windows.Forms.GroupBox AuxiliaryButtonGroupBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.ComboBox MainButtonComboBox;
        private System.Windows.Forms.ComboBox AuxiliaryButtonComboBox;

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
			this.MainButtonGroupBox = new System.Windows.Forms.GroupBox();
			this.MainButtonComboBox = new System.Windows.Forms.ComboBox();
			this.CNCPointWhenClickedCheckBox = new System.Windows.Forms.CheckBox();
			this.DescTextBox = new System.Windows.Forms.TextBox();
			this.AuxiliaryButtonGroupBox = new System.Windows.Forms.GroupBox();
			this.AuxiliaryButtonComboBox = new System.Windows.Forms.ComboBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelButton = new System.Windows.Forms.Button();
			this.MainButtonGroupBox.SuspendLayout();
			this.AuxiliaryButtonGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainButtonGroupBox
			// 
			this.MainButtonGroupBox.Controls.Add(this.MainButtonComboBox);
			this.MainButtonGroupBox.Controls.Add(this.CNCPointWhenClickedCheckBox);
			this.MainButtonGroupBox.Controls.Add(this.DescTextBox);
			this.MainButtonGroupBox.Location = new System.Drawing.Point(10, 12);
			this.MainButtonGroupBox.Name = "MainButtonGroupBox";
			this.MainButtonGroupBox.Size = new System.Drawing.Size(459, 103);
			this.MainButtonGroupBox.TabIndex = 0;
			this.MainButtonGroupBox.TabStop = false;
			this.MainButtonGroupBox.Text = "Main Button";
			// 
			// MainButtonComboBox
			// 
			this.MainButtonComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MainButtonComboBox.FormattingEnabled = true;
			this.MainButtonComboBox.Location = new System.Drawing.Point(18, 34);
			this.MainButtonComboBox.Name = "MainButtonComboBox";
			this.MainButtonComboBox.Size = new System.Drawing.Size(145, 21);
			this.MainButtonComboBox.TabIndex=1;
			this.MainButtonComboBox.SelectedIndexChanged += new System.EventHandler(this.OnMainButtonChanged);
			// 
			// CNCPointWhenClickedCheckBox
			// 
			this.CNCPointWhenClickedCheckBox.AutoSize = true;
			this.CNCPointWhenClickedCheckBox.Location = new System.Drawing.Point(18, 72);
			this.CNCPointWhenClickedCheckBox.Name = "CNCPointWhenClickedCheckBox";
			this.CNCPointWhenClickedCheckBox.Size = new System.Drawing.Size(145, 17);
			this.CNCPointWhenClickedCheckBox.TabIndex=2;
			this.CNCPointWhenClickedCheckBox.Text = "CNC Point When Clicked";
			this.CNCPointWhenClickedCheckBox.UseVisualStyleBackColor = true;
			// 
			// DescTextBox
			// 
			this.DescTextBox.Location = new System.Drawing.Point(169, 25);
			this.DescTextBox.Multiline = true;
			this.DescTextBox.Name = "DescTextBox";
			this.DescTextBox.ReadOnly = true;
			this.DescTextBox.Size = new System.Drawing.Size(271, 64);
			this.DescTextBox.TabIndex=9;
			this.DescTextBox.TabStop = false;
			// 
			// AuxiliaryButtonGroupBox
			// 
			this.AuxiliaryButtonGroupBox.Controls.Add(this.AuxiliaryButtonComboBox);
			this.AuxiliaryButtonGroupBox.Location = new System.Drawing.Point(10, 128);
			this.AuxiliaryButtonGroupBox.Name = "AuxiliaryButtonGroupBox";
			this.AuxiliaryButtonGroupBox.Size = new System.Drawing.Size(458, 72);
			this.AuxiliaryButtonGroupBox.TabIndex = 1;
			this.AuxiliaryButtonGroupBox.TabStop = false;
			this.AuxiliaryButtonGroupBox.Text = "Auxiliary Button";
			// 
			// AuxiliaryButtonComboBox
			// 
			this.AuxiliaryButtonComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AuxiliaryButtonComboBox.FormattingEnabled = true;
			this.AuxiliaryButtonComboBox.Location = new System.Drawing.Point(18, 30);
			this.AuxiliaryButtonComboBox.Name = "AuxiliaryButtonComboBox";
			this.AuxiliaryButtonComboBox.Size = new System.Drawing.Size(145, 21);
			this.AuxiliaryButtonComboBox.TabIndex=3;
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(300, 216);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex=4;
			this.OKButton.Text = "Ok";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OnOk);
			// 
			// CancelButton
			// 
			this.CancelButton.CausesValidation = false;
			this.CancelButton.Location = new System.Drawing.Point(392, 216);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(75, 23);
			this.CancelButton.TabIndex=5;
			this.CancelButton.Text = "Cancel";
			this.CancelButton.UseVisualStyleBackColor = true;
			this.CancelButton.Click += new System.EventHandler(this.OnCancel);
			// 
			// CommonJoystickProperties
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.AuxiliaryButtonGroupBox);
			this.Controls.Add(this.MainButtonGroupBox);
			this.Name = "CommonJoystickProperties";
			this.Size = new System.Drawing.Size(484, 254);
			this.MainButtonGroupBox.ResumeLayout(false);
			this.MainButtonGroupBox.PerformLayout();
			this.AuxiliaryButtonGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

            }
        #endregion
		}
	}
