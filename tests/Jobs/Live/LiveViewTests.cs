using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Internationalization;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Live
{
    /// <summary>
    /// The live view lays out its channels, plays the cameras given to them
    /// and shows each camera's state as the engine reports it through CSWrapperClass.
    /// </summary>
    [Collection("Program")]
    public class LiveViewTests
    {
        private readonly ProgramFixture _program;

        public LiveViewTests(ProgramFixture program)
        {
            _program = program;
        }

        [Fact]
        public void CamerasInChannelsConnectOrAreLostAndTheDivisionIsSaved()
        {
            using (LiveCameras cameras = new LiveCameras())
            {
                Camera present = cameras.Add("present", 64, 48);
                Camera missing = cameras.Add("missing", 0);
                ALPRViewModel.Instance.Open();
                ALPRViewModel.Instance.UpdateWhenSettingChanged();
                ViewUserControl view = ALPRViewModel.Instance.GetViewUserControl();
                List<KeyValuePair<object, VIEW_EVENT_TYPE_ENUM>> viewEvents = new List<KeyValuePair<object, VIEW_EVENT_TYPE_ENUM>>();
                EventHandler<VIEW_EVENT_TYPE_ENUM> onViewEvent = (sender, e) => viewEvents.Add(new KeyValuePair<object, VIEW_EVENT_TYPE_ENUM>(sender, e));
                view.ViewEvent += onViewEvent;

                // The main window's division button hands its choice to the live view, which
                // disposes every channel of the old division.
                LiveCameras.Call(_program.MainForm, "UpdateDivision", DIVISION_ENUM.DIVISION_9);
                List<Channel> oldChannels = new List<Channel>(view.Channels);
                LiveCameras.Call(_program.MainForm, "UpdateDivision", DIVISION_ENUM.DIVISION_4);
                Assert.Equal(4, view.Channels.Count);
                Assert.All(oldChannels, channel => Assert.True(channel.IsDisposed));
                Assert.Equal(DIVISION_ENUM.DIVISION_4, LocalConfigurationHelper.LoadConfigurationData<AppSetting>(LocalConfigurationHelper.AppConfigFileName, true).ALPRDivision);

                // As the live view's start does with the saved channel map.
                view.AddCamera(0, present.Id);
                view.AddCamera(1, missing.Id);

                Channel first = view.Channels[0];
                Channel second = view.Channels[1];
                Assert.True(ProgramFixture.Pump(() => LiveCameras.Message(first) == StringResources.Find("CAMERA_CONNECTED")));
                Assert.True(cameras.HasEvent(present.Id, CS_MSG_ENUM.CAMERA_CONNECTED));
                Assert.False(cameras.HasEvent(present.Id, CS_MSG_ENUM.CAMERA_LOST_CONNECTION));
                Assert.Equal("48p", LiveCameras.Field<Label>(first, "_resolutionLabel").Text);
                Assert.True(ProgramFixture.Pump(() => LiveCameras.Message(second) == StringResources.Find("CAMERA_LOST_CONNECT")));
                Assert.True(cameras.HasEvent(missing.Id, CS_MSG_ENUM.CAMERA_LOST_CONNECTION));
                Assert.False(cameras.HasEvent(missing.Id, CS_MSG_ENUM.CAMERA_CONNECTED));

                // The channels tell the live view (and its camera list) each camera's state; the
                // channel map is saved.
                Assert.Contains(new KeyValuePair<object, VIEW_EVENT_TYPE_ENUM>(present.Id, VIEW_EVENT_TYPE_ENUM.CAMERA_CONNECTED), viewEvents);
                Assert.Contains(new KeyValuePair<object, VIEW_EVENT_TYPE_ENUM>(missing.Id, VIEW_EVENT_TYPE_ENUM.CAMERA_LOST_CONNECT), viewEvents);
                Assert.Equal(present.Id, ChannelSettingViewModel.Instance.GetChannelCameraId(0, VIEW_MODE_ENUM.ALPR));
                Assert.Equal(missing.Id, ChannelSettingViewModel.Instance.GetChannelCameraId(1, VIEW_MODE_ENUM.ALPR));
                view.ViewEvent -= onViewEvent;
            }
        }
    }
}
