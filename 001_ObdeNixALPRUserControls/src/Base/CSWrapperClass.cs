using System;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;

namespace ObdeNix.ALPR.UserControls.Base
{
    /// <summary>
    /// Receives every message of the native engine (through the callback Global hands to
    /// SetCSWrapperFuntion) and the messages the program posts to itself. Requests are answered
    /// here; everything else reaches the views through CatchEvent under the names they handle.
    /// Runs on the sender's thread.
    /// </summary>
    public class CSWrapperClass
    {
        public static event EventHandler<WrapperEventArgs> CatchEvent;

        /// <summary>
        /// p3 is the camera id. For view messages p4 is the sending channel's
        /// CAMERA_VIEW_MODE_ENUM, or 0 or less for every view.
        /// </summary>
        public static void CSWrapperFuntion(CS_MSG_ENUM msg, object p1 = null, object p2 = null, int p3 = 0, int p4 = 0)
        {
            try
            {
                switch (msg)
                {
                    case CS_MSG_ENUM.NEW_LICENSE_PLATE_DETECTED:
                    case CS_MSG_ENUM.CS_PROCESS_DONE:
                        RaiseCatchEvent(CS_MSG_ENUM.MSG_ADD_VISIT_CUSTOMER, p1, p2, p3, p4);
                        break;
                    case CS_MSG_ENUM.DETECT_FACE:
                    case CS_MSG_ENUM.IMAGE_PROCESSING_DETECT_RESULT:
                        RaiseCatchEvent(CS_MSG_ENUM.MSG_ADD_FACE_RECOGNITION_RESULT, p1, p2, p3, p4);
                        break;
                    case CS_MSG_ENUM.GET_ENABLE_PLATE_DETECT:
                        // The engine reads the answer from the object it passes in p1.
                        if (p1 is CSWrapperReturnResult plateAnswer)
                        {
                            plateAnswer.boolValue = CameraSettingViewModel.Instance.IsEnableDetectPlate(p3);
                            plateAnswer.boolValue2 = CameraSettingViewModel.Instance.IsEnableDetectOtherServerVA(p3);
                        }
                        break;
                    case CS_MSG_ENUM.GET_ENABLE_AUDIO:
                        if (p1 is CSWrapperReturnResult audioAnswer)
                        {
                            audioAnswer.boolValue = CameraSettingViewModel.Instance.IsEnableAudio(p3, GetChannelViewMode(p3, p4));
                        }
                        break;
                    case CS_MSG_ENUM.CAMERA_SUPPORT_AUDIO:
                        RaiseCatchEvent(msg, p1, p2, p3, (int)GetChannelViewMode(p3, p4));
                        break;
                    case CS_MSG_ENUM.RESET_CHANNEL_HANDLE:
                        CameraService.UpdateChannelHandle(p3);
                        break;
                    case CS_MSG_ENUM.RESTART_CAMERA:
                        CameraService.Restart(p3);
                        break;
                    case CS_MSG_ENUM.UPDATE_CAMERA_VA_INDEX:
                        CameraSettingViewModel.Instance.UpdateCameraVAIndex(p3);
                        break;
                    case CS_MSG_ENUM.EXPORT_PROCESS:
                        // p1 error text or null, p2 export id, p3 hour, p4 minute.
                        PlaybackViewModel.Instance.UpdateExportProcess(p1, p2, p3, p4);
                        break;
                    case CS_MSG_ENUM.UPDATE_PLAYBACK_TIME:
                        // p1 the playing second of the day.
                        PlaybackViewModel.Instance.UpdatePlaybackTimeFromCpp((int)p1);
                        break;
                    case CS_MSG_ENUM.GOTO_NEXT_PLAYBACK_MIN:
                        // p1 the first second of the next minute.
                        PlaybackViewModel.Instance.WaitNextPlaybackMinute(p3, (int)p1);
                        break;
                    case CS_MSG_ENUM.RESET_PLAYBACK:
                        PlaybackViewModel.Instance.ResetPlayback(p3);
                        break;
                    case CS_MSG_ENUM.START_ADVANCED_IMG_PROCESSING_SERVER:
                        AdvanceDetectPlateServer.Instance.StartServer(p1 is bool isForce && isForce);
                        break;
                    case CS_MSG_ENUM.ADVANCED_IMG_PROCESSING_SERVER_MES:
                        AdvanceDetectPlateServer.Instance.HandleDetectMessage(p1 as string);
                        break;
                    case CS_MSG_ENUM.DETECT_LICENSE_PLATE_BY_OTHER_SERVER_VA:
                    case CS_MSG_ENUM.DETECT_LICENSE_PLATE_BY_OTHER_SERVER_VA_SYNC:
                        if (p1 is DetectOtherServerVAParams detectParams)
                        {
                            OtherServerVAService.Instance.Push(detectParams);
                        }
                        break;
                    case CS_MSG_ENUM.LOG_D:
                        Global.WriteLog(p1 == null ? "" : p1.ToString());
                        PushStreamLog(p1);
                        break;
                    case CS_MSG_ENUM.CS_PROCESS_DEBUG:
                        Global.WriteDebugLog(p1 == null ? "" : p1.ToString());
                        PushStreamLog(p1);
                        break;
                    default:
                        // CONNECTED, LOST_CONNECT, ON_CAMERA_RESOLUTION_CHANGED, CAMERA_MOTIONING
                        // and FACE_MOTIONING share the engine's codes.
                        RaiseCatchEvent(msg, p1, p2, p3, p4);
                        break;
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
        }

        /// <summary>
        /// The view an engine channel shows (p4 its CAMERA_VIEW_MODE_ENUM, 0 for live): the
        /// playback view for a playback channel, else the view the camera plays in.
        /// </summary>
        private static VIEW_MODE_ENUM GetChannelViewMode(int cameraId, int cameraViewMode)
        {
            return cameraViewMode == (int)CAMERA_VIEW_MODE_ENUM.PLAY_BACK ? VIEW_MODE_ENUM.PLAYBACK : CameraService.GetCurrentCamPlayingViewMode(cameraId);
        }

        /// <summary>
        /// The camera debug lines also go to the stream log clients, when any is connected.
        /// </summary>
        private static void PushStreamLog(object log)
        {
            if (log != null && StreamLogService.Instance.HasContext)
            {
                StreamLogService.Instance.Push(log.ToString());
            }
        }

        private static void RaiseCatchEvent(CS_MSG_ENUM msg, object p1, object p2, int p3, int p4)
        {
            WrapperEventArgs e = new WrapperEventArgs();
            e._msg = msg;
            e._param1 = p1;
            e._param2 = p2;
            e._param3 = p3;
            e._param4 = p4;
            CatchEvent?.Invoke(null, e);
        }
    }
}
