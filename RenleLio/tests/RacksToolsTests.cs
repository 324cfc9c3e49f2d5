/*
 * The Racks and Tools rows on tab 1 each open a PropertiesControlForm hosting a RacksForm or a
 * ToolsForm, and the tests drive those forms through named controls. Racks saved by RacksForm
 * under VelbetorCmm\\Racks are counted by a ToolsForm opened later in the same window.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RenleLio.Tests
{
    public class RacksToolsTests
    {
        /// <summary>
        /// AddButton starts a new rack entry, FormOkButton confirms it, and OkButton saves the
        /// list. Choosing type index 1, AJN Rack, stores 4 as the second field of Racks_0, so the
        /// stored string begins with Rack1,4,.
        /// </summary>
        [Fact]
        public void RackSavedInRacksFormIsSeenByToolsForm()
        {
            using (RenleLio window = Harness.Open())
            {
                Harness.Tabs(window).SelectedIndex = 1;
                Harness.Edit<PropertiesControlForm>(window, "Racks", host =>
                {
                    RacksForm racks = Harness.Find<RacksForm>(host, "RacksForm");
                    Assert.Equal(new object[] { "TP20 Rack", "AJN Rack" }, Harness.Find<ComboBox>(racks, "RackTypeComboBox").Items.Cast<object>());
                    Harness.Find<Button>(racks, "AddButton").PerformClick();
                    Harness.Find<TextBox>(racks, "NameTextBox").Text = "Rack1";
                    Harness.Find<ComboBox>(racks, "RackTypeComboBox").SelectedIndex = 1;
                    Harness.Find<Button>(racks, "FormOkButton").PerformClick();
                    Harness.Find<Button>(racks, "OkButton").PerformClick();
                });
                Assert.StartsWith("Rack1,4,", Harness.Read(4, "VelbetorCmm\\Racks", "Racks_0"));

                Harness.Edit<PropertiesControlForm>(window, "Tools", host =>
                {
                    ToolsForm tools = Harness.Find<ToolsForm>(host, "ToolsForm");
                    // An m_nRackKeys of 1 shows that ToolsForm found exactly the one rack just
                    // saved.
                    Assert.Equal(1, Harness.Get<int>(tools, "m_nRackKeys"));
                    host.Close();
                });
            }
        }

        /// <summary>
        /// The test removes Rack1, renames Rack2 to Rack1, then removes Rack1 again. No Rack1 may
        /// be left in the list, so the second remove must act on the entry that now carries the
        /// reused name.
        /// </summary>
        [Fact]
        public void RackRenamedToARemovedNameIsTheOneRemoved()
        {
            using (RenleLio window = Harness.Open())
            {
                Harness.Tabs(window).SelectedIndex = 1;
                Harness.Edit<PropertiesControlForm>(window, "Racks", host =>
                {
                    RacksForm racks = Harness.Find<RacksForm>(host, "RacksForm");
                    ListBox list = Harness.Find<ListBox>(racks, "RacksListBox");
                    foreach (string name in new[] { "Rack1", "Rack2" })
                    {
                        Harness.Find<Button>(racks, "AddButton").PerformClick();
                        Harness.Find<TextBox>(racks, "NameTextBox").Text = name;
                        Harness.Find<Button>(racks, "FormOkButton").PerformClick();
                    }
                    list.SelectedItem = "Rack1";
                    Harness.Find<Button>(racks, "RemoveButton").PerformClick();
                    list.SelectedItem = "Rack2";
                    Harness.Find<Button>(racks, "EditButton").PerformClick();
                    Harness.Find<TextBox>(racks, "NameTextBox").Text = "Rack1";
                    Harness.Find<Button>(racks, "FormOkButton").PerformClick();
                    list.SelectedItem = "Rack1";
                    Harness.Find<Button>(racks, "RemoveButton").PerformClick();
                    Assert.DoesNotContain("Rack1", list.Items.Cast<object>());
                    host.Close();
                });
            }
        }
    }
}
