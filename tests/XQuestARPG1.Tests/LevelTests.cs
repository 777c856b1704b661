using UnityEngine;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Items;

namespace Zenvodor.XQuestARPG1.Tests
{
    public class LevelTests
    {
        [Fact]
        public void AutoModeMain_pins_the_time_scale_while_the_frame_loop_runs()
        {
            FrameLoop.Reset();
            new GameObject("AutoMode").AddComponent<AutoModeMain>();

            Time.timeScale = 0f;
            FrameLoop.Step();
            Assert.Equal(XQConsts.AUTOMODE_TIME_SCALE, Time.timeScale);

            Time.timeScale = 1f;
            FrameLoop.Step();
            Assert.Equal(XQConsts.AUTOMODE_TIME_SCALE, Time.timeScale);
            FrameLoop.Reset();
        }
    }
}
