/*
 * A user control that lists up to 32 rack records and lets the user add, edit or remove one at a
 * time, storing everything through the native ReadRegistry and WriteRegistry calls. Records live
 * in keys Racks_0 to Racks_31 beside a master value Racks whose bits mark the used slots; m_bUsed,
 * m_RegEntries and m_nKeys mirror that mask in memory. Each record is one comma-separated string
 * that the host form's ParseNameAndtools splits, and the list box shows each used slot's name. The
 * host calls SetEditorForm and SetParent before LoadValues, and the control then moves between
 * Status mode and New or Edit mode through InitData and UpdateButtons. Per-port data is keyed by a
 * flat port index counting the ports of all used racks in slot order: CalcPortIndex builds it, and
 * FindRackFromPortIndex with FindRackIndexFromPortIndex turns it back into a rack name and in-rack
 * position.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RenleLio
{
    public partial class RacksForm : UserControl
    {
        /// <summary>
        /// Reads one value through the native library with Unicode strings and the cdecl
        /// convention. pdwDataLen is passed by reference so the call can report the size read;
        /// callers here treat a return of 1 as success and a reported size of 2 bytes or less as an
        /// empty string.
        /// </summary>
        [DllImport("devaservicefuncs.dll", EntryPoint = "ReadRegistry", CharSet = CharSet.Unicode, SetLastError = false,
                 ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        extern static UInt32 ReadRegistry(UInt32 dwVelbetorId, [MarshalAs(UnmanagedType.LPWStr)]string pSubKeyName,
                                          [MarshalAs(UnmanagedType.LPWStr)]String pValueName,
                                          IntPtr pData, ref UInt32 pdwDataLen, UInt32 dwDataType);

        /// <summary>
        /// Writes one value; every caller passes dwDataLen as the UTF-16 byte count including the
        /// terminator, (length + 1) * 2, so the text "12" is sent as 6 bytes.
        /// </summary>
        [DllImport("devaservicefuncs.dll", EntryPoint = "WriteRegistry", CharSet = CharSet.Unicode, SetLastError = false,
                 ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        extern static UInt32 WriteRegistry(UInt32 dwVelbetorId, [MarshalAs(UnmanagedType.LPWStr)]string pSubKeyName,
                                           [MarshalAs(UnmanagedType.LPWStr)]String pValueName,
                                           IntPtr pData, UInt32 dwDataLen, UInt32 dwDataType, UInt32 dwDynamic);

        [DllImport("devaservicefuncs.dll", EntryPoint = "DeleteRegistry", CharSet = CharSet.Unicode, SetLastError = false,
                 ExactSpelling = false, CallingConvention = CallingConvention.Cdecl)]
        extern static UInt32 DeleteRegistry(UInt32 dwVelbetorId, [MarshalAs(UnmanagedType.LPWStr)]string pSubKeyName);

        /// <summary>
        /// Builds the designer controls only; no rack data is read until LoadValues runs.
        /// </summary>
        public RacksForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the host form that supplies prompts, rack types, record parsing and number
        /// conversion; most methods here dereference m_VelbetorForm, so this must be called before
        /// LoadValues.
        /// </summary>
        public void SetEditorForm(RenleLio EditorForm)
        {
            m_VelbetorForm = EditorForm;
        }

        /// <summary>
        /// Stores the hosting window, which LoadValues and OnOk close, and makes OkButton its
        /// accept button so pressing Enter raises OnOk.
        /// </summary>
        public void SetParent(System.Windows.Forms.Form ParentForm)
        {
            m_ParentForm = ParentForm;

            m_ParentForm.AcceptButton = OkButton;
        }

        public void SetPrompts()
        {
        }

        /// <summary>
        /// Must run after SetEditorForm and SetParent, because it uses m_VelbetorForm and closes
        /// m_ParentForm on any load error. It returns false after closing when racks cannot be
        /// loaded or no rack types exist.
        /// </summary>
        public bool LoadValues()
        {
            m_RegEntry = new VelbetorRegEntryData.RegEntryData();

            m_nTotalPorts = 0;
            m_CurrentRackIndex = -1;

            string strError;

            // A non-empty string from the host's LoadRacks is treated as an error message: it is
            // shown, the host window closes and loading stops.
            strError = m_VelbetorForm.LoadRacks();
            if ( strError != "" )
            {
                System.Windows.Forms.MessageBox.Show( strError, "Load Error" );
                m_ParentForm.Close();
                return false;
            }

            // Even after an empty return, the host can still report an error; both checks must
            // pass before any rack type is read.
            if ( m_VelbetorForm.GetLoadError() )
            {
                System.Windows.Forms.MessageBox.Show( m_VelbetorForm.GetLoadErrorString(), "Load Error");
                m_ParentForm.Close();
                return false;
            }

            if ( m_VelbetorForm.GetRackCount() <= 0)
            {
                System.Windows.Forms.MessageBox.Show( "No Rack Types Found", "Load Error");
                m_ParentForm.Close();
                return false;
            }

            if ( m_VelbetorForm.GetRackCount() > 0 )
            {
                // Rack types are added in the host's own order, so a combo box index equals the
                // index passed to GetRackEntry; m_CurrentRackType relies on that match everywhere
                // it is used.
                for ( int i = 0; i < m_VelbetorForm.GetRackCount(); i++ )
                {
                    RackTypeComboBox.Items.Add( m_VelbetorForm.GetRackEntry(i).FriendlyName );
                }
            }

            m_nNoneIndex = -1;

            // The master entry is the value Racks at VelbetorCmm\Racks, holding a decimal bit mask
            // of used slots that is read and written as a string.
            m_RegEntry = new VelbetorRegEntryData.RegEntryData();
            m_RegEntry.RegKey = RackMaskString;
            m_RegEntry.RegLocation = @"VelbetorCmm\Racks";
            m_RegEntry.VelbetorId = 4;
            m_RegEntry.RegDataType = (int)Microsoft.Win32.RegistryValueKind.String;

            // All three arrays are sized 32 because the master mask is a 32-bit integer with one
            // bit per slot.
            m_RegEntries = new VelbetorRegEntryData.RegEntryData[32];
            m_bUsed = new bool[32];
            m_nRackComboBoxIndex = new int[32];
            m_nKeys = 0;
            m_nPortsDisplayed = 0;
            m_nRackPortCount = 0;
            m_RackName = "";


            // CountRacks below reads m_RegEntry.ValueInReg, so the master value must be fetched
            // before it runs.
            m_VelbetorForm.GetCurrentRegValue(m_RegEntry, -1);

            for (int i = 0; i < 32; i++)
            {
                // Items related to the values
                m_bUsed[i] = false;

                // Each slot entry copies the master's location, data type, id and axis index and
                // gets the key Racks_<i>, for example Racks_5 for slot 5, formatted with invariant
                // digits.
                m_RegEntries[i] = new VelbetorRegEntryData.RegEntryData();

                m_RegEntries[i].RegKey = m_RegEntry.RegKey + @"_" + i.ToString(CultureInfo.InvariantCulture);
                m_RegEntries[i].RegLocation = m_RegEntry.RegLocation;
                m_RegEntries[i].RegDataType = m_RegEntry.RegDataType;
                m_RegEntries[i].KeyType = (int)VelbetorRegEntryData.KeyTypes.STRING;
                m_RegEntries[i].VelbetorId = m_RegEntry.VelbetorId;
                m_RegEntries[i].AxisTabIndex = m_RegEntry.AxisTabIndex;
                // Changed starts false so SaveRacks writes nothing for a slot until OkCompletion
                // marks it.
                m_RegEntries[i].Changed = false;
                // No slot has a list row yet; LoadRacks fills in the row index of each slot it
                // shows.
                m_nRackComboBoxIndex[i] = -1;
            }

            // Button captions come from the host's prompt table, with the English text as the
            // fallback.
            OkButton.Text = m_VelbetorForm.GetPrompt("ID_OK", "Ok");
            AddButton.Text = m_VelbetorForm.GetPrompt("ID_ADD", "Add");
            EditButton.Text = m_VelbetorForm.GetPrompt("ID_EDIT", "Edit");
            RemoveButton.Text = m_VelbetorForm.GetPrompt("ID_REMOVE", "Remove");

            // Order matters: CountRacks fills m_bUsed and m_nKeys from the mask, LoadRacks needs
            // them to read each record, and CountPorts needs the loaded records to total their
            // port counts.
            CountRacks();
            LoadRacks();
            CountPorts();

            // this move up to before Init data, as it helps when setting combo boxes
            if ( RackTypeComboBox.Items.Count > 0 )
                RackTypeComboBox.SelectedIndex = 0;

            // With no racks the list gets a single None row so it is never empty; m_nNoneIndex
            // remembers its position so LoadRacks or a later add can drop it.
            if ( RacksListBox.Items.Count == 0 )
            {
                RacksListBox.Items.Add( m_VelbetorForm.GetPrompt("ID_IO_NONE_TEXT", "None"));
                m_nNoneIndex = 0;

                SetRackBoxSize();
                RacksListBox.SelectedIndex = 0;
            }

            return true;
        }

        /// <summary>
        /// Removes the selected rack by clearing its bit in the mask; the slot's own record is left
        /// in storage and simply stops being read, because SaveRacks and every loader walk used
        /// slots only.
        /// </summary>
        private void OnRemoveButton(object sender, EventArgs e)
        {
            int nEntryIndex;

            // With the None row selected, or no record matching the selected name, the index is -1
            // and no slot is cleared, though the steps after the if still run.
            nEntryIndex = FindEntry();
            if ( nEntryIndex != -1 )
            {    
                // read name before we decrement the index value
                m_RackName = m_VelbetorForm.ParseNameFromKey( m_RegEntries[nEntryIndex] );
                // Clearing the flag and rebuilding the mask string is what takes the rack out once
                // SaveRacks writes the master value below.
                m_bUsed[nEntryIndex] = false;
                m_nKeys--;
                UpdateMasterCount();
                m_RegEntry.Changed = true;

                // The list is rebuilt from the remaining used slots in slot order, so row
                // positions can shift after a removal.
                RacksListBox.Items.Clear();

                for (int i = 0; i < 32; i++)
                {
                    if (m_bUsed[i])
                    {
                        RacksListBox.Items.Add( m_VelbetorForm.ParseNameFromKey(m_RegEntries[i]) );
                    }
                }
            }

            // Removing the last rack brings back the None row.
            if ( RacksListBox.Items.Count == 0 )
            {
                RacksListBox.Items.Add( m_VelbetorForm.GetPrompt("ID_IO_NONE_TEXT", "None"));
                m_nNoneIndex = 0;
            }

            SetRackBoxSize();
            // Selecting row 0 raises SelectedIndexChanged; OnRacksChanged reloads that rack only
            // while m_nKeys is above zero.
            RacksListBox.SelectedIndex = 0;

            // SaveRacks writes the master value only when its Changed flag is set, so a removal
            // that found nothing may write nothing.
            SaveRacks();
            CountPorts();

            // With m_nRackPortCount at 0, ClearPorts blanks no port keys and only rewrites
            // PortCount with the reduced total from CountPorts.
            m_nRackPortCount = 0;
            ClearPorts();

            InitData( nCmd.Status );
        }

        /// <summary>
        /// Packs m_bUsed into a bit mask and stores it as the master string with invariant digits:
        /// slots 0 and 3 used give 1 + 8 = 9, stored as "9". Slot 31 sets the sign bit, so the text
        /// is negative; CountRacks parses it as int and casts to uint, which restores the same
        /// bits. Callers must set m_RegEntry.Changed themselves for SaveRacks to write it.
        /// </summary>
        public void UpdateMasterCount()
        {
            int nMask;

            nMask = 0;
            for (int i = 0; i < 32; i++)
            {
                if ( m_bUsed[i] )
                {
                    nMask |= ( 1 << i);
                }
            }

            m_RegEntry.ValueInReg = nMask.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the lowest free slot, 0 when the master value is empty, or -1 when all 32 slots
        /// are used, which InitData reports as no more racks allowed.
        /// </summary>
        public int FindUnUsed()
        {
            if ( m_RegEntry.ValueInReg == "" )
            {
                return 0;
            }

            for (int i = 0; i < 32; i++ )
            {
                if ( !m_bUsed[i] )
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Finds the used slot whose record name (field 0) equals the selected list text. The first
        /// match wins, so two racks with the same name resolve to the lower slot. Returns -1 when
        /// the master value is empty or no name matches, as with the "None" row. The list text
        /// comes from ParseNameFromKey, so that method and field 0 must yield the same string.
        /// </summary>
        public int FindEntry()
        {
            int nNameLen;
            string[] strNameAndTools = null;

            if ( m_RegEntry.ValueInReg == "" )
            {
                return -1;
            }

            for (int i = 0; i < 32; i++ )
            {
                if ( !m_bUsed[i] )
                {
                    continue;
                }

                // The first call, with a null array, gives the field count that sizes the array;
                // the second call fills it. The same two-call pattern is used wherever a record is
                // split.
                nNameLen = m_VelbetorForm.ParseNameAndtools( m_RegEntries[i].ValueInReg, null, 0 );
                strNameAndTools = new string[nNameLen];
                nNameLen = m_VelbetorForm.ParseNameAndtools( m_RegEntries[i].ValueInReg, strNameAndTools, 0 );
                if ( nNameLen > 0)
                {
                    // Compares field 0 with the selected row's text using C# string equality,
                    // which is exact and case-sensitive.
                    if (strNameAndTools[0] == RacksListBox.Items[RacksListBox.SelectedIndex].ToString())
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Sums field 1, the port count, over all used records into m_nTotalPorts, which ClearPorts
        /// writes as PortCount. Example: two used racks with 3 and 6 ports give 9.
        /// </summary>
        private void CountPorts()
        {
            int nPortCounter;

            nPortCounter = 0;

            for (int i = 0; i < 32; i++)
            {
                if ( m_bUsed[i] )
                {
                    int nNameLen;
                    string[] strNameAndTools = null;

                    nNameLen = m_VelbetorForm.ParseNameAndtools( m_RegEntries[i].ValueInReg, null, 0 );
                    strNameAndTools = new string[nNameLen];
                    nNameLen = m_VelbetorForm.ParseNameAndtools( m_RegEntries[i].ValueInReg, strNameAndTools, 0 );
                    // A record that parses to no fields adds nothing; field 1 goes through
                    // int.Parse, so it must hold plain digits.
                    if ( nNameLen > 0 && strNameAndTools[1] != null )
                    {
                        nPortCounter += int.Parse( strNameAndTools[1] );
                    }
                }
            } 

            m_nTotalPorts = nPortCounter;
        }

        /// <summary>
        /// Maps a flat port index back to the owning rack's name by walking used slots in slot
        /// order and counting off their ports. Example: slot 0 named A with 3 ports and slot 2
        /// named B with 6 ports; index 4 passes A's indices 0 to 2 and lands on B's second port, so
        /// "B" is returned. An index at or past the total gives an empty string.
        /// </summary>
        private string FindRackFromPortIndex(int nPortIndex)
        {
            string strReturn;
            int nCounter;

            strReturn = "";
            nCounter = 0;

            for (int i = 0; i < 32; i++)
            {
                if ( m_bUsed[i] )
                {
                    int nNoPorts;
                    string strName;
                    int nNameLen;
                    string[] strNameAndTools = null;

                    nNameLen = m_VelbetorForm.ParseNameAndtools( m_RegEntries[i].ValueInReg, null, 0 );
                    strNameAndTools = new string[nNameLen];
                    nNameLen = m_VelbetorForm.ParseNameAndtools( m_RegEntries[i].ValueInReg, strNameAndTools, 0 );

                    strName = strNameAndTools[0];
                    // Field 1 gives how many flat indices this rack occupies before the count
                    // moves to the next used slot.
                    nNoPorts = short.Parse(strNameAndTools[1]);

                    for (int j = 0; j < nNoPorts; j++)
                    {
                        if ( nCounter == nPortIndex)
                        {
                            strReturn = strName;
                            return strReturn;
                        }

                        nCounter++;
                    }
                }
            }

            return strReturn;
        }

        /// <summary>
        /// Makes the same walk as FindRackFromPortIndex but returns the position inside the rack as
        /// a string; with the example there, index 4 gives "1". Both must walk in the same order,
        /// because the port key methods join their two results into one key.
        /// </summary>
        private string FindRackIndexFromPortIndex(int nPortIndex)
        {
            string strReturn;
            int nCounter;

            strReturn = "";
            nCounter = 0;

            for (int i = 0; i < 32; i++)
            {
                if (m_bUsed[i])
                {
                    int nNoPorts;
                    int nNameLen;
                    string[] strNameAndTools = null;

                    nNameLen = m_VelbetorForm.ParseNameAndtools( m_RegEntries[i].ValueInReg, null, 0 );
                    strNameAndTools = new string[nNameLen];
                    nNameLen = m_VelbetorForm.ParseNameAndtools( m_RegEntries[i].ValueInReg, strNameAndTools, 0 );
                    
                    nNoPorts = short.Parse(strNameAndTools[1]);

                    for (int j = 0; j < nNoPorts; j++)
                    {
                        if (nCounter == nPortIndex)
                        {
                            strReturn = j.ToString();
                            return strReturn;
                        }

                        nCounter++;
                    }
                }
            }

            return strReturn;
        }

        /// <summary>
        /// Reads the live values Rack_&lt;m_RackName&gt;_Port_&lt;i&gt; for i below
        /// m_nRackPortCount into m_PortContents; the caller sets both fields first. A failed read,
        /// or one reporting 2 bytes or fewer (at most a terminator), stores an empty string for
        /// that port.
        /// </summary>
        private void LoadPortsForRack()
        {
            VelbetorRegEntryData.RegEntryData pLoadEntry = new VelbetorRegEntryData.RegEntryData();

            pLoadEntry.VelbetorId = (int)VelbetorRegEntryData.VelbetorIds.Axis;
            pLoadEntry.RegDataType = (int)Microsoft.Win32.RegistryValueKind.String;
            pLoadEntry.Dynamic = (int)VelbetorRegEntryData.DynamicFlags.Static;
            pLoadEntry.RegLocation = @"DataStore\LiveData\Ports";

            // The array is rebuilt on each call, and SavePortsForRack indexes it with
            // m_nRackPortCount, so that count must not grow between a load and its matching save.
            m_PortContents = new string[m_nRackPortCount];

            UInt32 dwSize;
            UInt32 dwVelbetorId;
            UInt32 dwType;
            IntPtr ptrReadData;
            string strData;

            for (int i = 0; i < m_nRackPortCount; i++)
            {
                // Example: rack R1, port 2 reads the key Rack_R1_Port_2 under
                // DataStore\LiveData\Ports.
                pLoadEntry.RegKey = @"Rack_" + m_RackName + @"_Port_" + i.ToString();
                pLoadEntry.ValueInReg = "";

                dwSize = (uint)((pLoadEntry.ValueInReg.Length + 1) * 2);
                dwVelbetorId = (uint)pLoadEntry.VelbetorId;
                dwType = (uint)pLoadEntry.RegDataType;

                // A 1024-byte buffer is allocated for each port and freed at the end of the same
                // pass.
                ptrReadData = Marshal.AllocHGlobal((int)(1024));
                if ( ReadRegistry(dwVelbetorId, pLoadEntry.RegLocation, pLoadEntry.RegKey, ptrReadData, ref dwSize, dwType) == 1)

                {
                    if ( dwSize > 2)
                        strData = Marshal.PtrToStringUni(ptrReadData );
                    else
                        strData = "";

                }
                else
                    strData = "";

                m_PortContents[i] = strData;

                Marshal.FreeHGlobal(ptrReadData );
            }
        }

        /// <summary>
        /// Writes m_PortContents back under the current m_RackName; OkCompletion uses it after a
        /// rename, loading under the old name and saving under the new one so the live port values
        /// follow the rack.
        /// </summary>
        private void SavePortsForRack()
        {
            VelbetorRegEntryData.RegEntryData pSaveEntry = new VelbetorRegEntryData.RegEntryData();

            pSaveEntry.VelbetorId = (int)VelbetorRegEntryData.VelbetorIds.Axis;
            pSaveEntry.RegDataType = (int)Microsoft.Win32.RegistryValueKind.String;
            pSaveEntry.Dynamic = (int)VelbetorRegEntryData.DynamicFlags.Static;
            pSaveEntry.RegLocation = @"DataStore\LiveData\Ports";


            for (int i = 0; i < m_nRackPortCount; i++)
            {
                pSaveEntry.RegKey = @"Rack_" + m_RackName + @"_Port_" + i.ToString();
                pSaveEntry.ValueInReg = m_PortContents[i];

                UInt32 dwSize = (uint)((pSaveEntry.ValueInReg.Length + 1) * 2);
                UInt32 dwVelbetorId = (uint)pSaveEntry.VelbetorId;
                UInt32 dwType = (uint)pSaveEntry.RegDataType;
                UInt32 dwDynamic = (uint)pSaveEntry.Dynamic;

                IntPtr ptrSaveData = Marshal.StringToHGlobalUni(pSaveEntry.ValueInReg);

                WriteRegistry(dwVelbetorId, pSaveEntry.RegLocation, pSaveEntry.RegKey, ptrSaveData, dwSize,
                dwType, dwDynamic);

                Marshal.FreeHGlobal(ptrSaveData);
            }
        }

        /// <summary>
        /// Recomputes the total and writes it as PortCount, then writes an empty string to each
        /// Rack_&lt;m_RackName&gt;_Port_&lt;i&gt; for i below m_nRackPortCount. Callers set both
        /// fields before calling; a count of 0 only refreshes PortCount.
        /// </summary>
        private void ClearPorts()
        {
            CountPorts();

            VelbetorRegEntryData.RegEntryData pSaveEntry = new VelbetorRegEntryData.RegEntryData();

            pSaveEntry.RegKey = @"PortCount";
            pSaveEntry.RegLocation = @"DataStore\LiveData\Ports";

            pSaveEntry.VelbetorId = (int)VelbetorRegEntryData.VelbetorIds.Axis;
            pSaveEntry.RegDataType = (int)Microsoft.Win32.RegistryValueKind.String;
            pSaveEntry.Dynamic = (int)VelbetorRegEntryData.DynamicFlags.Static;

            // Example: racks with 3 and 6 ports store "9" as 4 bytes; each blanked port value
            // below is written as 2 bytes, the terminator alone.
            pSaveEntry.ValueInReg = m_nTotalPorts.ToString();

            UInt32 dwSize = (uint)((pSaveEntry.ValueInReg.Length + 1) * 2);
            UInt32 dwVelbetorId = (uint)pSaveEntry.VelbetorId;
            UInt32 dwType = (uint)pSaveEntry.RegDataType;
            UInt32 dwDynamic = (uint)pSaveEntry.Dynamic;

            IntPtr ptrSaveData = Marshal.StringToHGlobalUni(pSaveEntry.ValueInReg);

            WriteRegistry(dwVelbetorId, pSaveEntry.RegLocation, pSaveEntry.RegKey, ptrSaveData, dwSize,
                dwType, dwDynamic);

            Marshal.FreeHGlobal(ptrSaveData);

            // write out property data

            for (int i = 0; i < m_nRackPortCount; i++)
            {
                pSaveEntry.RegKey = @"Rack_" + m_RackName + @"_Port_" + i.ToString();
                pSaveEntry.ValueInReg = "";

                dwSize = (uint)((pSaveEntry.ValueInReg.Length + 1) * 2);
                dwVelbetorId = (uint)pSaveEntry.VelbetorId;
                dwType = (uint)pSaveEntry.RegDataType;
                dwDynamic = (uint)pSaveEntry.Dynamic;

                ptrSaveData = Marshal.StringToHGlobalUni(pSaveEntry.ValueInReg);

                WriteRegistry(dwVelbetorId, pSaveEntry.RegLocation, pSaveEntry.RegKey, ptrSaveData, dwSize,
                dwType, dwDynamic);

                Marshal.FreeHGlobal(ptrSaveData);
            }
        }

        /// <summary>
        /// Add opens the editor for a free slot; nothing is stored until Accept.
        /// </summary>
        private void OnAddButton(object sender, EventArgs e)
        {
            InitData( nCmd.New );
        }

        /// <summary>
        /// Flushes any pending master or record changes, then closes the host window; fields still
        /// open in New or Edit mode are not saved, since only OnFormOk copies them into a record.
        /// </summary>
        private void OnOk(object sender, EventArgs e)
        {
            SaveRacks();
            this.m_ParentForm.Close();
        }

        /// <summary>
        /// Uses m_ParentForm, so SetParent must come first; the window title becomes the entry's
        /// KeyTitle.
        /// </summary>
        public void SetRegEntry(VelbetorRegEntryData.RegEntryData RegData )
        {
            m_RegData = RegData;
            m_ParentForm.Text = m_RegData.KeyTitle;
        }

        /// <summary>
        /// Runs whenever the type selection changes, including when LoadValues and InitData set
        /// SelectedIndex from code; the port rows are rebuilt for the new type's port count.
        /// </summary>
        private void OnRackTypeChanged(object sender, EventArgs e)
        {
            m_CurrentRackType = RackTypeComboBox.SelectedIndex;

            int nPorts;

            nPorts = UpdatePortCount();

            GeneratePortList(nPorts);
        }

        /// <summary>
        /// Returns the current type's PortCount, or 0 when GetRackEntry gives null, in which case
        /// all six port rows are hidden.
        /// </summary>
        private int UpdatePortCount()
        {
            int nPorts;
            DorlaTix.VelbetorRackData pRackData;

            nPorts = 0;

            pRackData = m_VelbetorForm.GetRackEntry(m_CurrentRackType);
            if ( pRackData != null)
            {
                nPorts = pRackData.PortCount;
            }

            return nPorts;
        }

        /// <summary>
        /// Sets m_bUsed and increments m_nKeys for each set bit but does not reset them, so
        /// LoadValues clears both first. Example: mask "9" marks slots 0 and 3 and gives m_nKeys 2.
        /// An empty or zero mask leaves every slot unused.
        /// </summary>
        public void CountRacks()
        {
            if ( m_RegEntry.ValueInReg == "")
            {
                return;
            }


            // int.Parse throws on text that is not an integer; the cast keeps a negative value's
            // bits, so slot 31 survives the round trip from UpdateMasterCount.
            UInt32 uiMask = (uint)(int.Parse(m_RegEntry.ValueInReg, CultureInfo.InvariantCulture));
            if (uiMask == 0)
            {
                return;
            }

            for (int i = 0; i < 32; i++)
            {
                if ((uiMask & (1 << i)) != 0)
                {
                    m_bUsed[i] = true;
                    m_nKeys++;
                }
            }
        }

        /// <summary>
        /// Reads each used slot's record into ValueInReg and appends its name to the list,
        /// recording the row in m_nRackComboBoxIndex. A record that reads as empty stays marked
        /// used but gets no row.
        /// </summary>
        public void LoadRacks()
        {
            if (m_nKeys == 0 )
            {
                return;
            }

            for (int i = 0; i < 32; i++)
            {
                if ( m_bUsed[i] )
                {
                    UInt32 dwSize = 512;
                    UInt32 m_dwVelbetorId = (uint)m_RegEntries[i].VelbetorId;
                    UInt32 m_dwType = (uint)m_RegEntries[i].RegDataType;
                    IntPtr ptrReadData;
                    string sTemp = null;
                    // Any axis tab index other than -1 prefixes the location with Axis<n>\; the
                    // change is stored in the entry, so later writes from SaveRacks use the same
                    // prefixed location.
                    if (m_RegEntries[i].AxisTabIndex != -1)
                    {
                        sTemp = m_RegEntries[i].RegLocation;
                        m_RegEntries[i].RegLocation = @"Axis" + m_RegEntries[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture) + @"\" + sTemp;
                    }

                    switch ((Microsoft.Win32.RegistryValueKind)m_dwType)
                    {
                        case Microsoft.Win32.RegistryValueKind.String:
                        default:
                            ptrReadData = Marshal.AllocHGlobal((int)(1024));
                            if (ReadRegistry(m_dwVelbetorId, m_RegEntries[i].RegLocation, m_RegEntries[i].RegKey, ptrReadData, ref dwSize, m_dwType) == 1)
                            {
                                // A reported size of 2 bytes or less means at most a terminator,
                                // so the value is treated as empty.
                                if (dwSize > 2)
                                {
                                    m_RegEntries[i].ValueInReg = Marshal.PtrToStringUni(ptrReadData);
                                }
                                else
                                {
                                    m_RegEntries[i].ValueInReg = "";
                                }
                            }
                            else
                            {
                                m_RegEntries[i].ValueInReg = "";
                            }
                            Marshal.FreeHGlobal(ptrReadData);
                            break;
                        case Microsoft.Win32.RegistryValueKind.DWord:
                            ptrReadData = Marshal.AllocHGlobal((int)(4));
                            if (ReadRegistry(m_dwVelbetorId, m_RegEntries[i].RegLocation, m_RegEntries[i].RegKey, ptrReadData, ref dwSize, m_dwType) == 1)
                            {
                                if (dwSize > 2)
                                {
                                    int nTemp;
                                    nTemp = Marshal.ReadInt32(ptrReadData);
                                    m_RegEntries[i].ValueInReg = nTemp.ToString(CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    m_RegEntries[i].ValueInReg = "";
                                }
                            }
                            else
                            {
                                m_RegEntries[i].ValueInReg = "";
                            }
                            Marshal.FreeHGlobal(ptrReadData);
                            break;
                    }

                    if (m_RegEntries[i].ValueInReg != "")
                    {
                        // The first real record replaces a None row if m_nNoneIndex marks one.
                        if (m_nNoneIndex != -1)
                        {
                            RacksListBox.Items.RemoveAt(m_nNoneIndex);
                            m_nNoneIndex = -1;
                        }

                        RacksListBox.Items.Add(m_VelbetorForm.ParseNameFromKey(m_RegEntries[i]));
                        m_nRackComboBoxIndex[i] = RacksListBox.Items.Count - 1;
                    }
                }
            }

            // The list is resized and its first row selected, which raises OnRacksChanged.
            SetRackBoxSize();
            if ( RacksListBox.Items.Count > 0 )
                RacksListBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Sizes the list to its rows plus one spare row, capped at 12 rows: 3 items with
        /// ItemHeight 13 give 13 * 4 = 52 pixels, while 20 items give 13 * 13 = 169.
        /// </summary>
        private void SetRackBoxSize()
        {
            int nItemCount;

            nItemCount = RacksListBox.Items.Count;
            if ( nItemCount > 12)
                nItemCount = 12;

            RacksListBox.Height = RacksListBox.ItemHeight * (nItemCount + 1);
        }

        /// <summary>
        /// Writes the master mask and then every used slot, but only entries whose Changed flag is
        /// set, clearing each flag after its write. The byte length is the UTF-16 size with
        /// terminator, so mask "9" is sent as 4 bytes.
        /// </summary>
        public void SaveRacks()
        {
            UInt32 dwSize = (uint)((m_RegEntry.ValueInReg.Length + 1) * 2);
            UInt32 dwVelbetorId = (uint)m_RegEntry.VelbetorId;
            UInt32 dwType = (uint)m_RegEntry.RegDataType;
            UInt32 dwDynamic = (uint)m_RegEntry.Dynamic;

            if (m_RegEntry.Changed)
            {
                IntPtr ptrSaveData = Marshal.StringToHGlobalUni(m_RegEntry.ValueInReg);

                WriteRegistry(dwVelbetorId, m_RegEntry.RegLocation, m_RegEntry.RegKey, ptrSaveData, dwSize,
                dwType, dwDynamic);

                m_RegEntry.Changed = false;

                Marshal.FreeHGlobal(ptrSaveData);
            }

            for (int i = 0; i < 32; i++)
            {
                // Unused slots are skipped even when their Changed flag is set, so a removed
                // rack's record is not written.
                if (m_bUsed[i])
                {
                    if (m_RegEntries[i].Changed)
                    {
                        dwSize = (uint)((m_RegEntries[i].ValueInReg.Length + 1) * 2);
                        dwVelbetorId = (uint)m_RegEntries[i].VelbetorId;
                        dwType = (uint)m_RegEntries[i].RegDataType;
                        dwDynamic = (uint)m_RegEntries[i].Dynamic;

                        IntPtr ptrSaveData = Marshal.StringToHGlobalUni(m_RegEntries[i].ValueInReg);

                        WriteRegistry(dwVelbetorId, m_RegEntries[i].RegLocation, m_RegEntries[i].RegKey, ptrSaveData, dwSize,
                        dwType, dwDynamic);

                        Marshal.FreeHGlobal(ptrSaveData);

                        m_RegEntries[i].Changed = false;
                    }
                }
            }
        }

        /// <summary>
        /// Edit opens the selected rack for change; InitData refuses when no record matches the
        /// selected row.
        /// </summary>
        private void OnRackEdit(object sender, EventArgs e)
        {
            InitData( nCmd.Edit );
        }

        /// <summary>
        /// Turns a stored rack type Id (record field 3) into a combo box index by matching
        /// GetRackEntry(i).Id; an unknown Id keeps the current selection index instead.
        /// </summary>
        private int FindRackTypeIndex(int nType)
        {
            for (int i = 0; i < m_VelbetorForm.GetRackCount(); i++ )
            {
                if ( m_VelbetorForm.GetRackEntry(i).Id == nType )
                {
                    return i;
                }
            }

            return m_CurrentRackType;
        }

        /// <summary>
        /// Runs when the control loads and shows the selected rack read-only in Status mode.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            InitData( nCmd.Status );
        }

        /// <summary>
        /// Resets the editor, then fills it from the rack chosen by the mode: a free slot for New,
        /// the list's selected rack otherwise. m_nCommand is stored first because GeneratePortList
        /// reads it to pick the slot and to enable the port rows. When no slot or rack is found,
        /// the buttons return to Status and the fields keep their reset values.
        /// </summary>
        private void InitData( nCmd nCommand)
        {
            string strRegValue = "";

            m_nCommand = nCommand;

            UpdateButtons( m_nCommand );

            // reset the fields
            m_Name = "";
            m_dAAngle = 0.0;
            m_dBAngle = 0.0;

            PHCAAngleComboBox.Items.Clear();
            // The A list runs from 0 to 105 in steps of 2.5 but keeps only multiples of 5 or 7.5,
            // giving 0, 5, 7.5, 10, 15, 20, 22.5 and so on; 2.5 and 12.5 fail both tests. Steps of
            // 2.5 are exact in binary, so the running sum and the remainders carry no rounding
            // error.
            for (double dCounter = 0; dCounter <= 105.0; dCounter += 2.5)
            {
                if (dCounter % 5.0 == 0 || (2.0 * dCounter) % 15.0 == 0.0)
                {
                    PHCAAngleComboBox.Items.Add(dCounter.ToString("0.0", CultureInfo.InvariantCulture));
                }
            }
            // Items are stored as "0.0"-formatted invariant text, so selection is made by exact
            // string match.
            PHCAAngleComboBox.SelectedIndex = PHCAAngleComboBox.FindStringExact("0.0");

            PHCBAngleComboBox.Items.Clear();
            // The B list uses the same filter from -180 to 180; a negative remainder such as (2 *
            // -172.5) % 15 comes out as -0, which still equals 0, so -172.5 is kept.
            for (double dCounter = -180.0; dCounter <= 180.0; dCounter += 2.5 )
            {
                if (dCounter % 5.0 == 0 || (2.0 * dCounter) % 15.0 == 0.0)
                {
                    PHCBAngleComboBox.Items.Add(dCounter.ToString("0.0", CultureInfo.InvariantCulture));
                }
            }
            PHCBAngleComboBox.SelectedIndex = PHCBAngleComboBox.FindStringExact("0.0");

            // Offsets and rotations are reset to zero in the host's local number format; the
            // second argument is true for the three rotation boxes and false for the offsets, as
            // in the record load below.
            XOffsetTextBox.Text = m_VelbetorForm.DoubleInvariantToLocal("0.0" , false);
            YOffsetTextBox.Text = m_VelbetorForm.DoubleInvariantToLocal("0.0", false);
            ZOffsetTextBox.Text = m_VelbetorForm.DoubleInvariantToLocal("0.0", false);

            ThetaTextBox.Text = m_VelbetorForm.DoubleInvariantToLocal("0.0", true);
            PsiTextBox.Text = m_VelbetorForm.DoubleInvariantToLocal("0.0", true);
            PhiTextBox.Text = m_VelbetorForm.DoubleInvariantToLocal("0.0", true);

            
            int nEntryIndex;
            switch ( m_nCommand )
            {
                case nCmd.New:
                    // When all 32 slots are used, a message is shown and the control stays in
                    // Status mode.
                    if ((nEntryIndex = FindUnUsed()) != -1)
                    {
                        strRegValue = "";
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show( "No More Racks Allowed");
                        UpdateButtons(nCmd.Status);
                        return;
                    }
                    break;
                default:
                    // Edit and Status both load the selected rack; with the None row or no match,
                    // the buttons go back to Status and the method returns.
                    if ((nEntryIndex = FindEntry()) != -1)
                    {
                        strRegValue = m_RegEntries[nEntryIndex].ValueInReg;
                    }
                    else
                    {
                        UpdateButtons( nCmd.Status );
                        return;
                    }
                    break;
            }

            // OkCompletion writes to this slot, so it must stay the right one until Accept or
            // Abandon.
            m_nProcessingRegEntryIndex = nEntryIndex;

            int nNameLen;
            string[] strNameAndTools = null;

            // Same two-call split as in FindEntry: count first, then fill.
            nNameLen = m_VelbetorForm.ParseNameAndtools( strRegValue, null, 0 );

            strNameAndTools = new string[nNameLen];

            nNameLen = m_VelbetorForm.ParseNameAndtools( strRegValue, strNameAndTools, 0  );

            int nNoPorts = 0;

            // A full record has 13 fields: name, port count, port type, rack type Id, spacing, A,
            // B, then X, Y, Z, Theta, Psi and Phi as written by OkCompletion and GetCoordSys. With
            // fewer than 13 the reset values stay, the name is blanked and the port count comes
            // from the selected type.
            if (nNameLen > 12)
            {
                NameTextBox.Text = strNameAndTools[0];
                nNoPorts = int.Parse(strNameAndTools[1]);     
                int nIndex = FindRackTypeIndex(int.Parse(strNameAndTools[3]));
                // Setting the type index raises OnRackTypeChanged when it differs, which sets
                // m_CurrentRackType and rebuilds the port rows before GeneratePortList runs again
                // below.
                RackTypeComboBox.SelectedIndex = nIndex;
                
                // Stored angles are invariant text; an angle that is not in the list makes
                // FindStringExact return -1, which leaves that box with no selection.
                m_dAAngle = double.Parse(strNameAndTools[5], CultureInfo.InvariantCulture);
                m_dBAngle = double.Parse(strNameAndTools[6], CultureInfo.InvariantCulture);

                // find the index in predefined pitch list.
                PHCAAngleComboBox.SelectedIndex = PHCAAngleComboBox.FindStringExact(m_dAAngle.ToString("0.0", CultureInfo.InvariantCulture));

                PHCBAngleComboBox.SelectedIndex = PHCBAngleComboBox.FindStringExact(m_dBAngle.ToString("0.0", CultureInfo.InvariantCulture));

                // Fields 7 to 12 are converted from invariant text into the local format for
                // display.
                XOffsetTextBox.Text = m_VelbetorForm.DoubleInvariantToLocal(strNameAndTools[7], false);
                YOffsetTextBox.Text = m_VelbetorForm.DoubleInvariantToLocal(strNameAndTools[8], false);
                ZOffsetTextBox.Text = m_VelbetorForm.DoubleInvariantToLocal(strNameAndTools[9], false);
                
                ThetaTextBox.Text = m_VelbetorForm.DoubleInvariantToLocal(strNameAndTools[10], true);
                PsiTextBox.Text = m_VelbetorForm.DoubleInvariantToLocal(strNameAndTools[11], true);
                PhiTextBox.Text = m_VelbetorForm.DoubleInvariantToLocal(strNameAndTools[12], true);
            }
            else
            {
                NameTextBox.Text = "";
                nNoPorts = UpdatePortCount();
            }

            
            // All captions are refreshed from the prompt table on every call, with English
            // fallbacks.
            FormOkButton.Text = m_VelbetorForm.GetPrompt( "ID_ACCEPT", "Accept");
            FormCancelButton.Text = m_VelbetorForm.GetPrompt("ID_ABANDON", "Abandon");

            CurrentRacksLabel.Text = m_VelbetorForm.GetPrompt("ID_CURRENT_RACKS", "Current Racks");
            RackNameLabel.Text = m_VelbetorForm.GetPrompt("ID_RACK_NAME", "Rack Name");
            RackTypeLabel.Text = m_VelbetorForm.GetPrompt("ID_RACK_TYPE", "Rack Type");
            CoordSysGroupBox.Text = m_VelbetorForm.GetPrompt("ID_ORIENTATION_COORDINATE_SYSTEM", "Orientation Coordinate System");
            PHCGroupBox.Text = m_VelbetorForm.GetPrompt("ID_PROBE_HEAD_CONTROLLER", "Probe Head Controller");


            XOffsetLabel.Text = m_VelbetorForm.GetPrompt("ID_X_OFFSET", "X Offset");
            YOffsetLabel.Text = m_VelbetorForm.GetPrompt("ID_Y_OFFSET", "Y Offset");
            ZOffsetLabel.Text = m_VelbetorForm.GetPrompt("ID_Z_OFFSET", "Z Offset");
            ThetaLabel.Text = m_VelbetorForm.GetPrompt("ID_THETA", "Rx");
            PhiLabel.Text = m_VelbetorForm.GetPrompt("ID_PHI", "Ry");
            PsiLabel.Text = m_VelbetorForm.GetPrompt("ID_PSI", "Rz");
            PHCAAngleLabel.Text = m_VelbetorForm.GetPrompt("ID_A_ANGLE", "A Angle");
            PHCBAngleLabel.Text = m_VelbetorForm.GetPrompt("ID_B_ANGLE", "B Angle");

            // Port rows are built after the fields so they see the final m_CurrentRackType and
            // m_nCommand.
            GeneratePortList( nNoPorts );


            // The starting name and type index let OkCompletion detect a rename or a type change
            // and then move or clear port data.
            m_StartName = NameTextBox.Text;
            m_StartType = RackTypeComboBox.SelectedIndex;


        }

        /// <summary>
        /// Shows nPorts of the six port rows, each with a port box and a port type box bound to a
        /// flat port index. The six rows are created when m_nPortsDisplayed is 0, as on the first
        /// call, after the designer's single Port 1 controls are taken off the form.
        /// </summary>
        private void GeneratePortList(int nPorts)
        {
            if ( m_nPortsDisplayed == 0 )
            {
                // we need to remove the default items set up in the design view
                this.Controls.Remove( Port1ComboBox );
                this.Controls.Remove( Port1Label );
                this.Controls.Remove( Port1PortTypeComboBox );
                this.Controls.Remove( Port1PortTypeLabel);

                PortBoxes = new RackPortComboBox [6];
                PortLabels = new RackPortLabel[6];
                PortTypeBoxes = new RackPortTypeComboBox[6];
                PortTypeLabels = new RackPortTypeLabel[6];

                for ( int i = 0; i < 6; i++ )
                {
                    PortBoxes[i] = new RackPortComboBox();
                    this.PortBoxes[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    this.PortBoxes[i].FormattingEnabled = true;
                    // Layout is three columns 170 pixels apart and two rows 64 pixels apart: port
                    // i = 4 sits in column 1, row 1, so its box is at (400, 139) and its label at
                    // (161 + 170 + 24, 142) = (355, 142). Labels after the first column move 24
                    // pixels right.
                    this.PortBoxes[i].Location = new System.Drawing.Point(230 + ((i % 3) * 170), 75 + ((i / 3) * 64));
                    this.PortBoxes[i].Name = @"Port" + (i + 1).ToString() + @"ComboBox";
                    this.PortBoxes[i].Size = new System.Drawing.Size(121, 21);
                    // Tab order: i = 4 gives 8 + 1 + 6 = 15 for the port box, and its type box
                    // gets 11 + 1 + 6 = 18, so each row of three port boxes is followed by its
                    // three type boxes.
                    this.PortBoxes[i].TabIndex = 8 + (i % 3) + ((i / 3) * 6);
                    
                    PortLabels[i] = new RackPortLabel();

                    this.PortLabels[i].AutoSize = true;
                    int nExtra = 0;
                    if ( (i % 3) != 0 )
                        nExtra = 24;
                    this.PortLabels[i].Location = new System.Drawing.Point(161 + ((i % 3) * 170) + nExtra, 78 + ((i / 3) * 64) );
                    this.PortLabels[i].Name = @"Port" + i.ToString() + @"Label";
                    this.PortLabels[i].Size = new System.Drawing.Size(35, 13);
                    this.PortLabels[i].TabIndex = 8 + i;
                    this.PortLabels[i].Text = m_VelbetorForm.GetPrompt("ID_PORT_SPACE", "Port ") + (i + 1).ToString();


                    // Port Property type ComboBox

                    PortTypeBoxes[i] = new RackPortTypeComboBox();
                    this.PortTypeBoxes[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    this.PortTypeBoxes[i].FormattingEnabled = true;
                    this.PortTypeBoxes[i].Location = new System.Drawing.Point(230 + ((i % 3) * 170), 107 + ((i / 3) * 64));
                    this.PortTypeBoxes[i].Name = @"PortType" + (i + 1).ToString() + @"ComboBox";
                    this.PortTypeBoxes[i].Size = new System.Drawing.Size(121, 21);
                    this.PortTypeBoxes[i].TabIndex = 11 + (i % 3) + ((i / 3) * 6);

                    PortTypeLabels[i] = new RackPortTypeLabel();



                    PortTypeLabels[i].AutoSize = true;
                    nExtra = 0;
                    if ((i % 3) != 0)
                        nExtra = 24;
                    PortTypeLabels[i].Location = new System.Drawing.Point(161 + ((i % 3) * 170) + nExtra, 110 + ((i / 3) * 64));
                    PortTypeLabels[i].Name = @"PortType" + i.ToString() + @"Label";
                    PortTypeLabels[i].Size = new System.Drawing.Size(35, 13);
                    PortTypeLabels[i].TabIndex = 8 + nPorts + i;
                    PortTypeLabels[i].Text = m_VelbetorForm.GetPrompt("ID_TYPE_SPACE", "Type ");



                    this.Controls.Add( PortBoxes[i]);
                    this.Controls.Add( PortLabels[i]);

                    // SetMasterForm passes this control to each box before LoadProperty; the loop
                    // below repeats both calls once the flat index is set.
                    PortBoxes[i].SetMasterForm( this);
                    PortBoxes[i].LoadProperty();
                    PortBoxes[i].Enabled = true;



                    this.Controls.Add( PortTypeBoxes[i]);
                    this.Controls.Add( PortTypeLabels[i]);
                    PortTypeBoxes[i].SetMasterForm(this);
                    PortTypeBoxes[i].LoadProperty();
                    PortTypeBoxes[i].Enabled = true;
                }
            }

            this.SuspendLayout();

            // The slot whose ports are shown is the free slot for New and the selected rack
            // otherwise; -1 from either lookup makes CalcPortIndex return the row number alone.
            int nDataIndex;
            if (m_nCommand == nCmd.New)
            {
                nDataIndex = FindUnUsed();
            }
            else
            {
                nDataIndex = FindEntry();
            }

            bool current;

            for (int i = 0; i < 6; i++ )
            {
                if ( i < nPorts )
                {
                    // Port rows are editable only in New and Edit mode; in Status they stay
                    // visible but disabled.
                    current = (m_nCommand == nCmd.Edit || m_nCommand == nCmd.New) ? true : false;
                    PortBoxes[i].Visible = true;
                    PortBoxes[i].Enabled = current;
                    // CalcPortIndex turns slot and row into the flat index that LoadPortKey,
                    // SavePortKey, LoadPortType and SavePortType resolve back to a rack; it is set
                    // before the box's items are reloaded.
                    PortBoxes[i].SetIndex( CalcPortIndex( nDataIndex, i));
                    PortBoxes[i].SetMasterForm(this);
                    PortBoxes[i].Items.Clear();
                    PortBoxes[i].LoadProperty();
                    PortLabels[i].Visible = true;
             
               
                    PortTypeLabels[i].Visible = true;
                    PortTypeBoxes[i].Visible = true;
                    PortTypeBoxes[i].SetIndex( CalcPortIndex( nDataIndex, i));
                    PortTypeBoxes[i].SetMasterForm(this);
                    // The default type comes from the current rack type's PortType string; a
                    // string that matches no named type maps to MAX_CONNECTION_TYPES.
                    PortTypeBoxes[i].SetDefaultPortType( PortTypeFromString( m_VelbetorForm.GetRackEntry(m_CurrentRackType).PortType ));
                    PortTypeBoxes[i].Items.Clear();
                    PortTypeBoxes[i].LoadProperty();
                    PortTypeBoxes[i].Enabled = current;
                }
                else
                {
                    // Rows past the port count are hidden but kept for reuse on the next call.
                    PortBoxes[i].Visible = false;
                    PortTypeBoxes[i].Visible = false;
                    PortLabels[i].Visible = false;
                    PortTypeLabels[i].Visible = false;
                }
            }

            this.ResumeLayout();

            // OkCompletion uses this count as the number of port rows to save.
            m_nPortsDisplayed = nPorts;
        }

        /// <summary>
        /// Accept handler: copies the name and angles, then checks each entry field in order and
        /// stops at the first failure with the error shown beside it; the control stays in New or
        /// Edit mode until every check passes.
        /// </summary>
        private void OnFormOk(object sender, EventArgs e)
        {
            m_Name = NameTextBox.Text;
            // The angle boxes hold invariant text such as "7.5", so they are parsed with the
            // invariant culture.
            m_dAAngle = double.Parse(PHCAAngleComboBox.Text, CultureInfo.InvariantCulture);
            m_dBAngle = double.Parse(PHCBAngleComboBox.Text, CultureInfo.InvariantCulture);

            if (NameTextBox.Text == "")
            {
                AddRackErrorProvider.Clear();
                AddRackErrorProvider.SetError(NameTextBox, m_VelbetorForm.GetPrompt("ID_NAME_SPECIFIED_ERROR", "Name must be specified"));
                return;
            }

            VelbetorRegEntryData.RegEntryData dataobj = new VelbetorRegEntryData.RegEntryData();

            // One object validates all six boxes: the offsets with no range set, then the three
            // rotations after -180 to 180 is set.
            dataobj.KeyType = (int)VelbetorRegEntryData.KeyTypes.NUMERIC;

            AddRackErrorProvider.Clear();


            if (!m_VelbetorForm.NumericValidate(this.XOffsetTextBox, dataobj, AddRackErrorProvider))
            {
                return;
            }

            if (!m_VelbetorForm.NumericValidate(this.YOffsetTextBox, dataobj, AddRackErrorProvider))
            {
                return;
            }
            if (!m_VelbetorForm.NumericValidate(this.ZOffsetTextBox, dataobj, AddRackErrorProvider))
            {
                return;
            }

            dataobj.MaxValue = "180.0";
            dataobj.MinValue = "-180.0";

            if (!m_VelbetorForm.NumericValidate(this.ThetaTextBox, dataobj, AddRackErrorProvider))
            {
                return;
            }
            if (!m_VelbetorForm.NumericValidate(this.PsiTextBox, dataobj, AddRackErrorProvider))
            {
                return;
            }
            if (!m_VelbetorForm.NumericValidate(this.PhiTextBox, dataobj, AddRackErrorProvider))
            {
                return;
            }

            AddRackErrorProvider.Clear();

            // Only after every check passes is the record written and the mode returned to Status.
            OkCompletion();
            UpdateButtons(nCmd.Status);
        }

        /// <summary>
        /// Abandon discards the edited fields by reloading the selected rack read-only; nothing is
        /// written.
        /// </summary>
        private void OnFormCancel(object sender, EventArgs e)
        {
            AddRackErrorProvider.Clear();
            UpdateButtons(nCmd.Status);
            InitData(nCmd.Status);
        }

        /// <summary>
        /// Commits the editor according to m_nCommand, writing the rack record, the master mask and
        /// per-port data, then rebuilds the list and returns to Status. In both branches the record
        /// is in m_RegEntries and the slot is marked used before the port rows save, so flat port
        /// indices can be resolved to this rack's name.
        /// </summary>
        private void OkCompletion()
        {
            switch ( m_nCommand )
            {
                case nCmd.Edit:
                    {
                        string strname;
                        double AAngle, BAngle;
                        string strscsellisio;

                        strname = GetName();
                        AAngle = GetAAngle();
                        BAngle = GetBAngle();
                        strscsellisio = GetCoordSys();

                        // The slot is marked changed and used so SaveRacks writes it.
                        m_RegEntries[m_nProcessingRegEntryIndex].Changed = true;
                        m_bUsed[m_nProcessingRegEntryIndex] = true;

                        // On a rename the live port values are read under the old name now, before
                        // the record changes, to be written under the new name below.
                        if ( m_StartName != strname )
                        {
                            m_nRackPortCount = m_nPortsDisplayed;
                            m_RackName = m_StartName;
                            LoadPortsForRack();
                        }

                        int nNameLen;
                        string[] strNameAndTools = null;

                        nNameLen = m_VelbetorForm.ParseNameAndtools(m_RegEntries[m_nProcessingRegEntryIndex].ValueInReg, null, 0);

                        strNameAndTools = new string[nNameLen];

                        nNameLen = m_VelbetorForm.ParseNameAndtools(m_RegEntries[m_nProcessingRegEntryIndex].ValueInReg, strNameAndTools, 0);

                        // needs to be changed when connection format changed.
                        if (nNameLen > 11)
                        {
                            // Fields 1 to 4 (port count, port type, type Id and spacing) are kept
                            // from the stored record, while the name, both angles and the six
                            // coordinates are replaced; with 11 or fewer fields the record is left
                            // as it was.
                            m_RegEntries[m_nProcessingRegEntryIndex].ValueInReg = strname + ","
                                + strNameAndTools[1]
                                + @"," + strNameAndTools[2]
                                + @"," + strNameAndTools[3]
                                + @"," + strNameAndTools[4]
                                + @"," + AAngle.ToString("0.0", CultureInfo.InvariantCulture)
                                + @"," + BAngle.ToString("0.0", CultureInfo.InvariantCulture)
                                + @"," + strscsellisio;
                        }

                        // Setting the master's Changed flag makes SaveRacks rewrite the mask,
                        // which an edit leaves unchanged.
                        m_RegEntry.Changed = true;

                        SaveRacks();

                        // After a rename the copied port values are saved under the new name, and
                        // each displayed box gets ForceChanged before the SaveProperty calls
                        // below.
                        if ( m_StartName != strname )
                        {
                            m_nRackPortCount = m_nPortsDisplayed;
                            m_RackName = strname;
                            SavePortsForRack();

                            for ( int i = 0; i < m_nPortsDisplayed; i++ )
                            {
                                PortBoxes[i].ForceChanged();
                                PortTypeBoxes[i].ForceChanged();
                            }
                        }

                        CountPorts();

                        // A changed type index blanks the live port values under the current name
                        // and rewrites PortCount.
                        if ( m_StartType != RackTypeComboBox.SelectedIndex )
                        {
                            m_nRackPortCount = m_nPortsDisplayed;
                            m_RackName = strname;
                            ClearPorts();
                        }

                        // Each displayed port row saves its own port and port type values.
                        for (int i = 0; i < m_nPortsDisplayed; i++)
                        {
                            PortBoxes[i].SaveProperty();
                            PortTypeBoxes[i].SaveProperty();
                        }

                        // The list is rebuilt from used slots in slot order, and m_nNoneIndex is
                        // cleared since it now holds racks only.
                        RacksListBox.Items.Clear();
                        for (int i = 0; i < 32; i++)
                        {
                            if (m_bUsed[i])
                            {
                                RacksListBox.Items.Add( m_VelbetorForm.ParseNameFromKey(m_RegEntries[i]));
                            }
                        }
                        m_nNoneIndex = -1;
              
                        SetRackBoxSize();
                        // Selecting the saved name raises OnRacksChanged; FindStringExact ignores
                        // case and returns the first match, so a rack earlier in the list with the
                        // same name would be selected instead.
                        RacksListBox.SelectedIndex = RacksListBox.FindStringExact(strname);
                    }

                    InitData( nCmd.Status);
                    break;

                case nCmd.New:
                    {

                        int nPorts;
                        string strPortType;
                        string strSpacing;
                        string strRackType;
                        string strname;
                        double AAngle, BAngle;
                        string strscsellisio;

                        nPorts = 0;
                        strPortType = "";
                        strSpacing = "";
                        strRackType = "";

                        // A new record takes its port count, port type, spacing and type Id from
                        // the selected rack type.
                        nPorts = m_VelbetorForm.GetRackEntry(m_CurrentRackType).PortCount;
                        strPortType = m_VelbetorForm.GetRackEntry(m_CurrentRackType).PortType;
                        strSpacing = m_VelbetorForm.GetRackEntry(m_CurrentRackType).Spacing;
                        strRackType = m_VelbetorForm.GetRackEntry(m_CurrentRackType).Id.ToString();

                        strname = GetName();
                        AAngle = GetAAngle();
                        BAngle = GetBAngle();
                        strscsellisio = GetCoordSys();


                        m_RegEntries[m_nProcessingRegEntryIndex].Changed = true;

                        m_bUsed[m_nProcessingRegEntryIndex] = true;

                        // Example: name R1, 6 ports, A 7.5 and B -90 give R1,6,<port
                        // type>,<Id>,<spacing>,7.5,-90.0 followed by the six coordinates from
                        // GetCoordSys.
                        m_RegEntries[m_nProcessingRegEntryIndex].ValueInReg = strname + @"," 
                            + nPorts.ToString() + @","
                            + strPortType + @","
                            + strRackType + @","
                            + strSpacing + @"," 
                            + AAngle.ToString("0.0", CultureInfo.InvariantCulture) + @"," 
                            + BAngle.ToString("0.0", CultureInfo.InvariantCulture) + @"," 
                            + strscsellisio;

                        // The new slot joins the key count and the mask, so SaveRacks writes both
                        // the master value and the record.
                        m_nKeys++;
                        UpdateMasterCount();

                        m_RegEntry.Changed = true;

                        SaveRacks();

                        // Port rows save after the record so the new rack is already a used slot
                        // when their flat indices are resolved.
                        for ( int i = 0; i < m_nPortsDisplayed; i++ )
                        {
                            PortBoxes[i].SaveProperty();
                            PortTypeBoxes[i].SaveProperty();
                        }

                        RacksListBox.Items.Clear();
                        for (int i = 0; i < 32; i++)
                        {
                            if (m_bUsed[i])
                            {
                                RacksListBox.Items.Add( m_VelbetorForm.ParseNameFromKey(m_RegEntries[i])  );                        
                            }
                        }

                        m_nNoneIndex = -1;

                        SetRackBoxSize();
                        RacksListBox.SelectedIndex = RacksListBox.FindStringExact(strname);

                        // The total is recounted with the new rack, then its live port values
                        // start empty and PortCount takes the new total.
                        CountPorts();

                        m_nRackPortCount = m_nPortsDisplayed;
                        m_RackName = strname;
                        ClearPorts();
                    }

                    InitData( nCmd.Status);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Status enables the list buttons and Ok and locks the editor fields; New and Edit do the
        /// reverse. Port rows are not touched here, since GeneratePortList enables them.
        /// </summary>
        private void UpdateButtons(nCmd State)
        {   
            switch (State)
            {
                case nCmd.Status:
                    FormOkButton.Enabled = false;
                    FormCancelButton.Enabled = false;
                    AddButton.Enabled = true;
                    RemoveButton.Enabled = true;
                    EditButton.Enabled = true;
                    NameTextBox.Enabled = false;
                    RackTypeComboBox.Enabled = false;
                    PHCAAngleComboBox.Enabled = false;
                    PHCBAngleComboBox.Enabled = false;
                    XOffsetTextBox.Enabled = false;
                    YOffsetTextBox.Enabled = false;
                    ZOffsetTextBox.Enabled = false;
                    ThetaTextBox.Enabled = false;
                    PhiTextBox.Enabled = false;
                    PsiTextBox.Enabled = false;
                    OkButton.Enabled = true;
                    break;
                case nCmd.Edit:
                    FormOkButton.Enabled = true;
                    FormCancelButton.Enabled = true;
                    AddButton.Enabled = false;
                    RemoveButton.Enabled = false;
                    EditButton.Enabled = false;
                    NameTextBox.Enabled = true;
                    RackTypeComboBox.Enabled = true;
                    PHCAAngleComboBox.Enabled = true;
                    PHCBAngleComboBox.Enabled = true;
                    XOffsetTextBox.Enabled = true;
                    YOffsetTextBox.Enabled = true;
                    ZOffsetTextBox.Enabled = true;
                    ThetaTextBox.Enabled = true;
                    PhiTextBox.Enabled = true;
                    PsiTextBox.Enabled = true;
                    OkButton.Enabled = false;
                    break;
                case nCmd.New:
                    FormOkButton.Enabled = true;
                    FormCancelButton.Enabled = true;
                    AddButton.Enabled = false;
                    RemoveButton.Enabled = false;
                    EditButton.Enabled = false;
                    NameTextBox.Enabled = true;
                    RackTypeComboBox.Enabled = true;
                    PHCAAngleComboBox.Enabled = true;
                    PHCBAngleComboBox.Enabled = true;
                    XOffsetTextBox.Enabled = true;
                    YOffsetTextBox.Enabled = true;
                    ZOffsetTextBox.Enabled = true;
                    ThetaTextBox.Enabled = true;
                    PhiTextBox.Enabled = true;
                    PsiTextBox.Enabled = true;
                    OkButton.Enabled = false;
                    break;
                default:
                    break;
            }   

        }


        /// <summary>
        /// Returns the name captured by OnFormOk, or an empty string after InitData resets it.
        /// </summary>
        public string GetName()
        {
            return m_Name;
        }

        /// <summary>
        /// Returns the A angle from OnFormOk or from the loaded record, 0.0 after a reset.
        /// </summary>
        public double GetAAngle()
        {                      
            return m_dAAngle;
        }

        /// <summary>
        /// Returns the B angle from OnFormOk or from the loaded record, 0.0 after a reset.
        /// </summary>
        public double GetBAngle()
        {            
            return m_dBAngle;
        }

        /// <summary>
        /// Joins the six editor values into invariant text in the order X, Y, Z, Theta, Psi, Phi,
        /// matching record fields 7 to 12 that InitData reads back. The result has six
        /// comma-separated parts with no trailing comma.
        /// </summary>
        public string GetCoordSys()
        {
            string In;
            In = "";

            In = m_VelbetorForm.DoubleLocalToInvariant(this.XOffsetTextBox.Text, false) + ",";
            In = In + m_VelbetorForm.DoubleLocalToInvariant(this.YOffsetTextBox.Text, false) + ",";
            In = In + m_VelbetorForm.DoubleLocalToInvariant(this.ZOffsetTextBox.Text, false) + ",";
            In = In + m_VelbetorForm.DoubleLocalToInvariant(this.ThetaTextBox.Text, true) + ",";
            In = In + m_VelbetorForm.DoubleLocalToInvariant(this.PsiTextBox.Text, true) + ",";
            In = In + m_VelbetorForm.DoubleLocalToInvariant(this.PhiTextBox.Text, true);

            return In;
        }

        /// <summary>
        /// Reads the properties string for a flat port index from
        /// Rack_&lt;name&gt;_Port_&lt;j&gt;_Properties under VelbetorCmm\Racks\Ports. Example: with
        /// racks A (3 ports) and B in slot order, index 4 reads Rack_B_Port_1_Properties. An index
        /// past all ports, or a failed or empty read, returns an empty string.
        /// </summary>
        public string LoadPortKey(int nKeyIndex)
        {
            VelbetorRegEntryData.RegEntryData LoadKeyData = new VelbetorRegEntryData.RegEntryData();
            // The key set here is replaced below once the rack name and position are known.
            LoadKeyData.RegKey = RackMaskString;
            LoadKeyData.RegLocation = @"VelbetorCmm\Racks\Ports";
            LoadKeyData.VelbetorId = 4;
            LoadKeyData.RegDataType = (int)(Microsoft.Win32.RegistryValueKind.String);

            string strRackName;
            string strIndex;

            strRackName = FindRackFromPortIndex(nKeyIndex);
            strIndex = FindRackIndexFromPortIndex(nKeyIndex);

            if ( strRackName == "" || strIndex == "" )
            {
                return "";
            }

            LoadKeyData.RegKey = @"Rack_" + strRackName + @"_Port_" + strIndex + @"_Properties";

            UInt32 dwSize = 512;
            UInt32 m_dwVelbetorId = (uint)LoadKeyData.VelbetorId;
            UInt32 m_dwType = (uint)LoadKeyData.RegDataType;
            IntPtr ptrReadData;

            switch ((Microsoft.Win32.RegistryValueKind)m_dwType)
            {
                case Microsoft.Win32.RegistryValueKind.String:
                default:
                    {
                        ptrReadData = Marshal.AllocHGlobal((int)(1024));
                        if (ReadRegistry(m_dwVelbetorId, LoadKeyData.RegLocation, LoadKeyData.RegKey, ptrReadData, ref dwSize, m_dwType) == 1)
                        {
                            // A reported size of 2 bytes or less means at most a terminator, so
                            // the value counts as empty.
                            if (dwSize > 2)
                            {
                                LoadKeyData.ValueInReg = Marshal.PtrToStringUni(ptrReadData);
                            }
                            else
                            {
                                LoadKeyData.ValueInReg = "";
                            }
                        }
                        else
                        {
                            LoadKeyData.ValueInReg = "";
                        }
                        Marshal.FreeHGlobal(ptrReadData);
                    }
                    break;

                case Microsoft.Win32.RegistryValueKind.DWord:
                    {
                        ptrReadData = Marshal.AllocHGlobal((int)(4));
                        if (ReadRegistry(m_dwVelbetorId, LoadKeyData.RegLocation, LoadKeyData.RegKey, ptrReadData, ref dwSize, m_dwType) == 1)
                        {
                            if (dwSize > 2)
                            {
                                int nTemp;
                                nTemp = Marshal.ReadInt32(ptrReadData);
                                LoadKeyData.ValueInReg = nTemp.ToString(CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                LoadKeyData.ValueInReg = "";
                            }
                        }
                        else
                        {
                            LoadKeyData.ValueInReg = "";
                        }
                        Marshal.FreeHGlobal(ptrReadData);
                    }
                    break;
            }

            return LoadKeyData.ValueInReg;
        }

        /// <summary>
        /// Writes sData to the same Properties key that LoadPortKey reads; an index that maps to no
        /// rack writes nothing. sData's Length sets the byte count, so a null sData throws there.
        /// </summary>
        public void SavePortKey(int nKeyIndex, string sData)
        {
            VelbetorRegEntryData.RegEntryData SaveKeyData = new VelbetorRegEntryData.RegEntryData();
            SaveKeyData.RegKey = RackMaskString;
            SaveKeyData.RegLocation = @"VelbetorCmm\Racks\Ports";
            SaveKeyData.VelbetorId = 4;
            SaveKeyData.RegDataType = (int)(Microsoft.Win32.RegistryValueKind.String);

            string strRackName;
            string strIndex;



            strRackName = FindRackFromPortIndex(nKeyIndex);
            strIndex = FindRackIndexFromPortIndex(nKeyIndex);

            if ( strRackName == "" || strIndex == "" )
            {
                return;
            }

            SaveKeyData.RegKey = @"Rack_" + strRackName + @"_Port_" + strIndex + @"_Properties";
            SaveKeyData.ValueInReg = sData;

            UInt32 dwSize = (uint)((SaveKeyData.ValueInReg.Length + 1) * 2);
            UInt32 m_dwVelbetorId = (uint)SaveKeyData.VelbetorId;
            UInt32 m_dwType = (uint)SaveKeyData.RegDataType;
            UInt32 m_dwDynamic = (uint)SaveKeyData.Dynamic;


            IntPtr ptrSaveData = Marshal.StringToHGlobalUni(SaveKeyData.ValueInReg);
       
            WriteRegistry(m_dwVelbetorId, SaveKeyData.RegLocation, SaveKeyData.RegKey, ptrSaveData, dwSize,
                m_dwType, m_dwDynamic);

            Marshal.FreeHGlobal(ptrSaveData);
        }

        /// <summary>
        /// Makes the same lookup as LoadPortKey, for the value
        /// Rack_&lt;name&gt;_Port_&lt;j&gt;_PortType instead.
        /// </summary>
        public string LoadPortType(int nKeyIndex)
        {
            VelbetorRegEntryData.RegEntryData LoadKeyData = new VelbetorRegEntryData.RegEntryData();
            LoadKeyData.RegKey = RackMaskString;
            LoadKeyData.RegLocation = @"VelbetorCmm\Racks\Ports";
            LoadKeyData.VelbetorId = 4;
            LoadKeyData.RegDataType = (int)(Microsoft.Win32.RegistryValueKind.String);

            string strRackName;
            string strIndex;

            strRackName = FindRackFromPortIndex(nKeyIndex);
            strIndex = FindRackIndexFromPortIndex(nKeyIndex);

            if (strRackName == "" || strIndex == "")
            {
                return "";
            }

            LoadKeyData.RegKey = @"Rack_" + strRackName + @"_Port_" + strIndex + @"_PortType";

            UInt32 dwSize = 512;
            UInt32 m_dwVelbetorId = (uint)LoadKeyData.VelbetorId;
            UInt32 m_dwType = (uint)LoadKeyData.RegDataType;
            IntPtr ptrReadData;

            switch ((Microsoft.Win32.RegistryValueKind)m_dwType)
            {
                case Microsoft.Win32.RegistryValueKind.String:
                default:
                    {
                        ptrReadData = Marshal.AllocHGlobal((int)(1024));
                        if (ReadRegistry(m_dwVelbetorId, LoadKeyData.RegLocation, LoadKeyData.RegKey, ptrReadData, ref dwSize, m_dwType) == 1)
                        {
                            if (dwSize > 2)
                            {
                                LoadKeyData.ValueInReg = Marshal.PtrToStringUni(ptrReadData);
                            }
                            else
                            {
                                LoadKeyData.ValueInReg = "";
                            }
                        }
                        else
                        {
                            LoadKeyData.ValueInReg = "";
                        }
                        Marshal.FreeHGlobal(ptrReadData);
                    }
                    break;

                case Microsoft.Win32.RegistryValueKind.DWord:
                    {
                        ptrReadData = Marshal.AllocHGlobal((int)(4));
                        if (ReadRegistry(m_dwVelbetorId, LoadKeyData.RegLocation, LoadKeyData.RegKey, ptrReadData, ref dwSize, m_dwType) == 1)
                        {
                            if (dwSize > 2)
                            {
                                int nTemp;
                                nTemp = Marshal.ReadInt32(ptrReadData);
                                LoadKeyData.ValueInReg = nTemp.ToString(CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                LoadKeyData.ValueInReg = "";
                            }
                        }
                        else
                        {
                            LoadKeyData.ValueInReg = "";
                        }
                        Marshal.FreeHGlobal(ptrReadData);
                    }
                    break;
            }

            return LoadKeyData.ValueInReg;
        }

        /// <summary>
        /// Writes sData to the PortType key that LoadPortType reads; as in SavePortKey, an unmapped
        /// index writes nothing.
        /// </summary>
        public void SavePortType(int nKeyIndex, string sData)
        {
            VelbetorRegEntryData.RegEntryData SaveKeyData = new VelbetorRegEntryData.RegEntryData();
            SaveKeyData.RegKey = RackMaskString;
            SaveKeyData.RegLocation = @"VelbetorCmm\Racks\Ports";
            SaveKeyData.VelbetorId = 4;
            SaveKeyData.RegDataType = (int)(Microsoft.Win32.RegistryValueKind.String);

            string strRackName;
            string strIndex;



            strRackName = FindRackFromPortIndex(nKeyIndex);
            strIndex = FindRackIndexFromPortIndex(nKeyIndex);

            if (strRackName == "" || strIndex == "")
            {
                return;
            }

            SaveKeyData.RegKey = @"Rack_" + strRackName + @"_Port_" + strIndex + @"_PortType";
            SaveKeyData.ValueInReg = sData;

            UInt32 dwSize = (uint)((SaveKeyData.ValueInReg.Length + 1) * 2);
            UInt32 m_dwVelbetorId = (uint)SaveKeyData.VelbetorId;
            UInt32 m_dwType = (uint)SaveKeyData.RegDataType;
            UInt32 m_dwDynamic = (uint)SaveKeyData.Dynamic;


            IntPtr ptrSaveData = Marshal.StringToHGlobalUni(SaveKeyData.ValueInReg);

            WriteRegistry(m_dwVelbetorId, SaveKeyData.RegLocation, SaveKeyData.RegKey, ptrSaveData, dwSize,
                m_dwType, m_dwDynamic);

            Marshal.FreeHGlobal(ptrSaveData);
        }

        /// <summary>
        /// Returns the flat index of port PortIndex in slot RackDataIndex by summing the port
        /// counts of used slots below that slot. Example: slot 0 with 3 ports and slot 2 with 6,
        /// asking for slot 2 port 1: slot 0 adds 3, slot 2 ends the loop, giving 3 + 1 = 4, which
        /// FindRackFromPortIndex maps back to slot 2. A RackDataIndex of 0 or less adds nothing.
        /// </summary>
        public int CalcPortIndex(int RackDataIndex, int PortIndex)
        {
            int ReturnIndex;

            ReturnIndex = 0;

            for ( int i = 0, j = 0; i < 32 && j < RackDataIndex; i++ )
            {
                if ( m_bUsed[i] )
                {
                    j = i;  // save this for possible break out of the loop.
                    
                    int nNameLen;
                    string[] strNameAndTools = null;

                    nNameLen = m_VelbetorForm.ParseNameAndtools( m_RegEntries[i].ValueInReg, null, 0 );
                    strNameAndTools = new string[nNameLen];
                    nNameLen = m_VelbetorForm.ParseNameAndtools( m_RegEntries[i].ValueInReg, strNameAndTools, 0 );

                    if ( j < RackDataIndex )
                    {
                        ReturnIndex += short.Parse(strNameAndTools[1]);
                    }
                }
            }

            ReturnIndex = ReturnIndex + PortIndex;

            return ReturnIndex;
        }

        /// <summary>
        /// Reloads the newly selected rack in Status mode; with no racks only the None row exists,
        /// so nothing is loaded.
        /// </summary>
        private void OnRacksChanged(object sender, EventArgs e)
        {
            if (m_nKeys > 0)
            {
                m_CurrentRackIndex = RacksListBox.SelectedIndex;
                InitData(nCmd.Status);
            }
        }

        /// <summary>
        /// The context menu items reuse the button handlers, so both paths behave the same.
        /// </summary>
        private void OnRemoveContextClick(object sender, EventArgs e)
        {
            OnRemoveButton(sender, e);
        }

        private void OnEditConextClicked(object sender, EventArgs e)
        {
            OnRackEdit(sender, e);
        }

        private void OnAddContextClicked(object sender, EventArgs e)
        {
            OnAddButton(sender, e);
        }

        /// <summary>
        /// Indexes the string table by enum value, so MAX_CONNECTION_TYPES gives the final empty
        /// string; the table and ConnectionValidInRack must stay in enum order.
        /// </summary>
        public string MatchPortTypeString(ConnectionType Pt)
        {
            return ConnectionTypeString[(int)Pt];
        }

        /// <summary>
        /// Exact, case-sensitive search over the named types; any other text, including an empty
        /// string, returns MAX_CONNECTION_TYPES because the loop stops before the table's last
        /// entry.
        /// </summary>
        public ConnectionType PortTypeFromString(string sType)
        {
            for (int i = 0; i < (int)ConnectionType.MAX_CONNECTION_TYPES; i++)
            {
                if (ConnectionTypeString[i] == sType)
                {
                    return (ConnectionType)i;
                }
            }

            return ConnectionType.MAX_CONNECTION_TYPES;
        }
    }
}
