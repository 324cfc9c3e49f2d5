/*
 * Holds references to one tab page's WinForms controls and a selected-property number in public
 * fields, with no behavior of its own.
 */
namespace RenleLio
{
    using System.Windows.Forms;

    public class TabPageControls
    {
        public Button lClearButton;
        public Button lEditButton;
        public ListView lPropertyView;
        public PictureBox lLogoControl;
        public Button lCodeButton;
        public Label lCodeLabel;
        public Label lVersionInfo;
        public Panel lPanel;
        public Button lBackupButton;
        public Button lRestoreButton;
        /// <summary>
        /// Starts at 0, because nothing here assigns it.
        /// </summary>
        public int m_CurrentSelectedProperty;
    }
}
