/*
 * Reads registry values through ReadRegistry and turns them into backup XML or match decisions.
 * CountKeys, CountRackKeys and CountToolKeys each turn a value's set bits into flags and a count,
 * which LoadKeys, LoadRackKeys and LoadToolKeys use to read only the flagged entries into
 * ValueInReg, so each Count call must come before its Load call. ParseNameAndtools splits a
 * comma-separated value in a count pass and a fill pass, which ParseNameFromKey and
 * BackupPortsForRack use to get a rack's name and port count. BackupPortsForRack writes each
 * port's values as ArchiveEntries elements, and TestMatchesValid checks an entry's match rule
 * against other entries.
 */
#region Using directives

using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Globalization;
using System.Xml.XPath;
using System.Linq;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Diagnostics.CodeAnalysis;


#endregion

namespace RenleLio
{
    public partial class RenleLio : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes the port settings of rack m_RacksKeys[nIndex] to sw as ArchiveEntries XML
        /// fragments. The rack's ValueInReg must already hold its comma-separated value, as
        /// LoadRackKeys fills it, since both the rack name and the port count come from it. For
        /// each port index from 0 to the count minus one, two registry values are read, the
        /// PortType key and the Properties key, and each is written only if it reads back
        /// non-empty. A rack value with fewer than two tokens, or a second token that is not an
        /// integer, makes the indexing or int.Parse throw.
        /// </summary>
        private void BackupPortsForRack(System.IO.StreamWriter sw, int nIndex)
        {
            int nNoOfPorts = 0;
            string sRackNameFromValue = "";
            // ParseNameFromKey drops the second and third tokens but always keeps the first, so
            // this is the rack's first comma-separated field.
            sRackNameFromValue = ParseNameFromKey(m_RacksKeys[nIndex]);

            // find out how many ports there are in this rack
            int nRackBufSize = ParseNameAndtools(m_RacksKeys[nIndex].ValueInReg, null, 0);
            // The call above, with a null buffer, only counts tokens; the array is sized from that
            // count so the second call, with the same value and ignore count 0, fills it without
            // running past the end. Example: a value of "R1,4,x" gives 3 tokens, "R1", "4" and
            // "x".
            string[] sRackBuf = new string[nRackBufSize];
            nRackBufSize = ParseNameAndtools(m_RacksKeys[nIndex].ValueInReg, sRackBuf, 0);
            // The second token is taken as the port count, parsed with the current culture; with
            // "R1,4,x" the loop below runs for ports 0 to 3, and a count of 0 writes nothing.
            nNoOfPorts = int.Parse(sRackBuf[1]);

            for (int i = 0; i < nNoOfPorts; i++)
            {
                // One entry per port carries the key being read; its RegKey is overwritten below,
                // once for PortType and once for Properties, while the location, id, tab index and
                // type stay the same for both.
                VelbetorRegEntryData.RegEntryData tempRegData1 = new VelbetorRegEntryData.RegEntryData();
                // create a port type key

                tempRegData1.RegKey = "Racks";
                tempRegData1.RegLocation = "VelbetorCmm\\Racks\\Ports";
                // The id and tab index are copied from the rack entry, so every port of a rack is
                // read and archived under the rack's own VelbetorId and Index.
                tempRegData1.VelbetorId = m_RacksKeys[nIndex].VelbetorId;
                tempRegData1.AxisTabIndex = m_RacksKeys[nIndex].AxisTabIndex;
                // The type is fixed as String, so the switch below takes its String/default branch
                // for these port keys.
                tempRegData1.RegDataType = (int)Microsoft.Win32.RegistryValueKind.String;
                string sNameFromKey = sRackNameFromValue;
                string sNoOfPortsT = i.ToString();
                // An empty rack name ends the backup of the whole rack, not only of this port,
                // because the method returns rather than continuing the loop.
                if (sNameFromKey == "" || sNoOfPortsT == "")
                {
                    return;
                }
                // we need a variying port number
                tempRegData1.RegKey = "Rack_" + sNameFromKey + "_Port_" + sNoOfPortsT + "_PortType";

                //read from the tempRegData1 regkey
                {
                    // With rack name R1 and port 2 the key read here is Rack_R1_Port_2_PortType
                    // under the location VelbetorCmm\Racks\Ports. Each read starts with a length
                    // of 512, passed by ref; the value left in it after the call decides below
                    // whether anything was read.
                    uint dwDataLen;
                    uint nVelbetorID;
                    uint dwType;
                    dwDataLen = 512;
                    nVelbetorID = (uint)tempRegData1.VelbetorId;
                    dwType = (uint)tempRegData1.RegDataType;

                    Microsoft.Win32.RegistryValueKind sPortTypeKind;
                    sPortTypeKind = (Microsoft.Win32.RegistryValueKind)dwType;
                    switch (sPortTypeKind)
                    {
                        case Microsoft.Win32.RegistryValueKind.String:
                        default:
                            {
                                // Only a return of 1 from ReadRegistry counts as a successful
                                // read; any other result leaves ValueInReg empty.
                                IntPtr pRegBuffer = Marshal.AllocHGlobal(REG_DATA_SIZE_STRING_SIZE);

                                if (ReadRegistry(nVelbetorID, tempRegData1.RegLocation, tempRegData1.RegKey, pRegBuffer, ref dwDataLen, dwType) == 1)
                                {
                                    // A length of 2 or less is treated as no value, so an empty
                                    // entry and a failed read both end as "" and are then skipped
                                    // by the write check below.
                                    if (dwDataLen > 2)
                                        tempRegData1.ValueInReg = Marshal.PtrToStringUni(pRegBuffer);
                                    else
                                        tempRegData1.ValueInReg = "";
                                }
                                else
                                    tempRegData1.ValueInReg = "";
                                // PtrToStringUni has already copied the text into a managed
                                // string, so the native buffer can be freed here on every path.
                                Marshal.FreeHGlobal(pRegBuffer);

                                break;
                            }
                        case Microsoft.Win32.RegistryValueKind.DWord:	// 4 bytes
                            {
                                IntPtr pRegBuffer = Marshal.AllocHGlobal(4);

                                if (ReadRegistry(nVelbetorID, tempRegData1.RegLocation, tempRegData1.RegKey, pRegBuffer, ref dwDataLen, dwType) == 1)
                                {
                                    if (dwDataLen > 2)
                                    {
                                        int nTempNum = Marshal.ReadInt32(pRegBuffer);
                                        tempRegData1.ValueInReg = nTempNum.ToString(CultureInfo.InvariantCulture);
                                    }
                                    else
                                        tempRegData1.ValueInReg = "";
                                }
                                else
                                    tempRegData1.ValueInReg = "";
                                Marshal.FreeHGlobal(pRegBuffer);
                                break;
                            }

                    }
                }
                // Values that read back empty are left out of the archive, so a port without a
                // PortType value leaves no element for that key.
                if (tempRegData1.ValueInReg != "")
                {
                    // Each element records the key, KeyType, location, the data type as its
                    // numeric enum value, VelbetorId, AxisTabIndex under the Index tag, and the
                    // value text; the id and index are formatted with the invariant culture and
                    // the other fields are concatenated as they are.
                    string sRegWrite1 = "\t<ArchiveEntries>\r\n" + "\t\t<RegKey>" + tempRegData1.RegKey + "</RegKey>\r\n" +
                        "\t\t<KeyType>" + tempRegData1.KeyType + "</KeyType>\r\n" +
                        "\t\t<RegLocation>" + tempRegData1.RegLocation + "</RegLocation>\r\n" +
                        "\t\t<RegDataType>" + tempRegData1.RegDataType + "</RegDataType>\r\n" +
                        "\t\t<VelbetorId>" + (tempRegData1.VelbetorId).ToString(CultureInfo.InvariantCulture) + "</VelbetorId>\r\n" +
                        "\t\t<Index>" + tempRegData1.AxisTabIndex.ToString(CultureInfo.InvariantCulture) + "</Index>\r\n" +
                        "\t\t<Value>" + tempRegData1.ValueInReg + "</Value>\r\n" +
                        "\t</ArchiveEntries>\r\n";
                    // Only the inner elements are written here; no root element is opened or
                    // closed by this method.
                    sw.Write(sRegWrite1);
                }

                // The same entry is reused for the port's second key, so ValueInReg still holds
                // the PortType result until the read below, which assigns it on every path.
                tempRegData1.RegKey = "Rack_" + sNameFromKey + "_Port_" + sNoOfPortsT + "_Properties";

                //read from the tempRegData1 regkey
                {
                    uint dwDataLen;
                    uint nVelbetorID;
                    uint dwType;
                    dwDataLen = 512;
                    nVelbetorID = (uint)tempRegData1.VelbetorId;
                    dwType = (uint)tempRegData1.RegDataType;

                    // Same read as for PortType; the two blocks differ only in the key name built
                    // above.
                    switch ((Microsoft.Win32.RegistryValueKind)dwType)
                    {
                        case Microsoft.Win32.RegistryValueKind.String:
                        default:
                            {
                                IntPtr pRegBuffer = Marshal.AllocHGlobal(REG_DATA_SIZE_STRING_SIZE);

                                if (ReadRegistry(nVelbetorID, tempRegData1.RegLocation, tempRegData1.RegKey, pRegBuffer, ref dwDataLen, dwType) == 1)
                                {
                                    if (dwDataLen > 2)
                                        tempRegData1.ValueInReg = Marshal.PtrToStringUni(pRegBuffer);
                                    else
                                        tempRegData1.ValueInReg = "";
                                }
                                else
                                    tempRegData1.ValueInReg = "";
                                Marshal.FreeHGlobal(pRegBuffer);

                                break;
                            }
                        case Microsoft.Win32.RegistryValueKind.DWord:	// 4 bytes
                            {
                                IntPtr pRegBuffer = Marshal.AllocHGlobal(4);

                                if (ReadRegistry(nVelbetorID, tempRegData1.RegLocation, tempRegData1.RegKey, pRegBuffer, ref dwDataLen, dwType) == 1)
                                {
                                    if (dwDataLen > 2)
                                    {
                                        int tempNum = Marshal.ReadInt32(pRegBuffer);
                                        tempRegData1.ValueInReg = tempNum.ToString(CultureInfo.InvariantCulture);
                                    }
                                    else
                                        tempRegData1.ValueInReg = "";
                                }
                                else
                                    tempRegData1.ValueInReg = "";
                                Marshal.FreeHGlobal(pRegBuffer);
                                break;
                            }

                    }
                }


                // Written under the same rule as the PortType element: left out when the read gave
                // an empty value.
                if (tempRegData1.ValueInReg != "")
                {
                    string sRegWrite2 = "\t<ArchiveEntries>\r\n" + "\t\t<RegKey>" + tempRegData1.RegKey + "</RegKey>\r\n" +
                        "\t\t<KeyType>" + tempRegData1.KeyType + "</KeyType>\r\n" +
                        "\t\t<RegLocation>" + tempRegData1.RegLocation + "</RegLocation>\r\n" +
                        "\t\t<RegDataType>" + tempRegData1.RegDataType + "</RegDataType>\r\n" +
                        "\t\t<VelbetorId>" + (tempRegData1.VelbetorId).ToString(CultureInfo.InvariantCulture) + "</VelbetorId>\r\n" +
                        "\t\t<Index>" + tempRegData1.AxisTabIndex.ToString(CultureInfo.InvariantCulture) + "</Index>\r\n" +
                        "\t\t<Value>" + tempRegData1.ValueInReg + "</Value>\r\n" +
                        "\t</ArchiveEntries>\r\n";
                    sw.Write(sRegWrite2);
                }
            }
        }
        /// <summary>
        /// Decides whether the match rule stored on RegData[nMatch] holds, by looking among the
        /// first numRegKeys entries for those whose RegKey equals its MatchWithField, and
        /// MatchWithField2 when that is set. A looked-up entry is compared through its ValueInReg
        /// when that is non-empty, otherwise through Data[DefaultIndex] when DefaultIndex is not
        /// -1; with neither, that entry cannot satisfy the rule. The method returns true as soon as
        /// one entry satisfies the rule.
        /// </summary>
        public bool TestMatchesValid(VelbetorRegEntryData.RegEntryData[] RegData, int numRegKeys, int nMatch)
        {
            // Single-field mode: every entry whose RegKey equals MatchWithField is tried in turn,
            // and the first that passes makes the result true.
            if (RegData[nMatch].MatchWithField2 == null)
            {
                for (int i = 0; i < numRegKeys; ++i)
                {
                    if (RegData[nMatch].MatchWithField == RegData[i].RegKey)
                    {
                        // A Changed entry is tested with the values it already holds; only entries
                        // not marked Changed are handed to GetCurrentRegValue with -1 first.
                        if (RegData[i].Changed == false)
                        {
                            // value has not been loaded yet, so load it
                            GetCurrentRegValue(RegData[i], -1);
                        }
                        // check which regkey value is being tested
                        if (RegData[i].ValueInReg != null && RegData[i].ValueInReg != "")
                        {
                            // value is being tested for not equal to
                            if (RegData[nMatch].MatchCommand != null && RegData[nMatch].MatchCommand == "!=")
                            {
                                // MatchCommand "!=" means the value must differ from
                                // MatchWithValue; null or any other command means it must equal
                                // it. The comparison is ordinal string equality, so "1" and "01"
                                // count as different.
                                if (RegData[nMatch].MatchWithValue != RegData[i].ValueInReg)
                                {
                                    // per axis val
                                    if (RegData[nMatch].PerAxisMatchWithValue != null)
                                    {
                                        //its a system action for a per axis key e.g. use encoder z for x
                                        if (RegData[nMatch].AxisIndex == RegData[i].AxisIndex)
                                        {
                                            // When PerAxisMatchWithValue is set the value test
                                            // alone is not enough: both entries must share
                                            // AxisIndex, and the looked-up entry's PerAxis, as
                                            // invariant text, must also pass PerAxisMatchCommand
                                            // against that value. Example: PerAxisMatchWithValue
                                            // "2", command null, PerAxis 2 on the same AxisIndex
                                            // gives "2" == "2" and returns true; on another
                                            // AxisIndex the entry is passed over and the loop goes
                                            // on.
                                            string sPerAxisMatch = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
                                            if (RegData[nMatch].PerAxisMatchCommand != null && RegData[nMatch].PerAxisMatchCommand == "!=")
                                            {
                                                if (RegData[nMatch].PerAxisMatchWithValue != sPerAxisMatch)
                                                    return true;
                                            }
                                            else
                                            {
                                                if (RegData[nMatch].PerAxisMatchWithValue == sPerAxisMatch)
                                                    return true;
                                            }
                                        }
                                    }
                                    else
                                        return true;
                                }
                            }
                            // value is being tested as equal to
                            else
                            {
                                // Worked case for the equal branch: MatchWithValue "1",
                                // MatchCommand null, looked-up ValueInReg "1" and no per-axis
                                // value gives true at once; with MatchCommand "!=" the same data
                                // fails and the loop moves on to the next entry.
                                if (RegData[nMatch].MatchWithValue == RegData[i].ValueInReg)
                                {

                                    // per axis val
                                    if (RegData[nMatch].PerAxisMatchWithValue != null)
                                    {
                                        //its a system action for a per axis key e.g. use encoder z for x
                                        if (RegData[nMatch].AxisIndex == RegData[i].AxisIndex)
                                        {
                                            string sPerAxisMatch = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
                                            if (RegData[nMatch].PerAxisMatchCommand != null && RegData[nMatch].PerAxisMatchCommand == "!=")
                                            {
                                                if (RegData[nMatch].PerAxisMatchWithValue != sPerAxisMatch)
                                                    return true;
                                            }
                                            else
                                            {
                                                if (RegData[nMatch].PerAxisMatchWithValue == sPerAxisMatch)
                                                    return true;
                                            }
                                        }
                                    }
                                    else
                                        return true;
                                }
                            }
                        }
                        else
                        {
                            // value has been changed, so test the changed value
                            if (RegData[i].DefaultIndex != -1)
                            {
                                // value is being tested for not equal to
                                if (RegData[nMatch].MatchCommand != null && RegData[nMatch].MatchCommand == "!=")
                                {
                                    // With ValueInReg null or empty, the item of Data at
                                    // DefaultIndex is compared instead, under the same command and
                                    // per-axis rules; DefaultIndex -1 means no item is selected
                                    // and the entry is skipped.
                                    if (RegData[nMatch].MatchWithValue != RegData[i].Data[RegData[i].DefaultIndex])
                                    {
                                        // per axis val
                                        if (RegData[nMatch].PerAxisMatchWithValue != null)
                                        {
                                            //its a system action for a per axis key e.g. use encoder z for x
                                            if (RegData[nMatch].AxisIndex == RegData[i].AxisIndex)
                                            {
                                                string sPerAxisMatch = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
                                                if (RegData[nMatch].PerAxisMatchCommand != null && RegData[nMatch].PerAxisMatchCommand == "!=")
                                                {
                                                    if (RegData[nMatch].PerAxisMatchWithValue != sPerAxisMatch)
                                                        return true;
                                                }
                                                else
                                                {
                                                    if (RegData[nMatch].PerAxisMatchWithValue == sPerAxisMatch)
                                                        return true;
                                                }
                                            }
                                        }
                                        else
                                            return true;
                                    }
                                }
                                // value is being tested as equal to
                                else
                                {
                                    if (RegData[nMatch].MatchWithValue == RegData[i].Data[RegData[i].DefaultIndex])
                                    {
                                        // per axis val
                                        if (RegData[nMatch].PerAxisMatchWithValue != null)
                                        {
                                            //its a system action for a per axis key e.g. use encoder z for x
                                            if (RegData[nMatch].AxisIndex == RegData[i].AxisIndex)
                                            {
                                                string sPerAxisMatch = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
                                                if (RegData[nMatch].PerAxisMatchCommand != null && RegData[nMatch].PerAxisMatchCommand == "!=")
                                                {
                                                    if (RegData[nMatch].PerAxisMatchWithValue != sPerAxisMatch)
                                                        return true;
                                                }
                                                else
                                                {
                                                    if (RegData[nMatch].PerAxisMatchWithValue == sPerAxisMatch)
                                                        return true;
                                                }
                                            }

                                        }
                                        else
                                            return true;
                                    }
                                }
                            }
                        }

                    }

                }
            }
            else
            {
                // Two-field mode. bFirstMatch records whether the first field's test passed; it is
                // never cleared, so once one entry passes, later entries with the same key no
                // longer lead to the early false below.
                bool bFirstMatch = false;

                for (int i = 0; i < numRegKeys; ++i)
                {
                    if (RegData[nMatch].MatchWithField == RegData[i].RegKey)
                    {
                        if (RegData[i].Changed == false)
                        {
                            // value has not been loaded yet, so load it
                            GetCurrentRegValue(RegData[i], -1);
                        }
                        // check which regkey value is being tested
                        if (RegData[i].ValueInReg != null && RegData[i].ValueInReg != "")
                        {
                            // value is being tested for not equal to
                            if (RegData[nMatch].MatchCommand != null && RegData[nMatch].MatchCommand == "!=")
                            {
                                // In this mode the first field is compared with
                                // PerAxisMatchWithValue, not MatchWithValue, under MatchCommand,
                                // and there is no AxisIndex or PerAxis check for it.
                                if (RegData[nMatch].PerAxisMatchWithValue != RegData[i].ValueInReg)
                                {
                                    bFirstMatch = true;
                                }
                            }
                            // value is being tested as equal to
                            else
                            {
                                if (RegData[nMatch].PerAxisMatchWithValue == RegData[i].ValueInReg)
                                {
                                    bFirstMatch = true;
                                }
                            }
                        }
                        else
                        {
                            // value has been changed, so test the changed value
                            if (RegData[i].DefaultIndex != -1)
                            {
                                // value is being tested for not equal to
                                if (RegData[nMatch].MatchCommand != null && RegData[nMatch].MatchCommand == "!=")
                                {
                                    // With no ValueInReg, the Data item at DefaultIndex is
                                    // compared the same way; DefaultIndex -1 leaves bFirstMatch as
                                    // it was.
                                    if (RegData[nMatch].PerAxisMatchWithValue != RegData[i].Data[RegData[i].DefaultIndex])
                                    {
                                        bFirstMatch = true;
                                    }
                                }
                                // value is being tested as equal to
                                else
                                {
                                    if (RegData[nMatch].PerAxisMatchWithValue == RegData[i].Data[RegData[i].DefaultIndex])
                                    {
                                        bFirstMatch = true;
                                    }
                                }
                            }
                        }
                        // With MatchCombineCommand null or "&&", a failed first test ends the
                        // method with false before the second field is looked at. The check sits
                        // inside the key match, so if no entry has the MatchWithField key nothing
                        // stops the second loop. Any other combine command never consults
                        // bFirstMatch, leaving the result to the second field alone.
                        if (RegData[nMatch].MatchCombineCommand == null || RegData[nMatch].MatchCombineCommand == "&&")
                        {
                            if (!bFirstMatch)
                                return false;
                        }
                    }
                }

                // The second field is tested like single-field mode but with MatchCommand2 and
                // MatchWithValue2, while the per-axis value, command and AxisIndex rule are shared
                // with the first rule; the first passing entry returns true.
                for (int i = 0; i < numRegKeys; ++i)
                {
                    if (RegData[nMatch].MatchWithField2 == RegData[i].RegKey)
                    {
                        if (RegData[i].Changed == false)
                        {
                            // value has not been loaded yet, so load it
                            GetCurrentRegValue(RegData[i], -1);
                        }
                        // check which regkey value is being tested
                        if (RegData[i].ValueInReg != null && RegData[i].ValueInReg != "")
                        {
                            // value is being tested for not equal to
                            if (RegData[nMatch].MatchCommand2 != null && RegData[nMatch].MatchCommand2 == "!=")
                            {
                                if (RegData[nMatch].MatchWithValue2 != RegData[i].ValueInReg)
                                {
                                    // per axis val
                                    if (RegData[nMatch].PerAxisMatchWithValue != null)
                                    {
                                        //its a system action for a per axis key e.g. use encoder z for x
                                        if (RegData[nMatch].AxisIndex == RegData[i].AxisIndex)
                                        {
                                            string sPerAxisMatch = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
                                            if (RegData[nMatch].PerAxisMatchCommand != null && RegData[nMatch].PerAxisMatchCommand == "!=")
                                            {
                                                if (RegData[nMatch].PerAxisMatchWithValue != sPerAxisMatch)
                                                    return true;
                                            }
                                            else
                                            {
                                                if (RegData[nMatch].PerAxisMatchWithValue == sPerAxisMatch)
                                                    return true;
                                            }
                                        }
                                    }
                                    else
                                        return true;
                                }
                            }
                            // value is being tested as equal to
                            else
                            {
                                if (RegData[nMatch].MatchWithValue2 == RegData[i].ValueInReg)
                                {

                                    // per axis val
                                    if (RegData[nMatch].PerAxisMatchWithValue != null)
                                    {
                                        //its a system action for a per axis key e.g. use encoder z for x
                                        if (RegData[nMatch].AxisIndex == RegData[i].AxisIndex)
                                        {
                                            string sPerAxisMatch = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
                                            if (RegData[nMatch].PerAxisMatchCommand != null && RegData[nMatch].PerAxisMatchCommand == "!=")
                                            {
                                                if (RegData[nMatch].PerAxisMatchWithValue != sPerAxisMatch)
                                                    return true;
                                            }
                                            else
                                            {
                                                if (RegData[nMatch].PerAxisMatchWithValue == sPerAxisMatch)
                                                    return true;
                                            }
                                        }
                                    }
                                    else
                                        return true;
                                }
                            }
                        }
                        else
                        {
                            // value has been changed, so test the changed value
                            if (RegData[i].DefaultIndex != -1)
                            {
                                // value is being tested for not equal to
                                if (RegData[nMatch].MatchCommand2 != null && RegData[nMatch].MatchCommand2 == "!=")
                                {
                                    if (RegData[nMatch].MatchWithValue2 != RegData[i].Data[RegData[i].DefaultIndex])
                                    {
                                        // per axis val
                                        if (RegData[nMatch].PerAxisMatchWithValue != null)
                                        {
                                            //its a system action for a per axis key e.g. use encoder z for x
                                            if (RegData[nMatch].AxisIndex == RegData[i].AxisIndex)
                                            {
                                                string sPerAxisMatch = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
                                                if (RegData[nMatch].PerAxisMatchCommand != null && RegData[nMatch].PerAxisMatchCommand == "!=")
                                                {
                                                    if (RegData[nMatch].PerAxisMatchWithValue != sPerAxisMatch)
                                                        return true;
                                                }
                                                else
                                                {
                                                    if (RegData[nMatch].PerAxisMatchWithValue == sPerAxisMatch)
                                                        return true;
                                                }
                                            }
                                        }
                                        else
                                            return true;
                                    }
                                }
                                // value is being tested as equal to
                                else
                                {
                                    if (RegData[nMatch].MatchWithValue2 == RegData[i].Data[RegData[i].DefaultIndex])
                                    {
                                        // per axis val
                                        if (RegData[nMatch].PerAxisMatchWithValue != null)
                                        {
                                            //its a system action for a per axis key e.g. use encoder z for x
                                            if (RegData[nMatch].AxisIndex == RegData[i].AxisIndex)
                                            {
                                                string sPerAxisMatch = RegData[i].PerAxis.ToString(CultureInfo.InvariantCulture);
                                                if (RegData[nMatch].PerAxisMatchCommand != null && RegData[nMatch].PerAxisMatchCommand == "!=")
                                                {
                                                    if (RegData[nMatch].PerAxisMatchWithValue != sPerAxisMatch)
                                                        return true;
                                                }
                                                else
                                                {
                                                    if (RegData[nMatch].PerAxisMatchWithValue == sPerAxisMatch)
                                                        return true;
                                                }
                                            }
                                        }
                                        else
                                            return true;
                                    }
                                }
                            }
                        }

                    }

                }
            }

            // Reached when no looked-up entry passed, including when no entry has the named key or
            // numRegKeys is 0.
            return false;
        }
        /// <summary>
        /// Turns ValueInReg, read as a decimal 32-bit integer, into flags in m_bUsed: each set bit
        /// i marks slot i and adds one to m_nKeys. Example: "5" is binary 101, so slots 0 and 2 are
        /// marked and m_nKeys grows by 2. A negative text such as "-1" becomes 0xFFFFFFFF after the
        /// cast and marks all 32 slots.
        /// </summary>
        private void CountKeys(VelbetorRegEntryData.RegEntryData RegEntry)
        {
            // Empty text and a mask of 0 leave the flags and count untouched; null or text that is
            // not an integer makes int.Parse throw.
            if (RegEntry.ValueInReg == "")
                return;

            uint nBits = (uint)int.Parse(RegEntry.ValueInReg, CultureInfo.InvariantCulture);
            if (nBits == 0)
                return;

            // m_nKeys is only added to here, never reset, so two calls with overlapping masks
            // count a slot twice although its flag is set once; LoadKeys only checks that the
            // count is non-zero.
            for (int i = 0; i < 32; i++)
            {
                // 1 << i picks bit i; at i = 31 it is the sign bit, and the test still finds it
                // because the uint mask and the int shift are compared as 64-bit values.
                if (((nBits & (1 << i)) != 0))
                {
                    m_bUsed[i] = true;
                    m_nKeys++;
                }
            }
        }
        /// <summary>
        /// Reads the registry value of every m_SystemActionRegEntries slot flagged in m_bUsed into
        /// that entry's ValueInReg, so CountKeys must have run first. A failed read or a returned
        /// length of 2 or less leaves ValueInReg empty, as in BackupPortsForRack.
        /// </summary>
        private void LoadKeys()
        {
            // A zero count means no slot was flagged, so the loop is skipped entirely.
            if (m_nKeys == 0)
                return;

            for (int i = 0; i < 32; i++)
            {
                if (m_bUsed[i])
                {
                    uint dwDataLen;
                    uint nVelbetorID;
                    uint dwType;
                    dwDataLen = 512;
                    nVelbetorID = (uint)m_SystemActionRegEntries[i].VelbetorId;
                    dwType = (uint)m_SystemActionRegEntries[i].RegDataType;

                    string sLocPerAxis = null;
                    // get the correct axis data
                    if (m_SystemActionRegEntries[i].AxisTabIndex != -1)
                    {
                        // An entry with an AxisTabIndex is read under a per-axis location: tab 1
                        // with location L becomes Axis1\L. The new location is stored back in the
                        // entry, so calling LoadKeys again on the same entries adds another Axis
                        // prefix.
                        sLocPerAxis = m_SystemActionRegEntries[i].RegLocation;
                        m_SystemActionRegEntries[i].RegLocation = "Axis" + m_SystemActionRegEntries[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) + "\\" + sLocPerAxis;
                    }

                    // Unlike the port keys, the type here comes from each entry, so the DWord
                    // branch can be taken; every kind other than DWord is read as a string.
                    switch ((Microsoft.Win32.RegistryValueKind)dwType)
                    {
                        case Microsoft.Win32.RegistryValueKind.String:
                        default:
                            {
                                IntPtr pRegBuffer = Marshal.AllocHGlobal(REG_DATA_SIZE_STRING_SIZE);

                                if (ReadRegistry(nVelbetorID, m_SystemActionRegEntries[i].RegLocation, m_SystemActionRegEntries[i].RegKey, pRegBuffer, ref dwDataLen, dwType) == 1)
                                {
                                    if (dwDataLen > 2)
                                        m_SystemActionRegEntries[i].ValueInReg = Marshal.PtrToStringUni(pRegBuffer);
                                    else
                                        m_SystemActionRegEntries[i].ValueInReg = "";
                                }
                                else
                                    m_SystemActionRegEntries[i].ValueInReg = "";
                                Marshal.FreeHGlobal(pRegBuffer);

                                break;
                            }
                        case Microsoft.Win32.RegistryValueKind.DWord:	// 4 bytes
                            {
                                IntPtr pRegBuffer = Marshal.AllocHGlobal(4);

                                if (ReadRegistry(nVelbetorID, m_SystemActionRegEntries[i].RegLocation, m_SystemActionRegEntries[i].RegKey, pRegBuffer, ref dwDataLen, dwType) == 1)
                                {
                                    if (dwDataLen > 2)
                                    {
                                        // DWord data is read as the first four bytes of the buffer
                                        // as a signed 32-bit integer and kept as invariant decimal
                                        // text, so a stored 0xFFFFFFFF becomes "-1", which
                                        // CountKeys-style parsing turns back into all bits.
                                        int tempNum = Marshal.ReadInt32(pRegBuffer);
                                        m_SystemActionRegEntries[i].ValueInReg = tempNum.ToString(CultureInfo.InvariantCulture);
                                    }
                                    else
                                        m_SystemActionRegEntries[i].ValueInReg = "";
                                }
                                else
                                    m_SystemActionRegEntries[i].ValueInReg = "";
                                Marshal.FreeHGlobal(pRegBuffer);
                                break;
                            }

                    }



                }
            }

        }
        /// <summary>
        /// Same mask decoding as CountKeys, but the flags go to m_bRacksUsed and the count to
        /// m_nRacksKeys, which LoadRackKeys reads.
        /// </summary>
        private void CountRackKeys(VelbetorRegEntryData.RegEntryData RegEntry)
        {
            if (RegEntry.ValueInReg == "")
                return;

            uint nBits = (uint)int.Parse(RegEntry.ValueInReg, CultureInfo.InvariantCulture);
            if (nBits == 0)
                return;

            for (int i = 0; i < 32; i++)
            {
                if (((nBits & (1 << i)) != 0))
                {
                    m_bRacksUsed[i] = true;
                    m_nRacksKeys++;
                }
            }
        }
        /// <summary>
        /// Reads the flagged m_RacksKeys entries as LoadKeys does for the system action entries;
        /// the ValueInReg filled here is what BackupPortsForRack and ParseNameFromKey split into a
        /// rack's name and port count.
        /// </summary>
        private void LoadRackKeys()
        {
            if (m_nRacksKeys == 0)
                return;

            for (int i = 0; i < 32; i++)
            {
                if (m_bRacksUsed[i])
                {
                    uint dwDataLen;
                    uint nVelbetorID;
                    uint dwType;
                    dwDataLen = 512;
                    nVelbetorID = (uint)m_RacksKeys[i].VelbetorId;
                    dwType = (uint)m_RacksKeys[i].RegDataType;

                    string sLocPerAxis = null;
                    // get the correct axis data
                    if (m_RacksKeys[i].AxisTabIndex != -1)
                    {
                        sLocPerAxis = m_RacksKeys[i].RegLocation;
                        // Per-axis rack entries get the same Axis prefix as in LoadKeys, also
                        // stored back into the entry.
                        m_RacksKeys[i].RegLocation = "Axis" + m_RacksKeys[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) + "\\" + sLocPerAxis;
                    }

                    switch ((Microsoft.Win32.RegistryValueKind)dwType)
                    {
                        case Microsoft.Win32.RegistryValueKind.String:
                        default:
                            {
                                IntPtr pRegBuffer = Marshal.AllocHGlobal(REG_DATA_SIZE_STRING_SIZE);

                                if (ReadRegistry(nVelbetorID, m_RacksKeys[i].RegLocation, m_RacksKeys[i].RegKey, pRegBuffer, ref dwDataLen, dwType) == 1)
                                {
                                    if (dwDataLen > 2)
                                        m_RacksKeys[i].ValueInReg = Marshal.PtrToStringUni(pRegBuffer);
                                    else
                                        m_RacksKeys[i].ValueInReg = "";
                                }
                                else
                                    m_RacksKeys[i].ValueInReg = "";
                                Marshal.FreeHGlobal(pRegBuffer);

                                break;
                            }
                        case Microsoft.Win32.RegistryValueKind.DWord:	// 4 bytes
                            {
                                IntPtr pRegBuffer = Marshal.AllocHGlobal(4);

                                if (ReadRegistry(nVelbetorID, m_RacksKeys[i].RegLocation, m_RacksKeys[i].RegKey, pRegBuffer, ref dwDataLen, dwType) == 1)
                                {
                                    if (dwDataLen > 2)
                                    {
                                        int tempNum = Marshal.ReadInt32(pRegBuffer);
                                        m_RacksKeys[i].ValueInReg = tempNum.ToString(CultureInfo.InvariantCulture);
                                    }
                                    else
                                        m_RacksKeys[i].ValueInReg = "";
                                }
                                else
                                    m_RacksKeys[i].ValueInReg = "";
                                Marshal.FreeHGlobal(pRegBuffer);
                                break;
                            }

                    }



                }
            }

        }
        /// <summary>
        /// Returns the first comma-separated token of the entry's value, using the same
        /// count-then-fill pair of calls as BackupPortsForRack but with an ignore count of 2. The
        /// first token is kept whatever the ignore count, so the 2 only drops the second and third
        /// tokens. Example: "R1,4,a,b" fills ["R1", "b"] and returns "R1". A value with no comma
        /// yields no tokens, so indexing [0] throws.
        /// </summary>
        public string ParseNameFromKey(VelbetorRegEntryData.RegEntryData RegEntry)
        {
            int nNoOfTokens = ParseNameAndtools(RegEntry.ValueInReg, null, 2);
            string[] sBufRackArray = new string[nNoOfTokens];
            nNoOfTokens = ParseNameAndtools(RegEntry.ValueInReg, sBufRackArray, 2);
            return sBufRackArray[0];
        }
        /// <summary>
        /// Splits Data at commas. With sBuffer null it only counts the tokens it would keep; with a
        /// buffer it stores them from index 0 and returns the same count, so a caller sizes the
        /// array from the first call and passes the same Data and nIgnoreCount to the second. The
        /// text before the first comma is always kept; after it, the first nIgnoreCount tokens are
        /// dropped. Empty tokens between commas are kept, a trailing empty one is not: "a,,b" gives
        /// 3, "a,b," gives 2. Data must not be null.
        /// </summary>
        public int ParseNameAndtools(string Data, string[] sBuffer, int nIgnoreCount)
        {
            int nNoOfTokens = 0;
            string sString = Data;
            if (sBuffer == null)
            {
                //count tokens
                if (Data.Contains(','))
                {
                    //take away the number of ports parameter
                    if (Data.IndexOf(",") != -1)
                    {
                        // The token before the first comma is counted without touching
                        // nIgnoreCount, which is why ParseNameFromKey still gets the name with an
                        // ignore count of 2.
                        ++nNoOfTokens;  // this is the number of ports we appear to have
                        sString = Data.Substring(Data.IndexOf(",") + 1);
                    }
                }
                while (sString.Contains(','))
                {
                    int index = sString.IndexOf(",");
                    if (index == -1)
                        break;

                    if (nIgnoreCount > 0)
                        --nIgnoreCount;
                    else
                        ++nNoOfTokens;
                    sString = sString.Substring(index + 1);
                }


                //count the final bit
                if (sString != "")
                {
                    // Text after the last comma is one more token unless it is empty; with no
                    // comma at all the whole of Data is this token, and it is dropped if some
                    // ignore count is still left.
                    if (nIgnoreCount > 0)
                        --nIgnoreCount;
                    else
                        ++nNoOfTokens;

                }
            }
            else
            {
                //get tokens
                if (Data.Contains(','))
                {
                    //take away the number of ports parameter
                    if (Data.IndexOf(",") != -1)
                    {
                        // The fill pass mirrors the count pass step for step, so its writes stay
                        // within an array of the counted size; a smaller array throws
                        // IndexOutOfRangeException.
                        sBuffer[nNoOfTokens] = Data.Substring(0, Data.IndexOf(","));
                        nNoOfTokens++;  // this is the number of ports we appear to have
                        sString = Data.Substring(Data.IndexOf(",") + 1);
                    }
                }
                while (sString.Contains(','))
                {
                    int index = sString.IndexOf(",");
                    if (index == -1)
                        break;

                    if (nIgnoreCount > 0)
                        --nIgnoreCount;
                    else
                    {
                        sBuffer[nNoOfTokens] = sString.Substring(0, index);
                        ++nNoOfTokens;
                    }
                    sString = sString.Substring(index + 1);
                }

                //copy over the final bit
                if (sString != "")
                {
                    if (nIgnoreCount > 0)
                        --nIgnoreCount;
                    else
                    {
                        sBuffer[nNoOfTokens] = sString;
                        ++nNoOfTokens;
                    }
                }
            }
            // Both passes return the number of tokens kept, so the callers' second call gives back
            // the same number as their first.
            return nNoOfTokens;
        }
        /// <summary>
        /// Same mask decoding as CountKeys, with the flags going to m_bToolsUsed and the count to
        /// m_nToolsKeys, which LoadToolKeys then reads.
        /// </summary>
        private void CountToolKeys(VelbetorRegEntryData.RegEntryData RegEntry)
        {
            if (RegEntry.ValueInReg == "")
                return;

            uint nBits = (uint)int.Parse(RegEntry.ValueInReg, CultureInfo.InvariantCulture);
            if (nBits == 0)
                return;

            for (int i = 0; i < 32; i++)
            {
                if (((nBits & (1 << i)) != 0))
                {
                    m_bToolsUsed[i] = true;
                    m_nToolsKeys++;
                }
            }
        }
        /// <summary>
        /// Reads each m_ToolsKeys slot flagged by CountToolKeys into its ValueInReg, with the same
        /// per-axis location rewrite and string or DWord decoding as LoadKeys; a zero count skips
        /// all reads.
        /// </summary>
        private void LoadToolKeys()
        {
            if (m_nToolsKeys == 0)
                return;

            for (int i = 0; i < 32; i++)
            {
                if (m_bToolsUsed[i])
                {
                    uint dwDataLen;
                    uint nVelbetorID;
                    uint dwType;
                    dwDataLen = 512;
                    nVelbetorID = (uint)m_ToolsKeys[i].VelbetorId;
                    dwType = (uint)m_ToolsKeys[i].RegDataType;

                    string sLocPerAxis = null;
                    // get the correct axis data
                    if (m_ToolsKeys[i].AxisTabIndex != -1)
                    {
                        sLocPerAxis = m_ToolsKeys[i].RegLocation;
                        // As in LoadKeys, the Axis prefix is stored back into the tool entry, so a
                        // repeated call prefixes it again.
                        m_ToolsKeys[i].RegLocation = "Axis" + m_ToolsKeys[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) + "\\" + sLocPerAxis;
                    }

                    switch ((Microsoft.Win32.RegistryValueKind)dwType)
                    {
                        case Microsoft.Win32.RegistryValueKind.String:
                        default:
                            {
                                IntPtr pRegBuffer = Marshal.AllocHGlobal(REG_DATA_SIZE_STRING_SIZE);

                                if (ReadRegistry(nVelbetorID, m_ToolsKeys[i].RegLocation, m_ToolsKeys[i].RegKey, pRegBuffer, ref dwDataLen, dwType) == 1)
                                {
                                    if (dwDataLen > 2)
                                        m_ToolsKeys[i].ValueInReg = Marshal.PtrToStringUni(pRegBuffer);
                                    else
                                        m_ToolsKeys[i].ValueInReg = "";
                                }
                                else
                                    m_ToolsKeys[i].ValueInReg = "";
                                Marshal.FreeHGlobal(pRegBuffer);

                                break;
                            }
                        case Microsoft.Win32.RegistryValueKind.DWord:	// 4 bytes
                            {
                                IntPtr pRegBuffer = Marshal.AllocHGlobal(4);

                                if (ReadRegistry(nVelbetorID, m_ToolsKeys[i].RegLocation, m_ToolsKeys[i].RegKey, pRegBuffer, ref dwDataLen, dwType) == 1)
                                {
                                    if (dwDataLen > 2)
                                    {
                                        int tempNum = Marshal.ReadInt32(pRegBuffer);
                                        m_ToolsKeys[i].ValueInReg = tempNum.ToString(CultureInfo.InvariantCulture);
                                    }
                                    else
                                        m_ToolsKeys[i].ValueInReg = "";
                                }
                                else
                                    m_ToolsKeys[i].ValueInReg = "";
                                Marshal.FreeHGlobal(pRegBuffer);

                                break;
                            }

                    }



                }
            }

        }
    }
}
