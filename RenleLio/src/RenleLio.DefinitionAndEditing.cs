/*
 * Turns the param.xml definition into tabs of settings rows and lets the user edit those values
 * through the settings service. The constructor reads the file, names the axes, builds the tabs
 * and then reads the values. LoadPromptsFromXML fills the prompt tables that GetPrompt searches,
 * and LoadRegistryDataFromXML adds tabs through AddTab and appends entries to RegData through
 * AddEntry. The AxesMask entry sets m_nAxisBitMask and m_nNumAxis, which decide how many copies a
 * per-axis tab gets and, through FindAxisIndex, which axis each copy shows. OnEditClicked finds
 * the selected row, opens the editor its KeyType calls for, saves a changed entry, and rebuilds
 * the tabs when the mask or the axis names change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DorlaTix;
using VelbetorRegEntryData;

namespace RenleLio
{
    public partial class RenleLio : Form
    {
        #region Constants
        /// <summary>
        /// Prompt names passed to GetPrompt. Each constant's text equals its name, so it matches
        /// the Name element of a Prompt in the definition.
        /// </summary>
        public const string ID_CURRENT_VALUE        = "ID_CURRENT_VALUE";
        public const string VALID_RANGE             = "VALID_RANGE";
        public const string RANGE_SEPARATOR         = "RANGE_SEPARATOR";
        public const string ID_INVALID_CHARACTER    = "ID_INVALID_CHARACTER";
        public const string ID_RELOAD_TEXT          = "ID_RELOAD_TEXT";
        public const string ID_ENTRIES_TEXT         = "ID_ENTRIES_TEXT";
        public const string ID_IO_NONE_TEXT         = "ID_IO_NONE_TEXT";
        public const string ID_NOT_SET_TEXT         = "ID_NOT_SET_TEXT";

        // Value name of the mask of enabled axes, and the suffix of an axis' channel value.
        private const string AxesMaskString = "AxesMask";
        private const string VelbetorChannelString = "Channel";

        /// <summary>
        /// Together these two strings wrap the backup entries in a single Backup root element, so
        /// the file reads as one XML document.
        /// </summary>
        private const string XMLHeader = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Backup>\r\n";
        private const string XMLFooter = "</Backup>\r\n";

        // An update record: type and id, two UTF-16 string areas of REG_DATA_SIZE_STRING_SIZE
        // bytes (subkey, then value name), then three 4-byte lengths.
        private const int REG_DATA_SIZE_STRING_SIZE = 1024;
        /// <summary>
        /// Two UTF-16 string areas of 1024 bytes each take 2 * 1024 = 2048 bytes.
        /// </summary>
        private const int REG_DATA_STRING_LENGTH = 2 * REG_DATA_SIZE_STRING_SIZE;
        /// <summary>
        /// 2048 + 20 = 2068 bytes. The three 4-byte lengths take 12 of the 20, which leaves 8 bytes
        /// for the type and the id.
        /// </summary>
        private const int REG_DATA_SIZE = REG_DATA_STRING_LENGTH + 20;

        // The definition of the tabs and entries, next to the program.
        private const string DefinitionFileName = "param.xml";
        /// <summary>
        /// This is the name of a system-wide event. The settings service and this program meet on
        /// it only if both use exactly this text.
        /// </summary>
        private const string UpdateEventName = "RenleLioUpdates";

        // The stored "<axis>Type" of a joystick axis.
        public enum JOYSTICK_AXIS_TYPES
        {
            /// <summary>
            /// These numbers are the same as Axis.VELBETOR_CMM_CHANNEL_X (1) and
            /// Axis.VELBETOR_CMM_CHANNEL_THROTTLE (2).
            /// </summary>
            JOYSTICK_AXIS_TYPE_ROTARY = 1,
            JOYSTICK_AXIS_TYPE_THROTTLE = 2
        }
        #endregion

        #region Native calls
        /// <summary>
        /// pdwDataLen is passed by reference, so the native side can change the length of what it
        /// puts in pData. CharSet.Unicode marshals the subkey and value names as UTF-16.
        /// </summary>
        [DllImport("devaservicefuncs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint ReadRegistry(uint dwVelbetorId, string pSubKeyName, string pValueName, IntPtr pData, ref uint pdwDataLen, uint dwDataType);

        [DllImport("devaservicefuncs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint WriteRegistry(uint dwVelbetorId, string pSubKeyName, string pValueName, IntPtr pData, uint dwDataLen, uint dwDataType, uint dwDynamic);

        [DllImport("devaservicefuncs.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint DeleteRegistry(uint dwVelbetorId, string pSubKeyName);

        /// <summary>
        /// Hands back a native pointer and sets count through the reference.
        /// </summary>
        [DllImport("devaservicefuncs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GetRenleLioUpdates(ref uint count);

        /// <summary>
        /// The kernel32 heap calls let managed code release memory that was allocated on the
        /// process heap.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcessHeap();

        [DllImport("kernel32.dll")]
        private static extern bool HeapFree(IntPtr hHeap, uint dwFlags, IntPtr lpMem);
        #endregion

        #region Variables
        /// <summary>
        /// m_nNumAxis is the number of set bits in m_nAxisBitMask, where bit i means axis i is
        /// enabled. CountAxes sets both.
        /// </summary>
        private int m_nNumAxis = 0;
        private int m_nAxisBitMask = 0;
        /// <summary>
        /// A snapshot taken in the constructor after the tabs are first built, before the user has
        /// changed anything.
        /// </summary>
        private int m_nInitialAxisBitMask = 0;
        /// <summary>
        /// One name per mask bit, from 0 to 15. Its Length limits the loops in CountAxes,
        /// FindAxisIndex and ReloadAxisStrings, so mask bits above 15 are ignored.
        /// </summary>
        public string[] m_VelbetorAxisStrings = new string[16];

        /// <summary>
        /// Each of these tables has 32 slots, the same count as the RegKey_0 to RegKey_31 values
        /// that CountActions probes.
        /// </summary>
        private RegEntryData[] m_SystemActionRegEntries = new RegEntryData[32];
        private RegEntryData[] m_RacksKeys;
        private RegEntryData[] m_ToolsKeys;
        private bool[] m_bUsed = new bool[32];
        private bool[] m_bRacksUsed = new bool[32];
        private bool[] m_bToolsUsed = new bool[32];
        private int m_nKeys = 0;
        private int m_nRacksKeys = 0;
        private int m_nToolsKeys = 0;

        private int numRacks = 0;
        private int numToolComponents = 0;
        private VelbetorRackData[] RackData;
        private VelbetorToolComponentData[] ToolData;

        // Ranges offered by the joystick controls for distances and speeds.
        private double m_dLowerDistanceRange = 0.0;
        private double m_dUpperDistanceRange = 1000.0;
        private int m_nDistanceDecimals = 3;
        private double m_dLowerSpeedRange = 0.0;
        private double m_dUpperSpeedRange = 100.0;
        private int m_nSpeedDecimals = 1;

        /// <summary>
        /// The constructor replaces this with the ID_NOT_SET_TEXT prompt once the definition is
        /// loaded. The text here is used only when the definition has no such prompt.
        /// </summary>
        private string m_NotSetString = "Not Set";
        /// <summary>
        /// Holds the exception message from the last failed definition load.
        /// </summary>
        private string m_LoadErrorString = "";
        private bool m_bAutoBackupRequired = false;

        // Set by the settings service when values change; the timer then fetches the updates.
        private bool m_bCanUseAppUpdates = false;
        /// <summary>
        /// Stays null when the named event can't be created, and m_bCanUseAppUpdates then stays
        /// false.
        /// </summary>
        private EventWaitHandle m_arEvent = null;

        private SizeF ScaleFactor = new SizeF(1.0f, 1.0f);
        #endregion

        /// <summary>
        /// Builds the window, loads the definition next to the program and reads every value
        /// through the settings service.
        /// </summary>
        public RenleLio()
        {
            // Must run first, because the later steps set ApplyButton and CloseButton text and
            // work on tabControls.
            InitializeComponent();

            try
            {
                // Reads the whole definition as one string, so m_nNumXMLStrings becomes 1. If the
                // read fails (missing file, no access), the error is flagged and shown, and
                // construction goes on with the remaining steps.
                m_XMLStrings = new string[] { File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefinitionFileName)) };
                m_nNumXMLStrings = m_XMLStrings.Length;
            }
            catch (Exception ex)
            {
                m_LoadError = true;
                MessageBox.Show(ex.Message, "Error Loading " + DefinitionFileName);
            }

            // Axis names are read before the tabs are built, because LoadRegistryDataFromXML
            // titles each per-axis tab from m_VelbetorAxisStrings.
            ReloadAxisStrings();
            RegenerateAxisTabs();
            // Taken after the tabs are built. AddEntry sets m_nAxisBitMask through CountAxes when
            // it meets the AxesMask entry, so the mask is only known at this point.
            m_nInitialAxisBitMask = m_nAxisBitMask;
            // The prompts are only available after the definition is loaded. Without a matching
            // prompt, GetPrompt hands back the default passed in.
            m_NotSetString = GetPrompt(ID_NOT_SET_TEXT, m_NotSetString);
            ApplyButton.Text = GetPrompt("ID_APPLY", "Apply");
            CloseButton.Text = GetPrompt("ID_CLOSE", "Close");

            // The values are read first, and the rows are then filled from them.
            GetInitialValues();
            RefreshPropertySelect();

            try
            {
                // Opens the event if it already exists, or creates it. AutoReset means each
                // wake-up releases one wait and the event then resets itself. An exception here
                // leaves update fetching switched off.
                m_arEvent = new EventWaitHandle(false, EventResetMode.AutoReset, UpdateEventName);
                m_bCanUseAppUpdates = true;
            }
            catch (Exception)
            {
                m_bCanUseAppUpdates = false;
            }
            // The timer starts last, so it never runs against a half-built form.
            MainFormTimer.Enabled = true;
        }

        #region Definition
        /// <summary>
        /// Text of prompt ID from the definition, or DefaultText when it has none.
        /// </summary>
        public string GetPrompt(string ID, string DefaultText)
        {
            // A slot whose index is -1 is free and is skipped. The first slot with a matching name
            // wins, so a duplicate name later in the tables is never returned.
            for (int i = 0; i < m_nMaxPromptIndex; i++)
            {
                if (m_PromptIndexes[i] != -1 && m_PromptNames[i] == ID)
                {
                    // The localised Text comes first, then the US text, then DefaultText. Example:
                    // a prompt ID_APPLY with US "Apply" and no Text element has a null m_Prompts
                    // slot, so it returns "Apply".
                    return m_Prompts[m_PromptIndexes[i]] ?? m_USPrompts[i] ?? DefaultText;
                }
            }
            return DefaultText;
        }

        /// <summary>
        /// Reads the version and the Prompt elements (Name, US and the localised Text) of one
        /// definition into the first free prompt slots.
        /// </summary>
        private bool LoadPromptsFromXML(string XmlString, int nXmlIndex)
        {
            try
            {
                XmlDocument Doc = new XmlDocument();
                Doc.LoadXml(XmlString);
                // Version is optional. When several definitions are loaded, the last one that has
                // a Version sets m_VersionString.
                XmlNode Version = Doc.DocumentElement["Version"];
                if (Version != null)
                {
                    m_VersionString = Version.InnerText;
                }

                // nSlot is not reset between prompts. Each prompt continues the scan for the next
                // free slot from where the previous one stopped.
                int nSlot = 0;
                foreach (XmlNode Prompt in Doc.DocumentElement.SelectNodes("Prompt"))
                {
                    while (nSlot < m_nMaxPromptIndex && m_PromptIndexes[nSlot] != -1)
                    {
                        nSlot++;
                    }
                    // When no slot is free, all four tables grow together by one so they keep the
                    // same length. Example: with 3 slots all used, m_nMaxPromptIndex becomes 4 and
                    // the new prompt goes into slot 3.
                    if (nSlot == m_nMaxPromptIndex)
                    {
                        m_nMaxPromptIndex++;
                        Array.Resize(ref m_PromptNames, m_nMaxPromptIndex);
                        Array.Resize(ref m_Prompts, m_nMaxPromptIndex);
                        Array.Resize(ref m_USPrompts, m_nMaxPromptIndex);
                        Array.Resize(ref m_PromptIndexes, m_nMaxPromptIndex);
                    }
                    // Name and US are required. If either is missing, the indexer returns null,
                    // the InnerText access throws, and the catch below returns false. Prompts
                    // stored before that point stay in place.
                    m_PromptNames[nSlot] = Prompt["Name"].InnerText;
                    m_USPrompts[nSlot] = Prompt["US"].InnerText;
                    // Text is optional. A null here makes GetPrompt fall back to the US text.
                    m_Prompts[nSlot] = Prompt["Text"] != null ? Prompt["Text"].InnerText : null;
                    m_PromptIndexes[nSlot] = nSlot;
                }
            }
            catch (Exception ex)
            {
                // Unlike LoadRegistryDataFromXML, this only records the error and shows no
                // message.
                m_LoadError = true;
                m_LoadErrorString = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the tabs and entries of one definition after those already loaded. A tab with
        /// PerAxis 1 is repeated for each enabled axis. Each element of an Entry sets the field
        /// of the same name; each Option adds a Data value with its Prompt.
        /// </summary>
        private bool LoadRegistryDataFromXML(string XmlString, int nXmlIndex)
        {
            try
            {
                XmlDocument Doc = new XmlDocument();
                Doc.LoadXml(XmlString);
                // Tab numbers start at m_nTabBaseIndex, so the tabs of this definition follow
                // those of earlier definitions.
                int nTab = m_nTabBaseIndex;
                foreach (XmlNode Tab in Doc.DocumentElement.SelectNodes("Tab"))
                {
                    // Only the exact text "1" makes a tab per-axis.
                    bool bPerAxis = Tab["PerAxis"] != null && Tab["PerAxis"].InnerText == "1";
                    // With m_nNumAxis at 0, a per-axis tab gets no copies at all. Example: mask 5
                    // (bits 0 and 2) gives 2 copies, titled "<Title> X" and "<Title> Z" under the
                    // default names.
                    int nCopies = bPerAxis ? m_nNumAxis : 1;
                    if (bPerAxis)
                    {
                        // Records the first copy of a per-axis tab. If there are several per-axis
                        // Tab elements, the last one sets it.
                        m_nTabAxisBase = nTab;
                    }
                    for (int nAxisTab = 0; nAxisTab < nCopies; nAxisTab++)
                    {
                        // Title is required. If it is missing, the access throws and the whole
                        // definition load fails.
                        string Title = Tab["Title"].InnerText;
                        AddTab(nTab, bPerAxis ? Title + " " + m_VelbetorAxisStrings[FindAxisIndex(nAxisTab)] : Title);
                        foreach (XmlNode Entry in Tab.SelectNodes("Entry"))
                        {
                            // nAxisTab counts the copies of this tab from 0. Entries on tabs that
                            // are not per-axis get -1.
                            AddEntry(Entry, nTab, bPerAxis ? nAxisTab : -1);
                        }
                        nTab++;
                    }
                }
                // Entries from a later definition are counted from here.
                m_nRegBaseIndex = numRegKeys;
            }
            catch (Exception ex)
            {
                m_LoadError = true;
                m_LoadErrorString = ex.Message;
                // Tabs and entries added before the failure stay in place.
                MessageBox.Show(ex.Message, "Error Loading " + DefinitionFileName);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes tab nTab show Title. Page 0 and its controls are kept; later pages are created.
        /// </summary>
        private void AddTab(int nTab, string Title)
        {
            // nTab is expected to be at most one past the last page, as LoadRegistryDataFromXML
            // numbers tabs in sequence.
            if (gTabPages.Length <= nTab)
            {
                Array.Resize(ref gTabPages, nTab + 1);
            }
            // Existing pages are reused, including the designer's page 0. Only missing pages are
            // created, each with its own controls.
            if (nTab >= tabControls.TabPages.Count)
            {
                TabPage Page = new TabPage();
                tabControls.TabPages.Add(Page);
                gTabPages[nTab] = CreateTabPageControls(Page, new ColumnHeader(), new ColumnHeader());
            }
            // Each call clears the row selection of the tab.
            gTabPages[nTab].m_CurrentSelectedProperty = -1;
            tabControls.TabPages[nTab].Text = Title;
            // The tab count follows the tab just added.
            m_nNumTabs = nTab + 1;
        }

        private void AddEntry(XmlNode Entry, int nTab, int nAxisTab)
        {
            RegEntryData NewEntry = new RegEntryData();
            List<string> Data = new List<string>();
            List<string> Prompts = new List<string>();
            // An empty location replaces the field's null, so string calls on RegLocation such as
            // Contains can still run for an entry whose definition gives no RegLocation.
            NewEntry.RegLocation = "";
            foreach (XmlNode Field in Entry.ChildNodes)
            {
                // Skips comments, text and whitespace between the fields.
                if (Field.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (Field.Name == "Option")
                {
                    // Both Data and Prompt are required inside an Option.
                    Data.Add(Field["Data"].InnerText);
                    Prompts.Add(Field["Prompt"].InnerText);
                    continue;
                }
                // The element name must match a public field of RegEntryData exactly, including
                // case. An unknown name throws, which aborts the whole definition in
                // LoadRegistryDataFromXML.
                FieldInfo Info = typeof(RegEntryData).GetField(Field.Name);
                if (Info == null)
                {
                    throw new XmlException("Unknown entry field " + Field.Name);
                }
                // Conversion uses the invariant culture, so "1.5" reads the same on every system.
                // Example: <KeyType>4</KeyType> sets KeyType to 4. Text that doesn't convert
                // throws FormatException and also aborts the load.
                Info.SetValue(NewEntry, Convert.ChangeType(Field.InnerText, Info.FieldType, CultureInfo.InvariantCulture));
            }
            // When options are present, NumberOfOptions is taken from the count of Option elements
            // and replaces any value given for it in the XML.
            if (Data.Count > 0)
            {
                NewEntry.Data = Data.ToArray();
                NewEntry.Prompts = Prompts.ToArray();
                NewEntry.NumberOfOptions = Data.Count;
            }
            // These are set after the fields, so tab and axis placement always come from the
            // loader and never from the XML.
            NewEntry.TabIndex = nTab;
            NewEntry.AxisTabIndex = nAxisTab;
            if (nAxisTab != -1)
            {
                // AxisIndex is the mask bit of the axis this copy shows. AxisTabIndex is the
                // position of the copy.
                NewEntry.AxisIndex = FindAxisIndex(nAxisTab);
                NewEntry.PerAxis = 1;
            }

            // RegData grows by one slot for each entry.
            Array.Resize(ref RegData, numRegKeys + 1);
            RegData[numRegKeys++] = NewEntry;

            // The axis mask decides how many per-axis tabs the following definitions get.
            if (NewEntry.RegKey == AxesMaskString && nAxisTab == -1)
            {
                // The value is read at once, so later Tab elements already know the axis count.
                // Only the copy that is not per-axis counts.
                GetCurrentRegValue(NewEntry, -1);
                m_nNumAxis = CountAxes(NewEntry);
            }
        }
        #endregion

        #region Axes
        /// <summary>
        /// Takes the entry's value as the mask of enabled axes and returns how many are enabled.
        /// </summary>
        private int CountAxes(RegEntryData AxesMask)
        {
            // Sets m_nAxisBitMask as a side effect. Empty or non-numeric text gives mask 0 and so
            // 0 axes. Example: "5" sets bits 0 and 2, so 2 is returned.
            int nAxes = 0;
            // NumberStyles.Integer accepts a decimal number with an optional sign. "-1" sets every
            // bit and counts 16 axes.
            if (!int.TryParse(AxesMask.ValueInReg, NumberStyles.Integer, CultureInfo.InvariantCulture, out m_nAxisBitMask))
            {
                m_nAxisBitMask = 0;
            }
            for (int i = 0; i < m_VelbetorAxisStrings.Length; i++)
            {
                if ((m_nAxisBitMask & (1 << i)) != 0)
                {
                    nAxes++;
                }
            }
            return nAxes;
        }

        public int GetAxisBitMask()
        {
            return m_nAxisBitMask;
        }

        /// <summary>
        /// The axis shown on per-axis tab nAxisTab (0 for the first per-axis tab): the position of
        /// the nAxisTab-th enabled bit of the axis mask, or -1.
        /// </summary>
        private int FindAxisIndex(int nAxisTab)
        {
            for (int i = 0; i < m_VelbetorAxisStrings.Length; i++)
            {
                // Because of the short-circuit, nAxisTab is decremented only on set bits. Example:
                // mask 10 (bits 1 and 3) with nAxisTab 1: at bit 1 it is not yet 0 and drops to 0,
                // and at bit 3 it returns 3.
                if ((m_nAxisBitMask & (1 << i)) != 0 && nAxisTab-- == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Reads the NAME of each axis as CreateAxisForm stores it; an axis without one keeps its
        /// default letter.
        /// </summary>
        private void ReloadAxisStrings()
        {
            // Sixteen defaults, one for each slot of m_VelbetorAxisStrings.
            string[] DefaultNames = { "X", "Y", "Z", "S", "T", "U", "V", "W", "A", "B", "C", "D", "E", "F", "G", "H" };
            for (int i = 0; i < m_VelbetorAxisStrings.Length; i++)
            {
                RegEntryData AxisName = new RegEntryData();
                AxisName.RegKey = "NAME";
                // Example: axis 3 is read from "Axis3\".
                AxisName.RegLocation = "Axis" + i.ToString(CultureInfo.InvariantCulture) + "\\";
                AxisName.VelbetorId = (int)RegEntryData.RegIdent.RS_AXIS;
                AxisName.RegDataType = (int)RegEntryData.RegType.REG_SZ;
                AxisName.KeyType = (int)RegEntryData.RegKeyType.AXIS_TAB;
                // -1 reads without an axis tab.
                GetCurrentRegValue(AxisName, -1);
                // Stored names are upper-cased with the invariant culture, so "y" shows as "Y".
                m_VelbetorAxisStrings[i] = AxisName.ValueInReg != "" ? AxisName.ValueInReg.ToUpper(CultureInfo.InvariantCulture) : DefaultNames[i];
            }
        }

        /// <summary>
        /// Rebuilds the tabs and their rows from the reloaded axis names and mask, and reads the
        /// values again, so that they are shown and become the values that closing rolls back to.
        /// </summary>
        private void RegeneratePerAxisEntries()
        {
            // The first tab, which is kept, is selected first, so that no removed tab holds the
            // focus (under Mono, removing the selected tab that holds it throws).
            tabControls.SelectedIndex = 0;
            RegenerateAxisTabs();
            // Reading after the rebuild gives the new rows their values.
            GetInitialValues();
        }

        /// <summary>
        /// The definition entry with key RegKey, or null.
        /// </summary>
        public RegEntryData FindMatchingAxisString(string RegKey)
        {
            // Returns the first match across all tabs. For a key repeated on per-axis tabs, that
            // is the first copy.
            for (int i = 0; i < numRegKeys; i++)
            {
                if (RegData[i].RegKey == RegKey)
                {
                    return RegData[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The per-axis VelbetorCmm entry named KeyPart of axis nAxisIndex, or null.
        /// </summary>
        private RegEntryData FindMatchingVelbetorCmmAxisOffsetString(string KeyPart, int nAxisIndex)
        {
            for (int i = 0; i < numRegKeys; i++)
            {
                // The location test is a case-sensitive substring match. An entry matches only if
                // it sits on a per-axis tab whose mask bit is nAxisIndex.
                if (RegData[i].RegKey == KeyPart && RegData[i].RegLocation.Contains("VelbetorCmm") &&
                    RegData[i].AxisTabIndex != -1 && FindAxisIndex(RegData[i].AxisTabIndex) == nAxisIndex)
                {
                    return RegData[i];
                }
            }
            return null;
        }
        #endregion

        #region Entries
        /// <summary>
        /// nTab must index a page that AddTab has built.
        /// </summary>
        public ListView GetPropertyView(int nTab)
        {
            return gTabPages[nTab].lPropertyView;
        }

        private Button GetEditButton(int nTab)
        {
            return gTabPages[nTab].lEditButton;
        }

        private Button GetClearButton(int nTab)
        {
            return gTabPages[nTab].lClearButton;
        }

        /// <summary>
        /// Number of actions stored under an action list: its values RegKey_0 to RegKey_31.
        /// </summary>
        private int CountActions(RegEntryData ActionList)
        {
            int nActions = 0;
            // All 32 slots are probed, so a gap doesn't stop the count. Example: values at _0, _1
            // and _5 give 3.
            for (int i = 0; i < 32; i++)
            {
                RegEntryData Action = new RegEntryData();
                Action.RegKey = ActionList.RegKey + "_" + i.ToString(CultureInfo.InvariantCulture);
                Action.RegLocation = ActionList.RegLocation;
                Action.VelbetorId = ActionList.VelbetorId;
                Action.RegDataType = ActionList.RegDataType;
                // Copying the axis tab makes each probe read under the same axis as the list.
                Action.AxisTabIndex = ActionList.AxisTabIndex;
                GetCurrentRegValue(Action, -1);
                if (Action.ValueInReg != "")
                {
                    nActions++;
                }
            }
            return nActions;
        }

        /// <summary>
        /// Writes one entry, in RegData or not, under the axis of per-axis tab nAxisTabIndex, or
        /// without an axis for -1.
        /// </summary>
        public void UpdateEntry(RegEntryData RegEntry, int nAxisTabIndex)
        {
            // The passed entry itself is changed: it is flagged as changed and placed on the axis
            // tab before RestoreEntry runs.
            RegEntry.AxisTabIndex = nAxisTabIndex;
            RegEntry.Changed = true;
            RestoreEntry(RegEntry);
        }

        private bool LoadXmlBackup(string FileName)
        {
            string XmlString;
            try
            {
                // A read failure is shown and returns false. Otherwise the result is whatever
                // LoadDataFromBackupXML returns.
                XmlString = File.ReadAllText(FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Reading " + FileName);
                return false;
            }
            return LoadDataFromBackupXML(XmlString);
        }
        #endregion

        #region Button handlers
        /// <summary>
        /// Opens the editor for the selected entry's key type, then saves the entry when it was
        /// changed. An option list moves on to its next option.
        /// </summary>
        private void OnEditClicked(object sender, EventArgs e)
        {
            // Finds the entry of the current tab whose row is the selected one. A ListBoxIndex of
            // -1 never matches, so a row-less entry can't be picked even when nothing is selected.
            for (int j = 0; j < numRegKeys; j++)
            {
                if (RegData[j].TabIndex != m_CurrentTabIndex ||
                    RegData[j].ListBoxIndex != gTabPages[m_CurrentTabIndex].m_CurrentSelectedProperty ||
                    RegData[j].ListBoxIndex == -1)
                {
                    continue;
                }
                // An entry above the current code level is not edited at all.
                if (RegData[j].SecurityLevel > m_nSecurityLevel)
                {
                    return;
                }

                Form EditForm = null;
                switch (RegData[j].KeyType)
                {
                    // Each click moves to the next option and wraps around. Example: options
                    // {"0","1","2"} with value "2" gives index 2, (2+1) % 3 = 0, so "0". A value
                    // not in the list gives index -1 and so the first option.
                    case 0: case 1: case 6:
                        if (RegData[j].NumberOfOptions > 0)
                        {
                            int nOption = Array.IndexOf(RegData[j].Data, RegData[j].ValueInReg);
                            RegData[j].ValueInReg = RegData[j].Data[(nOption + 1) % RegData[j].NumberOfOptions];
                            RegData[j].Changed = true;
                        }
                        break;
                    case 2: case 3: case 14:
                        EditForm = new StringInputForm(RegData[j], this);
                        break;
                    case 4: case 5: case 15: case 16:
                        EditForm = new NumericEditForms(RegData[j], this);
                        break;
                    case 10: case 12:
                        EditForm = new TextInputForm(RegData[j], this);
                        break;
                    case (int)ENUMREGTYPES.InputAction:
                        EditForm = new InputActionForm(RegData[j], this);
                        break;
                    // The hosted control writes its own values, so nothing is saved here.
                    case (int)ENUMREGTYPES.InterfaceControl:
                        EditInterfaceControl(RegData[j]);
                        return;
                    case (int)ENUMREGTYPES.Button:
                        // Defines the axis of this per-axis tab; the form writes its own values,
                        // and the tabs are rebuilt with the new names, as after a restore.
                        int nTab = tabControls.SelectedIndex;
                        // The form is given the row's axis tab, so it works on that tab's axis.
                        using (CreateAxisForm AxisForm = new CreateAxisForm(RegData[j], this, RegData[j].AxisTabIndex))
                        {
                            AxisForm.ShowDialog(this);
                        }
                        ReloadAxisStrings();
                        RegeneratePerAxisEntries();
                        // RegeneratePerAxisEntries selects tab 0, so the tab the user was on is
                        // selected again.
                        tabControls.SelectedIndex = nTab;
                        RefreshPropertySelect();
                        return;
                }
                if (EditForm != null)
                {
                    // The editors work on the entry directly. Its Changed flag tells whether
                    // anything was entered.
                    EditForm.ShowDialog(this);
                    EditForm.Dispose();
                }
                // A cancelled or unchanged edit saves nothing.
                if (!RegData[j].Changed)
                {
                    return;
                }

                // What the user entered is no longer a default.
                RegData[j].bNumericDefaultApplied = false;
                // The row is shown before the entry is saved.
                ShowSelection();
                SaveChangedEntry(j);
                if (RegData[j].RegKey == AxesMaskString && RegData[j].AxisTabIndex == -1)
                {
                    // A new axis mask changes the per-axis tabs.
                    m_nNumAxis = CountAxes(RegData[j]);
                    // Only the AxesMask entry that is not per-axis rebuilds the tabs.
                    RegeneratePerAxisEntries();
                    RefreshPropertySelect();
                }
                else if (RegData[j].RefreshTabOnChange != 0)
                {
                    RefreshPropertySelect();
                }
                // Only the first matching row is handled.
                return;
            }
        }

        /// <summary>
        /// Opens the control that an InterfaceControl entry names in a PropertiesControlForm; the
        /// control reads and writes its own values.
        /// </summary>
        private void EditInterfaceControl(RegEntryData RegEntry)
        {
            // Every control gets the same setup in this order: editor form, host, prompts, entry,
            // and for the 031 and MS controls also the axis count, before LoadValues.
            PropertiesControlForm HostForm = new PropertiesControlForm();
            switch (RegEntry.InterfaceControlIndex)
            {
                case (int)ENUM_INTERFACE_CONTROL.EK_RACKS:
                    RacksForm Racks = new RacksForm();
                    Racks.SetEditorForm(this);
                    Racks.SetParent(HostForm);
                    Racks.SetPrompts();
                    Racks.SetRegEntry(RegEntry);
                    // When LoadValues returns false, the dialog is not shown and no refresh
                    // follows.
                    if (!Racks.LoadValues())
                    {
                        return;
                    }
                    HostForm.Controls.Add(Racks);
                    break;
                case (int)ENUM_INTERFACE_CONTROL.EK_TOOLS:
                    ToolsForm Tools = new ToolsForm();
                    Tools.SetEditorForm(this);
                    Tools.SetParent(HostForm);
                    Tools.SetPrompts();
                    Tools.SetRegEntry(RegEntry);
                    if (!Tools.LoadValues())
                    {
                        return;
                    }
                    HostForm.Controls.Add(Tools);
                    break;
                case (int)ENUM_INTERFACE_CONTROL.EK_DEVA031_USER:
                    Deva031UserConfigurableUserControl Deva031 = new Deva031UserConfigurableUserControl();
                    Deva031.SetEditorForm(this);
                    Deva031.SetParent(HostForm);
                    Deva031.SetPrompts();
                    Deva031.SetRegEntry(RegEntry);
                    Deva031.SetAxisCount(m_nNumAxis);
                    Deva031.LoadValues();
                    HostForm.Controls.Add(Deva031);
                    break;
                case (int)ENUM_INTERFACE_CONTROL.EK_VELBETOR031_NON_USER:
                    Velbetor031NonUserConfigurableUserControl Velbetor031 = new Velbetor031NonUserConfigurableUserControl();
                    Velbetor031.SetEditorForm(this);
                    Velbetor031.SetParent(HostForm);
                    Velbetor031.SetPrompts();
                    Velbetor031.SetRegEntry(RegEntry);
                    Velbetor031.SetAxisCount(m_nNumAxis);
                    Velbetor031.LoadValues();
                    HostForm.Controls.Add(Velbetor031);
                    break;
                case (int)ENUM_INTERFACE_CONTROL.EK_EOSPOLI_NON_USER:
                    EosPoliNonUserConfigurableUserControl EosPoli = new EosPoliNonUserConfigurableUserControl();
                    EosPoli.SetEditorForm(this);
                    EosPoli.SetParent(HostForm);
                    EosPoli.SetPrompts();
                    EosPoli.SetRegEntry(RegEntry);
                    EosPoli.SetAxisCount(m_nNumAxis);
                    EosPoli.LoadValues();
                    HostForm.Controls.Add(EosPoli);
                    break;
                case (int)ENUM_INTERFACE_CONTROL.EK_MS_NON_USER:
                    MSNonUserConfigurableUserControl MSNonUser = new MSNonUserConfigurableUserControl();
                    MSNonUser.SetEditorForm(this);
                    MSNonUser.SetParent(HostForm);
                    MSNonUser.SetPrompts();
                    MSNonUser.SetRegEntry(RegEntry);
                    MSNonUser.SetAxisCount(m_nNumAxis);
                    MSNonUser.LoadValues();
                    HostForm.Controls.Add(MSNonUser);
                    break;
                case (int)ENUM_INTERFACE_CONTROL.EK_MS_USER:
                    MSUserConfigurableUserControl MSUser = new MSUserConfigurableUserControl();
                    MSUser.SetEditorForm(this);
                    MSUser.SetParent(HostForm);
                    MSUser.SetPrompts();
                    MSUser.SetRegEntry(RegEntry);
                    MSUser.SetAxisCount(m_nNumAxis);
                    MSUser.LoadValues();
                    HostForm.Controls.Add(MSUser);
                    break;
                // An unknown InterfaceControlIndex shows nothing.
                default:
                    HostForm.Dispose();
                    return;
            }
            HostForm.ShowDialog(this);
            HostForm.Dispose();
            // Rows are refreshed after the dialog closes, so they pick up whatever the control
            // wrote.
            RefreshPropertySelect();
        }

        /// <summary>
        /// Asks for an access code and shows the level it grants on every tab.
        /// </summary>
        private void OnCodeClicked(object sender, EventArgs e)
        {
            using (CodeLevelForm CodeForm = new CodeLevelForm(this))
            {
                CodeForm.ShowDialog(this);
                // The level is read once the dialog has closed.
                m_nSecurityLevel = CodeForm.GetLevel();
            }
            for (int i = 0; i < m_nNumTabs; i++)
            {
                // The prompt text is followed directly by the level number.
                gTabPages[i].lCodeLabel.Text = GetPrompt(ID_CODE_LEVEL_VALUE, "Code Level") + m_nSecurityLevel.ToString(CultureInfo.CurrentCulture);
                // Level 0 shows white on red. Any other level shows black on green.
                gTabPages[i].lCodeLabel.BackColor = m_nSecurityLevel == 0 ? Color.FromArgb(0xFF, 0x00, 0x00) : Color.FromArgb(0x00, 0xFF, 0x00);
                gTabPages[i].lCodeLabel.ForeColor = m_nSecurityLevel == 0 ? Color.White : Color.Black;
                // Restoring is possible only at level 2.
                gTabPages[i].lRestoreButton.Enabled = m_nSecurityLevel == 2;
            }
            // The rows are refreshed with the new level in effect.
            RefreshPropertySelect();
        }
        #endregion
    }
}
