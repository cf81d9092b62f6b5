using Xunit;

namespace Abgleich.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void RuntimeAssemblyLoads()
        {
            Assert.NotNull(typeof(SmokeTests).Assembly);
        }
    }
}
