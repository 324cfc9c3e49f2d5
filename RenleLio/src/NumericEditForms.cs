/*
 * Edits one numeric registry entry in a modal dialog. The constructor turns the stored
 * invariant-culture text into current-culture display text, using formats from the owning RenleLio
 * form. The Validating handler asks that form to check the typed text before focus can leave the
 * box. The Ok handler parses the text back and writes it to the entry in invariant culture. Key
 * types 4 and 16 are handled as int and 5 and 15 as double, and the caller sees ValueInReg and
 * Changed updated on the entry object it passed in.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using VelbetorRegEntryData;

namespace RenleLio
{
    public partial class NumericEditForms : Form
    {
        /// <summary>
        /// Entry being edited; OnNumericOk writes ValueInReg and Changed back to this same object.
        /// </summary>
        private RegEntryData m_RegEntry;
        /// <summary>
        /// Owning form, which supplies the prompts, the number format strings and the validation
        /// rule.
        /// </summary>
        private RenleLio m_VelbetorForm;

        public NumericEditForms(RegEntryData RegEntry, RenleLio VelbetorForm)
        {
            InitializeComponent();
            Icon = global::RenleLio.Properties.Resources.RenleLioIcon;

            m_RegEntry = RegEntry;
            m_VelbetorForm = VelbetorForm;
            Text = VelbetorForm.GetPrompt("ID_ENTER_VALUE", "Enter Value");
            NumEditOkButton.Text = VelbetorForm.GetPrompt("ID_OK", "Ok");
            NumEditCancelButton.Text = VelbetorForm.GetPrompt("ID_CANCEL", "Cancel");

            MaskedPropertyLabel.Text = RegEntry.KeyTitle;
            // Stored values are invariant-culture text, and an empty value is shown as zero
            // formatted the same way. For key types other than 4, 5, 15 and 16 the text box stays
            // empty.
            if (m_RegEntry.ValueInReg != "")
            {
                switch (m_RegEntry.KeyType)
                {
                    // integer key types
                    case 4:
                    case 16:
                        {
                            int i = int.Parse(m_RegEntry.ValueInReg, CultureInfo.InvariantCulture);
                            // The owner picks the format string from the entry and the value, and
                            // it is applied with the current culture so the user sees local
                            // separators.
                            NumericTextBox.Text = i.ToString(m_VelbetorForm.IntFormatString(m_RegEntry, i), CultureInfo.CurrentCulture);
                        }
                        break;

                    // floating point key types
                    case 5:
                    case 15:
                        {
                            double d = double.Parse(m_RegEntry.ValueInReg, CultureInfo.InvariantCulture);
                            NumericTextBox.Text = d.ToString(m_VelbetorForm.FloatFormatString(m_RegEntry, d), CultureInfo.CurrentCulture);
                        }
                        break;
                }
            }
            else
            {
                switch (m_RegEntry.KeyType)
                {
                    case 4:
                    case 16:
                        {
                            int i = int.Parse("0", CultureInfo.InvariantCulture);
                            NumericTextBox.Text = i.ToString(m_VelbetorForm.IntFormatString(m_RegEntry, i), CultureInfo.CurrentCulture);
                        }
                        break;

                    case 5:
                    case 15:
                        {
                            double d = double.Parse("0.0", CultureInfo.InvariantCulture);
                            NumericTextBox.Text = d.ToString(m_VelbetorForm.FloatFormatString(m_RegEntry, d), CultureInfo.CurrentCulture);
                        }
                        break;
                }
            }
            // A nonempty DataPrompt replaces the KeyTitle label set above.
            if ((m_RegEntry.DataPrompt != null) && (m_RegEntry.DataPrompt != ""))
            {
                MaskedPropertyLabel.Text = m_RegEntry.DataPrompt;
            }

            // Selecting all lets the first keystroke replace the preset value.
            NumericTextBox.SelectAll();
        }

        private void OnNumericCancel(System.Object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void OnNumericOk(System.Object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            switch (m_RegEntry.KeyType)
            {
                case 4:
                case 16:
                    {
                        // A leading sign and current-culture thousands separators are accepted, so
                        // "1,234" parses as 1234 under a culture that groups with commas.
                        int nValue = int.Parse(NumericTextBox.Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands, CultureInfo.CurrentCulture);
                        int nDefaultValue;
                        if (m_RegEntry.ValueInReg != "")
                        {
                            nDefaultValue = int.Parse(m_RegEntry.ValueInReg, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            // With nothing stored, the comparison value is made to differ from the
                            // typed one, so the typed value is always written.
                            nDefaultValue = nValue + 1;
                        }
                        // The entry is rewritten only when the value differs from the stored one
                        // or bNumericDefaultApplied is set. For example, stored "5" with 5 typed
                        // leaves Changed untouched unless that flag is true.
                        if ((nValue != nDefaultValue) || m_RegEntry.bNumericDefaultApplied)
                        {
                            m_RegEntry.ValueInReg = nValue.ToString(CultureInfo.InvariantCulture);
                            m_RegEntry.Changed = true;
                        }
                    }
                    break;

                case 5:
                case 15:
                    {
                        // Parsed with the current culture's default float style, then stored back
                        // below in InvariantCulture.
                        double dValue = double.Parse(NumericTextBox.Text, CultureInfo.CurrentCulture);
                        double dDefaultValue;
                        if (m_RegEntry.ValueInReg != "")
                        {
                            dDefaultValue = double.Parse(m_RegEntry.ValueInReg, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            dDefaultValue = dValue + 1;
                        }
                        if ((dValue != dDefaultValue) || m_RegEntry.bNumericDefaultApplied)
                        {
                            m_RegEntry.ValueInReg = dValue.ToString(CultureInfo.InvariantCulture);
                            m_RegEntry.Changed = true;
                        }
                    }
                    break;
            }
        }

        private void OnNumericValidate(System.Object sender, CancelEventArgs e)
        {
            // Cancelling keeps focus in the box, so the Ok click does not run. The Cancel button
            // has CausesValidation off, so it can still close the dialog.
            if (!m_VelbetorForm.NumericValidate(NumericTextBox, m_RegEntry, NumericError))
            {
                NumericTextBox.SelectAll();
                e.Cancel = true;
            }
        }
    }
}
