/*
 * Edits a set of up to 32 tool definitions kept as registry values under VelbetorCmm\Tools, each
 * one a name followed by an ordered chain of component names, together with the chosen machine
 * connection type. A master value holds a bitmask of the slots in use, and each used slot is
 * stored as Tools_<n>; LoadValues reads them, asks the RenleLio host for its components and racks,
 * and fills the lists. The user picks Add or Edit and then builds a chain. After the first
 * component, each component offered must have an upper connection that matches the lower
 * connection of the component above it. Accept stores the result in memory, and Ok (SaveKeys)
 * writes only the values flagged as Changed. SetEditorForm and SetParent must be called before
 * LoadValues and SetPrompts, because those methods call through m_DevaForm and close m_ParentForm
 * on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;
using VelbetorRegEntryData;

namespace RenleLio
{
    public partial class ToolsForm : UserControl
    {
        /// <summary>
        /// Native read of one value for a given device id, subkey and value name. pdwDataLen goes
        /// in as the buffer size and comes back updated; the callers here treat a return of 1 as
        /// success.
        /// </summary>
        [DllImport("DevaServiceFuncs.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private static extern uint ReadRegistry(
            [In] uint dwDevaId,
            [In] string pSubKeyName,
            [In] string pValueName,
            [In] IntPtr pData,
            [In, Out] ref uint pdwDataLen,
            [In] uint dwDataType);
        /// <summary>
        /// Native write of one value. dwDataLen is a byte count, which SaveKeys computes as UTF-16
        /// length including the terminator; dwDynamic is passed through from RegEntryData.Dynamic.
        /// </summary>
        [DllImport("DevaServiceFuncs.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private static extern uint WriteRegistry(
            [In] uint dwDevaId,
            [In] string pSubKeyName,
            [In] string pValueName,
            [In] IntPtr pData,
            [In] uint dwDataLen,
            [In] uint dwDataType,
            [In] uint dwDynamic);

        public ToolsForm()
        {
            InitializeComponent();
            // -1 means no "None" placeholder is in ToolsListBox; LoadValues and OnRemoveTool set
            // it to 0 when they insert the placeholder at index 0.
            m_nNoneIndex = -1;
            
            ToolListBox.ContextMenu = new ContextMenu();

            MenuItem testFileMenuItem = new MenuItem();
            testFileMenuItem.Text = "File";

            MenuItem testNewMenuItem = new MenuItem();
            testNewMenuItem.Text = "New";
            testFileMenuItem.MenuItems.Add(testNewMenuItem);

            MenuItem testOpenMenuItem = new MenuItem();
            testOpenMenuItem.Text = "Open";
            testFileMenuItem.MenuItems.Add(testOpenMenuItem);

            MenuItem recentMenuItem = new MenuItem();
            recentMenuItem.Text = "Recently Opened";
            testOpenMenuItem.MenuItems.Add(recentMenuItem);

            MenuItem recentFileItem = new MenuItem();
            recentFileItem.Text = "Text.xaml";
            recentMenuItem.MenuItems.Add(recentFileItem);

            ToolListBox.ContextMenu.MenuItems.Add(testFileMenuItem);

            m_MachineConnection = "";
            m_LoadMachineConnection = "";
            // Indexed by ConnectionType; LoadValues fills each cell with that type's position in
            // the combo box, or -1 if the type is not offered there.
            m_MachineTypeLookupTable = new int[(int)ConnectionType.MAX_CONNECTION_TYPES];
        }

        /// <summary>
        /// Must run before LoadValues or SetPrompts, since both dereference m_DevaForm without
        /// checking it.
        /// </summary>
        public void SetEditorForm(RenleLio EditorForm)
        {
            m_DevaForm = EditorForm;
        }

        /// <summary>
        /// Making OkButton the host form's AcceptButton means Enter runs OnOkButton, which saves
        /// and closes. Call this before SetRegEntry and LoadValues, since both use m_ParentForm.
        /// </summary>
        public void SetParent(Form ParentForm)
        {
            m_ParentForm = ParentForm;
            m_ParentForm.AcceptButton = OkButton;
        }

        /// <summary>
        /// Builds the registry descriptors, loads tool slots, components and racks, and fills the
        /// combo box. On any load failure it shows a message, closes the parent form and returns
        /// false. Event handlers fire during this method, because setting SelectedIndex on a list
        /// or combo raises SelectedIndexChanged, so the order of the steps below matters.
        /// </summary>
        public bool LoadValues()
        {
            m_RegEntry = new RegEntryData();
            m_RegEntry.RegKey = ToolMaskString;
            m_RegEntry.RegLocation = "VelbetorCmm\\Tools";
            m_RegEntry.DevaId = 4;
            m_RegEntry.RegDataType = (uint)Microsoft.Win32.RegistryValueKind.String;

            m_MachineTypeRegEntry = new RegEntryData();
            m_MachineTypeRegEntry.RegKey = "MachineType";
            m_MachineTypeRegEntry.RegLocation = "VelbetorCmm\\Tools";
            m_MachineTypeRegEntry.DevaId = 4;
            m_MachineTypeRegEntry.RegDataType = (uint)Microsoft.Win32.RegistryValueKind.String;

            m_RegEntries = new RegEntryData[MAX_TOOLS];
            m_bUsed = new bool[MAX_TOOLS];
            m_nKeys = 0;

            // Fetches the master bitmask and the stored machine type. CountKeys and the
            // empty-string checks below read the resulting ValueInReg.
            m_DevaForm.GetCurrentRegValue(m_RegEntry, -1);
            m_DevaForm.GetCurrentRegValue(m_MachineTypeRegEntry, -1 );

            // Every slot gets a descriptor even when unused, so a later New can take any free
            // index without building one.
            for (int i = 0; i < MAX_TOOLS; i++)
            {
                m_bUsed[i] = false;
                m_RegEntries[i] = new RegEntryData();
                // Slot keys are the master key plus an index, e.g. slot 3 becomes "Tools_3" in the
                // same location.
                m_RegEntries[i].RegKey = m_RegEntry.RegKey + "_" + i.ToString(CultureInfo.InvariantCulture);
                m_RegEntries[i].RegLocation = m_RegEntry.RegLocation;
                m_RegEntries[i].RegDataType = m_RegEntry.RegDataType;
                m_RegEntries[i].KeyType = 1;
                m_RegEntries[i].DevaId = m_RegEntry.DevaId;
                m_RegEntries[i].AxisTabIndex = m_RegEntry.AxisTabIndex;
                m_RegEntries[i].Changed = false;
            }

            // CountKeys must come first, because LoadKeys reads only the slots it flagged in
            // m_bUsed.
            CountKeys();
            LoadKeys();
           
            m_nCurrentToolIndex = -1;
            // Created only after LoadKeys. OnToolsListChanged skips InitData while this is null,
            // so selecting items during LoadKeys does not run InitData against missing component
            // data.
            myComponents = new CToolComponentCollection();

            m_tcCurrentList = new List<CToolComponent>();

            m_DevaForm.LoadComponents();
            
            string sRetVal =  m_DevaForm.LoadComponents();

            // Each load stage below is checked three ways: a non-empty returned message, the
            // host's load-error flag, and a zero count. Any one of them ends loading.
            if( sRetVal != "" )
            {
                MessageBox.Show(sRetVal, "Load Error");
                m_ParentForm.Close();
                return false;
            }

            if( m_DevaForm.GetLoadError() )
            {
                MessageBox.Show(m_DevaForm.GetLoadErrorString(), "Load Error");
                m_ParentForm.Close();
                return false;
            }
            
            if( m_DevaForm.GetToolComponentCount() <= 0 )
            {
                MessageBox.Show("No Rack Types Found", "Load Error");
                m_ParentForm.Close();
                return false;
            }

            sRetVal =  m_DevaForm.LoadRacks();

            if( sRetVal != "" )
            {
                MessageBox.Show(sRetVal, "Load Error");
                m_ParentForm.Close();
                return false;
            }

            if( m_DevaForm.GetLoadError() )
            {
                MessageBox.Show(m_DevaForm.GetLoadErrorString(), "Load Error");
                m_ParentForm.Close();
                return false;
            }

            if( m_DevaForm.GetRackCount() <= 0 )
            {
                MessageBox.Show("No Rack Types Found", "Load Error");
                m_ParentForm.Close();
                return false;
            }

            // Rack slots use the same bitmask-plus-indexed-key layout as tools, under "Racks" and
            // "Racks_<n>" in VelbetorCmm\Racks.
            m_RackRegEntry = new RegEntryData();
            m_RackRegEntry.RegKey = "Racks";
            m_RackRegEntry.RegLocation = "VelbetorCmm\\Racks";
            m_RackRegEntry.DevaId = 4;
            m_RackRegEntry.RegDataType = (uint)Microsoft.Win32.RegistryValueKind.String;

            m_RackRegEntries = new RegEntryData[MAX_TOOLS];
            m_bRackUsed = new bool[MAX_TOOLS];
            m_nRackKeys = 0;

            m_DevaForm.GetCurrentRegValue(m_RackRegEntry, -1 );

            for (int i = 0; i < MAX_TOOLS; i++)
            {
                m_bRackUsed[i] = false;
                m_RackRegEntries[i] = new RegEntryData();
                m_RackRegEntries[i].RegKey = m_RackRegEntry.RegKey + "_" + i.ToString(CultureInfo.InvariantCulture);
                m_RackRegEntries[i].RegLocation = m_RackRegEntry.RegLocation;
                m_RackRegEntries[i].RegDataType = m_RackRegEntry.RegDataType;
                m_RackRegEntries[i].KeyType = 1;
                m_RackRegEntries[i].DevaId = m_RackRegEntry.DevaId;
                m_RackRegEntries[i].AxisTabIndex = m_RackRegEntry.AxisTabIndex;
                m_RackRegEntries[i].Changed = false;
            }

            CountRacks();
            LoadRacks();

            // When no slot produced a name, a localized "None" entry is shown, and m_nNoneIndex
            // records that it sits at index 0.
            if( ToolsListBox.Items.Count == 0 )
            {
                ToolsListBox.Items.Add( m_DevaForm.GetPrompt("ID_IO_NONE_TEXT", "None") );
                m_nNoneIndex = 0;
                SetToolsBoxSize();
                // Raises OnToolsListChanged, which now runs InitData(Status) because myComponents
                // exists.
                ToolsListBox.SelectedIndex = 0;
            }
                 
            // Components get ids 50, 51, … in host order. Length and Diameter are parsed with the
            // invariant culture, so text such as "12,5" throws FormatException.
            if (m_DevaForm.GetToolComponentCount() > 0)
            {
                for (int i = 0; i < m_DevaForm.GetToolComponentCount(); i++)
                {
                    myComponents.AddComponent((uint)(50 + i),
                        Double.Parse(m_DevaForm.GetToolComponentEntry(i).Length, CultureInfo.InvariantCulture),
                        m_DevaForm.GetToolComponentEntry(i).UpperConnectionType,
                        m_DevaForm.GetToolComponentEntry(i).LowerConnectionType,
                        "None",
                        0,
                        m_DevaForm.GetToolComponentEntry(i).FriendlyName,
                        Double.Parse(m_DevaForm.GetToolComponentEntry(i).Diameter, CultureInfo.InvariantCulture));
                }
            }

            // Only types flagged in ConnectionValidInRack are offered. With the current tables,
            // AJN (2) maps to combo index 0, TP20 (3) to 1, TP200 to 2, SM25 to 3, SH25 (6) to 4,
            // and every other cell stays -1.
            for (int i = 0; i < (int)ConnectionType.MAX_CONNECTION_TYPES; i++)
            {
                m_MachineTypeLookupTable[i] = -1;
                if (ConnectionValidInRack[i])
                {
                    MachineTypeConnectionComboBox.Items.Add(ConnectionTypeString[i]);
                    m_MachineTypeLookupTable[i] = (MachineTypeConnectionComboBox.Items.Count - 1);
                }    
            }

            if (MachineTypeConnectionComboBox.Items.Count > 0)
            {
                // This raises OnMachineTypeSelectionChanged, which sets m_MachineConnection to the
                // first offered type before the stored value is examined below.
                MachineTypeConnectionComboBox.SelectedIndex = 0;
            }

            // If nothing is stored, the default picked above is adopted and marked Changed so that
            // SaveKeys writes it.
            if( m_MachineTypeRegEntry.ValueInReg == "" )
            {
                m_MachineTypeRegEntry.Changed = true;
                m_MachineTypeRegEntry.ValueInReg = m_MachineConnection;
            }
            else
            {
                // A stored string that matches no ConnectionTypeString leaves the selection at
                // index 0.
                for (int i = 0; i < (int)ConnectionType.MAX_CONNECTION_TYPES; i++)
                {
                    if( m_MachineTypeRegEntry.ValueInReg == ConnectionTypeString[i] )
                    {
                        MachineTypeConnectionComboBox.SelectedIndex = m_MachineTypeLookupTable[i];
                        break;
                    }
                }
            }

            // Baseline for SaveKeys: the machine type is written again only if m_MachineConnection
            // differs from this loaded value.
            m_LoadMachineConnection = m_MachineTypeRegEntry.ValueInReg;

            FillToolComponentList();

            return true;
            
        }

        /// <summary>
        /// Replaces the designer captions with host prompts by id, using the literal second
        /// argument when the host has no prompt.
        /// </summary>
        public void SetPrompts()
        {
            OkButton.Text = m_DevaForm.GetPrompt("ID_OK", "Ok");
            FormOkButton.Text = m_DevaForm.GetPrompt("ID_ACCEPT", "Accept");
            FormCancelButton.Text = m_DevaForm.GetPrompt("ID_ABANDON", "Abandon");
            AddButton.Text = m_DevaForm.GetPrompt("ID_ADD", "Add");
            EditButton.Text = m_DevaForm.GetPrompt("ID_EDIT", "Edit");
            RemoveButton.Text = m_DevaForm.GetPrompt("ID_REMOVE", "Remove");
            CancelButton.Text = m_DevaForm.GetPrompt("ID_CANCEL", "Cancel");
            MachineConnectionTypeLabel.Text = m_DevaForm.GetPrompt("ID_MACHINE_CONNECTION_TYPE", "Machine Connection Type");
            ToolLabel.Text = m_DevaForm.GetPrompt("ID_CURRENT_TOOLS", "Current Tools");
            NameLabel.Text  = m_DevaForm.GetPrompt("ID_TOOL_NAME", "Tool Name");
            ClearListButton.Text = m_DevaForm.GetPrompt("ID_CLEAR_LIST", "Clear List");
            ComponentLabel.Text = m_DevaForm.GetPrompt("ID_COMPONENT_LIST", "Component List");
            ToolListLabel.Text = m_DevaForm.GetPrompt("ID_TOOL_LIST", "Tool List");
        }

        /// <summary>
        /// Persists every pending change before closing. Closing through OnCancelButtonClicked
        /// skips SaveKeys, so edits made since loading are not written.
        /// </summary>
        private void OnOkButton(object sender, EventArgs e)
        {
            SaveKeys();
            m_ParentForm.Close();
        }
      
        private void OnAddTool(object sender, EventArgs e)
        {
            InitData(nCmd.New);
        }

        /// <summary>
        /// Finds the slot of the selected name, frees it, and rebuilds the name list from the slots
        /// still in use.
        /// </summary>
        private void OnRemoveTool(object sender, EventArgs e)
        {
            int index;

            index = FindEntry();
            if (index != -1)
            {
                // Only the bit in the master mask is cleared. The slot's own Tools_<n> value is
                // not rewritten, because SaveKeys writes only slots that are still used.
                m_bUsed[index] = false;
                m_nKeys--;
                UpdateMasterCount();
                m_RegEntry.Changed = true;
                ToolsListBox.Items.Clear();
                for (int i = 0; i < MAX_TOOLS; i++)
                {
                    if (m_bUsed[i] == true)
                    {
                        ToolsListBox.Items.Add(m_DevaForm.ParseNameFromKey(m_RegEntries[i]));
                    }
                }
            }
            // Removing the last tool brings back the "None" placeholder so the list is never empty
            // when index 0 is selected.
            if( ToolsListBox.Items.Count == 0 )
            {
                ToolsListBox.Items.Add( m_DevaForm.GetPrompt("ID_IO_NONE_TEXT", "None") );
                m_nNoneIndex = 0;
            }
            SetToolsBoxSize();
            ToolsListBox.SelectedIndex = 0;
            InitData(nCmd.Status);
            // Re-evaluates the machine-connection warning, since the removed tool may have been
            // the one that conflicted.
            OnMachineTypeSelectionChanged(sender,e);
        }

        /// <summary>
        /// Rebuilds the master value as a bitmask of used slots, e.g. slots 0 and 2 give 1|4 = 5,
        /// stored as "5". Slot 31 sets the sign bit, so the text can be negative.
        /// </summary>
        public void UpdateMasterCount()
        {
            int nCount;

            nCount = 0;

            for (int i = 0; i < MAX_TOOLS; i++)
            {
                if (m_bUsed[i] == true)
                {
                    nCount |= (1 << i);
                }
            }
            m_RegEntry.ValueInReg = nCount.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// When the master value is empty, slot 0 is returned without checking m_bUsed. Otherwise
        /// it returns the lowest free slot, or -1 when all 32 are taken.
        /// </summary>
        public int FindUnUsed()
        {
            if (m_RegEntry.ValueInReg == "")
            {
                return 0;
            }

            for (int i = 0; i < MAX_TOOLS; i++)
            {
                if (m_bUsed[i] == false)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the lowest slot whose parsed name equals the selected ToolsListBox text, or -1.
        /// Because the first match wins, two tools with the same name always resolve to the lower
        /// slot.
        /// </summary>
        public int FindEntry()
        {
            if (m_RegEntry.ValueInReg == "")
            {
                return -1;
            }

            string[] sValues;

            for (int i = 0; i < MAX_TOOLS; i++)
            {
                // Two-pass parse: the call with a null array returns the field count, which sizes
                // the array that the second call fills.
                int nParseCount = m_DevaForm.ParseNameAndtools(m_RegEntries[i].ValueInReg, null, 2);
                sValues = new string[(nParseCount)];
                nParseCount = m_DevaForm.ParseNameAndtools(m_RegEntries[i].ValueInReg, sValues, 2);

                if (nParseCount > 0)
                {
                    if (sValues[0] == ToolsListBox.Items[ToolsListBox.SelectedIndex].ToString())
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Sets m_bUsed and m_nKeys from the master bitmask. The text is parsed as int and then
        /// cast to uint, so a negative value written for slot 31 reads back with bit 31 set. An
        /// empty value or "0" leaves the flags untouched, and non-numeric text throws
        /// FormatException.
        /// </summary>
        public void CountKeys()
        {
            if (m_RegEntry.ValueInReg == "")
            {
                return;
            }

            uint nCount = (uint)int.Parse(m_RegEntry.ValueInReg, CultureInfo.InvariantCulture);

            if (nCount == 0)
            {
                return;
            }

            for (int i = 0; i < MAX_TOOLS; i++)
            {
                if ((nCount & (1 << i)) != 0)
                {
                    m_bUsed[i] = true;
                    m_nKeys++;
                }
            }
        }

        /// <summary>
        /// Reads each flagged slot's value from the registry and lists its name in ToolsListBox,
        /// dropping the "None" placeholder once the first non-empty value arrives.
        /// </summary>
        public void LoadKeys()
        {
            uint readCount;
            IntPtr pStr;
            string sWorkSpace = null;

            if (m_nKeys == 0)
            {
                return;
            }
            for (int i = 0; i < MAX_TOOLS; i++)
            {
                if (m_bUsed[i] == true)
                {

                    // The 1024-byte string buffer holds 512 two-byte characters, the length passed
                    // in readCount. readCount must be reset on each pass because ReadRegistry
                    // overwrites it.
                    readCount = 512;
                    uint nDevaId = (uint)m_RegEntries[i].DevaId;
                    uint nDataType = (uint)m_RegEntries[i].RegDataType;

                    // The location is rewritten in place, so SaveKeys later writes to the same
                    // Axis<n>\ prefixed path.
                    if( m_RegEntries[i].AxisTabIndex != -1 )
                    {
                        sWorkSpace = m_RegEntries[i].RegLocation;
                        m_RegEntries[i].RegLocation = "Axis" + m_RegEntries[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture)  + "\\" + sWorkSpace;
                    }

                    // String and any unrecognised type share the string path; only DWord is
                    // decoded as a 32-bit integer and stored as decimal text.
                    switch (nDataType)
                    {
                        case (uint)Microsoft.Win32.RegistryValueKind.String:
                        default:
                            pStr = Marshal.AllocHGlobal(1024);
                            if (ReadRegistry(nDevaId, m_RegEntries[i].RegLocation, m_RegEntries[i].RegKey, pStr, ref readCount, nDataType) == 1)
                            {
                                // A result of 2 or less is treated as an empty value, as is a
                                // failed read, so such a slot is not listed.
                                if (readCount > 2)
                                {
                                    m_RegEntries[i].ValueInReg = Marshal.PtrToStringUni(pStr);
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
                            Marshal.FreeHGlobal(pStr);
                            break;

                        case (uint)Microsoft.Win32.RegistryValueKind.DWord:
                            int nRetrieved;
                            pStr = Marshal.AllocHGlobal(4);
                            if (ReadRegistry(nDevaId, m_RegEntries[i].RegLocation, m_RegEntries[i].RegKey, pStr, ref readCount, nDataType) == 1)
                            {
                                if (readCount > 2)
                                {
                                    nRetrieved = (int)Marshal.ReadInt32(pStr);
                                    m_RegEntries[i].ValueInReg = nRetrieved.ToString(CultureInfo.InvariantCulture);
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
                            Marshal.FreeHGlobal(pStr);
                            break;
                    }

                    // Only slots that yielded text are shown; a flagged slot with an empty value
                    // stays flagged but has no list entry.
                    if (m_RegEntries[i].ValueInReg != "")
                    {
                        if( m_nNoneIndex != -1 )
                        {
                            ToolsListBox.Items.RemoveAt(0);
                            m_nNoneIndex = -1;
                        }
                        ToolsListBox.Items.Add(m_DevaForm.ParseNameFromKey(m_RegEntries[i]));
                    }
                }
            }
            SetToolsBoxSize();
            ToolsListBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes the master mask, the machine type and each used slot, but only those flagged
        /// Changed, and clears each flag after its WriteRegistry call whatever that call returns.
        /// </summary>
        public void SaveKeys()
        {
            uint writeCount;
            uint nDevaId;
            uint nDataType;
            uint nDynamic;
            IntPtr pWriteStr;

            if (m_RegEntry.Changed == true)
            {
                // Byte count for UTF-16 text plus terminator, e.g. "5" gives (1+1)*2 = 4.
                writeCount = (uint)((m_RegEntry.ValueInReg.Length + 1) * 2);
                nDevaId = (uint)m_RegEntry.DevaId;
                nDataType = (uint)m_RegEntry.RegDataType;
                nDynamic = (uint)m_RegEntry.Dynamic;
                pWriteStr = Marshal.StringToHGlobalUni(m_RegEntry.ValueInReg);
                WriteRegistry(nDevaId, m_RegEntry.RegLocation, m_RegEntry.RegKey, pWriteStr, writeCount, nDataType, nDynamic);
                m_RegEntry.Changed = false;
                Marshal.FreeHGlobal(pWriteStr);
            }

            // A machine type changed in the combo box since loading is picked up here, because
            // OnMachineTypeSelectionChanged changes only m_MachineConnection.
            if ( m_LoadMachineConnection != m_MachineConnection )
            {
                m_MachineTypeRegEntry.Changed = true;
                m_MachineTypeRegEntry.ValueInReg = m_MachineConnection;
            }

            if (m_MachineTypeRegEntry.Changed == true)
            {
                writeCount = (uint)((m_MachineTypeRegEntry.ValueInReg.Length + 1) * 2);
                nDevaId = (uint)m_MachineTypeRegEntry.DevaId;
                nDataType = (uint)m_MachineTypeRegEntry.RegDataType;
                nDynamic = (uint)m_MachineTypeRegEntry.Dynamic;
                pWriteStr = Marshal.StringToHGlobalUni(m_MachineTypeRegEntry.ValueInReg);
                WriteRegistry(nDevaId, m_MachineTypeRegEntry.RegLocation, m_MachineTypeRegEntry.RegKey, pWriteStr, writeCount, nDataType, nDynamic);
                m_MachineTypeRegEntry.Changed = false;
                Marshal.FreeHGlobal(pWriteStr);
            }

            // Freed slots are skipped even if Changed, so a removed tool's old value stays where
            // it was.
            for (int i = 0; i < MAX_TOOLS; i++)
            {
                if ((m_bUsed[i] == true) && (m_RegEntries[i].Changed == true))
                {
                    writeCount = (uint)((m_RegEntries[i].ValueInReg.Length + 1) * 2);
                    nDevaId = (uint)m_RegEntries[i].DevaId;
                    nDataType = (uint)m_RegEntries[i].RegDataType;
                    nDynamic = (uint)m_RegEntries[i].Dynamic;
                    pWriteStr = Marshal.StringToHGlobalUni(m_RegEntries[i].ValueInReg);
                    WriteRegistry(nDevaId, m_RegEntries[i].RegLocation, m_RegEntries[i].RegKey, pWriteStr, writeCount, nDataType, nDynamic);
                    Marshal.FreeHGlobal(pWriteStr);
                    m_RegEntries[i].Changed = false;
                }
            }
        }

        private void OnEdit(object sender, EventArgs e)
        {
            InitData(nCmd.Edit);
        }

        /// <summary>
        /// Sets up the edit area for a command. Status and Edit load the selected tool into the
        /// name box and chain; New clears them and reserves a free slot. It records which slot
        /// Accept will write in m_nProcessingRegEntryIndex.
        /// </summary>
        private void InitData(nCmd nCommand)
        {
            int nIndex, nTextBoxLength;
            m_nCommand = nCommand;

            string[] sValues;
            UpdateButtons(m_nCommand);
            nIndex = -1;

            switch (nCommand)
            {
                case nCmd.Status:
                case nCmd.Edit:
                    // With no matching slot (e.g. the "None" placeholder selected), buttons fall
                    // back to Status. The early return leaves m_nProcessingRegEntryIndex at its
                    // previous value.
                    nIndex = FindEntry();
                    if (nIndex == -1)
                    {
                        UpdateButtons(nCmd.Status);
                        return;
                    }
                    else
                    {
                        nTextBoxLength = m_DevaForm.ParseNameAndtools(m_RegEntries[nIndex].ValueInReg, null, 2);
                        sValues = new string[nTextBoxLength];
                        nTextBoxLength = m_DevaForm.ParseNameAndtools(m_RegEntries[nIndex].ValueInReg, sValues, 2);

                        // OnFormOk stores a tool as "name,,,comp1,comp2…", so field 0 is the name
                        // and fields 1 onward are component names.
                        NameTextBox.Text = sValues[0];

                        m_tcCurrentList.Clear();

                        // Each stored name maps to the first component with that name. A name with
                        // no match in myComponents is dropped from the chain without notice.
                        for (int i = 1; i < nTextBoxLength; i++)
                        {
                            for (int j = 0; j < myComponents.NumToolsComponents(); j++)
                            {
                                if (myComponents.GetIndex(j).GetName() == sValues[i])
                                {
                                    m_tcCurrentList.Add(myComponents.GetIndex(j));
                                    break;
                                }
                            }
                        }
                        DisplayCurrentTool();
                        FillToolComponentList();
                    }
                    break;

                case nCmd.New:
                    // FindUnUsed returns -1 only when all 32 slots are used; then the message is
                    // shown and the index recorded below is -1.
                    nIndex = FindUnUsed();

                    if (nIndex == -1)
                    {
                        MessageBox.Show("No More Tools Allowed");
                        UpdateButtons(nCmd.Status);
                    }
                    else
                    {
                        NameTextBox.Text = "";
                        m_tcCurrentList.Clear();
                        DisplayCurrentTool();
                        FillToolComponentList();
                    }
                    break;
            }

            // FormOkButton is enabled only after a slot was found for Edit or New, so OnFormOk and
            // OkCompletion index m_RegEntries with a real slot.
            m_nProcessingRegEntryIndex = nIndex;
        }

        /// <summary>
        /// Status enables list management and Ok and locks the edit area; Edit and New do the
        /// reverse. The &lt; and &gt; buttons are left to the selection handlers.
        /// </summary>
        private void UpdateButtons(nCmd State)
        {
            switch (State)
            {
                case nCmd.Status:
                    FormOkButton.Enabled = false;
                    FormCancelButton.Enabled = false;
                    ClearListButton.Enabled = false;
                    ComponentListBox.Enabled = false;
                    ToolListBox.Enabled = false;
                    NameTextBox.Enabled = false;
                    AddButton.Enabled = true;
                    RemoveButton.Enabled = true;
                    EditButton.Enabled = true;
                    OkButton.Enabled = true;
                    break;

                case nCmd.Edit:
                    FormOkButton.Enabled = true;
                    FormCancelButton.Enabled = true;
                    ClearListButton.Enabled = true;
                    ComponentListBox.Enabled = true;
                    ToolListBox.Enabled = true;
                    NameTextBox.Enabled = true;
                    AddButton.Enabled = false;
                    RemoveButton.Enabled = false;
                    EditButton.Enabled = false;
                    OkButton.Enabled = false;
                    break;

                case nCmd.New:
                    FormOkButton.Enabled = true;
                    FormCancelButton.Enabled = true;
                    ClearListButton.Enabled = true;
                    ComponentListBox.Enabled = true;
                    ToolListBox.Enabled = true;
                    NameTextBox.Enabled = true;
                    AddButton.Enabled = false;
                    RemoveButton.Enabled = false;
                    EditButton.Enabled = false;
                    OkButton.Enabled = false;
                    break;
            }

        }

        /// <summary>
        /// Runs once the control loads, so the tool selected during LoadValues is shown read-only.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            InitData(nCmd.Status);
            UpdateButtons(nCmd.Status);
        }
        /// <summary>
        /// Same bitmask decoding as CountKeys, applied to the rack master value and rack slots.
        /// </summary>
        public void CountRacks()
        {
            if (m_RackRegEntry.ValueInReg == "")
            {
                return;
            }

            uint nCount = (uint)int.Parse(m_RackRegEntry.ValueInReg, CultureInfo.InvariantCulture);

            if (nCount == 0)
            {
                return;
            }

            for (int i = 0; i < MAX_TOOLS; i++)
            {
                if ((nCount & (1 << i)) != 0)
                {
                    m_bRackUsed[i] = true;
                    m_nRackKeys++;
                }
            }
        }

        /// <summary>
        /// Same reads as LoadKeys, for rack slots, without touching any list box; MatchingRackFound
        /// reads the results.
        /// </summary>
        public void LoadRacks()
        {
            uint readCount;
            IntPtr pStr;
            string sWorkSpace = null;

            if (m_nRackKeys == 0)
            {
                return;
            }
            for (int i = 0; i < MAX_TOOLS; i++)
            {
                if (m_bRackUsed[i] == true)
                {

                    readCount = 512;
                    uint nDevaId = (uint)m_RackRegEntries[i].DevaId;
                    uint nDataType = (uint)m_RackRegEntries[i].RegDataType;

                    if( m_RackRegEntries[i].AxisTabIndex != -1 )
                    {
                        sWorkSpace = m_RackRegEntries[i].RegLocation;
                        m_RackRegEntries[i].RegLocation = "Axis" + m_RackRegEntries[i].AxisTabIndex.ToString(CultureInfo.InvariantCulture)  + "\\" + sWorkSpace;
                    }

                    switch (nDataType)
                    {
                        case (uint)Microsoft.Win32.RegistryValueKind.String:
                        default:
                            pStr = Marshal.AllocHGlobal(1024);
                            if (ReadRegistry(nDevaId, m_RackRegEntries[i].RegLocation, m_RackRegEntries[i].RegKey, pStr, ref readCount, nDataType) == 1)
                            {
                                if (readCount > 2)
                                {
                                    m_RackRegEntries[i].ValueInReg = Marshal.PtrToStringUni(pStr);
                                }
                                else
                                {
                                    m_RackRegEntries[i].ValueInReg = "";
                                }
                            }
                            else
                            {
                                m_RackRegEntries[i].ValueInReg = "";
                            }
                            Marshal.FreeHGlobal(pStr);
                            break;

                        case (uint)Microsoft.Win32.RegistryValueKind.DWord:
                            int nRetrieved;
                            pStr = Marshal.AllocHGlobal(4);
                            if (ReadRegistry(nDevaId, m_RackRegEntries[i].RegLocation, m_RackRegEntries[i].RegKey, pStr, ref readCount, nDataType) == 1)
                            {
                                if (readCount > 2)
                                {
                                    nRetrieved = (int)Marshal.ReadInt32(pStr);
                                    m_RackRegEntries[i].ValueInReg = nRetrieved.ToString(CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    m_RackRegEntries[i].ValueInReg = "";
                                }
                            }
                            else
                            {
                                m_RackRegEntries[i].ValueInReg = "";
                            }
                            Marshal.FreeHGlobal(pStr);
                            break;
                    }

                }
            }
        }

        private bool MatchingRackFound(string UpperConnectionType)
        {
            bool bFound = false;

            bFound = true;

            for (int i = 0; i < MAX_TOOLS; i++)
            {
                if (m_bRackUsed[i] == true)
                {
                    string[] sValues;
                    // Rack values are parsed with mode 0 instead of 2, and field index 2 is
                    // compared with the component's upper connection type.
                    int nParseCount = m_DevaForm.ParseNameAndtools(m_RackRegEntries[i].ValueInReg, null, 0);
                    sValues = new string[(nParseCount)];
                    nParseCount = m_DevaForm.ParseNameAndtools(m_RackRegEntries[i].ValueInReg, sValues, 0);

                    if (sValues[2] == UpperConnectionType)
                    {
                        bFound = true;
                        break;
                    }
                }
            }
            return bFound;
        }

        /// <summary>
        /// Rebuilds ComponentListBox with the components that may go next in the chain, and gives
        /// each listed component a dialog index equal to its list position.
        /// </summary>
        private void FillToolComponentList()
        {
            int nIndex;
            string sThis;
            string sNextUpper;

            sNextUpper = m_MachineConnection;
            ComponentListBox.Items.Clear();

            if (m_tcCurrentList.Count > 0)
            {
                // The next component must fit under the last one. For example, with machine "TP20"
                // and an empty chain, a component whose upper connection is TP20 is offered; once
                // a component with lower connection M2 has been added, only components with upper
                // connection M2 are offered.
                sNextUpper = m_tcCurrentList.ElementAt(m_tcCurrentList.Count() - 1).GetLowerConnectionType();
            }

            nIndex = 0;

            for (int i = 0; i < myComponents.NumToolsComponents(); i++)
            {
                // Every component is first reset to -1, so components left out of the list can
                // never match a selection index in OnAddSelection.
                myComponents.GetIndex(i).SetDialogIndex(-1);

                if (sNextUpper != "")
                {
                    if (sNextUpper == myComponents.GetIndex(i).GetUpperConnectionType())
                    {
                        sThis = myComponents.GetIndex(i).GetName();

                        if (myComponents.GetIndex(i).GetLength() > 0)
                        {
                            // Numbers are shown with the current culture, while LoadValues parsed
                            // them with the invariant one, so the displayed decimal separator can
                            // differ from the source text.
                            sThis += ", Length " + myComponents.GetIndex(i).GetLength().ToString(CultureInfo.CurrentCulture);   
                            
                        }

                        if (myComponents.GetIndex(i).GetDiameter() > 0)
                        {
                            sThis += ", Stylus " + myComponents.GetIndex(i).GetDiameter().ToString(CultureInfo.CurrentCulture);   
                            
                        }
                        ComponentListBox.Items.Add(sThis);
                        myComponents.GetIndex(i).SetDialogIndex( nIndex++ );
                    }
                }
                else
                {
                    if (MatchingRackFound(myComponents.GetIndex(i).GetUpperConnectionType()) == true)
                    {
                        sThis = myComponents.GetIndex(i).GetName();

                        if (myComponents.GetIndex(i).GetLength() > 0)
                        {
                            sThis += ", Length " + myComponents.GetIndex(i).GetLength().ToString(CultureInfo.CurrentCulture);   
                            
                        }

                        if (myComponents.GetIndex(i).GetDiameter() > 0 )
                        {
                            sThis += ", Stylus" + myComponents.GetIndex(i).GetDiameter().ToString(CultureInfo.CurrentCulture);   
                            
                        }

                        ComponentListBox.Items.Add(myComponents.GetIndex(i).GetName());
                        myComponents.GetIndex(i).SetDialogIndex(nIndex++);
                    }
                }
            }

        }

        /// <summary>
        /// Rebuilds ToolListBox so each row index equals the position in m_tcCurrentList, which
        /// OnRemoveSelection depends on.
        /// </summary>
        private void DisplayCurrentTool()
        {
            ToolListBox.Items.Clear();

            for (int i = 0; i < m_tcCurrentList.Count(); i++)
            {
                ToolListBox.Items.Add(m_tcCurrentList.ElementAt(i).GetName());
            }
        }


        /// <summary>
        /// Requires both a name and at least one component, flagging the name box first if both are
        /// missing. When valid, it stores the tool string in the reserved slot and returns to
        /// Status.
        /// </summary>
        private void OnFormOk(object sender, EventArgs e)
        {
            if ((NameTextBox.Text == "") || (m_tcCurrentList.Count == 0))
            {
                if (NameTextBox.Text == "")
                {
                    AddToolErrorProvider.Clear();
                    AddToolErrorProvider.SetError(NameTextBox, m_DevaForm.GetPrompt("ID_NAME_COMPONENTS_ERROR", "Name and Components must be specified"));
                }
                else
                {
                    if (m_tcCurrentList.Count == 0)
                    {
                        AddToolErrorProvider.Clear();
                        AddToolErrorProvider.SetError(ToolListBox, m_DevaForm.GetPrompt("ID_NAME_COMPONENTS_ERROR", "Name and Components must be specified"));
                    }
                }
            }
            else
            {
                string sSourceString;
               
                AddToolErrorProvider.Clear();
                // E.g. name "Probe1" with components A and B gives "Probe1,,,A,B". Names are not
                // checked against existing tools, so duplicates are stored as typed.
                sSourceString = NameTextBox.Text + ",,," + CurrentToolString();
                m_RegEntries[(int)m_nProcessingRegEntryIndex].ValueInReg = sSourceString;
                OkCompletion();

                OnMachineTypeSelectionChanged(sender,e);
                UpdateButtons(nCmd.Status);
            }
        }

        /// <summary>
        /// Discards the edit area: errors are cleared and InitData(Status) reloads the selected
        /// tool from the in-memory slot values.
        /// </summary>
        private void OnFormCancel(object sender, EventArgs e)
        {
          
            AddToolErrorProvider.Clear();
            UpdateButtons(nCmd.Status);
            InitData(nCmd.Status);
        }

        /// <summary>
        /// Empties the chain, so FillToolComponentList offers components for the machine connection
        /// again, and resets both selections.
        /// </summary>
        private void OnClear(object sender, EventArgs e)
        {
            m_tcCurrentList.Clear();
            ToolListBox.Items.Clear();
            DisplayCurrentTool();
            FillToolComponentList();
            m_nCurrentComponentIndex = -1;
            AddSelectionButton.Enabled = false;
            m_nCurrentToolIndex = -1;
            RemoveSelectionButton.Enabled = false;
            OnMachineTypeSelectionChanged(sender, e); 
        }

        /// <summary>
        /// Finishes Accept for the command that InitData recorded. It marks the slot and master for
        /// saving, rebuilds the name list and selects the tool just saved.
        /// </summary>
        private void OkCompletion()
        {
            string sTmp;

            switch (m_nCommand)
            {
                case nCmd.Edit:
                    sTmp = NameTextBox.Text;
                    m_RegEntries[(int)m_nProcessingRegEntryIndex].Changed = true;
                    // The master text is unchanged for an edit, but it is flagged so SaveKeys
                    // rewrites it along with the slot.
                    m_RegEntry.Changed = true;
                    ToolsListBox.Items.Clear();
                    for (int i = 0; i < MAX_TOOLS; i++)
                    {
                        if (m_bUsed[i] == true)
                        {
                            ToolsListBox.Items.Add(m_DevaForm.ParseNameFromKey(m_RegEntries[i]));
                        }
                    }
                    m_nNoneIndex = -1;
                    SetToolsBoxSize();
                    // Selecting by exact name raises OnToolsListChanged; with duplicate names it
                    // picks the first one.
                    ToolsListBox.SelectedIndex = ToolsListBox.FindStringExact(sTmp);
                    InitData(nCmd.Status);
                    break;

                case nCmd.New:
                    sTmp = NameTextBox.Text;
                    m_RegEntries[(int)m_nProcessingRegEntryIndex].Changed = true;
                    // A new tool becomes used only here, on Accept, so cancelling a New leaves the
                    // reserved slot free.
                    m_bUsed[(int)m_nProcessingRegEntryIndex] = true;
                    m_nKeys++;
                    UpdateMasterCount();
                    m_RegEntry.Changed = true;
                    ToolsListBox.Items.Clear();
                    for (int i = 0; i < MAX_TOOLS; i++)
                    {
                        if (m_bUsed[i] == true)
                        {
                            ToolsListBox.Items.Add(m_DevaForm.ParseNameFromKey(m_RegEntries[i]));
                        }
                    }
                    m_nNoneIndex = -1;
                    SetToolsBoxSize();
                    ToolsListBox.SelectedIndex = ToolsListBox.FindStringExact(sTmp);
                    InitData(nCmd.Status);
                    break;
            }
        }

        /// <summary>
        /// Joins component names with commas, e.g. [A, B, C] gives "A,B,C"; an empty chain gives
        /// "".
        /// </summary>
        private string CurrentToolString()
        {
            string sComplete;

            sComplete = "";
            for (int i = 0; i < m_tcCurrentList.Count(); i++)
            {
                if (i > 0)
                {
                    sComplete += ",";
                }
                sComplete += m_tcCurrentList.ElementAt(i).GetName();
            }
            return sComplete;
        }

        /// <summary>
        /// Finds the component whose dialog index equals the selected row and appends it, then
        /// refreshes the offered list for the new chain end.
        /// </summary>
        private void OnAddSelection(object sender,EventArgs e)
        {
            if (m_nCurrentComponentIndex != -1)
            {
                for (int i = 0; i < myComponents.NumToolsComponents(); i++)
                {
                    if (myComponents.GetIndex(i).GetDialogIndex() == m_nCurrentComponentIndex)
                    {
                        m_tcCurrentList.Add(myComponents.GetIndex(i));
                        DisplayCurrentTool();
                        break;
                    }
                }
                FillToolComponentList();
                m_nCurrentComponentIndex = -1;
                AddSelectionButton.Enabled = false;
                m_nCurrentToolIndex = -1;
                RemoveSelectionButton.Enabled = false;
            }
        }

        /// <summary>
        /// Removes the selected component and everything below it. E.g. chain [A, B, C] with B
        /// selected (index 1) leaves [A], so each remaining component still fits the one above.
        /// </summary>
        private void OnRemoveSelection(object sender, EventArgs e)
        {
            if (m_nCurrentToolIndex != -1)
            {
                m_tcCurrentList.RemoveAt(m_nCurrentToolIndex);

                while (m_tcCurrentList.Count() > m_nCurrentToolIndex)
                {
                    m_tcCurrentList.RemoveAt(m_nCurrentToolIndex);
                }

                DisplayCurrentTool();

                FillToolComponentList();

                m_nCurrentComponentIndex = -1;

                AddSelectionButton.Enabled = false;

                m_nCurrentToolIndex = -1;

                RemoveSelectionButton.Enabled = false;
            }
        }

        /// <summary>
        /// A double-click adds like the &gt; button, using the index that the selection handler
        /// recorded.
        /// </summary>
        private void OnComponentDoubleClick(object sender,EventArgs e)
        {
            OnAddSelection(sender,e);
        }

        /// <summary>
        /// Only enables &gt;; a cleared selection (-1) leaves the button state alone, and
        /// OnAddSelection then ignores -1.
        /// </summary>
        private void OnComponentSelectionChanged(object sender, EventArgs e)
        {
            m_nCurrentComponentIndex = ComponentListBox.SelectedIndex;
            if (m_nCurrentComponentIndex != -1)
            {
                AddSelectionButton.Enabled = true;
            }
        }

        private void OnToolDoubleClick(object sender, EventArgs e)
        {
            OnRemoveSelection(sender, e);
        }

        private void OnToolSelectionChanged(object sender, EventArgs e)
        {
            m_nCurrentToolIndex = ToolListBox.SelectedIndex;
            if (m_nCurrentToolIndex != -1)
            {
                RemoveSelectionButton.Enabled = true;
            }
        }

        /// <summary>
        /// The null check skips InitData for selections made during LoadKeys, before LoadValues has
        /// built myComponents.
        /// </summary>
        private void OnToolsListChanged(object sender, EventArgs e)
        {

            if (myComponents != null)
            {
                InitData(nCmd.Status);
            }
        }

		/// <summary>
		/// Grows the list to fit its items up to 12, plus one spare row: 3 items give 4 item
		/// heights, 20 items give 13.
		/// </summary>
		private void SetToolsBoxSize()
		{
			int DisplayCount = ToolsListBox.Items.Count;

			if (DisplayCount > MAX_TOOL_LIST_COUNT)
			{
				DisplayCount = MAX_TOOL_LIST_COUNT;
			}

			ToolsListBox.Height = (ToolsListBox.ItemHeight * (DisplayCount + 1));
		}

        /// <summary>
        /// The context menu entries just route to the matching button handlers.
        /// </summary>
        private void OnAddContextClick(object sender, EventArgs e)
        {
            OnAddTool(sender, e);
        }

        private void OnEditContextClick(object sender, EventArgs e)
        {
            OnEdit(sender, e);
        }

        private void OnRemoveContextClicked(object sender, EventArgs e)
        {
            OnRemoveTool(sender, e);
        }

        /// <summary>
        /// Maps the combo choice back to a connection string and refreshes the offered components.
        /// It then warns on the combo box, naming each stored tool whose top component's upper
        /// connection differs from the machine connection.
        /// </summary>
        private void OnMachineTypeSelectionChanged(object sender, EventArgs e)
        {
            if (MachineTypeConnectionComboBox.SelectedIndex >= 0)
            {
                for (int i = 0; i < (int)ConnectionType.MAX_CONNECTION_TYPES; i++)
                {
                    if (MachineTypeConnectionComboBox.SelectedIndex == m_MachineTypeLookupTable[i])
                    {
                        m_MachineConnection = ConnectionTypeString[i];

                        FillToolComponentList();
                        break;
                    }
                }

                // Re-reads the master mask into m_bUsed before scanning slots.
                CountKeys();

                if( m_nKeys > 0 )
                {
                    string sOld = "";
                    string[] sValues;
                    int nOldCount = 0;

                    for (int i = 0; i < MAX_TOOLS; i++)
                    {
                        if (m_bUsed[i] == true)
                        {
                            int nTextBoxLength = m_DevaForm.ParseNameAndtools(m_RegEntries[i].ValueInReg, null, 2);
                            sValues = new string[nTextBoxLength];
                            nTextBoxLength = m_DevaForm.ParseNameAndtools(m_RegEntries[i].ValueInReg, sValues, 2);
                            for (int j = 0; j < myComponents.NumToolsComponents(); j++)
                            {
                                // Field 1 is the first component of the stored chain, the one that
                                // must fit the machine connection.
                                if (myComponents.GetIndex(j).GetName() == sValues[1])
                                {
                                    if (myComponents.GetIndex(j).GetUpperConnectionType() != m_MachineConnection)
                                    {
                                        nOldCount++;
                                        
										switch (nOldCount)
                                        {
                                            case 1:
                                                sOld = sOld + m_DevaForm.ParseNameFromKey(m_RegEntries[i]);
                                                break;
                                            default:
                                                sOld = sOld + "," + m_DevaForm.ParseNameFromKey(m_RegEntries[i]);
                                                break;

                                        }
                                    }
                                    break;
                                }
                            }
                        }

						// This runs after each slot, so the pass after the last slot leaves the
						// message for the full count.
						switch (nOldCount)
                        {
                            case 0:
                                // ErrorProvider.Clear removes every error it shows, including any
                                // set on the name box or tool list.
                                AddToolErrorProvider.Clear();
                                break;

                            case 1:
								AddToolErrorProvider.SetError (MachineTypeConnectionComboBox, m_DevaForm.GetPrompt ("ID_INCOMPATIBLE_CONNECTION_SINGLE", "Machine Connection not compatible with existing Tool : ") + sOld);
								break;

							default:
								AddToolErrorProvider.SetError (MachineTypeConnectionComboBox, m_DevaForm.GetPrompt ("ID_INCOMPATIBLE_CONNECTION_MULTIPLE", "Machine Connection not compatible with existing Tools : ") + sOld);
								break;

						}
                    }
                }
            }
        }

		/// <summary>
		/// Closes without SaveKeys, so changes made since loading are not written.
		/// </summary>
		private void OnCancelButtonClicked(object sender, EventArgs e)
		{
			m_ParentForm.Close();
		}
        /// <summary>
        /// Uses m_ParentForm, so SetParent must be called first.
        /// </summary>
        public void SetRegEntry(RegEntryData RegData)
        {
            m_RegData = RegData;
            m_ParentForm.Text = m_RegData.KeyTitle;
        }

        /// <summary>
        /// Matches the 32 bits of the int master mask used by UpdateMasterCount and CountKeys.
        /// </summary>
        private const int MAX_TOOLS = 32;
        /// <summary>
        /// Row cap for SetToolsBoxSize; beyond this many items the list keeps its height.
        /// </summary>
        private const int MAX_TOOL_LIST_COUNT = 12;

        private RenleLio m_DevaForm;
        private int m_nKeys;
        private bool[] m_bUsed;
        private RegEntryData m_RegEntry;
        private RegEntryData[] m_RegEntries;
        private RegEntryData m_MachineTypeRegEntry;
        private int m_nNoneIndex;
        private CToolComponentCollection myComponents;
        /// <summary>
        /// The chain being edited, from the top component down; FillToolComponentList reads its
        /// last element.
        /// </summary>
        List<CToolComponent> m_tcCurrentList;
        /// <summary>
        /// Selected row in ComponentListBox, or -1. It matches a component's dialog index, not its
        /// position in myComponents.
        /// </summary>
        private int m_nCurrentComponentIndex;
        /// <summary>
        /// Selected row in ToolListBox, or -1. It equals the position in m_tcCurrentList.
        /// </summary>
        private int m_nCurrentToolIndex;
        private int m_nRackKeys;
        private bool[] m_bRackUsed;
        private RegEntryData m_RackRegEntry;
        private RegEntryData[] m_RackRegEntries;
        /// <summary>
        /// Command last passed to InitData, read by OkCompletion to decide between edit and new.
        /// </summary>
        private nCmd m_nCommand;
        /// <summary>
        /// Slot index that Accept writes to, set by InitData.
        /// </summary>
        private int m_nProcessingRegEntryIndex;
        /// <summary>
        /// Connection string for the current combo choice. It is the starting point for the chain,
        /// and SaveKeys writes it when it differs from m_LoadMachineConnection.
        /// </summary>
        private string m_MachineConnection;
        private int[] m_MachineTypeLookupTable;
        private string m_LoadMachineConnection;
        private Form m_ParentForm; 
        private RegEntryData m_RegData;
       
        public const string ToolMaskString = "Tools";

        public enum ConnectionType : int
        {
            ctFixed = 0,
            ctStylus = 1,
            ctAJN = 2,
            ctTP20 = 3,
            ctTP200 = 4,
            ctSM25 = 5,
            ctSH25 = 6,
            ctM2 = 7,
            ctM3 = 8,
            ctM4 = 9,
            ctM8 = 10,
            MAX_CONNECTION_TYPES = 11
        };
        /// <summary>
        /// Indexed by ConnectionType. LoadValues and OnMachineTypeSelectionChanged compare stored
        /// and component strings against these entries.
        /// </summary>
        public static readonly string[] ConnectionTypeString = { "FIXED", "STYLUS", "AJN", "TP20", "TP200", "SM25", "SH25", "M2", "M3", "M4", "M8", "" };
        /// <summary>
        /// Parallel to ConnectionTypeString. Only AJN, TP20, TP200, SM25 and SH25 are true, so the
        /// combo box offers those five.
        /// </summary>
        public static readonly bool[] ConnectionValidInRack = { false, false, true, true, true, true, true, false, false, false, false, false };
    }
}
