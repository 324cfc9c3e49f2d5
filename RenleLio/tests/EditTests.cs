/*
 * Drives the main window through the Harness: each test opens it on an emptied settings store,
 * selects a row by its title, edits it in the dialog that row opens, and then checks the stored
 * string with Harness.Read or the listed value with Harness.ValueOf. Harness.Reopen builds a new
 * window on the store as it stands, so a value checked after it has been read back from storage
 * and not taken from the old list. Tests that need a row on another tab set the tab control's
 * SelectedIndex first.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RenleLio.Tests
{
    /// <summary>
    /// Edit opens the editor the row's key type calls for, and the changed value is saved through
    /// the settings service at once.
    /// </summary>
    public class EditTests
    {
        /// <summary>
        /// The row shows 250 with a trailing asterisk right after the edit, and plain 250 once a
        /// new window reads it back. The asterisk therefore belongs to this window's list and is
        /// not part of the stored value.
        /// </summary>
        [Fact]
        public void IntegerIsEditedAndStoredAsDword()
        {
            using (RenleLio window = Harness.Open())
            {
                Harness.EnterText<NumericEditForms>(window, "Probe settle time", "250");
                Assert.Equal("250*", Harness.ValueOf(window, "Probe settle time"));
            }
            using (RenleLio window = Harness.Reopen())
            {
                Assert.Equal("250", Harness.ValueOf(window, "Probe settle time"));
            }
        }

        /// <summary>
        /// 2.5 typed into the editor is stored under id 2 as 0.0025, which is 2.5 divided by 1000.
        /// ToString uses the current culture's decimal separator.
        /// </summary>
        [Fact]
        public void FloatIsStoredDividedByItsMultiplier()
        {
            using (RenleLio window = Harness.Open())
            {
                Harness.EnterText<NumericEditForms>(window, "Approach distance", (2.5).ToString());
                Assert.Equal("0.0025", Harness.Read(2, "Motion", "Approach"));
            }
        }

        /// <summary>
        /// 1.5 is written by one window and read by a new one through FindMatchingAxisString. Its
        /// ValueInReg must come back as exactly 1.5 after the round trip through the fixed-point
        /// form.
        /// </summary>
        [Fact]
        public void FixedPointFloatReadsBackThroughItsFractionBits()
        {
            using (RenleLio window = Harness.Open())
            {
                Harness.EnterText<NumericEditForms>(window, "Servo gain", (1.5).ToString());
            }
            using (RenleLio window = Harness.Reopen())
            {
                Assert.Equal("1.5", Harness.Entry(window, "ServoGain").ValueInReg);
            }
        }

        /// <summary>
        /// The single letter and the hex text both go through TextInputForm and are stored exactly
        /// as typed, with the 0x prefix kept.
        /// </summary>
        [Fact]
        public void LetterAndHexAreEditedInTextInputForm()
        {
            using (RenleLio window = Harness.Open())
            {
                Harness.EnterText<TextInputForm>(window, "Drive letter", "Q");
                Harness.EnterText<TextInputForm>(window, "Controller address", "0x1F");
                Assert.Equal("Q", Harness.Read(4, "VelbetorCmm", "DriveLetter"));
                Assert.Equal("0x1F", Harness.Read(4, "VelbetorCmm", "Address"));
            }
        }

        /// <summary>
        /// The stored string and the listed value agree, except for the asterisk the list adds.
        /// </summary>
        [Fact]
        public void FreeTextIsEditedInStringInputForm()
        {
            using (RenleLio window = Harness.Open())
            {
                Harness.EnterText<StringInputForm>(window, "Machine name", "Line 3");
                Assert.Equal("Line 3", Harness.Read(4, "VelbetorCmm", "MachineName"));
                Assert.Equal("Line 3*", Harness.ValueOf(window, "Machine name"));
            }
        }

        /// <summary>
        /// Index 1 in both combo boxes and 12 in the index box are stored as one comma-joined
        /// string in the order type, index, level, giving 1,12,1.
        /// </summary>
        [Fact]
        public void InputActionIsEditedInInputActionForm()
        {
            using (RenleLio window = Harness.Open())
            {
                Harness.Edit<InputActionForm>(window, "Start input", dialog =>
                {
                    Harness.Find<ComboBox>(dialog, "InputTypeComboBox").SelectedIndex = 1;
                    Harness.Find<TextBox>(dialog, "InputIndexTextBox").Text = "12";
                    Harness.Find<ComboBox>(dialog, "InputLevelComboBox").SelectedIndex = 1;
                    Harness.Find<Button>(dialog, "InputActionOkButton").PerformClick();
                });
                Assert.Equal("1,12,1", Harness.Read(4, "VelbetorCmm\\Inputs", "StartInput"));
            }
        }

        /// <summary>
        /// The store is seeded with ProbeType 0, so the Scan speed row starts hidden. The test
        /// clicks Edit directly, without waiting for a dialog, and the value steps to 1, listed as
        /// Scanning. Scan speed then appears as Not Set, because nothing is stored for it.
        /// </summary>
        [Fact]
        public void OptionListMovesToItsNextOptionAndShowsDependentRows()
        {
            using (RenleLio window = Harness.Open((4, "VelbetorCmm\\Probe", "ProbeType", "0")))
            {
                Assert.DoesNotContain(Harness.View(window).Items.Cast<ListViewItem>(), item => item.Text.StartsWith("Scan speed"));
                Harness.Select(window, "Probe type");
                Harness.Page(window).lEditButton.PerformClick();
                Assert.Equal("1", Harness.Read(4, "VelbetorCmm\\Probe", "ProbeType"));
                Assert.Equal("Scanning*", Harness.ValueOf(window, "Probe type"));
                Assert.Equal("Not Set", Harness.ValueOf(window, "Scan speed"));
            }
        }

        /// <summary>
        /// Tab 3 holds the axis row. After the name box refuses 1, b is accepted and saved
        /// lowercase under Axis1\\. The tab title shows the name uppercased as Axis B, and tab 3
        /// stays selected after the save.
        /// </summary>
        [Fact]
        public void AxisIsDefinedInCreateAxisForm()
        {
            using (RenleLio window = Harness.Open())
            {
                Harness.Tabs(window).SelectedIndex = 3;
                Harness.Edit<CreateAxisForm>(window, "Axis definition", dialog =>
                {
                    // A name that is not a letter keeps the focus in its box.
                    TextBox name = Harness.Find<TextBox>(dialog, "NameTextBox");
                    name.Focus();
                    name.Text = "1";
                    Harness.Find<Button>(dialog, "OkButton").Focus();
                    Assert.True(name.Focused);
                    name.Text = "b";
                    Harness.Find<TextBox>(dialog, "ChannelTextBox").Text = "5";
                    Harness.Find<Button>(dialog, "OkButton").PerformClick();
                });
                Assert.Equal("b", Harness.Read(4, "Axis1\\", "NAME"));
                Assert.Equal("5", Harness.Read(4, "Axis1\\", "CHANNEL"));
                Assert.Equal("Axis B", Harness.Tabs(window).TabPages[3].Text);
                Assert.Equal(3, Harness.Tabs(window).SelectedIndex);
            }
        }

        /// <summary>
        /// Entering 9 stores AxesMask under the empty root subkey. It also rebuilds the tabs: the
        /// count becomes 4, and tab 3 is titled Axis S.
        /// </summary>
        [Fact]
        public void NewAxisMaskRebuildsThePerAxisTabs()
        {
            using (RenleLio window = Harness.Open())
            {
                Harness.EnterText<NumericEditForms>(window, "Enabled axes", "9");
                Assert.Equal(4, Harness.Tabs(window).TabCount);
                Assert.Equal("Axis S", Harness.Tabs(window).TabPages[3].Text);
                Assert.Equal("9", Harness.Read(4, "", "AxesMask"));
            }
        }
    }
}
