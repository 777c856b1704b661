using Xunit;
using Zenvodor.XQuestARPG1.Common;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zenvodor.XQuestARPG1.Tests
{
    public class RulesTests
    {
        [Fact]
        public void RndPct_never_passes_at_0_and_always_at_100()
        {
            for (int i = 0; i < 2000; i++)
            {
                Assert.False(XQGameContext.RndPct(0));
                Assert.True(XQGameContext.RndPct(100));
            }
        }
    }
}
