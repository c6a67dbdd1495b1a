using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using ObdeNix.ALPR.UserControls.Views.Common;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Live
{
    /// <summary>
    /// What a user does with the channels of the live view.
    /// </summary>
    [Collection("Program")]
    public class ChannelTests
    {
        private readonly ProgramFixture _program;

        public ChannelTests(ProgramFixture program)
        {
            _program = program;
        }

        private static void Drop(Channel channel, object data)
        {
            DragEventArgs e = new DragEventArgs(new DataObject(data), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            LiveCameras.Call(channel, "_cameraContainerPanel_DragDrop", channel, e);
        }

        private static MouseEventArgs Left(int clicks)
        {
            return new MouseEventArgs(MouseButtons.Left, clicks, 5, 5, 0);
        }

        [Fact]
        public void CamerasAreDroppedSwappedShownAndRemoved()
        {
            using (LiveCameras cameras = new LiveCameras())
            {
                Camera front = cameras.Add("front", isSupportPTZ: true);
                // a source with sound
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(front.IpDomain, "sound.wav"), new byte[44]);
                Camera gate = cameras.Add("gate");
                ALPRViewModel.Instance.Open();
                ALPRViewModel.Instance.UpdateDivisionView(DIVISION_ENUM.DIVISION_4);
                ALPRViewModel.Instance.UpdateWhenSettingChanged();
                ViewUserControl view = ALPRViewModel.Instance.GetViewUserControl();
                view.ClearAllCamera();
                List<Channel> channels = view.Channels;

                // A dropped camera plays in its channel; dropped again elsewhere it moves.
                Drop(channels[0], front);
                Assert.Equal(front.Id, channels[0].CameraId);
                Assert.Equal(VIEW_MODE_ENUM.ALPR, CameraService.GetCurrentCamPlayingViewMode(front.Id));
                Drop(channels[1], front);
                Assert.True(ProgramFixture.Pump(() => channels[1].CameraId == front.Id));
                Assert.Equal(-1, channels[0].CameraId);
                Drop(channels[0], gate);
                Assert.Equal(gate.Id, ChannelSettingViewModel.Instance.GetChannelCameraId(0, VIEW_MODE_ENUM.ALPR));
                Assert.Equal(front.Id, ChannelSettingViewModel.Instance.GetChannelCameraId(1, VIEW_MODE_ENUM.ALPR));

                // Dragging channel 1's title onto channel 0 swaps the two cameras, channel 0's
                // onto channel 1 swaps them back; channel.cfg, as the next start reads it, keeps both.
                foreach (var (target, dragged) in new[] { (0, 1), (1, 0), (0, 1) })
                {
                    Drop(channels[target], new SwapChannelInfo { SrcChannel = channels[dragged], ViewMode = VIEW_MODE_ENUM.ALPR });
                    var next = new ChannelSettingViewModel();
                    Assert.Equal(new[] { channels[0].CameraId, channels[1].CameraId }, new[] { next.GetChannelCameraId(0, VIEW_MODE_ENUM.ALPR), next.GetChannelCameraId(1, VIEW_MODE_ENUM.ALPR) });
                }
                Assert.Equal(front.Id, channels[0].CameraId);
                Assert.Equal(gate.Id, channels[1].CameraId);
                Assert.Equal(front.Id, ChannelSettingViewModel.Instance.GetChannelCameraId(0, VIEW_MODE_ENUM.ALPR));
                Assert.Equal(gate.Id, ChannelSettingViewModel.Instance.GetChannelCameraId(1, VIEW_MODE_ENUM.ALPR));
                Assert.True(CameraService.HasMappingCamera(front.Id) && CameraService.HasMappingCamera(gate.Id));

                // A click makes the channel active and gives the sidebar PTZ box its
                // camera; a double-click shows it alone, another one brings the grid back.
                Assert.True(ProgramFixture.Pump(() => LiveCameras.Field<IconButton>(channels[0], "_showPTZButton").Visible));
                LiveCameras.Call(channels[0], "_cameraContainerPanel_MouseClick", channels[0], Left(1));
                Assert.Same(channels[0], view.ActivedChannel);
                ALPRViewUserControl alprView = (ALPRViewUserControl)_program.MainForm.MainContent;
                GeneralPTZBoxUSerControl ptzBox = LiveCameras.Field<GeneralPTZBoxUSerControl>(alprView, "_generalPTZBoxUSerControl");
                Assert.Equal(front.Id, LiveCameras.Field<PTZBoxControl>(ptzBox, "_pTZBoxControl").CameraId);
                TableLayoutPanel grid = LiveCameras.Field<TableLayoutPanel>(view, "_mainContentPanel");
                LiveCameras.Call(channels[0], "Channel_MouseDoubleClick", channels[0], Left(2));
                Assert.Equal(new[] { 100f, 0f }, grid.RowStyles.Cast<RowStyle>().Select(x => x.Height));
                Assert.Equal(new[] { 100f, 0f }, grid.ColumnStyles.Cast<ColumnStyle>().Select(x => x.Width));
                LiveCameras.Call(channels[0], "Channel_MouseDoubleClick", channels[0], Left(2));
                Assert.Equal(new[] { 50f, 50f }, grid.RowStyles.Cast<RowStyle>().Select(x => x.Height));

                // The camera has sound, so its speaker button shows; it turns audio on and saves
                // it, and the restarted camera reads it back on.
                IconButton audioButton = LiveCameras.Field<IconButton>(channels[0], "_enableAudioButton");
                Assert.True(ProgramFixture.Pump(() => audioButton.Visible && !audioButton.Actived));
                LiveCameras.Call(channels[0], "_enableAudioButton_Click", audioButton, EventArgs.Empty);
                Assert.True(LocalConfigurationHelper.LoadConfigurationData<List<Camera>>(LocalConfigurationHelper.CameraConfigFileName).Find(x => x.Id == front.Id).EnableAudio);
                Assert.True(ProgramFixture.Pump(() => cameras.HasEvent(front.Id, CS_MSG_ENUM.CAMERA_USE_AUDIO, true)));

                // The remove button, once confirmed, stops the camera and frees the channel.
                LiveCameras.AnswerNextMessageBox(DialogResult.Yes);
                LiveCameras.Call(channels[1], "_removeCameraButton_Click", channels[1], EventArgs.Empty);
                Assert.Equal(-1, channels[1].CameraId);
                Assert.Equal(-1, ChannelSettingViewModel.Instance.GetChannelCameraId(1, VIEW_MODE_ENUM.ALPR));
                Assert.NotEqual(VIEW_MODE_ENUM.ALPR, CameraService.GetCurrentCamPlayingViewMode(gate.Id));

                // A camera dropped on a channel that shows another leaves the channel it was in.
                Drop(channels[1], gate);
                Drop(channels[1], front);
                Assert.True(ProgramFixture.Pump(() => channels[1].CameraId == front.Id));
                Assert.Equal(-1, channels[0].CameraId);

                // A dropped group replaces every channel with its cameras.
                CameraGroup group = new CameraGroup { Id = Guid.NewGuid(), CameraIds = new List<int> { gate.Id, front.Id } };
                group.LoadCameras();
                Drop(channels[3], group);
                Assert.True(ProgramFixture.Pump(() => view.GetCameras().Count == 2 && channels[0].CameraId != -1 && channels[1].CameraId != -1));
                view.ClearAllCamera();
            }
        }
    }
}
