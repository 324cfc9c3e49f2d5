/*
 * Reads each configuration entry's value from the registry into RegEntryData.ValueInReg, and
 * checks numbers the user types into text boxes. GetInitialValues walks RegData and calls
 * GetCurrentRegValue for each entry. It keeps the read value as InitialData unless a fallback
 * default was put in its place. GetCurrentRegValue chooses how to read from KeyType and
 * RegDataType, reading through ReadRegistry into unmanaged buffers. It cleans text results with
 * ValidateValueInReg and, for several numeric types, puts NumericDefault or zero in place of a
 * missing value. Composite type-6 entries are split into index/value pairs by GetNumberType6Fields
 * and ParseType6Fields, read one registry value per index, and rebuilt by BuildType6Field so they
 * can be compared with the allowed options, while NumericValidate works separately on user input
 * and reports problems through an ErrorProvider.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using VelbetorRegEntryData;
using System.Globalization;
using Microsoft.Win32;

namespace RenleLio
{
    public partial class RenleLio : System.Windows.Forms.Form
    {
            /// <summary>
            /// Parses ATextBox.Text by the entry's KeyType: TYPE_edit_cf and TYPE_edit_rb as int,
            /// TYPE_float_cf and TYPE_float_rb as double, both in the current culture. A parse
            /// failure or a value outside MinValue..MaxValue puts a message on NumericError against
            /// the box and returns false. Any other KeyType returns false with no message. On
            /// success the box text is replaced by the number reformatted with IntFormatString or
            /// FloatFormatString, so a caller that gets true sees normalised text.
            /// </summary>
            public bool NumericValidate(TextBox ATextBox, RegEntryData RegEntry, ErrorProvider NumericError)
        {
                switch(RegEntry.KeyType)
                {
                    case RegEntryData.TYPE_edit_cf:
                    case RegEntryData.TYPE_edit_rb:
                        {
                            int ReadInt;
                            try
                            {
                                // Besides digits, only thousands separators and a leading sign are
                                // allowed, so whitespace, a decimal point or an exponent raises
                                // FormatException; in an en-US culture "-1,234" parses to -1234
                                // while "12.0" fails.
                                ReadInt = int.Parse(ATextBox.Text, NumberStyles.AllowThousands | NumberStyles.AllowLeadingSign, CultureInfo.CurrentCulture);
                            }
                            catch (System.OverflowException)
                            {
                                string overflowError;
                                // The message quotes the raw typed text and the whole int range,
                                // because the value could not be held as an int to compare against
                                // the entry's own limits.
                                overflowError = GetPrompt(RenleLio.ID_CURRENT_VALUE, "Current Value") + " " +
                                ATextBox.Text + " " + GetPrompt(RenleLio.VALID_RANGE, "Valid Range ") +
                                    int.MinValue.ToString(CultureInfo.CurrentCulture) + GetPrompt(RenleLio.RANGE_SEPARATOR, " - ") + int.MaxValue.ToString(CultureInfo.CurrentCulture);
                                NumericError.SetError(ATextBox, overflowError);
                                return false;
                            }
                            catch (System.FormatException)
                            {
                                string overflowError;
                                overflowError = GetPrompt(RenleLio.ID_INVALID_CHARACTER, "Current Value") + " " +
                                ATextBox.Text;
                                NumericError.SetError(ATextBox, overflowError);
                                return false;
                            }
                            catch (System.Exception)
                            {
                                // Any other exception from parsing is reported like bad
                                // characters, so this branch still returns false instead of
                                // throwing to the caller.
                                string overflowError;
                                overflowError = GetPrompt(RenleLio.ID_INVALID_CHARACTER, "Current Value") + " " +
                                ATextBox.Text;
                                NumericError.SetError(ATextBox, overflowError);
                                return false;
                            }

                            // Range limits apply only when both MinValue and MaxValue are set; if
                            // either is null the parsed value is accepted unchecked. Both are
                            // invariant-culture strings and must parse as int, since int.Parse
                            // here is not guarded.
                            if ((RegEntry.MaxValue != null) && (RegEntry.MinValue != null))
                            {
                                int MaxValue, MinValue;
                                MinValue = int.Parse(RegEntry.MinValue, CultureInfo.InvariantCulture);
                                MaxValue = int.Parse(RegEntry.MaxValue, CultureInfo.InvariantCulture);
                                // Bounds are inclusive: with MinValue "0" and MaxValue "100", 100
                                // passes and 101 is rejected.
                                if ((ReadInt < MinValue) || (ReadInt > MaxValue))
                                {
                                    string invalidRange;
                                    // Unlike the overflow message, this one shows the parsed
                                    // number reformatted in the current culture rather than the
                                    // raw text.
                                    invalidRange = GetPrompt(RenleLio.ID_CURRENT_VALUE, "Current Value") + " " + ReadInt.ToString(CultureInfo.CurrentCulture) + " " +
                                    GetPrompt(RenleLio.VALID_RANGE, "Valid Range ") + MinValue.ToString(CultureInfo.CurrentCulture)
                                        + GetPrompt(RenleLio.RANGE_SEPARATOR, " - ")
                                        + MaxValue.ToString(CultureInfo.CurrentCulture);
                                    NumericError.SetError(ATextBox, invalidRange);
                                    return false;
                                }
                                else
                                    NumericError.SetError(ATextBox, "");
                            }
                            // The text is rewritten whether or not a range was configured, so the
                            // next validation parses the already formatted string.
                            ATextBox.Text = ReadInt.ToString(IntFormatString(RegEntry, ReadInt), CultureInfo.CurrentCulture);
                            return true;
                        }
                    // Same flow as the integer branch, but with double parsing and
                    // FloatFormatString for the rewrite.
                    case RegEntryData.TYPE_float_cf:
                    case RegEntryData.TYPE_float_rb:
                        {
                            double ReadDouble;
                            try
                            {
                                // double.Parse with only a provider allows a decimal point,
                                // exponent, thousands separators, a sign and surrounding
                                // whitespace, so "1.5e3" reads as 1500 where '.' is the decimal
                                // separator.
                                ReadDouble = double.Parse(ATextBox.Text, CultureInfo.CurrentCulture);
                            }
                            catch (System.OverflowException)
                            {
                                string overflowError;
                                // Used when the parser raises OverflowException; the message
                                // quotes the typed text and the whole double range.
                                overflowError = GetPrompt(RenleLio.ID_CURRENT_VALUE, "Current Value") + " " +
                                ATextBox.Text + " " + GetPrompt(RenleLio.VALID_RANGE, "Valid Range ") +
                                    double.MinValue.ToString(CultureInfo.CurrentCulture) + GetPrompt(RenleLio.RANGE_SEPARATOR, " - ")
                                    + double.MaxValue.ToString(CultureInfo.CurrentCulture);
                                NumericError.SetError(ATextBox, overflowError);
                                return false;
                            }
                            catch (System.FormatException)
                            {
                                string overflowError;
                                overflowError = GetPrompt(RenleLio.ID_INVALID_CHARACTER, "Current Value") + " " +
                                ATextBox.Text;
                                NumericError.SetError(ATextBox, overflowError);
                                return false;
                            }
                            catch (System.Exception)
                            {
                                string overflowError;
                                overflowError = GetPrompt(RenleLio.ID_INVALID_CHARACTER, "Current Value") + " " +
                                ATextBox.Text;
                                NumericError.SetError(ATextBox, overflowError);
                                return false;
                            }
                            // Same inclusive rule as the integer branch, with limits read as
                            // invariant-culture doubles, so "0.5" means one half even where ',' is
                            // the user's decimal separator.
                            if ((RegEntry.MaxValue != null) && (RegEntry.MinValue != null))
                            {
                                double MaxValue, MinValue;
                                MinValue = double.Parse(RegEntry.MinValue, CultureInfo.InvariantCulture);
                                MaxValue = double.Parse(RegEntry.MaxValue, CultureInfo.InvariantCulture);
                                if ((ReadDouble < MinValue) || (ReadDouble > MaxValue))
                                {
                                    string invalidRange;
                                    invalidRange = GetPrompt(RenleLio.ID_CURRENT_VALUE, "Current Value") + " " + ReadDouble.ToString(CultureInfo.CurrentCulture) +
                                        " " + GetPrompt(RenleLio.VALID_RANGE, "Valid Range ") + MinValue.ToString(CultureInfo.CurrentCulture)
                                        + GetPrompt(RenleLio.RANGE_SEPARATOR, " - ")
                                        + MaxValue.ToString(CultureInfo.CurrentCulture);
                                    NumericError.SetError(ATextBox, invalidRange);
                                    return false;
                                }
                                else
                                    NumericError.SetError(ATextBox, "");
                            }
                            // FloatFormatString receives the parsed value as well as the entry, so
                            // the display format can depend on the number itself.
                            ATextBox.Text = ReadDouble.ToString(FloatFormatString(RegEntry, ReadDouble), CultureInfo.CurrentCulture);
                            return true;
                        }
                    default:
                        return false;
                }
        }
        /// <summary>
        /// Refreshes entries 0 to numRegKeys-1 in order, passing -1 as the axis override.
        /// InitialData is taken from ValueInReg only when no fallback default was substituted
        /// during that read; otherwise InitialData keeps its previous value.
        /// </summary>
        private void GetInitialValues()
        {
            for (int i = 0; i < numRegKeys; i++)
            {
                // This call resets and may set bNumericDefaultApplied, so the check below must
                // come after it.
                GetCurrentRegValue(RegData[i], -1);
                if (!RegData[i].bNumericDefaultApplied)
                {
                    RegData[i].InitialData = RegData[i].ValueInReg;
                }
            }
        }
        /// <summary>
        /// Fills RegDataEntry.ValueInReg through ReadRegistry, choosing a read path by KeyType and,
        /// for the remaining types, by RegDataType. nAxisIndexOverride is used only for an axis
        /// entry whose AxisTabIndex FindAxisIndex cannot resolve. The method sets
        /// bNumericDefaultApplied when NumericDefault or zero replaces a missing value. Paths that
        /// call ValidateValueInReg may also set Changed.
        /// </summary>
        public void GetCurrentRegValue(RegEntryData RegDataEntry, int nAxisIndexOverride)
        {
            // nBufLen starts at half of REG_DATA_SIZE_STRING_SIZE and is passed by ref to each
            // ReadRegistry call. Each branch accepts data only when ReadRegistry returns 1 and
            // nBufLen ends above 2.
            uint  	nBufLen = REG_DATA_SIZE_STRING_SIZE/2;
            uint  	nVelbetorId = (uint)RegDataEntry.VelbetorId;
            uint  	nRegDataType = (uint)RegDataEntry.RegDataType;
            IntPtr  pReadData;
            string  prevRegLoc = null;
            int	  	nAxisIndex;

            // For an axis entry the registry location is temporarily prefixed with the axis
            // number. For example, an index of 2 turns "Motion" into "Axis2\Motion". The original
            // is kept in prevRegLoc and restored only at the end of the method, so no branch below
            // may return early.
            if (RegDataEntry.AxisTabIndex != -1)
            {
                nAxisIndex = FindAxisIndex(RegDataEntry.AxisTabIndex);
                // When FindAxisIndex returns -1 the caller's override is used instead;
                // GetInitialValues passes -1 there as well.
                if (nAxisIndex == -1)
                {
                    nAxisIndex = nAxisIndexOverride;
                }
                prevRegLoc = RegDataEntry.RegLocation;
                // The prefix uses invariant digits so the key path does not depend on the user's
                // locale.
                RegDataEntry.RegLocation = "Axis" + nAxisIndex.ToString(CultureInfo.InvariantCulture) + "\\" + prevRegLoc;
            }

            // A value read below is not a fallback unless a branch applies one.
            RegDataEntry.bNumericDefaultApplied = false;

            switch (RegDataEntry.KeyType)
            {
                // The bl_and_* types read nothing here, so ValueInReg keeps whatever it held
                // before the call.
                case RegEntryData.TYPE_bl_and_edit_cf:
                    break;
                case RegEntryData.TYPE_bl_and_bl_cf:
                    break;
                case RegEntryData.TYPE_bl_and_combo_cf:
                    break;
                // Data[0] holds colon-separated index:value pairs; for example "3:10:5:20" is two
                // pairs. Each index names a registry value RegKey+index, so RegKey "Mode" reads
                // "Mode3" and "Mode5". The numbers read are rebuilt into the same pair form and
                // compared with the option strings in Data.
                case RegEntryData.TYPE_type_6:
                    {
                        // For "3:10:5:20" this is 2. Zero pairs leaves ValueInReg empty without
                        // any registry read.
                        int NumFields = GetNumberType6Fields(RegDataEntry.Data[0]);
                        if (NumFields > 0)
                        {
                            int[] nFieldIndexes = new int[NumFields];
                            int[] nDataValues = new int[NumFields];
                            string[] sDataValues = new string[NumFields];
                            // One unmanaged buffer is reused for every field read in the loop and
                            // freed once after it.
                            pReadData = Marshal.AllocHGlobal(REG_DATA_SIZE_STRING_SIZE);
                            // Fills nFieldIndexes from Data[0]; the values it writes into
                            // nDataValues are overwritten below by what the registry holds.
                            if (ParseType6Fields(RegDataEntry.Data[0], nFieldIndexes, nDataValues, NumFields))
                            {
                                for (int i = 0; i < NumFields; i++)
                                {
                                    // The value name is the key followed by the invariant-culture
                                    // index, e.g. "Mode" and 3 give "Mode3".
                                    string sValue = RegDataEntry.RegKey + nFieldIndexes[i].ToString(CultureInfo.InvariantCulture);
                                    if ((ReadRegistry(nVelbetorId, RegDataEntry.RegLocation, sValue, pReadData, ref nBufLen, nRegDataType) == 1))
                                    {
                                        // A short result, like a failed read, becomes an empty
                                        // string, which then fails the integer parse and empties
                                        // ValueInReg.
                                        if (nBufLen > 2)
                                        {
                                            sDataValues[i] = Marshal.PtrToStringUni(pReadData);
                                        }
                                        else
                                            sDataValues[i] = "";
                                    }
                                    else
                                        sDataValues[i] = "";				// Must set to something in case comm error.
                                }
                                // Every field must be an invariant-culture integer. TryParse
                                // stores 0 for a field that is not, but bParsed still rejects the
                                // whole entry.
                                bool bParsed = true;
                                for (int i = 0; i < NumFields; i++)
                                    if (!int.TryParse(sDataValues[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out nDataValues[i]))
                                        bParsed = false;
                                RegDataEntry.ValueInReg = "";
                                // Rebuilds the pairs from the registry numbers; indexes 3 and 5
                                // read as 10 and 20 give "3:10:5:20".
                                BuildType6Field(RegDataEntry, nFieldIndexes, nDataValues, NumFields);
                                bool bMatch = false;
                                // The rebuilt string must equal one of the first NumberOfOptions
                                // entries of Data exactly. A combination of registry values that
                                // no option describes, or any unparsable field, leaves ValueInReg
                                // empty.
                                for (int i = 0; i < RegDataEntry.NumberOfOptions; i++)
                                {
                                    if (RegDataEntry.ValueInReg == RegDataEntry.Data[i])
                                    {
                                        bMatch = true;
                                        break;
                                    }
                                }
                                if (!bMatch || !bParsed)
                                    RegDataEntry.ValueInReg = "";
                            }
                            else
                                RegDataEntry.ValueInReg = "";
                            Marshal.FreeHGlobal(pReadData);
                        }
                        else
                            RegDataEntry.ValueInReg = "";
                    }
                    break;
                // TYPE_edit_cf text is kept exactly as read, without ValidateValueInReg. Only a
                // failed or short read falls back to NumericDefault, or to "0" when that is null
                // or empty, and marks the fallback.
                case RegEntryData.TYPE_edit_cf:
                    RegDataEntry.ValueInReg = "";
                    pReadData = Marshal.AllocHGlobal(REG_DATA_SIZE_STRING_SIZE);

                    if ((ReadRegistry(nVelbetorId, RegDataEntry.RegLocation, RegDataEntry.RegKey, pReadData, ref nBufLen, nRegDataType) == 1) &&
                                (nBufLen > 2))
                    {
                        RegDataEntry.ValueInReg = Marshal.PtrToStringUni(pReadData);
                    }

                    if (RegDataEntry.ValueInReg == "")
                    {
                        if ((RegDataEntry.NumericDefault != null) && (RegDataEntry.NumericDefault != ""))
                        {
                            RegDataEntry.ValueInReg = RegDataEntry.NumericDefault;
                        }
                        else
                        {
                            int zeroVal = 0;
                            RegDataEntry.ValueInReg = zeroVal.ToString(CultureInfo.InvariantCulture);
                        }
                        RegDataEntry.bNumericDefaultApplied = true;
                    }
                    Marshal.FreeHGlobal(pReadData);
                    break;
                // Unlike TYPE_edit_cf, the read text goes through ValidateValueInReg, which may
                // strip characters or clear it. A cleared value then gets the same
                // NumericDefault-or-"0" fallback.
                case RegEntryData.TYPE_float_cf:
                    RegDataEntry.ValueInReg = "";
                    pReadData = Marshal.AllocHGlobal(REG_DATA_SIZE_STRING_SIZE);

                    if ((ReadRegistry(nVelbetorId, RegDataEntry.RegLocation, RegDataEntry.RegKey, pReadData, ref nBufLen, nRegDataType) == 1) &&
                                (nBufLen > 2))
                    {
                        RegDataEntry.ValueInReg = Marshal.PtrToStringUni(pReadData);
                        ValidateValueInReg(RegDataEntry);
                    }

                    if (RegDataEntry.ValueInReg == "")
                    {
                        RegDataEntry.ValueInReg = "";

                        if ((RegDataEntry.NumericDefault != null) && (RegDataEntry.NumericDefault != ""))
                        {
                            RegDataEntry.ValueInReg = RegDataEntry.NumericDefault;
                        }
                        else
                        {
                            double zeroVal = 0.0;
                            RegDataEntry.ValueInReg = zeroVal.ToString(CultureInfo.InvariantCulture);
                        }
                        RegDataEntry.bNumericDefaultApplied = true;
                    }

                    // A non-empty Multiplier scales the value after any fallback, so a
                    // NumericDefault is scaled too; for example "2.5" with Multiplier "1000"
                    // becomes "2500".
                    if ((RegDataEntry.Multiplier != null) && (RegDataEntry.Multiplier != ""))
                    {
                        double readValue = 0, multValue = 0;

                        if (RegDataEntry.ValueInReg != "")
                        {
                            try
                            {
                                // A value that fails to parse leaves readValue at 0, which skips
                                // scaling below.
                                readValue = double.Parse(RegDataEntry.ValueInReg, CultureInfo.InvariantCulture);
                            }
                            catch (System.Exception)
                            {
                                //doNothing
                            }

                            try
                            {
                                multValue = double.Parse(RegDataEntry.Multiplier, CultureInfo.InvariantCulture);
                            }
                            catch (System.Exception)
                            {
                                // do nothing
                            }

                            // A zero value or a zero or unparsable multiplier leaves ValueInReg as
                            // it is rather than writing a product.
                            if ((readValue != 0) && (multValue != 0))
                            {
                                readValue *= multValue;
                                RegDataEntry.ValueInReg = readValue.ToString(CultureInfo.InvariantCulture);
                            }
                        }
                    }

                    Marshal.FreeHGlobal(pReadData);
                    break;
                case RegEntryData.TYPE_combo_base_cf:
                case RegEntryData.TYPE_combobox_cf:
                case RegEntryData.TYPE_checkbox_cf:
                case RegEntryData.TYPE_type_3:
                case RegEntryData.TYPE_new_checkbox_cf:
                default:
                    // The remaining key types are read by RegDataType, treated as a
                    // RegistryValueKind. DWord data gets numeric handling; String and every other
                    // kind is read as text.
                    switch ((Microsoft.Win32.RegistryValueKind)nRegDataType)
                    {
                        case Microsoft.Win32.RegistryValueKind.String:
                        default:
                            // Text is cleaned by ValidateValueInReg. A failed or short read
                            // empties ValueInReg, and this path applies no fallback default.
                            pReadData = Marshal.AllocHGlobal(REG_DATA_SIZE_STRING_SIZE);
                            if ((ReadRegistry(nVelbetorId, RegDataEntry.RegLocation, RegDataEntry.RegKey, pReadData, ref nBufLen, nRegDataType) == 1))
                            {
                                if (nBufLen > 2)
                                {
                                    RegDataEntry.ValueInReg = Marshal.PtrToStringUni(pReadData);
                                    ValidateValueInReg(RegDataEntry);
                                }
                                else
                                    RegDataEntry.ValueInReg = "";
                            }
                            else
                                RegDataEntry.ValueInReg = "";
                            Marshal.FreeHGlobal(pReadData);
                            break;
                        // DWord data is read into a 4-byte buffer and taken as a signed 32-bit
                        // integer.
                        case Microsoft.Win32.RegistryValueKind.DWord:
                            switch (RegDataEntry.KeyType)
                            {
                                // TYPE_float_rb stores fixed-point numbers: the integer is divided
                                // by 2 to the power NumQBits. For example, 384 with NumQBits 8
                                // gives 384/256 = 1.5, stored as invariant text.
                                case RegEntryData.TYPE_float_rb:
                                    {
                                        RegDataEntry.ValueInReg = "";
                                        pReadData = Marshal.AllocHGlobal(4);
                                        if ((ReadRegistry(nVelbetorId, RegDataEntry.RegLocation, RegDataEntry.RegKey, pReadData, ref nBufLen, nRegDataType) == 1))
                                        {
                                            if (nBufLen > 2)
                                            {
                                                int regVal = Marshal.ReadInt32(pReadData);
                                                double fpVal = (double)regVal;

                                                fpVal /= (1 << RegDataEntry.NumQBits);

                                                RegDataEntry.ValueInReg = fpVal.ToString(CultureInfo.InvariantCulture);
                                            }
                                        }

                                        // When nothing was read, the NumericDefault-or-zero
                                        // fallback applies as on the text float path, but no
                                        // Multiplier scaling follows here.
                                        if (RegDataEntry.ValueInReg == "")
                                        {
                                            RegDataEntry.ValueInReg = "";
                                            if ((RegDataEntry.NumericDefault != null) && (RegDataEntry.NumericDefault != ""))
                                            {
                                                RegDataEntry.ValueInReg = RegDataEntry.NumericDefault;
                                            }
                                            else
                                            {
                                                double zeroVal = 0.0;
                                                RegDataEntry.ValueInReg = zeroVal.ToString(CultureInfo.InvariantCulture);
                                            }
                                            RegDataEntry.bNumericDefaultApplied = true;
                                        }
                                        Marshal.FreeHGlobal(pReadData);
                                    }
                                    break;
                                // TYPE_int_rb keeps the raw integer, so a stored -5 becomes "-5",
                                // with the same NumericDefault-or-"0" fallback.
                                case RegEntryData.TYPE_int_rb:
                                    {
                                        RegDataEntry.ValueInReg = "";
                                        pReadData = Marshal.AllocHGlobal(4);
                                        if ((ReadRegistry(nVelbetorId, RegDataEntry.RegLocation, RegDataEntry.RegKey, pReadData, ref nBufLen, nRegDataType) == 1))
                                        {
                                            if (nBufLen > 2)
                                            {
                                                int regVal = Marshal.ReadInt32(pReadData);
                                                RegDataEntry.ValueInReg = regVal.ToString(CultureInfo.InvariantCulture);
                                            }
                                        }

                                        if (RegDataEntry.ValueInReg == "")
                                        {
                                            if ((RegDataEntry.NumericDefault != null) && (RegDataEntry.NumericDefault != ""))
                                            {
                                                RegDataEntry.ValueInReg = RegDataEntry.NumericDefault;
                                            }
                                            else
                                            {
                                                int zeroVal = 0;
                                                RegDataEntry.ValueInReg = zeroVal.ToString(CultureInfo.InvariantCulture);
                                            }
                                            RegDataEntry.bNumericDefaultApplied = true;
                                        }
                                        Marshal.FreeHGlobal(pReadData);
                                    }
                                    break;
                                // Any other key type with DWord data gets the integer as invariant
                                // text and no fallback; a failed or short read leaves ValueInReg
                                // empty.
                                default:
                                    pReadData = Marshal.AllocHGlobal(4);
                                    if ((ReadRegistry(nVelbetorId, RegDataEntry.RegLocation, RegDataEntry.RegKey, pReadData, ref nBufLen, nRegDataType) == 1))
                                    {
                                        if (nBufLen > 2)
                                        {
                                            int regVal = Marshal.ReadInt32(pReadData);
                                            RegDataEntry.ValueInReg = regVal.ToString(CultureInfo.InvariantCulture);
                                        }
                                        else
                                            RegDataEntry.ValueInReg = "";
                                    }
                                    else
                                        RegDataEntry.ValueInReg = "";
                                    Marshal.FreeHGlobal(pReadData);
                                    break;
                            }
                            break;
                    }
                    break;

            }
            // Restoring the saved location keeps the next read of this entry from stacking a
            // second AxisN segment onto the path.
            if (RegDataEntry.AxisTabIndex != -1)
            {
                RegDataEntry.RegLocation = prevRegLoc;
            }
        }

        /// <summary>
        /// Cleans text just read into ValueInReg according to KeyType; empty text and DWord-typed
        /// entries are left alone. A value may be repaired by stripping or truncating, or rejected
        /// outright. Changed is set when text is stripped or truncated and on most rejections.
        /// Rejection leaves ValueInReg empty, so callers such as the TYPE_float_cf read can apply a
        /// default.
        /// </summary>
        private void ValidateValueInReg(RegEntryData RegDataEntry)
        {
            if (RegDataEntry.ValueInReg == "")
                return;
            // RegDataType is compared as an int against RegistryValueKind values; kinds other than
            // DWord fall into the text checks.
            switch (RegDataEntry.RegDataType)
            {
                case ((int)Microsoft.Win32.RegistryValueKind.DWord):
                    break;
                case ((int)Microsoft.Win32.RegistryValueKind.String):
                default:
                    switch (RegDataEntry.KeyType)
                    {
                        case RegEntryData.TYPE_edit_cf:
                        case RegEntryData.TYPE_combo_cf:
                        case RegEntryData.TYPE_index_combo_cf:
                        case RegEntryData.TYPE_options_combo_cf:
                            // TYPE_edit_cf and the combo types must hold an invariant-culture
                            // Int32. If they don't, a repair pass strips characters; for example
                            // "12ab" becomes "12" and Changed is set. The result is then parsed
                            // again.
                            try
                            {
                                Int32.Parse(RegDataEntry.ValueInReg, CultureInfo.InvariantCulture);
                            }
                            catch (System.Exception)
                            {
                                string newString = "";
                                int newIndex = 0;
                                bool bChange = false;

                                for (int i = 0; i < RegDataEntry.ValueInReg.Length; i++)
                                {
                                    bool bRemove = false;
                                    if (newIndex == 0)
                                    {
                                        bool bNumeric = false;
                                        string sCharFromString = RegDataEntry.ValueInReg[i].ToString();
                                        // The invariant culture's NativeDigits are the ten ASCII
                                        // digits, compared here as one-character strings.
                                        for (int k = 0; k < CultureInfo.InvariantCulture.NumberFormat.NativeDigits.Length; k++)
                                        {
                                            if (CultureInfo.InvariantCulture.NumberFormat.NativeDigits[k] == sCharFromString)
                                            {
                                                bNumeric = true;
                                                break;
                                            }
                                        }
                                        if (CultureInfo.InvariantCulture.NumberFormat.NumberGroupSeparator == sCharFromString)
                                        {
                                            bNumeric = true;
                                            break;
                                        }
                                        if (CultureInfo.InvariantCulture.NumberFormat.PositiveSign == sCharFromString)
                                        {
                                            bNumeric = true;
                                            break;
                                        }
                                        if (CultureInfo.InvariantCulture.NumberFormat.NegativeSign == sCharFromString)
                                        {
                                            bNumeric = true;
                                            break;
                                        }
                                        if (!bNumeric)
                                        {
                                            bRemove = true;
                                            bChange = true;
                                        }
                                    }
                                    else
                                    {
                                        bool bNumeric = false;
                                        string sCharFromString = RegDataEntry.ValueInReg[i].ToString();
                                        for (int k = 0; k < CultureInfo.InvariantCulture.NumberFormat.NativeDigits.Length; k++)
                                        {
                                            if (CultureInfo.InvariantCulture.NumberFormat.NativeDigits[k] == sCharFromString)
                                            {
                                                bNumeric = true;
                                                break;
                                            }
                                        }
                                        if (CultureInfo.InvariantCulture.NumberFormat.NumberGroupSeparator == sCharFromString)
                                        {
                                            bNumeric = true;
                                            break;
                                        }
                                        if (!bNumeric)
                                        {
                                            bRemove = true;
                                            bChange = true;
                                        }
                                    }
                                    if (!bRemove)
                                    {
                                        newString = newString + RegDataEntry.ValueInReg[i];
                                        newIndex++;
                                    }
                                }
                                // ValueInReg is replaced only when at least one character was
                                // dropped during the pass.
                                if (bChange)
                                {
                                    RegDataEntry.ValueInReg = newString;
                                    RegDataEntry.Changed = true;
                                }
                                // Repaired text that still is not an Int32 is cleared.
                                try
                                {
                                    Int32.Parse(RegDataEntry.ValueInReg, CultureInfo.InvariantCulture);
                                }
                                catch (System.Exception)
                                {
                                    RegDataEntry.ValueInReg = "";
                                }
                            }
                            break;
                        // The same repair scheme is used for an invariant-culture double, with the
                        // decimal separator among the characters checked; for example "12x"
                        // becomes "12". Text that still fails to parse is cleared and Changed set.
                        case RegEntryData.TYPE_float_cf:
                            try
                            {
                                double.Parse(RegDataEntry.ValueInReg, CultureInfo.InvariantCulture);
                            }
                            catch (System.Exception)
                            {
                                string newString = "";
                                int newIndex = 0;
                                bool bChange = false;

                                for (int i = 0; i < RegDataEntry.ValueInReg.Length; i++)
                                {
                                    bool bRemove = false;
                                    if (newIndex == 0)
                                    {
                                        bool bNumeric = false;
                                        string sCharFromString = RegDataEntry.ValueInReg[i].ToString();
                                        for (int k = 0; k < CultureInfo.InvariantCulture.NumberFormat.NativeDigits.Length; k++)
                                        {
                                            if (CultureInfo.InvariantCulture.NumberFormat.NativeDigits[k] == sCharFromString)
                                            {
                                                bNumeric = true;
                                                break;
                                            }
                                        }
                                        if (CultureInfo.InvariantCulture.NumberFormat.NumberGroupSeparator == sCharFromString)
                                        {
                                            bNumeric = true;
                                            break;
                                        }
                                        if (CultureInfo.InvariantCulture.NumberFormat.PositiveSign == sCharFromString)
                                        {
                                            bNumeric = true;
                                            break;
                                        }
                                        if (CultureInfo.InvariantCulture.NumberFormat.NegativeSign == sCharFromString)
                                        {
                                            bNumeric = true;
                                            break;
                                        }
                                        if (CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator == sCharFromString)
                                        {
                                            bNumeric = true;
                                            break;
                                        }
                                        if (!bNumeric)
                                        {
                                            bRemove = true;
                                            bChange = true;
                                        }
                                    }
                                    else
                                    {
                                        bool bNumeric = false;
                                        string sCharFromString = RegDataEntry.ValueInReg[i].ToString();
                                        for (int k = 0; k < CultureInfo.InvariantCulture.NumberFormat.NativeDigits.Length; k++)
                                        {
                                            if (CultureInfo.InvariantCulture.NumberFormat.NativeDigits[k] == sCharFromString)
                                            {
                                                bNumeric = true;
                                                break;
                                            }
                                        }
                                        if (CultureInfo.InvariantCulture.NumberFormat.NumberGroupSeparator == sCharFromString)
                                        {
                                            bNumeric = true;
                                            break;
                                        }
                                        if (CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator == sCharFromString)
                                        {
                                            bNumeric = true;
                                            break;
                                        }
                                        if (!bNumeric)
                                        {
                                            bRemove = true;
                                            bChange = true;
                                        }
                                    }
                                    if (!bRemove)
                                    {
                                        newString = newString + RegDataEntry.ValueInReg[i];
                                        newIndex++;
                                    }
                                }
                                if (bChange)
                                {
                                    RegDataEntry.ValueInReg = newString;
                                    RegDataEntry.Changed = true;
                                }
                                try
                                {
                                    double.Parse(RegDataEntry.ValueInReg, CultureInfo.InvariantCulture);
                                }
                                catch (System.Exception)
                                {
                                    RegDataEntry.ValueInReg = "";
                                    RegDataEntry.Changed = true;
                                }
                            }
                            break;
                        // Reduces the value to one character and requires it to be a letter in
                        // keyInString: "ab" becomes "a" with Changed set, while "5" is cleared.
                        case RegEntryData.TYPE_character_cf:
                            string keyInString = "abcdefghijklmonpqrstuvwxyzABCDEFGHIFJKLMNOPQRSTUVWXYZ";
                            // Empty text never reaches here because of the early return, so a
                            // length other than 1 here means more than one character.
                            if (RegDataEntry.ValueInReg.Length != 1)
                            {
                                if (RegDataEntry.ValueInReg.Length > 1)
                                {
                                    string newString = RegDataEntry.ValueInReg[0].ToString(CultureInfo.InvariantCulture);
                                    RegDataEntry.ValueInReg = newString;
                                    RegDataEntry.Changed = true;
                                }
                                else
                                    RegDataEntry.ValueInReg = "";
                            }
                            bool bOk = false;
                            // After the truncation above, only the first character is tested.
                            for (int i = 0; i < keyInString.Length; i++)
                                if (RegDataEntry.ValueInReg[0] == keyInString[i])
                                {
                                    bOk = true;
                                    break;
                                }
                            if (!bOk)
                            {
                                RegDataEntry.ValueInReg = "";
                                RegDataEntry.Changed = true;
                            }
                            break;
                        // Accepts only text that ParseInputStringFields splits into exactly three
                        // fields, each parsing as Int32 in the current culture. Any other count,
                        // or a SystemException while splitting or parsing, clears the value and
                        // sets Changed.
                        case RegEntryData.TYPE_vector3_cf:
                            try
                            {
                                int nFieldsRead = ParseInputStringFields(RegDataEntry.ValueInReg);
                                if (nFieldsRead == 3)
                                {
                                    string[] ibuffers = new string[nFieldsRead];
                                    try
                                    {
                                        ParseInputStrings(nFieldsRead, RegDataEntry.ValueInReg, ibuffers);
                                        for (int i = 0; i < nFieldsRead; i++)
                                        {
                                            Int32.Parse(ibuffers[i]);
                                        }
                                    }
                                    catch (System.SystemException)
                                    {
                                        RegDataEntry.ValueInReg = "";
                                        RegDataEntry.Changed = true;
                                    }
                                }
                                else
                                {
                                    RegDataEntry.ValueInReg = "";
                                    RegDataEntry.Changed = true;
                                }
                            }
                            catch (System.SystemException)
                            {
                                RegDataEntry.ValueInReg = "";
                                RegDataEntry.Changed = true;
                            }
                            break;

                        // Keeps at most the first 10 characters, so "0x1A2B3C4D5E" becomes
                        // "0x1A2B3C4D" with Changed set. Every remaining character must be a hex
                        // digit, 'x' or 'X'; any other character clears the value.
                        case RegEntryData.TYPE_hex_cf:
                            keyInString = "0123456789xabcdefXABCDEF";
                            if (RegDataEntry.ValueInReg.Length > 10)
                            {
                                if (RegDataEntry.ValueInReg.Length > 1)
                                {
                                    string newString = RegDataEntry.ValueInReg.Substring(0, 10);
                                    RegDataEntry.ValueInReg = newString;
                                    RegDataEntry.Changed = true;
                                }
                                else
                                {
                                    RegDataEntry.ValueInReg = "";
                                    RegDataEntry.Changed = true;
                                }
                            }

                            bOk = true;
                            for (int i = 0; i < RegDataEntry.ValueInReg.Length; i++)
                            {
                                bool bFound = false;
                                for (int j = 0; j < keyInString.Length; j++)
                                {
                                    if (RegDataEntry.ValueInReg[i] == keyInString[j])
                                    {
                                        bFound = true;
                                        break;
                                    }
                                }
                                if (!bFound)
                                    bOk = false;
                            }
                            if (!bOk)
                            {
                                RegDataEntry.ValueInReg = "";
                                RegDataEntry.Changed = true;
                            }
                            break;
                    }
                    break;
            }
        }
        /// <summary>
        /// Counts colons in sData and turns the count into a pair count. n colons make n+1 pieces,
        /// and (n+1)&gt;&gt;1 is the number of whole index:value pairs. "3:10:5:20" has 3 colons
        /// and gives 2, "3:10" gives 1, and an empty string gives 0.
        /// </summary>
        private int GetNumberType6Fields(string sData)
        {
            int nFoundFieldIndex = 0;
            int nFound = 0, nNumFields = 0;
            // The count argument sData.Length - nFoundFieldIndex keeps each search inside the
            // string, and the start moves one past each colon found.
            while ((nFoundFieldIndex = sData.IndexOf(":", nFoundFieldIndex, sData.Length - nFoundFieldIndex)) != -1)
            {
                nNumFields++;
                nFoundFieldIndex = nFoundFieldIndex + 1;
            }
            nFound = (nNumFields + 1) >> 1;
            return (nFound);
        }
        /// <summary>
        /// Splits sData at colons into alternating field indexes and values. NumEntries must be at
        /// least GetNumberType6Fields(sData), otherwise nothing is parsed and false is returned.
        /// Every piece must be an invariant-culture integer, since int.Parse throws otherwise.
        /// Returns true once the piece after the last colon has been stored.
        /// </summary>
        private bool ParseType6Fields(string sData, int[] FieldIndexes, int[] DataValues, int NumEntries)
        {
            int nFoundFieldIndex = 0;
            bool bFindField = false;
            int nEntry = 0;
            int nDataStart = 0;
            bool bReturn = false;
            if (NumEntries >= GetNumberType6Fields(sData))
            {
                // nFoundFieldIndex runs one colon ahead of nDataStart, the start of the current
                // piece, and the loop keeps going after the last colon while nDataStart is valid.
                // For "3:10:5:20", pieces at offsets 0, 2, 5 and 7 give 3, 10, 5 and 20. At the
                // last piece no colon remains, nFoundFieldIndex is -1, and copying it into
                // nDataStart ends the loop.
                while (((nFoundFieldIndex = sData.IndexOf(":", nFoundFieldIndex, sData.Length - nFoundFieldIndex)) != -1) || (nDataStart != -1))
                {
                    if (nFoundFieldIndex != -1)
                        nFoundFieldIndex++;
                    // The piece runs from nDataStart to the next colon, or to the end of the
                    // string for the last piece.
                    int nLength = sData.IndexOf(":", nDataStart, sData.Length - nDataStart);
                    if (nLength == -1)   // in case last one
                        nLength = sData.Length;
                    string sData2 = sData.Substring(nDataStart, nLength - nDataStart);
                    // bFindField alternates between the two halves of a pair: the first piece is
                    // an index, the second a value, and nEntry advances only after the value.
                    if (bFindField)
                    {
                        DataValues[nEntry] = int.Parse(sData2, CultureInfo.InvariantCulture);
                        nEntry++;
                        bFindField = false;
                    }
                    else
                    {
                        FieldIndexes[nEntry] = int.Parse(sData2, CultureInfo.InvariantCulture);
                        bFindField = true;
                    }
                    // Setting nDataStart to -1 after the final piece is what signals completion.
                    nDataStart = nFoundFieldIndex;

                    if (nDataStart == -1)
                    {
                        bReturn = true;
                        break;
                    }
                }
            }
            return (bReturn);
        }
        /// <summary>
        /// Writes the pairs back into RegData.ValueInReg as "index:value" joined by colons, the
        /// inverse of ParseType6Fields; indexes {3,5} and values {10,20} give "3:10:5:20". It
        /// always returns true.
        /// </summary>
        private bool BuildType6Field(RegEntryData RegData, int[] FieldIndexes, int[] DataValues, int NumEntries)
        {
            RegData.ValueInReg = "";
            for (int i = 0; i < NumEntries; i++)
            {
                // A colon goes before every pair except the first, so there is no leading or
                // trailing separator.
                if (i > 0)
                    RegData.ValueInReg = RegData.ValueInReg + ":";
                RegData.ValueInReg = RegData.ValueInReg + FieldIndexes[i].ToString() + ":" + DataValues[i].ToString(CultureInfo.InvariantCulture);
            }
            return (true);;
        }
    }
}
