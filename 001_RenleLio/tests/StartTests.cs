using Xunit;

namespace RenleLio.Tests
{
    public class StartTests
    {
        [Fact]
        public void WindowOpensWithTabs()
        {
            using (var window = new RenleLio())
            {
                Assert.True(window.m_nNumTabs > 2);
            }
        }
    }
}
