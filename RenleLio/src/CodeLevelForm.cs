/*
 * Shows a dialog that takes a four-digit code and turns it into a numeric level, which the caller
 * reads back through GetLevel. The constructor copies the parent's current level, and FormLoad
 * localizes the text and colours the level label. OnOk passes the entry to MatchKeyEntry, which
 * fetches a comma-separated key list through the native ReadRegistry or falls back to a built-in
 * list. CheckString then returns the 1-based position of the matching key as the level, with 0
 * meaning no match. OK closes with DialogResult.OK even when the code fails, while Cancel or
 * Escape close with Cancel and leave the level as it was.
 */
namespace RenleLio
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    public class CodeLevelForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label EnterCodeLabel;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CodeCancelButton;
        private System.Windows.Forms.Label CodeLevelLabel;
        private System.Windows.Forms.Label CodeValidationLabel;
        private MaskedTextBox EnterCodeMaskedTextBox;
        /// <summary>
        /// Level shown in CodeLevelLabel and returned by GetLevel. It starts as the parent's level
        /// and is overwritten on every OK, with 0 meaning no valid code.
        /// </summary>
        private int m_nLevel;
        /// <summary>
        /// Parent form that supplies the starting level and every localized string through
        /// GetPrompt, each call passing a key and an English fallback.
        /// </summary>
        private RenleLio m_pParent;


        /// <summary>
        /// Native lookup used only by MatchKeyEntry. The data length is passed by ref so the native
        /// side can report a length back, which MatchKeyEntry then checks before reading the
        /// buffer.
        /// </summary>
        [DllImport("devaservicefuncs.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "ReadRegistry")]
        private static extern UInt32 ReadRegistry(
                                   UInt32 dwVelbetorId,
                                   string pSubKeyName,
                                   string pValueName,
                                   IntPtr pData,
                                   ref UInt32 pdwDataLen,
                                   UInt32 dwDataType);

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeLevelForm));
            this.EnterCodeLabel = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.CodeCancelButton = new System.Windows.Forms.Button();
            this.CodeLevelLabel = new System.Windows.Forms.Label();
            this.CodeValidationLabel = new System.Windows.Forms.Label();
            this.EnterCodeMaskedTextBox = new System.Windows.Forms.MaskedTextBox();
            this.SuspendLayout();
            // 
            // EnterCodeLabel
            // 
            this.EnterCodeLabel.AutoSize = true;
            this.EnterCodeLabel.Location = new System.Drawing.Point(24, 33);
            this.EnterCodeLabel.Name = "EnterCodeLabel";
            this.EnterCodeLabel.Size = new System.Drawing.Size(60, 13);
            this.EnterCodeLabel.TabIndex = 0;
            this.EnterCodeLabel.Text = "Enter Code";
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(84, 95);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OnOk);
            // 
            // CodeCancelButton
            // 
            this.CodeCancelButton.CausesValidation = false;
            this.CodeCancelButton.Location = new System.Drawing.Point(174, 95);
            this.CodeCancelButton.Name = "CodeCancelButton";
            this.CodeCancelButton.Size = new System.Drawing.Size(75, 23);
            this.CodeCancelButton.TabIndex = 2;
            this.CodeCancelButton.Text = "Cancel";
            this.CodeCancelButton.UseVisualStyleBackColor = true;
            this.CodeCancelButton.Click += new System.EventHandler(this.OnCancel);
            // 
            // CodeLevelLabel
            // 
            this.CodeLevelLabel.AutoSize = true;
            this.CodeLevelLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CodeLevelLabel.ForeColor = System.Drawing.Color.White;
            this.CodeLevelLabel.Location = new System.Drawing.Point(174, 33);
            this.CodeLevelLabel.Name = "CodeLevelLabel";
            this.CodeLevelLabel.Size = new System.Drawing.Size(72, 15);
            this.CodeLevelLabel.TabIndex = 5;
            this.CodeLevelLabel.Text = "Code Level 0";
            // 
            // CodeValidationLabel
            // 
            this.CodeValidationLabel.AutoSize = true;
            this.CodeValidationLabel.Location = new System.Drawing.Point(51, 73);
            this.CodeValidationLabel.Name = "CodeValidationLabel";
            this.CodeValidationLabel.Size = new System.Drawing.Size(0, 13);
            this.CodeValidationLabel.TabIndex = 6;
            // 
            // EnterCodeMaskedTextBox
            // 
            this.EnterCodeMaskedTextBox.Location = new System.Drawing.Point(99, 30);
            this.EnterCodeMaskedTextBox.Mask = "0000";
            this.EnterCodeMaskedTextBox.Name = "EnterCodeMaskedTextBox";
            this.EnterCodeMaskedTextBox.Size = new System.Drawing.Size(33, 20);
            this.EnterCodeMaskedTextBox.TabIndex = 0;
            // 
            // CodeLevelForm
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(278, 147);
            this.Controls.Add(this.EnterCodeMaskedTextBox);
            this.Controls.Add(this.CodeValidationLabel);
            this.Controls.Add(this.CodeLevelLabel);
            this.Controls.Add(this.CodeCancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.EnterCodeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "CodeLevelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enter Code Level";
            this.Load += new System.EventHandler(this.FormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// InitializeComponent must run first because it creates the controls the other handlers
        /// touch. The icon is then replaced with the one from project resources.
        /// </summary>
        public CodeLevelForm(RenleLio Parent)
        {
            InitializeComponent();
            Icon = Properties.Resources.RenleLioIcon;
            m_pParent = Parent;
            m_nLevel = Parent.m_nSecurityLevel;

        }

        /// <summary>
        /// Meaningful after ShowDialog returns. It holds the result of the last OK, or the parent's
        /// level if the user cancelled.
        /// </summary>
        public int GetLevel()
        {
            return m_nLevel;
        }

        /// <summary>
        /// Runs the same check and label update as OnOk but leaves the dialog open.
        /// </summary>
        private void OnValidate(object sender, System.EventArgs e)
        {
            string pCodeStr = EnterCodeMaskedTextBox.Text;

            if (pCodeStr == null || pCodeStr == "")
            {
                CodeValidationLabel.Text = m_pParent.GetPrompt("ID_INVALID_CODE_VALUE", "Invalid Code");
                m_nLevel = 0;
            }
            else
            {
                // The level is the 1-based position of the matching key, so a non-zero value is a
                // valid code.
                m_nLevel = MatchKeyEntry(pCodeStr);

                if (m_nLevel > 0)
                    CodeValidationLabel.Text = m_pParent.GetPrompt("ID_CODE_VALIDATED_VALUE", "Code Validated");
                else
                {
                    CodeValidationLabel.Text = m_pParent.GetPrompt("ID_INVALID_CODE_VALUE", "Invalid Code");
                    m_nLevel = 0;
                }
            }


            // Label text is the localized prefix followed directly by the number, for example
            // "Code Level2" when the prompt has no trailing space.
            CodeLevelLabel.Text = m_pParent.GetPrompt("ID_CODE_LEVEL_VALUE", "Code Level") +
                                      m_nLevel.ToString(System.Globalization.CultureInfo.CurrentCulture);
            if (m_nLevel == 0)
            {
                CodeLevelLabel.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
                CodeLevelLabel.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                CodeLevelLabel.BackColor = System.Drawing.Color.FromArgb(0, 255, 0);
                CodeLevelLabel.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Validates the entry, updates both labels, then always closes with DialogResult.OK.
        /// Callers must check GetLevel rather than the dialog result to know whether the code
        /// matched.
        /// </summary>
        private void OnOk(object sender, System.EventArgs e)
        {
            // match the key codes with the code entry
            // if a match is made, set the proper type

            string pCodeStr = EnterCodeMaskedTextBox.Text;

            if (pCodeStr == null || pCodeStr == "")
            {
                CodeValidationLabel.Text = m_pParent.GetPrompt("ID_INVALID_CODE_VALUE", "Invalid Code");
                m_nLevel = 0;
            }
            else
            {
                m_nLevel = MatchKeyEntry(pCodeStr);

                if (m_nLevel > 0)
                    CodeValidationLabel.Text = m_pParent.GetPrompt("ID_CODE_VALIDATED_VALUE", "Code Validated");
                else
                {
                    CodeValidationLabel.Text = m_pParent.GetPrompt("ID_INVALID_CODE_VALUE", "Invalid Code");
                    m_nLevel = 0;
                }
            }


            CodeLevelLabel.Text = m_pParent.GetPrompt("ID_CODE_LEVEL_VALUE", "Code Level") +
                                      m_nLevel.ToString(System.Globalization.CultureInfo.CurrentCulture);
            if (m_nLevel == 0)
            {
                CodeLevelLabel.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
                CodeLevelLabel.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                CodeLevelLabel.BackColor = System.Drawing.Color.FromArgb(0, 255, 0);
                CodeLevelLabel.ForeColor = System.Drawing.Color.Black;
            }

            // Closes with OK even when the level is 0, because failure is reported only through
            // m_nLevel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancel(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Replaces the designer's English text with localized prompts and colours the label from
        /// the level copied in the constructor: red with white text for 0, green with black text
        /// otherwise.
        /// </summary>
        private void FormLoad(object sender, System.EventArgs e)
        {
            OkButton.Text = m_pParent.GetPrompt("ID_OK", "Ok");
            CodeCancelButton.Text = m_pParent.GetPrompt("ID_CANCEL", "Cancel");
            EnterCodeLabel.Text = m_pParent.GetPrompt("ID_ENTER_CODE_VALUE", "Enter Code");
            CodeLevelLabel.Text = m_pParent.GetPrompt("ID_CODE_LEVEL_VALUE", "Code Level") +
                                      m_nLevel.ToString(System.Globalization.CultureInfo.CurrentCulture); ;
            if (m_nLevel == 0)
            {
                CodeLevelLabel.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
                CodeLevelLabel.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                CodeLevelLabel.BackColor = System.Drawing.Color.FromArgb(0, 255, 0);
                CodeLevelLabel.ForeColor = System.Drawing.Color.Black;
            }
            // setup the key presses
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);

        }

        private void Form_KeyDown(Object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            // Leaves the key unhandled so the focused control still receives it.
            e.Handled = false;
        }

        /// <summary>
        /// Returns the level for the entered code, or 0. A result of 1 from ReadRegistry means the
        /// key list came from that lookup, and any other result falls back to a fixed list compared
        /// without transformation.
        /// </summary>
        private int MatchKeyEntry(string KeyStr)
        {

            UInt32 max_bufsize = 512;

            // Unmanaged buffer for the native call. It is freed before returning on the paths that
            // reach the end of the method.
            IntPtr UnmanagedMem = System.Runtime.InteropServices.Marshal.AllocHGlobal(1024);

            UInt32 devaid = 4;
            UInt32 datatype = 1;

            int retval = 1;


                if (ReadRegistry(devaid, "VelbetorCmm", "KeyCodes", UnmanagedMem, ref max_bufsize, datatype) == 1)
                {
                    // Fewer than 2 bytes cannot hold one UTF-16 character, so an entry that exists
                    // but is empty yields level 0.
                    if (max_bufsize >= 2)
                        retval = CheckString(KeyStr, System.Runtime.InteropServices.Marshal.PtrToStringUni(UnmanagedMem), true);
                    else
                        retval = 0;  // it means that an entry was there, but no actual key was found
                }
                else  // if there was no registry at all
                {
                    // Fallback list compared as plain numbers. A code matching its second entry
                    // gives level 2.
                    retval = CheckString(KeyStr, "0981,0454", false);
                }

            System.Runtime.InteropServices.Marshal.FreeHGlobal(UnmanagedMem); 

            return retval;
        }

        /// <summary>
        /// Splits RegKey on commas and returns the 1-based index of the first key equal to Match,
        /// or 0. Both sides are compared as integers, so "0042" matches "42".
        /// </summary>
        private int CheckString(string Match, string RegKey, bool bObfuscated)
        {
            if (bObfuscated == false)
            {
                string[] Keys;
                int idx = -1;
                int start = 0;
                int count = 0;
                int i;
                // First pass only counts keys to size the arrays. For example, "12,34" has one
                // comma, leaving start at 3, and since 3 is not the length 5 the tail adds a
                // second key.
                while ((idx = RegKey.IndexOf(',', start)) != -1)
                {
                    start = idx + 1;
                    count++;
                }
                // A trailing comma leaves start equal to the length, so no empty key is counted
                // after it.
                if (start != RegKey.Length)
                    count++;

                if (count > 0)
                {
                    Keys = new string[count];

                    idx = -1;
                    start = 0;
                    count = 0;
                    while ((idx = RegKey.IndexOf(',', start)) != -1)
                    {
                        Keys[count] = RegKey.Substring(start, idx - start);
                        start = idx + 1;
                        count++;
                    }
                    if (start != RegKey.Length)
                    {
                        Keys[count] = RegKey.Substring(start, RegKey.Length - start);
                        count++;
                    }

                    for (i = 0; i < count; i++)
                    {
                        // Both strings are parsed on every loop pass, so a non-numeric key or
                        // entry throws here.
                        if (int.Parse(Keys[i]) == int.Parse(Match))
                            return i + 1;
                    }

                }
                else
                {
                    return 0;
                }
            }
            else  // obfuscated
            {
                string[] Keys;
                int idx = -1;
                int start = 0;
                int count = 0;
                int i;
                while ((idx = RegKey.IndexOf(',', start)) != -1)
                {
                    start = idx + 1;
                    count++;
                }
                if (start != RegKey.Length)
                    count++;

                if (count > 0)
                {
                    Keys = new string[count];
                    int[] RestoredKeys = new int[count];

                    idx = -1;
                    start = 0;
                    count = 0;
                    while ((idx = RegKey.IndexOf(',', start)) != -1)
                    {
                        Keys[count] = RegKey.Substring(start, idx - start);
                        RestoredKeys[count] = (int)Math.Sqrt((double)(int.Parse(Keys[count]) - 7));
                        start = idx + 1;
                        count++;
                    }
                    if (start != RegKey.Length)
                    {
                        Keys[count] = RegKey.Substring(start, RegKey.Length - start);
                        RestoredKeys[count] = (int)Math.Sqrt((double)(int.Parse(Keys[count]) - 7));
                        count++;
                    }

                    // Parsed once here, unlike the plain branch, which parses Match inside its
                    // loop.
                    int MatchInt = int.Parse(Match);

                    for (i = 0; i < count; i++)
                    {
                        if (RestoredKeys[i] == MatchInt)
                            return i + 1;
                    }

                }
                else
                {
                    return 0;
                }

            }
            // Reached when the list had keys but none matched.
            return 0;
        }
    }
}
