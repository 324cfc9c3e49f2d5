/*
 * Modal editor for a registry entry whose key type restricts its input: type 10 takes one letter,
 * and type 12 takes a hexadecimal number of up to 10 characters with an optional 0x or 0X prefix.
 * The constructor picks the allowed characters and the length from KeyType and preloads the
 * current value. Validating is raised when focus moves to a control that causes validation, which
 * excludes the Cancel button, and it marks bad characters or an out-of-range number with the error
 * provider. OK repeats these checks, then either writes the text into the entry or clears the
 * entry's value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenleLio
{
    public partial class TextInputForm : Form
    {
        public TextInputForm(VelbetorRegEntryData.RegEntryData RegEntry, RenleLio VelbetorForm)
        {
            InitializeComponent();
            this.Icon = global::RenleLio.Properties.Resources.RenleLioIcon;           
            m_RegEntry = RegEntry;
            m_VelbetorForm = VelbetorForm;
            this.Text = VelbetorForm.GetPrompt("ID_ENTER_VALUE", "Enter Value");
            TextEditOkButton.Text = VelbetorForm.GetPrompt("ID_OK", "Ok");
            TextEditCancelButton.Text = VelbetorForm.GetPrompt("ID_CANCEL", "Cancel");
            PromptLabel.Text = RegEntry.KeyTitle;
            int m_KeyType = m_RegEntry.KeyType;
            switch (m_KeyType)
            {
                case 10:
                    m_ValidInput = "abcdefghijklmonpqrstuvwxyzABCDEFGHIFJKLMNOPQRSTUVWXYZ";
                    TextEditTextBox.MaxLength = 1;
                    break;
                // Ten characters fit a 0x prefix plus eight hex digits, which is the most a uint
                // holds (0xFFFFFFFF).
                case 12:
                    m_ValidInput = "0123456789xabcdefXABCDEF";
                    TextEditTextBox.MaxLength = 10;
                    break;
            }
            // The Text property ignores MaxLength when set from code, so a longer stored value
            // still shows in full.
            TextEditTextBox.Text = m_RegEntry.ValueInReg;
        }

        private void OnTextEditOk(object sender, EventArgs e)
        {
            // DialogResult is set first, so the form closes with OK once this handler returns,
            // even when a check below empties ValueInReg. A failed check shows only as that empty
            // value.
            DialogResult = DialogResult.OK;
            m_RegEntry.ValueInReg = TextEditTextBox.Text;

            // Every character must appear in m_ValidInput. For example, with type 12, "0x1G" stops
            // at 'G', sets the error, clears the value and returns before Changed is set.
            for (int i = 0; i < TextEditTextBox.Text.Length; i++)
            {
                bool flag = true;
                for (int j = 0; j < m_ValidInput.Length; j++)
                {
                    if (TextEditTextBox.Text[i] == m_ValidInput[j])
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    string Str = m_VelbetorForm.GetPrompt("ID_CURRENT_VALUE", "Current Value") + " " + TextEditTextBox.Text + " " + m_VelbetorForm.GetPrompt("ID_INVALID_CHARACTER", "Contains Invalid Characters Valid  : ") + m_ValidInput;
                    TextEditErrorProvider.SetError(TextEditTextBox, Str);
                    m_RegEntry.ValueInReg = "";
                    return;
                }
            }
            int m_KeyType = m_RegEntry.KeyType;
            if (m_KeyType == 12)
            {
                uint number = 0;
                try
                {
                    string tmpDWORDValue = m_RegEntry.ValueInReg;
                    // One prefix is stripped, in either case, because HexNumber does not accept
                    // one itself. For example, "0x1A" becomes "1A", which parses to 26.
                    if (tmpDWORDValue.StartsWith("0x"))
                    {
                        int pos = "0x".Length;
                        tmpDWORDValue = tmpDWORDValue.Substring(pos);
                    }
                    if (tmpDWORDValue.StartsWith("0X"))
                    {
                        int pos = "0X".Length;
                        tmpDWORDValue = tmpDWORDValue.Substring(pos);
                    }
                    number = UInt32.Parse(tmpDWORDValue, System.Globalization.NumberStyles.HexNumber);                    
                }
                catch (System.Exception)
                {
                    // An empty string (such as a bare "0x") or nine or more hex digits makes Parse
                    // throw, so the value is cleared and number is tested as 0.
                    m_RegEntry.ValueInReg = "";
                    number = 0;
                }

                // The bounds default to the full uint range. MaxValue and MinValue are read as
                // decimal with the invariant culture, unlike the hex input. For example, MaxValue
                // "20" with input "0x1A" gives 26 > 20 and an error showing the range 0 - 20.
                uint nMax = 0xFFFFFFFF, nMin = 0;
                if (m_RegEntry.MaxValue != null && m_RegEntry.MaxValue != "")
                {
                    nMax = UInt32.Parse(m_RegEntry.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
                }
                if (m_RegEntry.MinValue != null && m_RegEntry.MinValue != "")
                {
                    nMin = UInt32.Parse(m_RegEntry.MinValue, System.Globalization.CultureInfo.InvariantCulture);
                }
                if (number > nMax || number < nMin)
                {
                    string Str = m_VelbetorForm.GetPrompt("ID_CURRENT_VALUE", "Current Value") + " " +
                        number.ToString(System.Globalization.CultureInfo.CurrentCulture) + " " +
                        m_VelbetorForm.GetPrompt("VALID_RANGE", "Valid Range ") + nMin.ToString(System.Globalization.CultureInfo.CurrentCulture) +
                        m_VelbetorForm.GetPrompt("RANGE_SEPARATOR", " - ") +
                        nMax.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    TextEditErrorProvider.SetError(TextEditTextBox, Str);
                    // An out-of-range value is cleared, but unlike a bad character it still falls
                    // through to set Changed.
                    m_RegEntry.ValueInReg = "";
                }
            }
            // Reached after a passed check and after a range failure alike, because only the
            // invalid-character path returns early.
            m_RegEntry.Changed = true;
        }

        private void OnTextEditCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Runs the same checks on the live text without touching the entry, and only sets or
        /// clears the error icon.
        /// </summary>
        private void OnTextInputValidate(object sender, CancelEventArgs e)
        {
            // Unlike OK, this scan does not stop at the first bad character and sets the same
            // message for each one.
            for (int i = 0; i < TextEditTextBox.Text.Length; i++)
            {
                bool flag = true;
                for (int j = 0; j < m_ValidInput.Length; j++)
                {
                    if (TextEditTextBox.Text[i] == m_ValidInput[j])
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    string Str = m_VelbetorForm.GetPrompt("ID_CURRENT_VALUE", "Current Value") + " " + TextEditTextBox.Text + " " + m_VelbetorForm.GetPrompt("ID_INVALID_CHARACTER", "Contains Invalid Characters Valid  : ") + m_ValidInput;
                    TextEditErrorProvider.SetError(TextEditTextBox, Str);
                }
            }
            int m_KeyType = m_RegEntry.KeyType;
            // For every key type other than 12, the character scan is the whole check, and its
            // error is never cleared here.
            if (m_KeyType != 12)
            {
                return;
            }

            uint number = 0;
            try
            {
                string tmpDWORDValue = TextEditTextBox.Text;
                if (tmpDWORDValue.StartsWith("0x"))
                {
                    int pos = "0x".Length;
                    tmpDWORDValue = tmpDWORDValue.Substring(pos);
                }
                if (tmpDWORDValue.StartsWith("0X"))
                {
                    int pos = "0X".Length;
                    tmpDWORDValue = tmpDWORDValue.Substring(pos);
                }
                number = UInt32.Parse(tmpDWORDValue, System.Globalization.NumberStyles.HexNumber);
            }
            catch (System.Exception)
            {
                // number is still 0 when Parse throws, so text that cannot be parsed, such as
                // "0x", is replaced by "0" in the box.
                TextEditTextBox.Text = number.ToString();
            }

            uint nMax = 0xFFFFFFFF, nMin = 0;
            if (m_RegEntry.MaxValue != null && m_RegEntry.MaxValue != "")
            {
                nMax = UInt32.Parse(m_RegEntry.MaxValue, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (m_RegEntry.MinValue != null && m_RegEntry.MinValue != "")
            {
                nMin = UInt32.Parse(m_RegEntry.MinValue, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (number > nMax || number < nMin)
            {
                string Str = m_VelbetorForm.GetPrompt("ID_CURRENT_VALUE", "Current Value") + " " +
                    number.ToString(System.Globalization.CultureInfo.CurrentCulture) + " " +
                    m_VelbetorForm.GetPrompt("VALID_RANGE", "Valid Range ") + nMin.ToString(System.Globalization.CultureInfo.CurrentCulture) +
                    m_VelbetorForm.GetPrompt("RANGE_SEPARATOR", " - ") +
                    nMax.ToString(System.Globalization.CultureInfo.CurrentCulture);
                TextEditErrorProvider.SetError(TextEditTextBox, Str);
            }
            else
            {
                // This clears any error, including one the character scan above has just set.
                TextEditErrorProvider.SetError(TextEditTextBox, "");
            }
        }

        private VelbetorRegEntryData.RegEntryData m_RegEntry;
        private RenleLio m_VelbetorForm;
        /// <summary>
        /// Holds the characters allowed for the entry's key type. Only the constructor sets it, and
        /// only for types 10 and 12.
        /// </summary>
        private string m_ValidInput;
    }
}
