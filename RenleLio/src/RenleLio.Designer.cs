using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenleLio
{
    public partial class RenleLio : Form
    {
        private Button ApplyButton;
        private Button CloseButton;

        /// <summary>
        /// Builds the main window: the tab control with its permanent first page, the timer and
        /// the Apply and Close buttons. The other pages are added by LoadRegistryDataFromXML.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControls = new TabControl();
            this.MainFormTimer = new Timer();
            this.ApplyButton = new Button();
            this.CloseButton = new Button();
            this.Property = new ColumnHeader();
            this.Value = new ColumnHeader();
            this.SuspendLayout();

            this.tabControls.Location = new Point(8, 8);
            this.tabControls.Size = new Size(616, 440);
            this.tabControls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControls.TabPages.Add(new TabPage());
            gTabPages = new TabPageControls[] { CreateTabPageControls(this.tabControls.TabPages[0], this.Property, this.Value) };
            this.tabControls.SelectedIndexChanged += new EventHandler(this.OnTabIndexChanged);

            this.MainFormTimer.Interval = 500;
            this.MainFormTimer.Tick += new EventHandler(this.OnMainFormTimer);

            this.ApplyButton.Text = "Apply";
            this.ApplyButton.Location = new Point(468, 456);
            this.ApplyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ApplyButton.Click += new EventHandler(this.OnApplyClicked);

            this.CloseButton.Text = "Close";
            this.CloseButton.Location = new Point(549, 456);
            this.CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CloseButton.Click += new EventHandler(this.OnCloseButton);

            this.ClientSize = new Size(632, 488);
            this.Controls.Add(this.tabControls);
            this.Controls.Add(this.ApplyButton);
            this.Controls.Add(this.CloseButton);
            this.Icon = global::RenleLio.Properties.Resources.RenleLioIcon;
            this.Text = "RenleLio";
            this.FormClosing += new FormClosingEventHandler(this.OnClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Puts one tab's list, buttons and labels on the page and wires them.
        /// </summary>
        private TabPageControls CreateTabPageControls(TabPage Page, ColumnHeader PropertyColumn, ColumnHeader ValueColumn)
        {
            TabPageControls PageControls = new TabPageControls();
            PageControls.m_CurrentSelectedProperty = -1;

            PageControls.lPropertyView = new ListView();
            PageControls.lPropertyView.View = View.Details;
            PageControls.lPropertyView.FullRowSelect = true;
            PageControls.lPropertyView.MultiSelect = false;
            PageControls.lPropertyView.HideSelection = false;
            PageControls.lPropertyView.Dock = DockStyle.Fill;
            PropertyColumn.Text = "Property";
            PropertyColumn.Width = 360;
            ValueColumn.Text = "Value";
            ValueColumn.Width = 220;
            PageControls.lPropertyView.Columns.AddRange(new ColumnHeader[] { PropertyColumn, ValueColumn });
            PageControls.lPropertyView.SelectedIndexChanged += new EventHandler(this.OnSelectionChanged);
            PageControls.lPropertyView.DoubleClick += new EventHandler(this.OnEditClicked);
            PageControls.lPropertyView.KeyDown += new KeyEventHandler(this.OnTabKeyDown);
            PageControls.lPropertyView.PreviewKeyDown += new PreviewKeyDownEventHandler(this.OnPreviewKeyPress);

            PageControls.lPanel = new Panel();
            PageControls.lPanel.Dock = DockStyle.Bottom;
            PageControls.lPanel.Height = 64;

            PageControls.lEditButton = new Button();
            PageControls.lEditButton.Location = new Point(4, 4);
            PageControls.lEditButton.Enabled = false;
            PageControls.lEditButton.Click += new EventHandler(this.OnEditClicked);

            PageControls.lClearButton = new Button();
            PageControls.lClearButton.Location = new Point(84, 4);
            PageControls.lClearButton.Enabled = false;
            PageControls.lClearButton.Click += new EventHandler(this.OnClearClicked);

            PageControls.lCodeButton = new Button();
            PageControls.lCodeButton.Location = new Point(164, 4);
            PageControls.lCodeButton.Click += new EventHandler(this.OnCodeClicked);

            PageControls.lCodeLabel = new Label();
            PageControls.lCodeLabel.Location = new Point(244, 8);
            PageControls.lCodeLabel.AutoSize = true;

            PageControls.lBackupButton = new Button();
            PageControls.lBackupButton.Location = new Point(4, 34);
            PageControls.lBackupButton.Click += new EventHandler(this.OnBackupClicked);

            PageControls.lRestoreButton = new Button();
            PageControls.lRestoreButton.Location = new Point(84, 34);
            PageControls.lRestoreButton.Enabled = false;
            PageControls.lRestoreButton.Click += new EventHandler(this.OnrestoreClicked);

            PageControls.lVersionInfo = new Label();
            PageControls.lVersionInfo.Location = new Point(164, 38);
            PageControls.lVersionInfo.AutoSize = true;

            PageControls.lLogoControl = new PictureBox();
            PageControls.lLogoControl.Location = new Point(560, 8);
            PageControls.lLogoControl.Size = new Size(32, 32);
            PageControls.lLogoControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            PageControls.lPanel.Controls.AddRange(new Control[] { PageControls.lEditButton, PageControls.lClearButton, PageControls.lCodeButton,
                PageControls.lCodeLabel, PageControls.lBackupButton, PageControls.lRestoreButton, PageControls.lVersionInfo, PageControls.lLogoControl });
            Page.Controls.Add(PageControls.lPropertyView);
            Page.Controls.Add(PageControls.lPanel);
            return PageControls;
        }
    }
}
