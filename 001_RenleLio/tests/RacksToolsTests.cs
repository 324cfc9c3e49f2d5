using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RenleLio.Tests
{
    public class RacksToolsTests
    {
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
                    Assert.Equal(1, Harness.Get<int>(tools, "m_nRackKeys"));
                    host.Close();
                });
            }
        }
    }
}
