namespace RenleLio
{
    partial class ToolsForm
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
            this.OkButton = new System.Windows.Forms.Button();
            this.ToolLabel = new System.Windows.Forms.Label();
            this.AddButton = new System.Windows.Forms.Button();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.FormCancelButton = new System.Windows.Forms.Button();
            this.FormOkButton = new System.Windows.Forms.Button();
            this.RemoveSelectionButton = new System.Windows.Forms.Button();
            this.AddSelectionButton = new System.Windows.Forms.Button();
            this.ToolListBox = new System.Windows.Forms.ListBox();
            this.ComponentListBox = new System.Windows.Forms.ListBox();
            this.ToolListLabel = new System.Windows.Forms.Label();
            this.ComponentLabel = new System.Windows.Forms.Label();
            this.ClearListButton = new System.Windows.Forms.Button();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.NameLabel = new System.Windows.Forms.Label();
            this.AddToolErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.ToolsListBox = new System.Windows.Forms.ListBox();
            this.ListBoxContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MachineConnectionTypeLabel = new System.Windows.Forms.Label();
            this.MachineTypeConnectionComboBox = new System.Windows.Forms.ComboBox();
            this.CancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.AddToolErrorProvider)).BeginInit();
            this.ListBoxContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(627, 327);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 7;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OnOkButton);
            // 
            // ToolLabel
            // 
            this.ToolLabel.AutoSize = true;
            this.ToolLabel.Location = new System.Drawing.Point(17, 53);
            this.ToolLabel.Name = "ToolLabel";
            this.ToolLabel.Size = new System.Drawing.Size(70, 13);
            this.ToolLabel.TabIndex = 2;
            this.ToolLabel.Text = "Current Tools";
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(12, 327);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(75, 23);
            this.AddButton.TabIndex = 3;
            this.AddButton.Text = "Add";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.OnAddTool);
            // 
            // RemoveButton
            // 
            this.RemoveButton.Location = new System.Drawing.Point(212, 327);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(75, 23);
            this.RemoveButton.TabIndex = 5;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.OnRemoveTool);
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(112, 327);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(75, 23);
            this.EditButton.TabIndex = 4;
            this.EditButton.Text = "Edit";
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.OnEdit);
            // 
            // FormCancelButton
            // 
            this.FormCancelButton.CausesValidation = false;
            this.FormCancelButton.Location = new System.Drawing.Point(627, 286);
            this.FormCancelButton.Name = "FormCancelButton";
            this.FormCancelButton.Size = new System.Drawing.Size(75, 23);
            this.FormCancelButton.TabIndex = 15;
            this.FormCancelButton.Text = "Abandon";
            this.FormCancelButton.UseVisualStyleBackColor = true;
            this.FormCancelButton.Click += new System.EventHandler(this.OnFormCancel);
            // 
            // FormOkButton
            // 
            this.FormOkButton.Location = new System.Drawing.Point(527, 286);
            this.FormOkButton.Name = "FormOkButton";
            this.FormOkButton.Size = new System.Drawing.Size(75, 23);
            this.FormOkButton.TabIndex = 14;
            this.FormOkButton.Text = "Accept";
            this.FormOkButton.UseVisualStyleBackColor = true;
            this.FormOkButton.Click += new System.EventHandler(this.OnFormOk);
            // 
            // RemoveSelectionButton
            // 
            this.RemoveSelectionButton.CausesValidation = false;
            this.RemoveSelectionButton.Enabled = false;
            this.RemoveSelectionButton.Location = new System.Drawing.Point(423, 226);
            this.RemoveSelectionButton.Name = "RemoveSelectionButton";
            this.RemoveSelectionButton.Size = new System.Drawing.Size(56, 23);
            this.RemoveSelectionButton.TabIndex = 13;
            this.RemoveSelectionButton.Text = "<";
            this.RemoveSelectionButton.UseVisualStyleBackColor = true;
            this.RemoveSelectionButton.Click += new System.EventHandler(this.OnRemoveSelection);
            // 
            // AddSelectionButton
            // 
            this.AddSelectionButton.CausesValidation = false;
            this.AddSelectionButton.Enabled = false;
            this.AddSelectionButton.Location = new System.Drawing.Point(423, 175);
            this.AddSelectionButton.Name = "AddSelectionButton";
            this.AddSelectionButton.Size = new System.Drawing.Size(56, 23);
            this.AddSelectionButton.TabIndex = 11;
            this.AddSelectionButton.Text = ">";
            this.AddSelectionButton.UseVisualStyleBackColor = true;
            this.AddSelectionButton.Click += new System.EventHandler(this.OnAddSelection);
            // 
            // ToolListBox
            // 
            this.ToolListBox.FormattingEnabled = true;
            this.ToolListBox.Location = new System.Drawing.Point(509, 146);
            this.ToolListBox.Name = "ToolListBox";
            this.ToolListBox.Size = new System.Drawing.Size(193, 134);
            this.ToolListBox.TabIndex = 11;
            this.ToolListBox.SelectedIndexChanged += new System.EventHandler(this.OnToolSelectionChanged);
            this.ToolListBox.DoubleClick += new System.EventHandler(this.OnToolDoubleClick);
            // 
            // ComponentListBox
            // 
            this.ComponentListBox.FormattingEnabled = true;
            this.ComponentListBox.Location = new System.Drawing.Point(192, 146);
            this.ComponentListBox.Name = "ComponentListBox";
            this.ComponentListBox.Size = new System.Drawing.Size(204, 134);
            this.ComponentListBox.TabIndex = 10;
            this.ComponentListBox.SelectedIndexChanged += new System.EventHandler(this.OnComponentSelectionChanged);
            this.ComponentListBox.DoubleClick += new System.EventHandler(this.OnComponentDoubleClick);
            // 
            // ToolListLabel
            // 
            this.ToolListLabel.AutoSize = true;
            this.ToolListLabel.Location = new System.Drawing.Point(506, 122);
            this.ToolListLabel.Name = "ToolListLabel";
            this.ToolListLabel.Size = new System.Drawing.Size(47, 13);
            this.ToolListLabel.TabIndex = 10;
            this.ToolListLabel.Text = "Tool List";
            // 
            // ComponentLabel
            // 
            this.ComponentLabel.AutoSize = true;
            this.ComponentLabel.Location = new System.Drawing.Point(189, 122);
            this.ComponentLabel.Name = "ComponentLabel";
            this.ComponentLabel.Size = new System.Drawing.Size(80, 13);
            this.ComponentLabel.TabIndex = 9;
            this.ComponentLabel.Text = "Component List";
            // 
            // ClearListButton
            // 
            this.ClearListButton.CausesValidation = false;
            this.ClearListButton.Location = new System.Drawing.Point(462, 79);
            this.ClearListButton.Name = "ClearListButton";
            this.ClearListButton.Size = new System.Drawing.Size(75, 23);
            this.ClearListButton.TabIndex = 9;
            this.ClearListButton.Text = "Clear List";
            this.ClearListButton.UseVisualStyleBackColor = true;
            this.ClearListButton.Click += new System.EventHandler(this.OnClear);
            // 
            // NameTextBox
            // 
            this.NameTextBox.CausesValidation = false;
            this.NameTextBox.Location = new System.Drawing.Point(264, 80);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new System.Drawing.Size(171, 20);
            this.NameTextBox.TabIndex = 7;
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new System.Drawing.Point(189, 84);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(59, 13);
            this.NameLabel.TabIndex = 6;
            this.NameLabel.Text = "Tool Name";
            // 
            // AddToolErrorProvider
            // 
            this.AddToolErrorProvider.ContainerControl = this;
            // 
            // ToolsListBox
            // 
            this.ToolsListBox.ContextMenuStrip = this.ListBoxContextMenuStrip;
            this.ToolsListBox.FormattingEnabled = true;
            this.ToolsListBox.Location = new System.Drawing.Point(20, 80);
            this.ToolsListBox.Name = "ToolsListBox";
            this.ToolsListBox.Size = new System.Drawing.Size(158, 17);
            this.ToolsListBox.TabIndex = 2;
            this.ToolsListBox.SelectedIndexChanged += new System.EventHandler(this.OnToolsListChanged);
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
            this.addToolStripMenuItem.Click += new System.EventHandler(this.OnAddContextClick);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.OnEditContextClick);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.OnRemoveContextClicked);
            // 
            // MachineConnectionTypeLabel
            // 
            this.MachineConnectionTypeLabel.AutoSize = true;
            this.MachineConnectionTypeLabel.Location = new System.Drawing.Point(17, 26);
            this.MachineConnectionTypeLabel.Name = "MachineConnectionTypeLabel";
            this.MachineConnectionTypeLabel.Size = new System.Drawing.Size(132, 13);
            this.MachineConnectionTypeLabel.TabIndex = 15;
            this.MachineConnectionTypeLabel.Text = "Machine Connection Type";
            // 
            // MachineTypeConnectionComboBox
            // 
            this.MachineTypeConnectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MachineTypeConnectionComboBox.FormattingEnabled = true;
            this.MachineTypeConnectionComboBox.Location = new System.Drawing.Point(172, 23);
            this.MachineTypeConnectionComboBox.Name = "MachineTypeConnectionComboBox";
            this.MachineTypeConnectionComboBox.Size = new System.Drawing.Size(169, 21);
            this.MachineTypeConnectionComboBox.TabIndex = 1;
            this.MachineTypeConnectionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnMachineTypeSelectionChanged);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(527, 327);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 6;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.OnCancelButtonClicked);
            // 
            // ToolsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.MachineTypeConnectionComboBox);
            this.Controls.Add(this.MachineConnectionTypeLabel);
            this.Controls.Add(this.FormCancelButton);
            this.Controls.Add(this.ToolsListBox);
            this.Controls.Add(this.FormOkButton);
            this.Controls.Add(this.RemoveSelectionButton);
            this.Controls.Add(this.EditButton);
            this.Controls.Add(this.AddSelectionButton);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.ToolListBox);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.ToolListLabel);
            this.Controls.Add(this.ComponentListBox);
            this.Controls.Add(this.ToolLabel);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.ComponentLabel);
            this.Controls.Add(this.ClearListButton);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.NameTextBox);
            this.Name = "ToolsForm";
            this.Size = new System.Drawing.Size(732, 371);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.AddToolErrorProvider)).EndInit();
            this.ListBoxContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Label ToolLabel;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button RemoveButton;
        private System.Windows.Forms.Button EditButton;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.TextBox NameTextBox;
        private System.Windows.Forms.Button ClearListButton;
        private System.Windows.Forms.Label ComponentLabel;
        private System.Windows.Forms.Label ToolListLabel;
        private System.Windows.Forms.ListBox ComponentListBox;
        private System.Windows.Forms.ListBox ToolListBox;
        private System.Windows.Forms.Button AddSelectionButton;
        private System.Windows.Forms.Button RemoveSelectionButton;
        private System.Windows.Forms.Button FormOkButton;
        private System.Windows.Forms.Button FormCancelButton;
        private System.Windows.Forms.ErrorProvider AddToolErrorProvider;
        private System.Windows.Forms.ListBox ToolsListBox;
        private System.Windows.Forms.ContextMenuStrip ListBoxContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ComboBox MachineTypeConnectionComboBox;
        private System.Windows.Forms.Label MachineConnectionTypeLabel;
        private System.Windows.Forms.Button CancelButton;
    }
}
