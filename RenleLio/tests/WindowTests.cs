/*
 * xUnit tests that drive the RenleLio window through Harness. Each test opens a window seeded with
 * stored values, given as tuples such as (4, "VelbetorCmm", "MachineName", "Bench 7"), whose first
 * item the timer test calls the device. The tests then select rows, press keys and buttons or call
 * handlers by name, and check the shown text or the values Harness reads back from the store.
 * Several checks come after the using block, so they see the store as it is left once the window
 * is disposed.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RenleLio.Tests
{
    public class WindowTests
    {
        [Fact]
        public void StartShowsTabsAndStoredValues()
        {
            using (RenleLio window = Harness.Open((4, "VelbetorCmm", "MachineName", "Bench 7")))
            {
                Assert.Equal(new[] { "General", "Tools and joysticks", "Axis X", "Axis Y", "Axis Z" },
                    Harness.Tabs(window).TabPages.Cast<TabPage>().Select(page => page.Text));
                Assert.Equal("Bench 7", Harness.ValueOf(window, "Machine name"));
            }
        }

        [Fact]
        public void BrowseEnablesButtonsByRowAndLevelAndMovesBetweenAxisTabs()
        {
            using (RenleLio window = Harness.Open())
            {
                // At level zero, Machine name allows both edit and clear, while Drive letter
                // allows only edit.
                Harness.Select(window, "Machine name");
                Assert.True(Harness.Page(window).lEditButton.Enabled);
                Assert.True(Harness.Page(window).lClearButton.Enabled);

                Harness.Select(window, "Drive letter");
                Assert.True(Harness.Page(window).lEditButton.Enabled);
                Assert.False(Harness.Page(window).lClearButton.Enabled);

                // Service contact offers no edit, and its selection is not kept, so SelectedItems
                // ends up empty.
                Harness.Select(window, "Service contact");
                Assert.False(Harness.Page(window).lEditButton.Enabled);
                Assert.Empty(Harness.View(window).SelectedItems);

                // Index 2 is Axis X. The Right key moves to Axis Y at index 3, and the same row
                // stays selected on the new tab.
                Harness.Tabs(window).SelectedIndex = 2;
                int row = Harness.Select(window, "Channel");
                Harness.Call(window, "OnTabKeyDown", null, new KeyEventArgs(Keys.Right));
                Assert.Equal(3, Harness.Tabs(window).SelectedIndex);
                Assert.Equal(row, Harness.Page(window).m_CurrentSelectedProperty);
            }
        }

        [Fact]
        public void ClearEmptiesTheStoredValue()
        {
            using (RenleLio window = Harness.Open((4, "VelbetorCmm", "MachineName", "Bench 7")))
            {
                Harness.Select(window, "Machine name");
                // Clear deletes the stored entry, so Read returns null and the row shows "Not
                // Set*".
                Harness.Page(window).lClearButton.PerformClick();
                Assert.Null(Harness.Read(4, "VelbetorCmm", "MachineName"));
                Assert.Equal("Not Set*", Harness.ValueOf(window, "Machine name"));
            }
        }

        [Fact]
        public void CloseRollsBackEditsMadeSinceApply()
        {
            using (RenleLio window = Harness.Open((4, "VelbetorCmm", "MachineName", "Bench 7")))
            {
                // The edit is made but never applied, so disposing the window brings back "Bench
                // 7".
                Harness.EnterText<StringInputForm>(window, "Machine name", "Line 3");
                window.Close();
            }
            Assert.Equal("Bench 7", Harness.Read(4, "VelbetorCmm", "MachineName"));
        }

        [Fact]
        public void CloseAfterApplyKeepsEditsAndWritesAnAutoBackup()
        {
            // The start time is moved back one second, so a backup stamped in the same second
            // still passes the check.
            DateTime start = DateTime.Now.AddSeconds(-1);
            using (RenleLio window = Harness.Open((4, "VelbetorCmm", "MachineName", "Bench 7")))
            {
                Harness.EnterText<StringInputForm>(window, "Machine name", "Line 3");
                Harness.Get<Button>(window, "ApplyButton").PerformClick();
                Harness.Get<Button>(window, "CloseButton").PerformClick();
            }
            Assert.Equal("Line 3", Harness.Read(4, "VelbetorCmm", "MachineName"));
            // The newest AutoBackup*.xml must have been written during this test and hold the
            // applied value.
            FileInfo backup = new DirectoryInfo(Harness.DataFolder).GetFiles("AutoBackup*.xml").OrderBy(file => file.LastWriteTime).Last();
            Assert.True(backup.LastWriteTime >= start);
            Assert.Contains("<Value>Line 3</Value>", File.ReadAllText(backup.FullName));
        }

        [Fact]
        public void BackupFileIsRestored()
        {
            string file = Path.Combine(Path.GetTempPath(), "renlelio-backup.xml");
            // AxesMask 3 is the value the restored window's tab count is later checked against.
            using (RenleLio window = Harness.Open((4, "", "AxesMask", "3"), (4, "VelbetorCmm", "MachineName", "Bench 7"), (2, "Motion", "Approach", "0.0025")))
            {
                File.Delete(file);
                // Each WithDialog pairs a handler for a dialog with the action that makes it
                // appear. Here the inner save dialog is opened by the product select's OK button.
                Harness.WithDialog<BackupRestoreProductSelect>(select =>
                {
                    foreach (CheckBox product in select.Controls.OfType<CheckBox>())
                    {
                        product.Checked = true;
                    }
                    Harness.WithDialog<Form>(save =>
                    {
                        // The file name box is found as the combo box whose text is empty.
                        save.Controls.OfType<ComboBox>().First(name => name.Text == "").Text = file;
                        save.Controls.OfType<Button>().First(button => button.Text == "Save").PerformClick();
                    }, () => Harness.Find<Button>(select, "OkButton").PerformClick());
                }, () => Harness.Page(window).lBackupButton.PerformClick());
                Assert.Contains("<Value>Bench 7</Value>", File.ReadAllText(file));
                // All three values are overwritten, so each one has to come back from the file.
                Harness.Write(4, "", "AxesMask", "7");
                Harness.Write(4, "VelbetorCmm", "MachineName", "Other");
                Harness.Write(2, "Motion", "Approach", "0.5");

                // Restore needs level 2, which no shipped code grants: the handler is run behind
                // the disabled button.
                Harness.WithDialog<Form>(open =>
                {
                    open.Controls.OfType<ComboBox>().First(name => name.Text == "").Text = file;
                    open.Controls.OfType<Button>().First(button => button.Text == "Open").PerformClick();
                }, () => Harness.Call(window, "OnrestoreClicked", null, EventArgs.Empty));
                // Four tabs follow the restored AxesMask of 3, not the 7 written just before.
                Assert.Equal(4, Harness.Tabs(window).TabCount);
            }
            // After disposal, every value still matches the backup, including the one on device 2.
            Assert.Equal("3", Harness.Read(4, "", "AxesMask"));
            Assert.Equal("Bench 7", Harness.Read(4, "VelbetorCmm", "MachineName"));
            Assert.Equal("0.0025", Harness.Read(2, "Motion", "Approach"));
        }

        [Fact]
        public void WrongAccessCodeLeavesLevelZero()
        {
            using (RenleLio window = Harness.Open())
            {
                Harness.WithDialog<CodeLevelForm>(dialog =>
                {
                    // The code 1234 is rejected, so the level, its label and the disabled restore
                    // button stay unchanged.
                    Harness.Find<MaskedTextBox>(dialog, "EnterCodeMaskedTextBox").Text = "1234";
                    Harness.Find<Button>(dialog, "OkButton").PerformClick();
                }, () => Harness.Page(window).lCodeButton.PerformClick());
                Assert.Equal(0, window.m_nSecurityLevel);
                Assert.Equal("Code Level0", Harness.Page(window).lCodeLabel.Text);
                Assert.False(Harness.Page(window).lRestoreButton.Enabled);
            }
        }

        /// <summary>
        /// An update of the row's device refreshes it; the same value of another device does not.
        /// </summary>
        [Theory]
        [InlineData(4u, "Bench 8")]
        [InlineData(2u, "Bench 7")]
        public void TimerShowsValuesTheServiceReportsAsChanged(uint device, string shown)
        {
            // For device 4 the changed value is shown ("Bench 8"). For device 2 the row keeps
            // "Bench 7", because the row belongs to device 4.
            using (RenleLio window = Harness.Open((4, "VelbetorCmm", "MachineName", "Bench 7")))
            {
                Harness.Write(device, "VelbetorCmm", "MachineName", "Bench 8");
                // OpenExisting throws WaitHandleCannotBeOpenedException unless the event already
                // exists, so the window must have created "RenleLioUpdates".
                EventWaitHandle.OpenExisting("RenleLioUpdates").Set();
                // The timer handler is called directly, so the test does not wait for a real tick.
                Harness.Call(window, "OnMainFormTimer", null, EventArgs.Empty);
                Assert.Equal(shown, Harness.ValueOf(window, "Machine name"));
            }
        }
    }
}
