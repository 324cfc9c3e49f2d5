namespace RenleLio
{
    /// <summary>
    /// Results of the settings service calls: 1 is success.
    /// </summary>
    public enum RegReturns
    {
        RegSuccess = 1
    }

    public enum Errors
    {
        ERROR_SUCCESS = RegReturns.RegSuccess
    }

    public enum RegistryKeyType
    {
        REG_TYPE_FLOAT = VelbetorRegEntryData.RegEntryData.TYPE_float_cf
    }

    /// <summary>
    /// The stored "&lt;axis&gt;Type" of a joystick channel.
    /// </summary>
    public enum Axis
    {
        VELBETOR_CMM_CHANNEL_X = 1,
        VELBETOR_CMM_CHANNEL_THROTTLE = 2
    }

    /// <summary>
    /// KeyType values as the write code names them.
    /// </summary>
    public enum KeyTypeRegister
    {
        DevaEnableRegister = VelbetorRegEntryData.RegEntryData.TYPE_edit_cf,
        DevaValueRegister = VelbetorRegEntryData.RegEntryData.TYPE_float_cf,
        DevaTypeArrayRegister = VelbetorRegEntryData.RegEntryData.TYPE_type_6,
        StreamAXT = VelbetorRegEntryData.RegEntryData.TYPE_bl_and_edit_cf,
        StreamAXT_DSPFE2 = VelbetorRegEntryData.RegEntryData.TYPE_bl_and_bl_cf,
        StreamAXT_DSPFE3 = VelbetorRegEntryData.RegEntryData.TYPE_bl_and_combo_cf,
        AudioGain = 20,
        DevaFixedpointDecimalRegister = VelbetorRegEntryData.RegEntryData.TYPE_float_rb,
        DevaFixedpointRegister = VelbetorRegEntryData.RegEntryData.TYPE_int_rb
    }

    /// <summary>
    /// KeyType values as the backup code and the edit dispatch name them.
    /// </summary>
    public enum ENUMREGTYPES
    {
        Combo = VelbetorRegEntryData.RegEntryData.TYPE_combobox_cf,
        Alphanumeric = VelbetorRegEntryData.RegEntryData.TYPE_type_3,
        Numeric = VelbetorRegEntryData.RegEntryData.TYPE_edit_cf,
        NumericUpDown = VelbetorRegEntryData.RegEntryData.TYPE_edit_cf,
        InterfaceControl = VelbetorRegEntryData.RegEntryData.TYPE_bl_and_bl_cf,
        Button = VelbetorRegEntryData.RegEntryData.TYPE_bl_and_combo_cf,
        InputAction = 11,
        RewireSystemActions = 13
    }

    /// <summary>
    /// InterfaceControlIndex values: the control that an InterfaceControl row opens.
    /// </summary>
    public enum ENUM_INTERFACE_CONTROL
    {
        EK_RACKS = 0,
        EK_TOOLS = 1,
        EK_DEVA031_USER = 2,
        EK_VELBETOR031_NON_USER = 3,
        EK_EOSPOLI_NON_USER = 4,
        EK_MS_NON_USER = 5,
        EK_MS_USER = 6
    }
}
