using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.ALPR.WebServer.Helpers;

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
                        AddImageProcessingResult(p1 as string, p2 as string, p3, p4);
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

        /// <summary>
        /// An image-processing detection of the engine: the detection's "key=value" lines (zone
        /// id, behaviour number, track, time in Unix milliseconds, face image, and the subject's
        /// code, name and confidence when one was recognised) and the image. The frame and the
        /// face are stored beside the plate images, the track's history record saved (with its clip
        /// on a motion record camera), and the result shown with both images in the live view's
        /// face panel.
        /// </summary>
        private static void AddImageProcessingResult(string detection, string imagePath, int cameraId, int viewMode)
        {
            if (detection == null || imagePath == null)
            {
                return;
            }
            var fields = new Dictionary<string, string>();
            foreach (string line in detection.Split('\n'))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    fields[line.Substring(0, equals)] = line.Substring(equals + 1);
                }
            }
            Camera camera = CameraSettingViewModel.Instance.FindCameraById(cameraId);
            long areaId = long.Parse(fields["zone"], CultureInfo.InvariantCulture);
            var result = new ImageProcessingResult((BEHAVIOR_ENUM)uint.Parse(fields["behavior"], CultureInfo.InvariantCulture))
            {
                TrackId = fields["track"],
                CameraId = cameraId,
                CameraName = camera?.CameraName,
                AreaId = areaId,
                AreaName = camera?.VASetting?.VaShapes?.Find(s => s.Id == areaId)?.Name,
                DetectTime = DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(fields["time"], CultureInfo.InvariantCulture)).LocalDateTime,
                CustomerInfo = new BranozaCustomerInfoModel()
            };
            if (fields.TryGetValue("subject", out string subject))
            {
                result.Subject = new SubjectModel { subject = subject, name = fields["name"], conf = float.Parse(fields["conf"], CultureInfo.InvariantCulture), track_id = result.TrackId };
                result.CustomerInfo.T310_F001_CODE = subject;
                result.CustomerInfo.T310_F002_NAME = fields["name"];
            }

            string key = "im" + Guid.NewGuid().ToString("N");
            string fullImgPath = StorageRecordSettingViewModel.Instance.StorageLocalImageProc(imagePath, cameraId, key);
            string faceImgPath = StorageRecordSettingViewModel.Instance.StorageLocalImageProc(fields.TryGetValue("face", out string face) ? face : imagePath, cameraId, key + "f", false);
            string fullShortPath = WebServerHelper.GetShortLocalImagePath(fullImgPath);
            string faceShortPath = WebServerHelper.GetShortLocalImagePath(faceImgPath);
            var record = ImageProcessingHistoryViewModel.Instance.Save(result, faceShortPath, fullShortPath);
            // The track's clip is made from its first detection without one; a track holding a
            // clip, or having one made, keeps it.
            if (record != null && string.IsNullOrEmpty(record.RecordVideoPath) && !GlobalProvider.cameraProvider.GetIsExporting(record.TrackId))
            {
                VisitCustomerViewModel.ExportMotionRecord(cameraId, result.DetectTime, record.TrackId, true, recordFile => ImageProcessingHistoryViewModel.Instance.UpdateRecordFileByTrackId(record.TrackId, recordFile));
            }
            var imgs = new Tuple<Image, Image, string, string, string>(Image.FromFile(fullImgPath), Image.FromFile(faceImgPath), fullShortPath, faceShortPath, imagePath);
            RaiseCatchEvent(CS_MSG_ENUM.MSG_ADD_FACE_RECOGNITION_RESULT, result, imgs, cameraId, viewMode);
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
