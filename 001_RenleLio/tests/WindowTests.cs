using System.Linq;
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
                    new[] { 0, 1, 2, 3, 4 }.Select(i => Harness.Tabs(window).TabPages[i].Text));
                Assert.Equal("Bench 7", Harness.ValueOf(window, "Machine name"));
            }
        }
    }
}
