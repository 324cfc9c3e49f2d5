using System.Windows.Forms;

namespace RenleLio
{
    /// <summary>
    /// Plain dialog that hosts one settings control and sizes itself to it. The hosted control
    /// sets the title and the accept button, and closes the form.
    /// </summary>
    public class PropertiesControlForm : Form
    {
        public PropertiesControlForm()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
