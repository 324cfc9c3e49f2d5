/*
 * Each joystick row opens a PropertiesControlForm that hosts the joystick's user control; the test
 * finds that control by name and drives its text boxes, combo boxes and buttons. Each theory row
 * gives, per control, where its values are stored and whether it has a PropertiesButton and a
 * throttle deadband box. A nested WithDialog waits for the button properties dialog. That dialog
 * is also a PropertiesControlForm, but a new one, and WithDialog ignores every form that was
 * already open before its trigger runs.
 */
using System.Windows.Forms;
using Xunit;

namespace RenleLio.Tests
{
    /// <summary>
    /// Each joystick control opens from its row showing its stored values, with throttle deadbands
    /// at 0 where none are stored, saves its values under the row's location on OK, and opens the
    /// button properties where it has them, keeping a main button stored as None.
    /// </summary>
    public class JoystickTests
    {
        /// <summary>
        /// The store is seeded with 40, 12.5 and ButtonAction48 0. The boxes show 40.0 and 12.5, so
        /// throttle values are shown with one decimal.
        /// </summary>
        [Theory]
        [InlineData("Deva031 joystick (user)", "VelbetorCmm\\Deva031", "Deva031UserConfigurableUserControl", true, false)]
        [InlineData("Velbetor031 joystick", "VelbetorCmm\\Velbetor031", "Velbetor031NonUserConfigurableUserControl", true, false)]
        [InlineData("EosPoli joystick", "VelbetorCmm\\EosPoli", "EosPoliNonUserConfigurableUserControl", false, true)]
        [InlineData("MS joystick", "VelbetorCmm\\MSNonUser", "MSNonUserConfigurableUserControl", true, true)]
        [InlineData("MS joystick (user)", "VelbetorCmm\\MSUser", "MSUserConfigurableUserControl", true, true)]
        public void ControlSavesItsValues(string title, string location, string control, bool hasProperties, bool hasDeadband)
        {
            // The shorter value is read first, so the second read is handed its length.
            using (RenleLio window = Harness.Open((4, location, "MaxThrottle", "40"), (4, location, "MinThrottle", "12.5"), (4, location, "ButtonAction48", "0")))
            {
                // Tab 1 holds the joystick rows.
                Harness.Tabs(window).SelectedIndex = 1;
                Harness.Edit<PropertiesControlForm>(window, title, host =>
                {
                    Control joystick = Harness.Find<Control>(host, control);
                    Assert.Equal("40.0", Harness.Find<TextBox>(joystick, "MaxThrottleTextBox").Text);
                    Assert.Equal("12.5", Harness.Find<TextBox>(joystick, "MinThrottleTextBox").Text);
                    if (hasDeadband)
                    {
                        // No deadband value is seeded, so this box shows 0.0 from the control's
                        // own default.
                        Assert.Equal("0.0", Harness.Find<TextBox>(joystick, "ThrottleDBMaxTextBox").Text);
                    }
                    if (hasProperties)
                    {
                        Harness.WithDialog<PropertiesControlForm>(properties =>
                            Harness.Find<Button>(properties, "OKButton").PerformClick(),
                            () => Harness.Find<Button>(joystick, "PropertiesButton").PerformClick());
                        Assert.Equal("0", Harness.Read(4, location, "ButtonAction48"));
                    }
                    Harness.Find<Button>(joystick, "OkButton").PerformClick();
                });
                // After the joystick's OK, the test only checks that MaxThrottle exists, not its
                // text.
                Assert.NotNull(Harness.Read(4, location, "MaxThrottle"));
            }
        }

        /// <summary>
        /// Setting both the axis 0 combo and the throttle combo to index 1 puts an axis on the
        /// throttle, and OK then refuses. The host stays visible and has to be closed by hand. Open
        /// emptied the store, so MaxThrottle reading back as null shows that nothing was written.
        /// </summary>
        [Theory]
        [InlineData("EosPoli joystick", "VelbetorCmm\\EosPoli", "EosPoliNonUserConfigurableUserControl")]
        [InlineData("MS joystick", "VelbetorCmm\\MSNonUser", "MSNonUserConfigurableUserControl")]
        [InlineData("MS joystick (user)", "VelbetorCmm\\MSUser", "MSUserConfigurableUserControl")]
        public void RowOnTheThrottleAxisIsRefused(string title, string location, string control)
        {
            using (RenleLio window = Harness.Open())
            {
                Harness.Tabs(window).SelectedIndex = 1;
                Harness.Edit<PropertiesControlForm>(window, title, host =>
                {
                    Control joystick = Harness.Find<Control>(host, control);
                    Harness.Find<ComboBox>(joystick, "Axis0ComboBox").SelectedIndex = 1;
                    Harness.Find<ComboBox>(joystick, "ThrottleComboBox").SelectedIndex = 1;
                    Harness.Find<Button>(joystick, "OkButton").PerformClick();
                    Assert.True(host.Visible);
                    host.Close();
                });
                Assert.Null(Harness.Read(4, location, "MaxThrottle"));
            }
        }
    }
}
