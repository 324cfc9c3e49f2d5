/*
 * Modal editor for one free-text registry entry. The constructor takes its captions from the
 * owning RenleLio form's GetPrompt, caps input at the entry's MaxDataLength and preloads the
 * entry's current value. OK writes the text back to the entry and marks it changed, while Cancel
 * only sets the dialog result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenleLio
{
    public partial class StringInputForm : Form
    {
        public StringInputForm(VelbetorRegEntryData.RegEntryData RegEntry, RenleLio VelbetorForm)
        {
            InitializeComponent();
            this.Icon = global::RenleLio.Properties.Resources.RenleLioIcon;           
            m_RegEntry = RegEntry;
            m_VelbetorForm = VelbetorForm;
            this.Text = VelbetorForm.GetPrompt("ID_ENTER_VALUE", "Enter Value");
            TextEditOkButton.Text = VelbetorForm.GetPrompt("ID_OK", "Ok");
            TextEditCancelButton.Text = VelbetorForm.GetPrompt("ID_CANCEL", "Cancel");
            PromptLabel.Text = RegEntry.KeyTitle;
            // MaxLength limits only what the user types, so the ValueInReg preload below is not
            // cut to this length.
            TextEditTextBox.MaxLength = m_RegEntry.MaxDataLength;
            TextEditTextBox.Text = m_RegEntry.ValueInReg;
        }

        private void OnTextEditOk(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // No check runs on the text here, since OnTextInputValidate is empty.
            m_RegEntry.ValueInReg = TextEditTextBox.Text;
            m_RegEntry.Changed = true; 
        }

        private void OnTextEditCancel(object sender, EventArgs e)
        {   
            DialogResult = DialogResult.Cancel;
        }

        private void OnTextInputValidate(object sender, CancelEventArgs e)
        {
        }

        private VelbetorRegEntryData.RegEntryData m_RegEntry;
        private RenleLio m_VelbetorForm;
    }
}
