// One settings entry, reachable under both of its names: VelbetorRegEntryData.RegEntryData and
// DevaRegEntryData.RegEntryData, so that entries can be handed between code using either name.
global using DevaRegEntryData = VelbetorRegEntryData;

namespace VelbetorRegEntryData
{
    /// <summary>
    /// One value of the controller's settings: where it is stored, how it is shown and edited,
    /// and its current text. An empty ValueInReg means "no value".
    /// </summary>
    public class RegEntryData
    {
        // KeyType values. Option lists: 0, 1, 6; raw text: 2, 3 (clearable), 10 (letter),
        // 12 (hex), 14 (three integers); integers: 4 (text), 16 (DWORD); floats: 5 (text), 15
        // (fixed-point DWORD); 7, 8, 9 are not read from the device; 11 an input action; 13 an
        // action list; 17 to 19 option lists whose values must be integers.
        public const int TYPE_combo_base_cf = 0;
        public const int TYPE_combobox_cf = 1;
        public const int TYPE_checkbox_cf = 2;
        public const int TYPE_type_3 = 3;
        public const int TYPE_edit_cf = 4;
        public const int TYPE_float_cf = 5;
        public const int TYPE_type_6 = 6;
        public const int TYPE_bl_and_edit_cf = 7;
        public const int TYPE_bl_and_bl_cf = 8;
        public const int TYPE_bl_and_combo_cf = 9;
        public const int TYPE_character_cf = 10;
        public const int TYPE_hex_cf = 12;
        public const int TYPE_new_checkbox_cf = 14;
        public const int TYPE_vector3_cf = 14;
        public const int TYPE_float_rb = 15;
        public const int TYPE_edit_rb = 16;
        public const int TYPE_int_rb = 16;
        public const int TYPE_combo_cf = 17;
        public const int TYPE_index_combo_cf = 18;
        public const int TYPE_options_combo_cf = 19;

        public enum RegIdent
        {
            RS_AXIS = 4
        }

        public enum RegType
        {
            REG_SZ = 1
        }

        public enum RegKeyType
        {
            AXIS_TAB = TYPE_checkbox_cf,
            AXIS_VALUE = TYPE_edit_cf,
            AXIS_FLOAT_VALUE = TYPE_float_cf
        }

        public string ValueInReg = "";
        public string InitialData = "";
        public string RegLocation;
        public string RegKey;
        public string KeyTitle;
        public bool AppendRegKey;
        public int VelbetorId;
        public long RegDataType;
        public int KeyType;
        public int Dynamic;
        public int SecurityLevel;
        public int TabIndex;
        public int AxisTabIndex = -1;
        public int AxisIndex;
        public int PerAxis;
        public int ListBoxIndex = -1;

        public int NumberOfOptions;
        public string[] Data;
        public string[] Prompts;
        public int DefaultIndex = -1;
        public string NumericDefault;
        public string MinValue;
        public string MaxValue;
        public int NumDecimals;
        public int NumDigits;
        public int NumQBits;
        public string Multiplier;
        public string MaskString;
        public int MaxDataLength;
        public string DataPrompt;
        public int InterfaceControlIndex;
        public int RefreshTabOnChange;

        public string MatchWithField;
        public string MatchWithValue;
        public string MatchCommand;
        public string MatchWithField2;
        public string MatchWithValue2;
        public string MatchCommand2;
        public string MatchCombineCommand;
        public string PerAxisMatchWithValue;
        public string PerAxisMatchCommand;

        public bool Changed;
        public bool bNumericDefaultApplied;
        public bool DoDelete;

        /// <summary>
        /// The device id under its other name; the same storage as VelbetorId.
        /// </summary>
        public int DevaId
        {
            get { return VelbetorId; }
            set { VelbetorId = value; }
        }
    }

    public enum KeyType
    {
        RT_FLOAT = RegEntryData.TYPE_float_cf
    }

    public enum KeyTypes
    {
        STRING = RegEntryData.TYPE_combobox_cf,
        NUMERIC = RegEntryData.TYPE_float_cf
    }

    public enum RegValueTypes
    {
        RegDWORD = RegEntryData.TYPE_float_cf
    }

    public enum VelbetorIds
    {
        Axis = RegEntryData.RegIdent.RS_AXIS
    }

    public enum DynamicFlags
    {
        Static = 0
    }
}
