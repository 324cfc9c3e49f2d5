/*
 * Writes a backup of the registry settings for the selected device types as an XML text file, then
 * widens that file's access control. CreateBackupFile checks each of the first numRegKeys RegData
 * entries against each selected type id. Each match becomes one or more ArchiveEntries records,
 * and which records depends on the entry's KeyType and on whether it has a stored value. Grouped
 * entries are expanded into sub-key arrays before writing: system actions, racks, tools, and an
 * 88-slot throttle, axis and button group. The system-action, rack and tool arrays are form fields
 * that are reset here, passed to CountKeys, LoadKeys and their rack and tool counterparts, and
 * then written from whatever they hold. The flag bDone spans the whole scan, and once the header,
 * records and footer are written the stream is cut to length, closed and given a rule for the
 * built-in Users group.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.IO;
using System.Security.Principal;
using System.IO.Compression;
using System.Security.Cryptography;
using VelbetorRegEntryData;
using System.Security.AccessControl;

namespace RenleLio
{
    public partial class RenleLio : Form
    {
        /// <summary>
        /// Writes the registry settings of the selected device types as XML records to
        /// BackupFileName. It returns true once the file is written and, where files have access
        /// rules, its rule is set. A zero in nSelectedTypesArray stands for the VelbetorCmm
        /// entries. Only the first m_nTypesArraySize items of nSelectedTypesArray are read.
        /// </summary>
        public bool CreateBackupFile(int m_nTypesArraySize, int [] m_nTypesArray, int[] nSelectedTypesArray, string BackupFileName)
        {
            Stream writeFile;
            // xKeys holds the 88-slot throttle, axis and button group. It stays null until an
            // InterfaceControl entry with an index other than racks or tools is reached, and each
            // time that group is built it gets a new array, so no value from an earlier group is
            // carried over.
            VelbetorRegEntryData.RegEntryData[] xKeys = null;
            // bDone limits the 88-key group. Only the missing-value branch sets it, after it
            // writes that group. From then on, both InterfaceControl default branches skip the
            // group for the rest of the call, whichever entry or selection reaches them.
            Boolean bDone;
            StreamWriter sr;
            Int32 i, j;
            string szString;
            Int32 n, m;
            string strString;
            Int32 u;
            string strString1;
            Int32 k;
            string[] rgszAxis;
            Int32 nArrayCnt;
            String szString1;
            // xKey2 is the missing rack or tool parent entry, read again with KeyType switched to
            // Numeric so that its parent record gets a value.
            VelbetorRegEntryData.RegEntryData xKey2;
            Int32 v2;
            string[] szArray;
            Int32 w;
            // These four serve the access-control step, which runs only after every record is
            // written and the file is closed.
            FileInfo fInfo;
            FileSecurity fSecurity;
            WindowsIdentity self;
            SecurityIdentifier sid;

            try
            {
                // File.OpenWrite creates the file if it is absent, or opens an existing one at
                // position zero without emptying it. A failure to open, such as a missing folder,
                // a read-only file or a file locked by another process, throws and reaches the
                // general catch, which returns false.
                writeFile = System.IO.File.OpenWrite(BackupFileName);

                if (writeFile != null)
                {
                    // The writer uses the StreamWriter default encoding, UTF-8. Since OpenWrite
                    // keeps the old contents, any bytes of a longer earlier backup stay past the
                    // new end until SetLength removes them after the footer.
                    sr = new StreamWriter(writeFile); // Starts at position zero
                    // XMLHeader goes first and XMLFooter last, so every ArchiveEntries record,
                    // including port records from BackupPortsForRack, sits between them in the
                    // order the scan produces them.
                    sr.Write(XMLHeader);

                    // The flag is reset once per call, not once per entry, so its effect carries
                    // across every RegData entry and every selection in this backup.
                    bDone = false;

                    // Records come out in RegData order. Within one entry they follow the order of
                    // the matching selections in nSelectedTypesArray. If numRegKeys is larger than
                    // RegData, the indexing throws and the general catch returns false.
                    for (i = 0; i < numRegKeys; i++)
                    {
                        // m_nTypesArraySize bounds the scan of nSelectedTypesArray. A size larger
                        // than that array throws and returns false. A size of zero matches
                        // nothing, so the file holds only the header and footer.
                        for (j = 0; j < m_nTypesArraySize; j++)
                        {
                            // && binds tighter than ||, so there are two separate selection rules.
                            // A nonzero selected id picks entries with that VelbetorId whose
                            // location is not VelbetorCmm. A zero in the selection picks every
                            // VelbetorCmm entry, whatever its id. If an id appears twice in
                            // nSelectedTypesArray, its entries are written twice, because each
                            // match in the inner loop writes again.
                            if (nSelectedTypesArray[j] != 0 && nSelectedTypesArray[j] == RegData[i].VelbetorId && !RegData[i].RegLocation.Contains("VelbetorCmm") ||
                                 nSelectedTypesArray[j] == 0 && RegData[i].RegLocation.Contains("VelbetorCmm"))
                            {
                                // An entry with a stored value is written from that value. An
                                // entry whose value is the empty string goes to the else branch,
                                // which writes a default or reads sub-keys instead. Only "" is
                                // tested here, so a null value takes this branch and its Value
                                // element comes out empty.
                                if (RegData[i].ValueInReg != "")      // Has to have a value
                                {
                                    // KeyType decides how much one match writes: a single record
                                    // for plain types, or a parent record followed by expanded
                                    // sub-key records for the grouped types.
                                    switch (RegData[i].KeyType)
                                    {
                                        // A system-actions entry that has a value writes its own
                                        // record, then up to 32 numbered sub-key records.
                                        case (int)ENUMREGTYPES.RewireSystemActions:
                                            // Every record uses the same ArchiveEntries layout:
                                            // RegKey, KeyType, RegLocation, RegDataType,
                                            // VelbetorId, Index and Value. Index carries
                                            // AxisTabIndex. Numbers use InvariantCulture so the
                                            // file reads the same on any locale.
                                            szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + RegData[i].RegKey +
                                                "</RegKey>\r\n\t\t<KeyType>" + RegData[i].KeyType +
                                                "</KeyType>\r\n\t\t<RegLocation>" + RegData[i].RegLocation +
                                                "</RegLocation>\r\n\t\t<RegDataType>" + RegData[i].RegDataType +
                                                "</RegDataType>\r\n\t\t<VelbetorId>" + RegData[i].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                "</VelbetorId>\r\n\t\t<Index>" + RegData[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                "</Index>\r\n\t\t<Value>" + RegData[i].ValueInReg +
                                                "</Value>\r\n\t</ArchiveEntries>\r\n";
                                            // The parent record keeps the entry's own KeyType.
                                            // Only the sub-key records below are written with the
                                            // Numeric type.
                                            sr.Write(szString);

                                            // m_bUsed and m_SystemActionRegEntries are reused
                                            // fields and are not reallocated here, so each must
                                            // already hold at least 32 items or the loop throws
                                            // and the method returns false. Every slot is reset so
                                            // that nothing from an earlier system-actions entry is
                                            // written under this one.
                                            for (n = 0; n < 32; n++)
                                            {
                                                m_bUsed[n] = false;
                                                // A new object per slot clears any ValueInReg left
                                                // over from the previous entry that used the slot.
                                                m_SystemActionRegEntries[n] = new VelbetorRegEntryData.RegEntryData();
                                                // Sub-key names add an underscore and the slot
                                                // number. For a RegKey of Keys, slot 0 is Keys_0 and
                                                // slot 31 is Keys_31.
                                                m_SystemActionRegEntries[n].RegKey = RegData[i].RegKey + "_" + n.ToString(CultureInfo.InvariantCulture);
                                                m_SystemActionRegEntries[n].RegLocation = RegData[i].RegLocation;
                                                m_SystemActionRegEntries[n].RegDataType = RegData[i].RegDataType;
                                                // Every sub-key is typed Numeric whatever the
                                                // parent's KeyType is, and its record shows that
                                                // type.
                                                m_SystemActionRegEntries[n].KeyType = (int)ENUMREGTYPES.Numeric;
                                                m_SystemActionRegEntries[n].VelbetorId = RegData[i].VelbetorId;
                                                m_SystemActionRegEntries[n].AxisTabIndex = RegData[i].AxisTabIndex;
                                                m_SystemActionRegEntries[n].Changed = false;
                                            }

                                            // CountKeys and LoadKeys run only after the reset
                                            // above, and the write loop then reads m_bUsed and the
                                            // slots as these two calls leave them. Running them
                                            // before the reset would let the reset wipe their
                                            // results.
                                            CountKeys(RegData[i]);
                                            LoadKeys();

                                            // Only slots flagged in m_bUsed are written, in order
                                            // from 0 to 31. If no slot is flagged, the entry
                                            // contributes only its parent record.
                                            for (m = 0; m < 32; m++)
                                            {

                                                if (m_bUsed[m])
                                                {
                                                    // The record takes the slot's own name, Numeric type
                                                    // and value, while location, id and tab index were
                                                    // copied from the parent entry during the reset.
                                                    szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + m_SystemActionRegEntries[m].RegKey +
                                                    "</RegKey>\r\n\t\t<KeyType>" + m_SystemActionRegEntries[m].KeyType +
                                                    "</KeyType>\r\n\t\t<RegLocation>" + m_SystemActionRegEntries[m].RegLocation +
                                                    "</RegLocation>\r\n\t\t<RegDataType>" + m_SystemActionRegEntries[m].RegDataType +
                                                    "</RegDataType>\r\n\t\t<VelbetorId>" + m_SystemActionRegEntries[m].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                    "</VelbetorId>\r\n\t\t<Index>" + m_SystemActionRegEntries[m].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                    "</Index>\r\n\t\t<Value>" + m_SystemActionRegEntries[m].ValueInReg +
                                                    "</Value>\r\n\t</ArchiveEntries>\r\n";
                                                    sr.Write(szString);
                                                }

                                            }

                                            break;

                                        // InterfaceControl entries branch again on
                                        // InterfaceControlIndex. Racks and tools expand into
                                        // numbered sub-keys, and every other index writes the
                                        // 88-key throttle, axis and button group.
                                        case (int)ENUMREGTYPES.InterfaceControl:
                                            switch (RegData[i].InterfaceControlIndex)
                                            {
                                                // A rack entry that has a value writes its parent
                                                // record and then its flagged rack sub-keys. Unlike
                                                // the missing-value rack path below, it writes no
                                                // port records.
                                                case (int)ENUM_INTERFACE_CONTROL.EK_RACKS:
                                                    szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + RegData[i].RegKey +
                                                        "</RegKey>\r\n\t\t<KeyType>" + RegData[i].KeyType +
                                                        "</KeyType>\r\n\t\t<RegLocation>" + RegData[i].RegLocation +
                                                        "</RegLocation>\r\n\t\t<RegDataType>" + RegData[i].RegDataType +
                                                        "</RegDataType>\r\n\t\t<VelbetorId>" + RegData[i].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                        "</VelbetorId>\r\n\t\t<Index>" + RegData[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                        "</Index>\r\n\t\t<Value>" + RegData[i].ValueInReg +
                                                        "</Value>\r\n\t</ArchiveEntries>\r\n";
                                                    sr.Write(szString);

                                                    // m_RacksKeys gets a new 32-slot array for every
                                                    // rack entry. m_bRacksUsed is only cleared, so it
                                                    // must already hold at least 32 flags.
                                                    m_RacksKeys = new VelbetorRegEntryData.RegEntryData[32];

                                                    for (u = 0; u < 32; u++)
                                                    {
                                                        m_bRacksUsed[u] = false;
                                                        m_RacksKeys[u] = new VelbetorRegEntryData.RegEntryData();
                                                        // Rack sub-key names follow the same pattern, from
                                                        // RegKey_0 to RegKey_31.
                                                        m_RacksKeys[u].RegKey = RegData[i].RegKey + "_" + u.ToString(CultureInfo.InvariantCulture);
                                                        m_RacksKeys[u].RegLocation = RegData[i].RegLocation;
                                                        m_RacksKeys[u].RegDataType = RegData[i].RegDataType;
                                                        m_RacksKeys[u].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        m_RacksKeys[u].VelbetorId = RegData[i].VelbetorId;
                                                        m_RacksKeys[u].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        m_RacksKeys[u].Changed = false;

                                                    }

                                                    // CountRackKeys and LoadRackKeys must come after the
                                                    // reset, because the loop below writes only what
                                                    // they leave flagged in m_bRacksUsed.
                                                    CountRackKeys(RegData[i]);
                                                    LoadRackKeys();

                                                    // Flagged racks are written in index order, and
                                                    // unflagged ones produce nothing.
                                                    for (u = 0; u < 32; u++)
                                                    {
                                                        if (m_bRacksUsed[u])
                                                        {
                                                            strString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + m_RacksKeys[u].RegKey +
                                                            "</RegKey>\r\n\t\t<KeyType>" + m_RacksKeys[u].KeyType +
                                                            "</KeyType>\r\n\t\t<RegLocation>" + m_RacksKeys[u].RegLocation +
                                                            "</RegLocation>\r\n\t\t<RegDataType>" + m_RacksKeys[u].RegDataType +
                                                            "</RegDataType>\r\n\t\t<VelbetorId>" + m_RacksKeys[u].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                            "</VelbetorId>\r\n\t\t<Index>" + m_RacksKeys[u].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                            "</Index>\r\n\t\t<Value>" + m_RacksKeys[u].ValueInReg +
                                                            "</Value>\r\n\t</ArchiveEntries>\r\n";
                                                            sr.Write(strString);
                                                        }
                                                    }

                                                    break;

                                                // Tool entries use 33 slots. Slots 0 to 31 are
                                                // numbered tool sub-keys with flags, and slot 32
                                                // becomes a separate MachineType key that is read
                                                // and written after them.
                                                case (int)ENUM_INTERFACE_CONTROL.EK_TOOLS:
                                                    szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + RegData[i].RegKey +
                                                        "</RegKey>\r\n\t\t<KeyType>" + RegData[i].KeyType +
                                                        "</KeyType>\r\n\t\t<RegLocation>" + RegData[i].RegLocation +
                                                        "</RegLocation>\r\n\t\t<RegDataType>" + RegData[i].RegDataType +
                                                        "</RegDataType>\r\n\t\t<VelbetorId>" + RegData[i].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                        "</VelbetorId>\r\n\t\t<Index>" + RegData[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                        "</Index>\r\n\t\t<Value>" + RegData[i].ValueInReg +
                                                        "</Value>\r\n\t</ArchiveEntries>\r\n";
                                                    sr.Write(szString);

                                                    m_ToolsKeys = new VelbetorRegEntryData.RegEntryData[33];

                                                    // The loop runs to 33 so that all slots, including
                                                    // the MachineType slot, are built. m_bToolsUsed has
                                                    // flags only for 0 to 31, so the u < 32 test keeps
                                                    // the flag write inside that range.
                                                    for (u = 0; u < 33; u++)
                                                    {
                                                        if (u < 32)
                                                            m_bToolsUsed[u] = false;
                                                        m_ToolsKeys[u] = new VelbetorRegEntryData.RegEntryData();
                                                        m_ToolsKeys[u].RegKey = RegData[i].RegKey + "_" + u.ToString(CultureInfo.InvariantCulture);
                                                        m_ToolsKeys[u].RegLocation = RegData[i].RegLocation;
                                                        m_ToolsKeys[u].RegDataType = RegData[i].RegDataType;
                                                        m_ToolsKeys[u].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        m_ToolsKeys[u].VelbetorId = RegData[i].VelbetorId;
                                                        m_ToolsKeys[u].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        m_ToolsKeys[u].Changed = false;
                                                    }

                                                    // The order is the same as for racks: reset, then
                                                    // CountToolKeys and LoadToolKeys, then the write
                                                    // loop that reads m_bToolsUsed.
                                                    CountToolKeys(RegData[i]);
                                                    LoadToolKeys();

                                                    // Slot 32 is left out of this loop because it has no
                                                    // used flag and is written on its own below.
                                                    for (u = 0; u < 32; u++)
                                                    {
                                                        if (m_bToolsUsed[u])
                                                        {
                                                            strString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + m_ToolsKeys[u].RegKey +
                                                            "</RegKey>\r\n\t\t<KeyType>" + m_ToolsKeys[u].KeyType +
                                                            "</KeyType>\r\n\t\t<RegLocation>" + m_ToolsKeys[u].RegLocation +
                                                            "</RegLocation>\r\n\t\t<RegDataType>" + m_ToolsKeys[u].RegDataType +
                                                            "</RegDataType>\r\n\t\t<VelbetorId>" + m_ToolsKeys[u].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                            "</VelbetorId>\r\n\t\t<Index>" + m_ToolsKeys[u].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                            "</Index>\r\n\t\t<Value>" + m_ToolsKeys[u].ValueInReg +
                                                            "</Value>\r\n\t</ArchiveEntries>\r\n";
                                                            sr.Write(strString);
                                                        }
                                                    }

                                                    // Slot 32 is renamed from RegKey_32 to MachineType
                                                    // only after the tool loop. Its RegLocation stays
                                                    // the parent's, set in the build loop, so
                                                    // MachineType is read and recorded under the tool
                                                    // entry's location.
                                                    m_ToolsKeys[32].RegKey = "MachineType";
                                                    m_ToolsKeys[32].VelbetorId = RegData[i].VelbetorId;
                                                    m_ToolsKeys[32].RegDataType = RegData[i].RegDataType;
                                                    m_ToolsKeys[32].KeyType = (int)ENUMREGTYPES.Numeric;
                                                    m_ToolsKeys[32].AxisTabIndex = RegData[i].AxisTabIndex;

                                                    // The record below uses whatever value slot 32 holds
                                                    // after this call.
                                                    GetCurrentRegValue(m_ToolsKeys[32], -1);

                                                    // An empty MachineType value produces no record, so
                                                    // a backup can hold tool sub-keys without a
                                                    // MachineType entry.
                                                    if (m_ToolsKeys[32].ValueInReg != "")
                                                    {
                                                        strString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + m_ToolsKeys[32].RegKey +
                                                            "</RegKey>\r\n\t\t<KeyType>" + m_ToolsKeys[32].KeyType +
                                                            "</KeyType>\r\n\t\t<RegLocation>" + m_ToolsKeys[32].RegLocation +
                                                            "</RegLocation>\r\n\t\t<RegDataType>" + m_ToolsKeys[32].RegDataType +
                                                            "</RegDataType>\r\n\t\t<VelbetorId>" + m_ToolsKeys[32].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                            "</VelbetorId>\r\n\t\t<Index>" + m_ToolsKeys[32].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                            "</Index>\r\n\t\t<Value>" + m_ToolsKeys[32].ValueInReg +
                                                            "</Value>\r\n\t</ArchiveEntries>\r\n";

                                                        sr.Write(strString);
                                                    }

                                                    break;

                                                // Every other interface-control index writes the
                                                // 88-key group, unless bDone is already set. In that
                                                // case this break leaves the inner switch, and the
                                                // break after it ends the KeyType case without
                                                // writing anything.
                                                default:
                                                    if (bDone)
                                                        break;

                                                    // The 88 slots take 5 throttle keys, 6 axes of 5
                                                    // keys each and 52 button keys: 5 + 30 + 52 = 87
                                                    // filled slots, at indices 0 to 86.
                                                    xKeys = new VelbetorRegEntryData.RegEntryData[88];

                                                    for (u = 0; u < 88; u++)
                                                    {
                                                        xKeys[u] = new VelbetorRegEntryData.RegEntryData();
                                                        // This pass sets only RegLocation. Each key below
                                                        // gets its name, id, data type, the Numeric KeyType
                                                        // and the tab index, and all but the name and type
                                                        // are copied from the current entry.
                                                        xKeys[u].RegLocation = RegData[i].RegLocation;
                                                    }

                                                    // Slots 0 to 4 hold the five throttle keys. Each is
                                                    // read with GetCurrentRegValue as soon as it is
                                                    // named, so the write loop finds a value in it.
                                                    xKeys[0].RegKey = "MaxThrottle";
                                                    xKeys[0].VelbetorId = RegData[i].VelbetorId;
                                                    xKeys[0].RegDataType = RegData[i].RegDataType;
                                                    xKeys[0].KeyType = (int)ENUMREGTYPES.Numeric;
                                                    xKeys[0].AxisTabIndex = RegData[i].AxisTabIndex;
                                                    GetCurrentRegValue(xKeys[0], -1);

                                                    xKeys[1].RegKey = "MinThrottle";
                                                    xKeys[1].VelbetorId = RegData[i].VelbetorId;
                                                    xKeys[1].RegDataType = RegData[i].RegDataType;
                                                    xKeys[1].KeyType = (int)ENUMREGTYPES.Numeric;
                                                    xKeys[1].AxisTabIndex = RegData[i].AxisTabIndex;
                                                    GetCurrentRegValue(xKeys[1], -1);

                                                    xKeys[2].RegKey = "MaxThrottleDeadband";
                                                    xKeys[2].VelbetorId = RegData[i].VelbetorId;
                                                    xKeys[2].RegDataType = RegData[i].RegDataType;
                                                    xKeys[2].KeyType = (int)ENUMREGTYPES.Numeric;
                                                    xKeys[2].AxisTabIndex = RegData[i].AxisTabIndex;
                                                    GetCurrentRegValue(xKeys[2], -1);

                                                    xKeys[3].RegKey = "MinThrottleDeadband";
                                                    xKeys[3].VelbetorId = RegData[i].VelbetorId;
                                                    xKeys[3].RegDataType = RegData[i].RegDataType;
                                                    xKeys[3].KeyType = (int)ENUMREGTYPES.Numeric;
                                                    xKeys[3].AxisTabIndex = RegData[i].AxisTabIndex;
                                                    GetCurrentRegValue(xKeys[3], -1);

                                                    xKeys[4].RegKey = "ThrottleMotion";
                                                    xKeys[4].VelbetorId = RegData[i].VelbetorId;
                                                    xKeys[4].RegDataType = RegData[i].RegDataType;
                                                    xKeys[4].KeyType = (int)ENUMREGTYPES.Numeric;
                                                    xKeys[4].AxisTabIndex = RegData[i].AxisTabIndex;
                                                    GetCurrentRegValue(xKeys[4], -1);

                                                    // The axis order X, Y, Z, R, U, V fixes both the
                                                    // slot numbers and the order of the records in the
                                                    // file.
                                                    rgszAxis = new string[6];
                                                    rgszAxis[0] = "X";
                                                    rgszAxis[1] = "Y";
                                                    rgszAxis[2] = "Z";
                                                    rgszAxis[3] = "R";
                                                    rgszAxis[4] = "U";
                                                    rgszAxis[5] = "V";

                                                    // nArrayCnt starts just after the five throttle
                                                    // slots. It counts the filled slots and later bounds
                                                    // the write loop.
                                                    nArrayCnt = 5;

                                                    // Each axis fills five consecutive slots. X takes 5
                                                    // to 9, Y takes 10 to 14 and V takes 30 to 34, which
                                                    // leaves nArrayCnt at 35 after the loop.
                                                    for (u = 0; u < 6; u++)
                                                    {
                                                        // The channel key is the axis letter followed by
                                                        // VelbetorChannelString. The other four keys of the
                                                        // axis use fixed suffixes.
                                                        xKeys[nArrayCnt].RegKey = rgszAxis[u] + VelbetorChannelString;
                                                        xKeys[nArrayCnt].VelbetorId = RegData[i].VelbetorId;
                                                        xKeys[nArrayCnt].RegDataType = RegData[i].RegDataType;
                                                        xKeys[nArrayCnt].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        xKeys[nArrayCnt].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        GetCurrentRegValue(xKeys[nArrayCnt], -1);
                                                        // nArrayCnt is advanced after every key, not once
                                                        // per axis, so that the five keys of an axis never
                                                        // overwrite each other.
                                                        nArrayCnt++;

                                                        xKeys[nArrayCnt].RegKey = rgszAxis[u] + "Type";
                                                        xKeys[nArrayCnt].VelbetorId = RegData[i].VelbetorId;
                                                        xKeys[nArrayCnt].RegDataType = RegData[i].RegDataType;
                                                        xKeys[nArrayCnt].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        xKeys[nArrayCnt].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        GetCurrentRegValue(xKeys[nArrayCnt], -1);
                                                        nArrayCnt++;

                                                        xKeys[nArrayCnt].RegKey = rgszAxis[u] + "DeadbandPos";
                                                        xKeys[nArrayCnt].VelbetorId = RegData[i].VelbetorId;
                                                        xKeys[nArrayCnt].RegDataType = RegData[i].RegDataType;
                                                        xKeys[nArrayCnt].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        xKeys[nArrayCnt].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        GetCurrentRegValue(xKeys[nArrayCnt], -1);
                                                        nArrayCnt++;

                                                        xKeys[nArrayCnt].RegKey = rgszAxis[u] + "DeadbandNeg";
                                                        xKeys[nArrayCnt].VelbetorId = RegData[i].VelbetorId;
                                                        xKeys[nArrayCnt].RegDataType = RegData[i].RegDataType;
                                                        xKeys[nArrayCnt].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        xKeys[nArrayCnt].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        GetCurrentRegValue(xKeys[nArrayCnt], -1);
                                                        nArrayCnt++;

                                                        xKeys[nArrayCnt].RegKey = rgszAxis[u] + "Invert";
                                                        xKeys[nArrayCnt].VelbetorId = RegData[i].VelbetorId;
                                                        xKeys[nArrayCnt].RegDataType = RegData[i].RegDataType;
                                                        xKeys[nArrayCnt].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        xKeys[nArrayCnt].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        GetCurrentRegValue(xKeys[nArrayCnt], -1);
                                                        nArrayCnt++;
                                                    }

                                                    // The button keys ButtonAction0 to ButtonAction51
                                                    // fill slots 35 to 86, which leaves nArrayCnt at 87.
                                                    for (u = 0; u < 52; u++)
                                                    {
                                                        // The button number is formatted with
                                                        // InvariantCulture, so ButtonAction12 gets the same
                                                        // name on any locale.
                                                        xKeys[nArrayCnt].RegKey = "ButtonAction" + u.ToString(CultureInfo.InvariantCulture);
                                                        xKeys[nArrayCnt].VelbetorId = RegData[i].VelbetorId;
                                                        xKeys[nArrayCnt].RegDataType = RegData[i].RegDataType;
                                                        xKeys[nArrayCnt].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        xKeys[nArrayCnt].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        GetCurrentRegValue(xKeys[nArrayCnt], -1);
                                                        nArrayCnt++;
                                                    }

                                                    // Keys are written in slot order up to nArrayCnt.
                                                    // Throttle keys come first, then each axis, then the
                                                    // buttons.
                                                    for (u = 0; u < nArrayCnt; u++)
                                                    {
                                                        // A key whose value is null or empty produces no
                                                        // record, so the group can be partly written, or not
                                                        // written at all if nothing was read.
                                                        if (xKeys[u].ValueInReg != null && xKeys[u].ValueInReg != "")      // Has to have a value
                                                        {
                                                            szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + xKeys[u].RegKey +
                                                                "</RegKey>\r\n\t\t<KeyType>" + xKeys[u].KeyType +
                                                                "</KeyType>\r\n\t\t<RegLocation>" + xKeys[u].RegLocation +
                                                                "</RegLocation>\r\n\t\t<RegDataType>" + xKeys[u].RegDataType +
                                                                "</RegDataType>\r\n\t\t<VelbetorId>" + xKeys[u].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                                "</VelbetorId>\r\n\t\t<Index>" + xKeys[u].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                                "</Index>\r\n\t\t<Value>" + xKeys[u].ValueInReg +
                                                                "</Value>\r\n\t</ArchiveEntries>\r\n";
                                                            sr.Write(szString);
                                                        }
                                                    }

                                                    break;
                                            }

                                            // This break ends the InterfaceControl case of the
                                            // KeyType switch once the inner switch has run.
                                            break;
                                        // NumericUpDown and Combo share one rule. An entry flagged
                                        // bNumericDefaultApplied produces no record even though it
                                        // has a value, and any other entry is written as a single
                                        // record.
                                        case (int)ENUMREGTYPES.NumericUpDown:
                                        case (int)ENUMREGTYPES.Combo:
                                            if (!RegData[i].bNumericDefaultApplied)
                                            {
                                                szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + RegData[i].RegKey +
                                                    "</RegKey>\r\n\t\t<KeyType>" + RegData[i].KeyType +
                                                    "</KeyType>\r\n\t\t<RegLocation>" + RegData[i].RegLocation +
                                                    "</RegLocation>\r\n\t\t<RegDataType>" + RegData[i].RegDataType +
                                                    "</RegDataType>\r\n\t\t<VelbetorId>" + RegData[i].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                    "</VelbetorId>\r\n\t\t<Index>" + RegData[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                    "</Index>\r\n\t\t<Value>" + RegData[i].ValueInReg +
                                                    "</Value>\r\n\t</ArchiveEntries>\r\n";
                                                sr.Write(szString);
                                            }
                                            break;
                                        // Alphanumeric, and every KeyType without its own case
                                        // here, such as Button when it has a value, is written as
                                        // one record holding its stored value.
                                        case (int)ENUMREGTYPES.Alphanumeric:
                                        default:
                                        szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + RegData[i].RegKey +
                                            "</RegKey>\r\n\t\t<KeyType>" + RegData[i].KeyType +
                                            "</KeyType>\r\n\t\t<RegLocation>" + RegData[i].RegLocation +
                                            "</RegLocation>\r\n\t\t<RegDataType>" + RegData[i].RegDataType +
                                            "</RegDataType>\r\n\t\t<VelbetorId>" + RegData[i].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                            "</VelbetorId>\r\n\t\t<Index>" + RegData[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                            "</Index>\r\n\t\t<Value>" + RegData[i].ValueInReg +
                                            "</Value>\r\n\t</ArchiveEntries>\r\n";
                                        sr.Write(szString);
                                        break;
                                    }
                                }
                                else        // It does not exist in the registry
                                {
                                    szString1 = "";

                                    // With no stored value, only system-actions, Button and
                                    // InterfaceControl entries produce records. Any other KeyType
                                    // has no case in this switch and is left out of the backup.
                                    switch (RegData[i].KeyType)
                                    {
                                        // A missing system-actions entry is written with the value
                                        // 0, and none of its numbered sub-keys are read or
                                        // written.
                                        case (int)ENUMREGTYPES.RewireSystemActions:
                                            strString1 = 0.ToString(CultureInfo.InvariantCulture);
                                            szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + RegData[i].RegKey +
                                                "</RegKey>\r\n\t\t<KeyType>" + RegData[i].KeyType +
                                                "</KeyType>\r\n\t\t<RegLocation>" + RegData[i].RegLocation +
                                                "</RegLocation>\r\n\t\t<RegDataType>" + RegData[i].RegDataType +
                                                "</RegDataType>\r\n\t\t<VelbetorId>" + RegData[i].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                "</VelbetorId>\r\n\t\t<Index>" + RegData[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                "</Index>\r\n\t\t<Value>" + strString1 +
                                                "</Value>\r\n\t</ArchiveEntries>\r\n";
                                            sr.Write(szString);
                                            break;
                                        // A missing Button entry takes its value from
                                        // GetAxisBitMask, formatted with InvariantCulture, in
                                        // place of the empty stored value.
                                        case (int)ENUMREGTYPES.Button:
                                            strString1 = GetAxisBitMask().ToString(CultureInfo.InvariantCulture);
                                            szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + RegData[i].RegKey +
                                                    "</RegKey>\r\n\t\t<KeyType>" + RegData[i].KeyType +
                                                    "</KeyType>\r\n\t\t<RegLocation>" + RegData[i].RegLocation +
                                                    "</RegLocation>\r\n\t\t<RegDataType>" + RegData[i].RegDataType +
                                                    "</RegDataType>\r\n\t\t<VelbetorId>" + RegData[i].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                    "</VelbetorId>\r\n\t\t<Index>" + RegData[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                    "</Index>\r\n\t\t<Value>" + strString1 +
                                                    "</Value>\r\n\t</ArchiveEntries>\r\n";
                                            sr.Write(szString);
                                           break;
                                        // Missing interface-control entries follow the same
                                        // three-way split as the value-present path. The
                                        // difference is that the rack and tool parents get their
                                        // written value by reading the entry again as Numeric.
                                        case (int)ENUMREGTYPES.InterfaceControl:
                                            switch (RegData[i].InterfaceControlIndex)
                                            {
                                                case (int)ENUM_INTERFACE_CONTROL.EK_RACKS:
                                                    // KeyType is switched to Numeric before the read,
                                                    // and the record's KeyType is taken from xKey2, so
                                                    // this parent record shows Numeric and not
                                                    // InterfaceControl.
                                                    xKey2 = RegData[i];
                                                    xKey2.KeyType = (int)ENUMREGTYPES.Numeric;
                                                    GetCurrentRegValue(xKey2, -1);

                                                    // RegKey, location, data type, id and index come
                                                    // from RegData[i], while the type and the value come
                                                    // from xKey2 after the read.
                                                    szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + RegData[i].RegKey +
                                                            "</RegKey>\r\n\t\t<KeyType>" + xKey2.KeyType +
                                                            "</KeyType>\r\n\t\t<RegLocation>" + RegData[i].RegLocation +
                                                            "</RegLocation>\r\n\t\t<RegDataType>" + RegData[i].RegDataType +
                                                            "</RegDataType>\r\n\t\t<VelbetorId>" + RegData[i].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                            "</VelbetorId>\r\n\t\t<Index>" + RegData[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                            "</Index>\r\n\t\t<Value>" + xKey2.ValueInReg +
                                                            "</Value>\r\n\t</ArchiveEntries>\r\n";

                                                    // KeyType is set back to InterfaceControl only after
                                                    // szString is built, so the record keeps Numeric
                                                    // while xKey2 ends with the interface-control type.
                                                    xKey2.KeyType = (int)ENUMREGTYPES.InterfaceControl;
                                                    sr.Write(szString);

                                                    // The rack sub-keys are rebuilt exactly as in the
                                                    // value-present rack path: a new 32-slot array,
                                                    // cleared flags, and names RegKey_0 to RegKey_31.
                                                    m_RacksKeys = new VelbetorRegEntryData.RegEntryData[32];

                                                    for (k = 0; k < 32; k++)
                                                    {
                                                        m_bRacksUsed[k] = false;
                                                        m_RacksKeys[k] = new VelbetorRegEntryData.RegEntryData();
                                                        m_RacksKeys[k].RegKey = RegData[i].RegKey + "_" + k.ToString(CultureInfo.InvariantCulture);
                                                        m_RacksKeys[k].RegLocation = RegData[i].RegLocation;
                                                        m_RacksKeys[k].RegDataType = RegData[i].RegDataType;
                                                        m_RacksKeys[k].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        m_RacksKeys[k].VelbetorId = RegData[i].VelbetorId;
                                                        m_RacksKeys[k].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        m_RacksKeys[k].Changed = false;
                                                    }

                                                    // These calls must follow the reset, since the loop
                                                    // below writes only the racks they leave flagged.
                                                    CountRackKeys(RegData[i]);
                                                    LoadRackKeys();

                                                    // Each flagged rack writes its own record and then
                                                    // its port records, so the ports of every rack
                                                    // follow that rack in the file.
                                                    for (k = 0; k < 32; k++)
                                                    {
                                                        if (m_bRacksUsed[k])
                                                        {
                                                            szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + m_RacksKeys[k].RegKey +
                                                                    "</RegKey>\r\n\t\t<KeyType>" + m_RacksKeys[k].KeyType +
                                                                    "</KeyType>\r\n\t\t<RegLocation>" + m_RacksKeys[k].RegLocation +
                                                                    "</RegLocation>\r\n\t\t<RegDataType>" + m_RacksKeys[k].RegDataType +
                                                                    "</RegDataType>\r\n\t\t<VelbetorId>" + m_RacksKeys[k].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                                    "</VelbetorId>\r\n\t\t<Index>" + m_RacksKeys[k].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                                    "</Index>\r\n\t\t<Value>" + m_RacksKeys[k].ValueInReg +
                                                                    "</Value>\r\n\t</ArchiveEntries>\r\n";
                                                            sr.Write(szString);
                                                            // LoadRackKeys runs again before each
                                                            // BackupPortsForRack call, once for every flagged
                                                            // rack.
                                                            LoadRackKeys();
                                                            // BackupPortsForRack receives the same writer and
                                                            // the rack index k. Its records therefore land in
                                                            // this file right after this rack's record and
                                                            // before the next rack's.
                                                            BackupPortsForRack(sr, k);
                                                        }
                                                    }

                                                    break;

                                                // The missing tool parent follows the rack pattern:
                                                // it is read as Numeric, its record is written with
                                                // the Numeric type, and then its type is restored.
                                                case (int)ENUM_INTERFACE_CONTROL.EK_TOOLS:
                                                    xKey2 = RegData[i];
                                                    xKey2.KeyType = (int)ENUMREGTYPES.Numeric;
                                                    GetCurrentRegValue(xKey2, -1);

                                                    szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + RegData[i].RegKey +
                                                        "</RegKey>\r\n\t\t<KeyType>" + xKey2.KeyType +
                                                        "</KeyType>\r\n\t\t<RegLocation>" + RegData[i].RegLocation +
                                                        "</RegLocation>\r\n\t\t<RegDataType>" + RegData[i].RegDataType +
                                                        "</RegDataType>\r\n\t\t<VelbetorId>" + RegData[i].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                        "</VelbetorId>\r\n\t\t<Index>" + RegData[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                        "</Index>\r\n\t\t<Value>" + xKey2.ValueInReg +
                                                        "</Value>\r\n\t</ArchiveEntries>\r\n";
                                                    xKey2.KeyType = (int)ENUMREGTYPES.InterfaceControl;
                                                    sr.Write(szString);

                                                    // Tool sub-keys and the MachineType slot are then
                                                    // handled exactly as in the value-present tool path,
                                                    // with 33 slots and flags only for 0 to 31.
                                                    m_ToolsKeys = new VelbetorRegEntryData.RegEntryData[33];

                                                    for (k = 0; k < 33; k++)
                                                    {
                                                        if (k < 32)
                                                            m_bToolsUsed[k] = false;
                                                        m_ToolsKeys[k] = new VelbetorRegEntryData.RegEntryData();
                                                        m_ToolsKeys[k].RegKey = RegData[i].RegKey + "_" + k.ToString(CultureInfo.InvariantCulture);
                                                        m_ToolsKeys[k].RegLocation = RegData[i].RegLocation;
                                                        m_ToolsKeys[k].RegDataType = RegData[i].RegDataType;
                                                        m_ToolsKeys[k].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        m_ToolsKeys[k].VelbetorId = RegData[i].VelbetorId;
                                                        m_ToolsKeys[k].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        m_ToolsKeys[k].Changed = false;
                                                    }

                                                    CountToolKeys(RegData[i]);
                                                    LoadToolKeys();

                                                    // Only flagged tool slots 0 to 31 are written here.
                                                    // Slot 32 is renamed and handled below.
                                                    for (k = 0; k < 32; k++)
                                                    {
                                                        if (m_bToolsUsed[k])
                                                        {
                                                            szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + m_ToolsKeys[k].RegKey +
                                                                    "</RegKey>\r\n\t\t<KeyType>" + m_ToolsKeys[k].KeyType +
                                                                    "</KeyType>\r\n\t\t<RegLocation>" + m_ToolsKeys[k].RegLocation +
                                                                    "</RegLocation>\r\n\t\t<RegDataType>" + m_ToolsKeys[k].RegDataType +
                                                                    "</RegDataType>\r\n\t\t<VelbetorId>" + m_ToolsKeys[k].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                                    "</VelbetorId>\r\n\t\t<Index>" + m_ToolsKeys[k].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                                    "</Index>\r\n\t\t<Value>" + m_ToolsKeys[k].ValueInReg +
                                                                    "</Value>\r\n\t</ArchiveEntries>\r\n";
                                                            sr.Write(szString);
                                                        }
                                                    }

                                                    // As before, MachineType keeps the parent's
                                                    // RegLocation from the build loop and is read only
                                                    // after the tool sub-keys are written.
                                                    m_ToolsKeys[32].RegKey = "MachineType";
                                                    m_ToolsKeys[32].VelbetorId = RegData[i].VelbetorId;
                                                    m_ToolsKeys[32].RegDataType = RegData[i].RegDataType;
                                                    m_ToolsKeys[32].KeyType = (int)ENUMREGTYPES.Numeric;
                                                    m_ToolsKeys[32].AxisTabIndex = RegData[i].AxisTabIndex;
                                                    GetCurrentRegValue(m_ToolsKeys[32], -1);

                                                    // An empty MachineType value again produces no
                                                    // record.
                                                    if (m_ToolsKeys[32].ValueInReg != "")
                                                    {
                                                        szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + m_ToolsKeys[32].RegKey +
                                                            "</RegKey>\r\n\t\t<KeyType>" + m_ToolsKeys[32].KeyType +
                                                            "</KeyType>\r\n\t\t<RegLocation>" + m_ToolsKeys[32].RegLocation +
                                                            "</RegLocation>\r\n\t\t<RegDataType>" + m_ToolsKeys[32].RegDataType +
                                                            "</RegDataType>\r\n\t\t<VelbetorId>" + m_ToolsKeys[32].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                            "</VelbetorId>\r\n\t\t<Index>" + m_ToolsKeys[32].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                            "</Index>\r\n\t\t<Value>" + m_ToolsKeys[32].ValueInReg +
                                                            "</Value>\r\n\t</ArchiveEntries>\r\n";
                                                        sr.Write(szString);
                                                    }

                                                    break;

                                                // Unlike the value-present default, this path sets
                                                // bDone after writing. The group therefore comes
                                                // from this branch at most once per call, and after
                                                // that both default branches skip it.
                                                default:
                                                    if (!bDone)
                                                    {
                                                        // The array is rebuilt with 88 new slots, so values
                                                        // from any group written earlier in the call do not
                                                        // carry over.
                                                        xKeys = new VelbetorRegEntryData.RegEntryData[88];

                                                        for (v2 = 0; v2 < 88; v2++)
                                                        {
                                                            xKeys[v2] = new VelbetorRegEntryData.RegEntryData();
                                                            xKeys[v2].RegLocation = RegData[i].RegLocation;
                                                        }

                                                        xKeys[0].RegKey = "MaxThrottle";
                                                        xKeys[0].VelbetorId = RegData[i].VelbetorId;
                                                        xKeys[0].RegDataType = RegData[i].RegDataType;
                                                        xKeys[0].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        xKeys[0].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        GetCurrentRegValue(xKeys[0], -1);

                                                        xKeys[1].RegKey = "MinThrottle";
                                                        xKeys[1].VelbetorId = RegData[i].VelbetorId;
                                                        xKeys[1].RegDataType = RegData[i].RegDataType;
                                                        xKeys[1].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        xKeys[1].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        GetCurrentRegValue(xKeys[1], -1);

                                                        xKeys[2].RegKey = "MaxThrottleDeadband";
                                                        xKeys[2].VelbetorId = RegData[i].VelbetorId;
                                                        xKeys[2].RegDataType = RegData[i].RegDataType;
                                                        xKeys[2].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        xKeys[2].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        GetCurrentRegValue(xKeys[2], -1);

                                                        xKeys[3].RegKey = "MinThrottleDeadband";
                                                        xKeys[3].VelbetorId = RegData[i].VelbetorId;
                                                        xKeys[3].RegDataType = RegData[i].RegDataType;
                                                        xKeys[3].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        xKeys[3].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        GetCurrentRegValue(xKeys[3], -1);

                                                        xKeys[4].RegKey = "ThrottleMotion";
                                                        xKeys[4].VelbetorId = RegData[i].VelbetorId;
                                                        xKeys[4].RegDataType = RegData[i].RegDataType;
                                                        xKeys[4].KeyType = (int)ENUMREGTYPES.Numeric;
                                                        xKeys[4].AxisTabIndex = RegData[i].AxisTabIndex;
                                                        GetCurrentRegValue(xKeys[4], -1);

                                                        // szArray and w play the same roles as rgszAxis and
                                                        // nArrayCnt in the value-present path. They give the
                                                        // same layout: throttle in 0 to 4, axes in 5 to 34,
                                                        // buttons in 35 to 86.
                                                        szArray = new string[6];
                                                        szArray[0] = "X";
                                                        szArray[1] = "Y";
                                                        szArray[2] = "Z";
                                                        szArray[3] = "R";
                                                        szArray[4] = "U";
                                                        szArray[5] = "V";

                                                        w = 5;

                                                        for (v2 = 0; v2 < 6; v2++)
                                                        {
                                                            xKeys[w].RegKey = szArray[v2] + VelbetorChannelString;
                                                            xKeys[w].VelbetorId = RegData[i].VelbetorId;
                                                            xKeys[w].RegDataType = RegData[i].RegDataType;
                                                            xKeys[w].KeyType = (int)ENUMREGTYPES.Numeric;
                                                            xKeys[w].AxisTabIndex = RegData[i].AxisTabIndex;
                                                            GetCurrentRegValue(xKeys[w], -1);
                                                            w++;

                                                            xKeys[w].RegKey = szArray[v2] + "Type";
                                                            xKeys[w].VelbetorId = RegData[i].VelbetorId;
                                                            xKeys[w].RegDataType = RegData[i].RegDataType;
                                                            xKeys[w].KeyType = (int)ENUMREGTYPES.Numeric;
                                                            xKeys[w].AxisTabIndex = RegData[i].AxisTabIndex;
                                                            GetCurrentRegValue(xKeys[w], -1);
                                                            w++;

                                                            xKeys[w].RegKey = szArray[v2] + "DeadbandPos";
                                                            xKeys[w].VelbetorId = RegData[i].VelbetorId;
                                                            xKeys[w].RegDataType = RegData[i].RegDataType;
                                                            xKeys[w].KeyType = (int)ENUMREGTYPES.Numeric;
                                                            xKeys[w].AxisTabIndex = RegData[i].AxisTabIndex;
                                                            GetCurrentRegValue(xKeys[w], -1);
                                                            w++;

                                                            xKeys[w].RegKey = szArray[v2] + "DeadbandNeg";
                                                            xKeys[w].VelbetorId = RegData[i].VelbetorId;
                                                            xKeys[w].RegDataType = RegData[i].RegDataType;
                                                            xKeys[w].KeyType = (int)ENUMREGTYPES.Numeric;
                                                            xKeys[w].AxisTabIndex = RegData[i].AxisTabIndex;
                                                            GetCurrentRegValue(xKeys[w], -1);
                                                            w++;

                                                            xKeys[w].RegKey = szArray[v2] + "Invert";
                                                            xKeys[w].VelbetorId = RegData[i].VelbetorId;
                                                            xKeys[w].RegDataType = RegData[i].RegDataType;
                                                            xKeys[w].KeyType = (int)ENUMREGTYPES.Numeric;
                                                            xKeys[w].AxisTabIndex = RegData[i].AxisTabIndex;
                                                            GetCurrentRegValue(xKeys[w], -1);
                                                            w++;

                                                        }

                                                        // After the buttons, w stands at 87 and bounds the
                                                        // write loop below.
                                                        for (v2 = 0; v2 < 52; v2++)
                                                        {
                                                            xKeys[w].RegKey = "ButtonAction" + v2.ToString(CultureInfo.InvariantCulture);
                                                            xKeys[w].VelbetorId = RegData[i].VelbetorId;
                                                            xKeys[w].RegDataType = RegData[i].RegDataType;
                                                            xKeys[w].KeyType = (int)ENUMREGTYPES.Numeric;
                                                            xKeys[w].AxisTabIndex = RegData[i].AxisTabIndex;
                                                            GetCurrentRegValue(xKeys[w], -1);
                                                            w++;
                                                        }

                                                        for (v2 = 0; v2 < w; v2++)
                                                        {
                                                            // As in the value-present path, keys with a null or
                                                            // empty value are skipped, and the rest are written
                                                            // in slot order.
                                                            if (xKeys[v2].ValueInReg != null && xKeys[v2].ValueInReg != "")      // Has to have a value
                                                            {
                                                                szString = "\t<ArchiveEntries>\r\n\t\t<RegKey>" + xKeys[v2].RegKey +
                                                                    "</RegKey>\r\n\t\t<KeyType>" + xKeys[v2].KeyType +
                                                                    "</KeyType>\r\n\t\t<RegLocation>" + xKeys[v2].RegLocation +
                                                                    "</RegLocation>\r\n\t\t<RegDataType>" + xKeys[v2].RegDataType +
                                                                    "</RegDataType>\r\n\t\t<VelbetorId>" + xKeys[v2].VelbetorId.ToString(CultureInfo.InvariantCulture) +
                                                                    "</VelbetorId>\r\n\t\t<Index>" + xKeys[v2].AxisTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                                    "</Index>\r\n\t\t<Value>" + xKeys[v2].ValueInReg +
                                                                    "</Value>\r\n\t</ArchiveEntries>\r\n";
                                                                sr.Write(szString);
                                                             }
                                                        }

                                                        // bDone is set once the loop ends, even when every
                                                        // key was empty and nothing was written.
                                                        bDone = true;
                                                    }

                                                    break;
                                            }

                                            break;
                                    }
                                }
                            }
                        }
                    }

                    // The footer closes the document after every record, including any written by
                    // BackupPortsForRack through the same writer.
                    sr.Write(XMLFooter);

                    // Flush moves the writer's buffered text into the stream, so that Position
                    // counts every byte written before SetLength uses it.
                    sr.Flush();
                    // OpenWrite leaves old bytes past the new end. With an old 10000-byte backup
                    // and 6000 new bytes, the last 4000 old bytes would trail the footer, and
                    // setting the length to Position removes them.
                    writeFile.SetLength(writeFile.Position);
                    // Closing the writer also closes writeFile, so the file is closed before its
                    // access control is read and changed below.
                    sr.Close();
                    writeFile.Close();

                    // create an info object
                    fInfo = new FileInfo(BackupFileName);
                    // set the access control
                    fSecurity = fInfo.GetAccessControl();

                    // The current user's SID goes in as the domain argument of the
                    // SecurityIdentifier constructor.
                    self = WindowsIdentity.GetCurrent();
                    // The rule targets the built-in Users group, not the current user alone.
                    sid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, self.User);
                    // SetAccessRule replaces any Allow rules the Users group already has on this
                    // file with FullControl. Members of that group can then read, change or delete
                    // the backup.
                    fSecurity.SetAccessRule(new FileSystemAccessRule(sid, FileSystemRights.FullControl, AccessControlType.Allow));

                    // If this call fails with any exception other than
                    // PlatformNotSupportedException, such as a lack of rights to change the file's
                    // permissions, the general catch returns false even though the backup is
                    // already complete on disk.
                    fInfo.SetAccessControl(fSecurity);

                    // true means the records, footer, truncation and access rule have all been
                    // written.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (PlatformNotSupportedException)
            {
                // Only the access-control step can throw this, where the system has no Windows
                // file permissions; the file was fully written by then.
                return true;
            }
            catch (Exception ex)
            {
                // Any other exception returns false, and the caller gets no detail about the
                // cause.
                return false;
            }
        }

    }
}
