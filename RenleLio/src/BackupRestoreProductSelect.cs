/*
 * Builds a dialog that lets the user pick which product groups to back up, and then writes the
 * backup through the owning RenleLio form. The constructor collects the distinct VelbetorIds from
 * the owner's registry entries into a -1 terminated array, creates one checkbox per id, and lays
 * them out in rows of four. It also notes whether any entry has unsaved changes. The OK handler
 * saves those changes first, builds a selection array parallel to the id array, asks for a file
 * name and passes both arrays to CreateBackupFile.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RenleLio
{
    public partial class BackupRestoreProductSelect : Form
    {
        private RenleLio m_VelbetorForm;
        /// <summary>
        /// Registry entries borrowed from the owning form; their count is kept separately in
        /// m_nRegEntries rather than taken from the array length.
        /// </summary>
        private VelbetorRegEntryData.RegEntryData[] m_RegEntries;
        private int m_nRegEntries;
        /// <summary>
        /// Distinct product ids, always ending in a single -1 sentinel, so its size is the number
        /// of ids plus one.
        /// </summary>
        private int[] m_nTypesArray;
        private int m_nTypesArraySize;
        /// <summary>
        /// True when any registry entry was marked Changed at construction time; cleared again
        /// after the OK handler refreshes the owner.
        /// </summary>
        private bool m_bOutstanding;
        /// <summary>
        /// Parallel to m_nTypesArray by index; slot 0 is the designer's ProductCheckBox1, and the
        /// sentinel slot gets a checkbox that is never added to the form.
        /// </summary>
        private System.Windows.Forms.CheckBox[] m_ProductCheckBoxes;

        [DllImport("devaservicefuncs.dll", EntryPoint = "ReadRegistry", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint ReadRegistry(uint dwVelbetorId, string pSubKeyName, string pValueName, IntPtr pData, ref uint pdwDataLen, uint dwDataType);

        [DllImport("devaservicefuncs.dll", EntryPoint = "WriteRegistry", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern uint WriteRegistry(uint dwVelbetorId, string pSubKeyName, string pValueName, IntPtr pData, uint dwDataLen, uint dwDataType, uint dwDynamic);

        public BackupRestoreProductSelect(RenleLio VelbetorForm)
        {
            int i, j, nRow, nColumn;
            int[] nTypes;
            bool bFound;
            string VelbetorPrompt;
            InitializeComponent();

            Icon = global::RenleLio.Properties.Resources.RenleLioIcon;

            m_VelbetorForm = VelbetorForm;
            this.Text = m_VelbetorForm.GetPrompt("Backup", "Backup");
            SelectProductsLabel.Text = m_VelbetorForm.GetPrompt("ID_SELECT_PRODUCTS", "Select Product");
            OkButton.Text = m_VelbetorForm.GetPrompt("ID_OK", "Ok");
            BrpsCancelButton.Text = m_VelbetorForm.GetPrompt("ID_CANCEL", "Cancel");
            VelbetorPrompt = m_VelbetorForm.GetPrompt("ID_VELBETOR_SPACE", "Velbetor ");


            // Entry data and count come from the owner, so this constructor must run after the
            // owner has loaded its entries.
            m_RegEntries = m_VelbetorForm.GetRegEntries();
            m_nRegEntries = m_VelbetorForm.GetRegEntriesCount();

            // The array starts as just the sentinel, so with no entries only one unused checkbox
            // slot results.
            m_nTypesArraySize = 1;
            m_nTypesArray = new int[m_nTypesArraySize];
            m_nTypesArray[0] = -1;

            for (i = 0; i < m_nRegEntries; i++)
            {
                bFound = false;
                int VelbetorId = m_RegEntries[i].VelbetorId;
                // Every entry whose RegLocation contains "VelbetorCmm" is grouped under id 0,
                // whatever its own VelbetorId.
                if (m_RegEntries[i].RegLocation.Contains("VelbetorCmm"))
                {
                    VelbetorId = 0;
                }

                for (j = 0; j < m_nTypesArraySize; j++)
                {
                    if (m_nTypesArray[j] == VelbetorId)
                    {
                        bFound = true;
                        break;
                    }
                }

                // A new id overwrites the sentinel slot and the array is copied one element longer
                // with a fresh -1 at the end; ids 5, 5, 7 give [-1], then [5,-1], then [5,7,-1].
                if (!bFound)
                {
                    m_nTypesArray[m_nTypesArraySize - 1] = VelbetorId;
                    nTypes = new int[m_nTypesArraySize + 1];
                    for (int k = 0; k < m_nTypesArraySize; k++)
                    {
                        nTypes[k] = m_nTypesArray[k];
                    }
                    nTypes[m_nTypesArraySize] = -1;

                    m_nTypesArray = nTypes;
                    m_nTypesArraySize++;
                }
            }

            m_ProductCheckBoxes = new System.Windows.Forms.CheckBox[m_nTypesArraySize];

            m_ProductCheckBoxes[0] = ProductCheckBox1;

            // Index 0 sits in column 1 because the designer placed ProductCheckBox1 there; at
            // scale 1 the formula below gives x = 50 + 85*1 = 135 and y = 50, matching its
            // designer location.
            nRow = 0;
            nColumn = 1;

            for (i = 0; i < m_nTypesArraySize; i++)
            {
                // Each later index moves one column right and wraps after column 3, so indices 1,
                // 2, 3 land at columns 2, 3 and row 1 column 0. The counters advance for every
                // index, the sentinel included.
                if (i > 0)
                {
                    nColumn++;

                    if(nColumn == 4)
                    {
                        nRow++;
                        nColumn = 0;
                    }

                    m_ProductCheckBoxes[i] = new System.Windows.Forms.CheckBox();
                }

                if (m_nTypesArray[i] != -1)
                {
                    // Id 0 is the VelbetorCmm group built in the first loop, so it gets its own
                    // prompt instead of a numbered label.
                    if (m_nTypesArray[i] != 0)
                    {
                        // "D3" pads to three digits, so id 7 shows as "Velbetor 007".
                        m_ProductCheckBoxes[i].Text = VelbetorPrompt + m_nTypesArray[i].ToString("D3");
                    }
                    else
                    {
                        m_ProductCheckBoxes[i].Text = m_VelbetorForm.GetPrompt("ID_DEVACMM_TEXT", "VelbetorCmm");
                    }
                    if (i > 0)
                    {
                        Controls.Add(m_ProductCheckBoxes[i]);
                        m_ProductCheckBoxes[i].AutoSize = true;
                        // Offsets are scaled by the owner's master scale factor so the new
                        // checkboxes line up with controls drawn at the designer size.
                        m_ProductCheckBoxes[i].Location = new System.Drawing.Point((int)(50.0f*m_VelbetorForm.GetMasterScaleFactor().Width + (int)(85.0f * m_VelbetorForm.GetMasterScaleFactor().Width) * nColumn),
                                                                                    (int)(50.0f * m_VelbetorForm.GetMasterScaleFactor().Height) + (int)(32.0f * m_VelbetorForm.GetMasterScaleFactor().Height) * nRow);
                        m_ProductCheckBoxes[i].Size = new Size((int)(69.0f * m_VelbetorForm.GetMasterScaleFactor().Width), (int)(17.0f * m_VelbetorForm.GetMasterScaleFactor().Height));
                        m_ProductCheckBoxes[i].UseVisualStyleBackColor = true;
                        m_ProductCheckBoxes[i].TabIndex = i;
                    }
                    
                    m_ProductCheckBoxes[i].TabIndex = i;
                }
            }

            // Each extra row pushes the form height, the status label and both buttons down by one
            // scaled row height of 32.
            if (nRow > 0)
            {
                Height = Height + nRow * (int)(32.0f * m_VelbetorForm.GetMasterScaleFactor().Height);
                ChangeStatusLabel.Top = ChangeStatusLabel.Top + nRow * (int)(32.0f * m_VelbetorForm.GetMasterScaleFactor().Height);
                OkButton.Top = OkButton.Top + nRow * (int)(32.0f * m_VelbetorForm.GetMasterScaleFactor().Height);
                BrpsCancelButton.Top = BrpsCancelButton.Top + nRow * (int)(32.0f * m_VelbetorForm.GetMasterScaleFactor().Height);
            }

            // OK and Cancel follow every checkbox in tab order.
            OkButton.TabIndex = m_nTypesArraySize;
            BrpsCancelButton.TabIndex = m_nTypesArraySize+1;

            // Every product starts selected, so an untouched dialog backs up everything.
            for(i=0;i< m_nTypesArraySize;i++)
            {
                if (m_nTypesArray[i] != -1)
                {
                    m_ProductCheckBoxes[i].Checked = true;
                }
            }

            m_bOutstanding = false;

            // Only the Changed flags are checked here; the changes themselves are saved in the OK
            // handler.
            for (i = 0; i < m_nRegEntries; i++)
            {
                if (m_RegEntries[i].Changed)
                {
                    m_bOutstanding = true;
                }
            }

            if (m_bOutstanding)
            {
                ChangeStatusLabel.Text = m_VelbetorForm.GetPrompt("ID_BACKUP_CHANGES_OUTSTANDING", "You have Changes Outstanding These will be saved automatical if you continue with the Backup");
            }
            else
            {
                ChangeStatusLabel.Text = "";
            }
        }
 
        private void OnCancelButton(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// The result is set to OK up front and downgraded to Cancel below if the user abandons the
        /// file dialog or the backup fails.
        /// </summary>
        private void OnOkButton(object sender, System.EventArgs e)
        {
            int[] nCopyArray = new int[m_nTypesArraySize];

            DialogResult = System.Windows.Forms.DialogResult.OK;

            // Pending changes are written through the owner before anything is copied, so the
            // backup holds the current values.
            if (m_bOutstanding)
            {
                m_VelbetorForm.UpdateAllChanged();
            }

            // nCopyArray mirrors m_nTypesArray by index, holding the id when its box is checked
            // and -1 otherwise; for [5,7,-1] with only 7 ticked it becomes [-1,7,-1].
            for (int j = 0; j < m_nTypesArraySize; j++)
            {
                nCopyArray[j] = -1;
                if (m_nTypesArray[j] != -1)
                {
                    if(m_ProductCheckBoxes[j].Checked)
                    {
                        nCopyArray[j] = m_nTypesArray[j];
                    }
                }
            }

            int count = 0;
            for (int i = 0; i < m_nTypesArraySize; i++)
            {
                if (nCopyArray[i] != -1)
                {count++;}
            }

            // With nothing ticked the handler returns before the file dialog, and the result stays
            // OK.
            if(count == 0)
            {return;}

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // The save dialog opens in a Velbetor folder under the common application data path
            // and defaults to the xml filter.
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Velbetor\";
            saveFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // CreateBackupFile receives the full id array together with the selection, so it
                // can match each selected id to its group by position.
                if(!m_VelbetorForm.CreateBackupFile(m_nTypesArraySize, m_nTypesArray, nCopyArray, saveFileDialog1.FileName))
                {
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            // The owner's property view is refreshed whenever changes were saved above, whether or
            // not the backup itself went ahead.
            if (m_bOutstanding)
            {
                m_VelbetorForm.RefreshPropertySelect();
                m_bOutstanding = false;
            }


        }

    }
}
