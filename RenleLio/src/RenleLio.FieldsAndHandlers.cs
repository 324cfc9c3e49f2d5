/*
 * Holds the state of a tabbed registry-parameter editor form: the entry array, parallel prompt
 * tables, per-tab controls and counters that track base positions while XML is reloaded.
 * RegenerateAxisTabs removes every tab except the first, resets the counters and prompt arrays,
 * and reloads prompts and registry data from each stored XML string in turn. It then relabels
 * every tab from the loaded prompts and the security level. Restore loads a chosen XML backup,
 * then updates changed data before refreshing the display. Two helpers count and split
 * comma-separated fields, and closing stops the timer and restores changed entries unless loading
 * failed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using VelbetorRegEntryData;

namespace RenleLio
{
    public partial class RenleLio : Form
    {
        #region GlobalVariables
        /// <summary>
        /// Entry array handed out by GetRegEntries; its count is kept separately in numRegKeys, and
        /// both are cleared when the tabs are regenerated.
        /// </summary>
        public VelbetorRegEntryData.RegEntryData[] RegData;

        /// <summary>
        /// Keys passed to GetPrompt for translated labels; ID_BACKUP and ID_RESTORE also serve as
        /// their own default text.
        /// </summary>
        public const string ID_EDIT                 = "ID_EDIT";
        public const string ID_CLEAR                = "ID_CLEAR";
        public const string ID_BACKUP               = "Backup";
        public const string ID_RESTORE              = "Restore";
        public const string ID_PROPERTY_VALUE      = "ID_PROPERTY_VALUE";
        public const string ID_VALUE_VALUE          = "ID_VALUE_VALUE";
        public const string ID_CODE_VALUE           = "ID_CODE_VALUE";
        public const string ID_CODE_LEVEL_VALUE     = "ID_CODE_LEVEL_VALUE";

        private TabControl tabControls;
        private ColumnHeader Property;
        private ColumnHeader Value;
        private Timer MainFormTimer;


        private int m_CurrentTabIndex = 0;
        private int numRegKeys = 0;

        TabPageControls[] gTabPages = null;

        /// <summary>
        /// Parallel arrays that RegenerateAxisTabs clears up to m_nMaxPromptIndex, so each must
        /// hold at least that many elements.
        /// </summary>
        public string[] m_Prompts;     //Indexed by m_PromptNames
        public string[] m_USPrompts;   //US English
        public string[] m_PromptNames; //Strings in XML that are title names
        public int[] m_PromptIndexes;  //index into prompts for localization

        private bool m_LoadError = false;

        public int m_nNumTabs = 0;
        public int m_nSecurityLevel = 0;
        private bool m_bDoubleClicked = false;

        //When reloading product-specific parameters. Need to track base positions
        private int m_nTabBaseIndex = 0;
        private int m_nRegBaseIndex = 0;
        private int m_nMaxPromptIndex = 0;
        private int m_nTabAxisBase = -1;

        private string[] m_XMLStrings;
        private int m_nNumXMLStrings = 0;

        private string m_VersionString;
        #endregion GlobalVariables

        #region RepopulateXML

        /////////////////////////////////////////////////////////////////////////
        //Regenerate all the title pages based on new XML
        /////////////////////////////////////////////////////////////////////////
        private void RegenerateAxisTabs()
        {
            //Remove everything after the first tab, because this is
            //based on the installed product

            int i;
            // Tabs are removed from the end so the remaining indexes stay valid: with m_nNumTabs =
            // 4 this removes indexes 3, 2 and 1, leaving index 0.
            for (i = 1; i < m_nNumTabs; i++)
            {
                tabControls.TabPages.Remove(tabControls.TabPages[m_nNumTabs - i]);
            }

            m_nNumTabs = 0;
            m_nTabBaseIndex = 0;
            m_nRegBaseIndex = 0;
            m_nTabAxisBase = -1;
            m_CurrentTabIndex = 0;
            tabControls.SelectedIndex = m_CurrentTabIndex;
            numRegKeys = 0;

            m_bDoubleClicked = false;

            //Free up our arrays
            RegData = null;
            // An index of -1 marks a prompt slot as unused until the XML is loaded again.
            for (int x = 0; x < m_nMaxPromptIndex; x++)
            {
                m_PromptNames[x] = null;
                m_PromptIndexes[x] = -1;
                m_Prompts[x] = null;
                m_USPrompts[x] = null;
            }

            //Look through our strings to check any other XML files
            for (i = 0; i < m_nNumXMLStrings; i++)
            {
                //Look for the version strings
                LoadPromptsFromXML(m_XMLStrings[i],i);

                //Load param.xml
                LoadRegistryDataFromXML(m_XMLStrings[i],i);
                // Each later XML string numbers its tabs after those already loaded, so two files
                // with the same tab count do not overlap.
                m_nTabBaseIndex = m_nNumTabs; //Base off of Tab count, since we can have discrete XMLs with same # of tabs
            }

            for (i = 0; i < m_nNumTabs; i++)
            {
                                // Update properties and labels as per Translation File.
                gTabPages[i].lClearButton.Text = GetPrompt(ID_CLEAR,"Clear");
                gTabPages[i].lEditButton.Text = GetPrompt(ID_EDIT,"Edit");

                gTabPages[i].lPropertyView.Columns[0].Text = GetPrompt(ID_PROPERTY_VALUE, "Property");
                gTabPages[i].lPropertyView.Columns[1].Text = GetPrompt(ID_VALUE_VALUE, "Value");
                gTabPages[i].lCodeButton.Text = GetPrompt(ID_CODE_VALUE, "Code");
                // The level number is appended straight after the prompt, so the default gives
                // "Code Level2" at level 2.
                gTabPages[i].lCodeLabel.Text = GetPrompt(ID_CODE_LEVEL_VALUE, "Code Level") + m_nSecurityLevel.ToString(CultureInfo.CurrentCulture);

                gTabPages[i].lBackupButton.Text = GetPrompt(ID_BACKUP, ID_BACKUP);
                gTabPages[i].lRestoreButton.Text = GetPrompt(ID_RESTORE, ID_RESTORE);

                // Level 0 shows the code label red on white; any other level shows it green on
                // black. Only level 2 enables the restore button here, and nothing in this loop
                // disables it.
                if (m_nSecurityLevel == 0)
                {
                    gTabPages[i].lCodeLabel.BackColor = Color.FromArgb(0xFF, 0x00, 0x00);
                    gTabPages[i].lCodeLabel.ForeColor = Color.White;
                }
                else
                {
                    gTabPages[i].lCodeLabel.BackColor = Color.FromArgb(0x00, 0xFF, 0x00);
                    gTabPages[i].lCodeLabel.ForeColor = Color.Black;

                    if(m_nSecurityLevel == 2)
                    {
                        gTabPages[i].lRestoreButton.Enabled = true;
                    }
                }

                gTabPages[i].lVersionInfo.Text = m_VersionString;
            }
        }

        #endregion RepopulateXML

        #region Backup/Restore

        /////////////////////////////////////////////////////////////////////////////////
        //OnBackup Clicked
        //Show the product selection dialog for the backup.
        /////////////////////////////////////////////////////////////////////////////////

        private void OnBackupClicked(System.Object sender, System.EventArgs e)
        {


            // The dialog is modal and owned by this form, which is also passed to it so it can
            // work with the form's entries.
            BackupRestoreProductSelect myForm = new BackupRestoreProductSelect(this);
            myForm.ShowDialog(this);


        }

        /////////////////////////////////////////////////////////////////////////////////
        //OnRestore Clicked
        //Get file name and path to restore from.
        //Load the backup, then update the data and refresh the display.
        /////////////////////////////////////////////////////////////////////////////////

        private void OnrestoreClicked(System.Object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            // The initial folder is the Velbetor folder under the shared application data folder.
            // RestoreDirectory puts the working directory back after the dialog closes.
            ofd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+@"\Velbetor\";
            // FilterIndex is 1-based, so the XML filter is the one selected first.
            ofd.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // If the backup cannot be loaded, nothing is updated and the display stays as it
                // was.
                if( !LoadXmlBackup(ofd.FileName))
                    return;

                // Data is updated before the display is refreshed so the refresh shows the
                // restored values.
                UpdateAllChanged(); //Update Data...
                RefreshPropertySelect(); //Reset current display
            }

         }

        #endregion Backup/Restore

        public RegEntryData[] GetRegEntries()
        {
            return RegData;
        }

        public int GetRegEntriesCount()
        {
            return numRegKeys;
        }

        ////////////////////////////////////////////////////////////////////////////////////////
        //parse value for each field.
        ////////////////////////////////////////////////////////////////////////////////////////
        public int ParseInputStringFields(string InputString)
        {
            // Counts comma-separated fields without storing them. For "a,b,c" the commas at 1 and
            // 3 give two tokens, and the non-empty tail gives a third. For "a,b," the tail is
            // empty, so the result is 2, and an empty string gives 0. Empty middle fields still
            // count, so "a,,b" gives 3.
            int nNumTokens = 0;
            int nDelimitedIndex=0;
            int nCurrentIndex=0;

            while (nCurrentIndex != -1)
            {
                nCurrentIndex = InputString.IndexOf(",",nDelimitedIndex,InputString.Length-nDelimitedIndex);

                if(nCurrentIndex != -1)
                {
                    nDelimitedIndex = nCurrentIndex+1;
                    nNumTokens++;
                }
                else if(InputString.Length != nDelimitedIndex)
                    nNumTokens++;
             }
            return nNumTokens;
         }

        /// <summary>
        /// Fills OutputStrings with the first nNumEntries fields, so the array must hold at least
        /// that many elements. It returns true only when exactly that many were filled. Unlike
        /// ParseInputStringFields, the text after the last comma is always stored even if empty:
        /// "a,b," with nNumEntries 3 yields "a", "b" and "" and returns true. Fields beyond
        /// nNumEntries are ignored.
        /// </summary>
        public bool ParseInputStrings(int nNumEntries, string InputString, string[] OutputStrings)
        {
            int nStartIndex = 0;
            int nDelimitedIndex = 0;
            int nParsed = 0;

            while ((nDelimitedIndex != -1) && (nParsed < nNumEntries))
            {
                nDelimitedIndex = InputString.IndexOf(",", nStartIndex, InputString.Length-nStartIndex );

                if (nDelimitedIndex != -1)
                {
                    OutputStrings[nParsed++] = InputString.Substring(nStartIndex, nDelimitedIndex-nStartIndex);
                    nStartIndex = nDelimitedIndex+1;
                }
                else
                {
                    // With no comma left, the rest of the string becomes the last field. Setting
                    // the index back to -1 afterwards ends the loop.
                    nDelimitedIndex = InputString.Length;
                    OutputStrings[nParsed++] = InputString.Substring(nStartIndex, nDelimitedIndex-nStartIndex);
                    nDelimitedIndex = -1;
                }
            }

            if (nParsed != nNumEntries)
                return false;
            return true;
        }

        private void OnClosing(Object sender, FormClosingEventArgs e)
        {
            // The timer is stopped first so it cannot tick while entries are being restored during
            // close.
            MainFormTimer.Enabled = false;

            // After a load error the entries were never loaded properly, so no restore is
            // attempted.
            if (!m_LoadError)
            {
                RestoreChangedEntries();
            }
        }
    }
}
