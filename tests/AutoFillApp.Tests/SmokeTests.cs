using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoFillApp.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void analyse_step_reads_a_key_step()
        {
            Assert.Equal(new[] { "K", "Tab", "3" }, FormInfo.analyse_step("{单击Tab键*3}"));
        }
    }
}
