/*
 * Edits one input-action registry value, stored as "type,index,level", through a modal dialog. The
 * constructor fills both combo boxes from comma-separated prompt strings supplied by the parent
 * form. It keeps matching arrays of the values to store, and decodes any existing value to
 * preselect the controls. The OK handler encodes the selection back into the entry and marks it
 * changed, while the Validating handler keeps the index text box to integers from 0 to 256. The
 * Cancel button does not cause validation, so it can close the dialog even while the index is
 * invalid.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;

using VelbetorRegEntryData;

namespace RenleLio
{
    public partial class InputActionForm : Form
    {
        #region Variables
        /// <summary>
        /// Entry being edited; the OK handler writes ValueInReg and Changed on it, and Cancel
        /// leaves it alone.
        /// </summary>
        private RegEntryData    m_RegEntry;
        /// <summary>
        /// Parent form that supplies localized prompts, string splitting, number formatting and
        /// numeric validation.
        /// </summary>
        private RenleLio      m_VelbetorForm;
        /// <summary>
        /// Position of the "None" item in the type combo box; selecting it clears the stored value.
        /// </summary>
        private int             m_nNoneIndex;
        private int             m_nIOTypesValues;
        /// <summary>
        /// Values to store, matched by position with the type combo items, so the type names and
        /// the type values prompts must list entries in the same order. With the defaults,
        /// "Velbetor002 Digital IO" sits at index 2 and stores "2".
        /// </summary>
        private string[]        m_IOTypeValuesStrings;
        private int             m_nIOLevelsValues;
        /// <summary>
        /// Level values matched by position with the level combo items; with the defaults, Normal
        /// stores "0" and Inverted stores "1".
        /// </summary>
        private string[]        m_IOLevelsValuesStrings;
        #endregion

        #region DLL imports
        [DllImport("devaservicefuncs.dll", CharSet = CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern uint DeleteRegistry(uint dwVelbetorId, string pSubKeyName);
        #endregion

        #region Constructor and destructor
        public InputActionForm(RegEntryData RegEntry, RenleLio VelbetorForm)
        {
            int nInputType = 0;
            int nInputIndex = 0;
            int nInputLevel = 0;

            InitializeComponent();

            Icon = Properties.Resources.RenleLioIcon;
            this.m_RegEntry = RegEntry;
            this.m_VelbetorForm = VelbetorForm;

            this.m_nNoneIndex = -1;

            this.m_nIOTypesValues = 0;
            this.m_IOTypeValuesStrings = null;

            this.m_nIOLevelsValues = 0;
            this.m_IOLevelsValuesStrings = null;

            this.Text = RegEntry.KeyTitle;
            this.InputActionOkButton.Text = VelbetorForm.GetPrompt("ID_OK", "Ok");
            this.InputActionCancelButton.Text = VelbetorForm.GetPrompt("ID_CANCEL", "Cancel");

            this.InputIndexLabel.Text = VelbetorForm.GetPrompt("ID_INPUT_INDEX_TEXT", "Input Index");
            this.InputLevelLabel.Text = VelbetorForm.GetPrompt("ID_INPUT_LEVEL_TEXT", "Input Level");
            this.InputTypeLabel.Text = VelbetorForm.GetPrompt("ID_INPUT_TYPE_TEXT", "Input Type");

            string IOTypeString = VelbetorForm.GetPrompt("ID_IO_TYPES_TEXT", "User Defined Digital IO,Velbetor004 Digital IO,Velbetor002 Digital IO,Devs 004 Analog Output,Velbetor 004 Axis Digital IO,Velbetor 004 Board Event Input,Velbetor 004 Axis Event Input,Velbetor 004 TTL IO,Velbetor 004 PICS IO,Velbetor 004 Digital Input,Velbetor 004 Digital Output");
            // The fields are counted first so the array can be sized before ParseInputStrings
            // fills it.
            int nNumTypes = VelbetorForm.ParseInputStringFields(IOTypeString);
            string[] TypeStrings = new string[nNumTypes];
            VelbetorForm.ParseInputStrings(nNumTypes, IOTypeString, TypeStrings);
            for (int Index = 0; Index < nNumTypes; ++Index)
            {
                this.InputTypeComboBox.Items.Add(TypeStrings[Index]);
            }
            // Taken before "None" is added, so it equals the number of type names, which is 11
            // with the defaults.
            this.m_nNoneIndex = this.InputTypeComboBox.Items.Count;
            this.InputTypeComboBox.Items.Add(VelbetorForm.GetPrompt("ID_IO_NONE_TEXT", "None"));

            IOTypeString = VelbetorForm.GetPrompt("ID_IO_TYPES_VALUES_TEXT", "0,1,2,3,4,5,6,7,8,9,10");
            this.m_nIOTypesValues = VelbetorForm.ParseInputStringFields(IOTypeString);
            this.m_IOTypeValuesStrings = new string[this.m_nIOTypesValues];
            VelbetorForm.ParseInputStrings(this.m_nIOTypesValues, IOTypeString, this.m_IOTypeValuesStrings);

            string IOLevelString = VelbetorForm.GetPrompt("ID_INPUT_LEVELS_TEXT", "Normal,Inverted");
            int nNumLevels = VelbetorForm.ParseInputStringFields(IOLevelString);
            string[] LevelStrings = new string[nNumLevels];
            VelbetorForm.ParseInputStrings(nNumLevels, IOLevelString, LevelStrings);
            for (int Index = 0; Index < nNumLevels; ++Index)
            {
                this.InputLevelComboBox.Items.Add(LevelStrings[Index]);
            }

            IOLevelString = VelbetorForm.GetPrompt("ID_INPUT_LEVELS_VALUES_TEXT", "0,1");
            this.m_nIOLevelsValues = VelbetorForm.ParseInputStringFields(IOLevelString);
            this.m_IOLevelsValuesStrings = new string[m_nIOLevelsValues];
            VelbetorForm.ParseInputStrings(this.m_nIOLevelsValues, IOLevelString, this.m_IOLevelsValuesStrings);

            // Describes the index as an integer from 0 to 256 with no decimals. It is used here to
            // format the index and rebuilt identically in OnInputIndex to validate it, so both
            // copies must change together.
            RegEntryData RegEntryTemp = new RegEntryData();
            RegEntryTemp.NumDecimals = 0;
            RegEntryTemp.MinValue = (0).ToString(CultureInfo.InvariantCulture);
            RegEntryTemp.MaxValue = (256).ToString(CultureInfo.InvariantCulture);
            RegEntryTemp.KeyType = 4;   // integer

            // An empty value means no action is set, shown as None with level index 0 and index 0.
            if (this.m_RegEntry.ValueInReg == "")
            {
                this.InputTypeComboBox.SelectedIndex = this.m_nNoneIndex;
                this.InputLevelComboBox.SelectedIndex = 0;
                this.InputIndexTextBox.Text = (0).ToString(VelbetorForm.IntFormatString(RegEntryTemp, 0), CultureInfo.CurrentCulture);
            }
            else
            {
                // A value such as "2,5,1" has three fields and selects type item 2, index 5 and
                // level item 1. The stored numbers are used directly as combo positions, and
                // int.Parse throws if a field is not numeric.
                int nFields = VelbetorForm.ParseInputStringFields(this.m_RegEntry.ValueInReg);
                if (nFields == 3)
                {
                    string[] ParsedInputs = new string[nFields];
                    VelbetorForm.ParseInputStrings(nFields, this.m_RegEntry.ValueInReg, ParsedInputs);
                    nInputType = int.Parse(ParsedInputs[0]);
                    nInputIndex = int.Parse(ParsedInputs[1]);
                    nInputLevel = int.Parse(ParsedInputs[2]);
                    this.InputTypeComboBox.SelectedIndex = nInputType;
                    this.InputLevelComboBox.SelectedIndex = nInputLevel;
                    this.InputIndexTextBox.Text = nInputIndex.ToString(VelbetorForm.IntFormatString(RegEntryTemp, nInputIndex), CultureInfo.CurrentCulture);
                }
                else
                {
                    // Any other field count falls back to the same defaults as an empty value.
                    this.InputTypeComboBox.SelectedIndex = this.m_nNoneIndex;
                    this.InputLevelComboBox.SelectedIndex = 0;
                    this.InputIndexTextBox.Text = (0).ToString(VelbetorForm.IntFormatString(RegEntryTemp, 0), CultureInfo.CurrentCulture);
                }
            }

        }
        #endregion

        #region Event handlers
        private void OnInputActionOkButton(object sender, EventArgs e)
        {
            // Setting DialogResult on the modal form closes it once this handler returns.
            this.DialogResult = DialogResult.OK;
            // None clears the value but still marks the entry changed, so the clearing is saved.
            if (this.InputTypeComboBox.SelectedIndex == this.m_nNoneIndex)
            {
                this.m_RegEntry.ValueInReg = "";
                this.m_RegEntry.Changed = true;
            }
            else
            {
                // The index is parsed with the current culture, the same culture used to display
                // it. It is written back with the invariant culture, so index 5 with type item 2
                // and level item 1 gives "2,5,1".
                int nIndex = int.Parse(this.InputIndexTextBox.Text, CultureInfo.CurrentCulture);
                this.m_RegEntry.ValueInReg = this.m_IOTypeValuesStrings[this.InputTypeComboBox.SelectedIndex] + "," + nIndex.ToString(CultureInfo.InvariantCulture) + "," + this.m_IOLevelsValuesStrings[this.InputLevelComboBox.SelectedIndex];
                this.m_RegEntry.Changed = true;
            }
        }

        private void OnInputActionCancel(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void OnInputIndex(object sender, CancelEventArgs e)
        {
            RegEntryData RegEntryTemp = new RegEntryData();
            RegEntryTemp.NumDecimals = 0;
            RegEntryTemp.MinValue = (0).ToString(CultureInfo.InvariantCulture);
            RegEntryTemp.MaxValue = (256).ToString(CultureInfo.InvariantCulture);
            RegEntryTemp.KeyType = 4;   // integer

            // When validation fails, the text is selected and the event is cancelled, which keeps
            // focus in the index box. The error provider is passed along so NumericValidate can
            // report the problem on the control.
            if (!this.m_VelbetorForm.NumericValidate(this.InputIndexTextBox, RegEntryTemp, this.InputActionErrorProvider))
            {
                this.InputIndexTextBox.SelectAll();
                e.Cancel = true;
            }
        }
        #endregion
    }
}
