using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using Xunit;

namespace Tests.Program
{
    [Collection("Program")]
    public class StartTests
    {
        private readonly ProgramFixture _program;

        public StartTests(ProgramFixture program)
        {
            _program = program;
        }

        [Fact]
        public void MainWindowOpensTheLiveViewAndSwitchesScreens()
        {
            Assert.True(ProgramFixture.Pump(() => _program.MainForm.MainContent is IALPRViewUserControl));

            PlaybackViewModel.Instance.Open();
            Assert.True(ProgramFixture.Pump(() => _program.MainForm.MainContent is IPlaybackViewUserControl));
            Assert.Equal(VIEW_MODE_ENUM.PLAYBACK, Global.ViewMode);

            ALPRViewModel.Instance.Open();
            Assert.True(ProgramFixture.Pump(() => _program.MainForm.MainContent is IALPRViewUserControl));
            Assert.Equal(VIEW_MODE_ENUM.ALPR, Global.ViewMode);
        }
    }
}
