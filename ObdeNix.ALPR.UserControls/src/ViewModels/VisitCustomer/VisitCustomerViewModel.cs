/*
 * Builds, stores and reports vehicle visits, each made of a check-in half and a check-out half
 * tied together by one transaction id. A recognition result becomes a visit through
 * GetVisitCustInfo, is stored with SaveVisitCust and is later completed by
 * UpdateVisitCustomerByTransaction; both go through SetDirectionInfo, which fills the half that
 * matches the result's direction. A visit must be stored before FindVisitCustomerByTransactionId
 * or MotionRecord can find it. MotionRecord and ExportMotionRecord export a video clip on a
 * background thread and write its path back into the stored visit, SendToAPI posts a qualifying
 * result to the configured check-in or check-out URLs, and DoAction runs the window, sound and
 * speech notices. The history part fills the search page's lists, pages through stored visits and
 * keeps the open history dialog in an instance field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using LanbeRio;
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.Repository.Repositories;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.API;
using ObdeNix.ALPR.UserControls.Models.VisitCustomer;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.VisitCustomer;
using ObdeNix.ALPR.WebServer.Helpers;
using ObdeNix.Common.Base;
using ObdeNix.Common.Controllers;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer
{
    /// <summary>
    /// Saves, updates and searches vehicle visits (one check-in/check-out pair per transaction),
    /// sends them to the check-in/check-out APIs and runs the notifications the action settings
    /// ask for.
    /// </summary>
    public class VisitCustomerViewModel
    {
        private const string timeFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Passed as the timeout of each POST in PostToAPI. A retry is a separate call with its own
        /// timeout, so with retry on, one URL can take up to twice this value.
        /// </summary>
        private const int sendToApiTimeOut = 10000;

        #region Visits

        /// <summary>
        /// A new visit for the result, with a new transaction id and the result's direction
        /// filled in. Nothing is saved here.
        /// </summary>
        public VisitCustomerModel GetVisitCustInfo(LicensePlateRecognitionResult recognitionResult)
        {
            // Any failure, including the camera lookup in SetDirectionInfo, is logged and gives
            // null. SaveVisitCust, UpdateVisitCustomerByTransaction and DoAction all return early
            // on a null visit.
            try
            {
                // The "N" format gives 32 hex digits without hyphens. When no plate was found, the
                // plate is stored as empty instead of whatever text the result carries.
                var visitCust = new VisitCustomerModel
                {
                    TransactionId = Guid.NewGuid().ToString("N"),
                    LicensePlate = recognitionResult.notFoundPlate ? string.Empty : recognitionResult.licensePlateNumber,
                    NotFoundPlate = recognitionResult.notFoundPlate,
                    CustomerName = string.Empty
                };
                // Only the half that matches the result's direction is filled; the other half
                // stays at its defaults until UpdateVisitCustomerByTransaction adds it.
                SetDirectionInfo(visitCust, recognitionResult);
                return visitCust;
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Stores a new visit. Nothing is stored, and false comes back, when the app setting does
        /// not keep customer info.
        /// </summary>
        public bool SaveVisitCust(VisitCustomerModel visitCust)
        {
            // A null visit also gives false, so false cannot tell a disabled setting from missing
            // input or a repository failure.
            if (visitCust == null || !AppSettingViewModel.Instance.Setting.SaveCustomerInfo)
            {
                return false;
            }

            try
            {
                return new VisitCustomerRepository().Save(visitCust);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Null or empty ids give null without a query. Repository errors also give null after
        /// logging, so callers cannot tell a missing visit from a failed lookup.
        /// </summary>
        public VisitCustomerModel FindVisitCustomerByTransactionId(string transactionId)
        {
            if (string.IsNullOrEmpty(transactionId))
            {
                return null;
            }

            try
            {
                return new VisitCustomerRepository().SearchByTransactionId(transactionId);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return null;
            }
        }

        /// <summary>
        /// Writes the result into the in or out half of the visit, by its direction, and stores
        /// the visit under its transaction id.
        /// </summary>
        public void UpdateVisitCustomerByTransaction(VisitCustomerModel visitCust, LicensePlateRecognitionResult recognitionResult)
        {
            // A null visit, for example from a failed GetVisitCustInfo, is ignored.
            if (visitCust == null)
            {
                return;
            }

            // A second reading in the same direction overwrites that half. For example, two
            // in-direction reads leave only the later in-time, camera and images.
            SetDirectionInfo(visitCust, recognitionResult);
            // A not-found read keeps the plate already on the visit, while a found read replaces
            // it. Example: the in-read found no plate and the out-read gives ABC123, so the visit
            // ends with ABC123 and NotFoundPlate false.
            if (!recognitionResult.notFoundPlate)
            {
                visitCust.LicensePlate = recognitionResult.licensePlateNumber;
                visitCust.NotFoundPlate = false;
            }

            // The caller's model has already been changed at this point, so it carries the new
            // half even when the setting stops it from being stored.
            if (!AppSettingViewModel.Instance.Setting.SaveCustomerInfo)
            {
                return;
            }

            try
            {
                new VisitCustomerRepository().UpdateByTransactionId(visitCust);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
        }

        /// <summary>
        /// Stores the plates read from an image posted to the recognition API, one check-in visit
        /// per plate, with the posted image saved beside the other visit images. Runs on a
        /// background thread.
        /// </summary>
        public void SaveVisitCustAsync(dynamic response, string img)
        {
            // The dynamic response is copied into a typed list on the calling thread, and items of
            // any other type are skipped. The background work therefore uses only this copy.
            var plates = new List<LicensePlateRecognitionResult2>();
            foreach (var item in response)
            {
                if (item is LicensePlateRecognitionResult2 plate)
                {
                    plates.Add(plate);
                }
            }

            // Start() is called without waiting, so the method returns before any visit or image
            // is stored.
            new BackgroundThread(() =>
            {
                // One try covers the whole loop, so an exception on one plate skips the plates
                // after it.
                try
                {
                    foreach (var plate in plates)
                    {
                        // Each plate gets its own transaction id, and the same posted image is
                        // stored again under each id. Two plates mean two visits and two stored
                        // image copies.
                        var transactionId = Guid.NewGuid().ToString("N");
                        // Only the check-in half is filled. The camera name is the fixed text
                        // "API", and a plate counts as not found when its text is empty.
                        var visitCust = new VisitCustomerModel
                        {
                            TransactionId = transactionId,
                            LicensePlate = plate.licensePlateNumber,
                            NotFoundPlate = string.IsNullOrEmpty(plate.licensePlateNumber),
                            CustomerName = string.Empty,
                            HasIn = true,
                            InTime = DateTime.Now,
                            InCameraName = "API",
                            InConfidence = plate.confidence,
                            InFullImgPath = SaveBase64Image(img, transactionId)
                        };
                        // The SaveCustomerInfo setting is checked inside SaveVisitCust, after
                        // SaveBase64Image has already stored the image.
                        SaveVisitCust(visitCust);
                    }
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }
            }).Start();
        }

        /// <summary>
        /// Decodes the base64 text into a temp file, passes that file to the record storage under
        /// the name "i" plus the transaction id, and returns the stored file's short path. Empty
        /// input or any failure gives an empty string.
        /// </summary>
        private string SaveBase64Image(string img, string transactionId)
        {
            if (string.IsNullOrEmpty(img))
            {
                return string.Empty;
            }

            // The name uses the .jpg extension whatever bytes the posted image holds.
            var tmpFile = Path.Combine(Path.GetTempPath(), "i" + transactionId + ".jpg");
            try
            {
                // Text that is not valid base64 makes Convert.FromBase64String throw before any
                // file is written; the catch then returns an empty path.
                File.WriteAllBytes(tmpFile, Convert.FromBase64String(img));
                var path = StorageRecordSettingViewModel.Instance.StorageLocalImageProc(tmpFile, -1, "i" + transactionId);
                return WebServerHelper.GetShortLocalImagePath(path);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return string.Empty;
            }
            finally
            {
                // The temp file is removed whether the storage call succeeded, failed or was never
                // reached.
                if (File.Exists(tmpFile))
                {
                    File.Delete(tmpFile);
                }
            }
        }

        /// <summary>
        /// Copies the result's camera name, time, confidence and image paths into the in half or
        /// the out half. An unknown camera id leaves the name empty.
        /// </summary>
        private void SetDirectionInfo(VisitCustomerModel visitCust, LicensePlateRecognitionResult recognitionResult)
        {
            var camera = CameraSettingViewModel.Instance.FindCameraById(recognitionResult.cameraId);
            var cameraName = camera != null ? camera.CameraName : string.Empty;
            // A result without a time is stamped with the current local time.
            var time = recognitionResult.time ?? DateTime.Now;

            if (recognitionResult.inDirection)
            {
                visitCust.HasIn = true;
                visitCust.InTime = time;
                visitCust.InCameraName = cameraName;
                visitCust.InConfidence = recognitionResult.confidence;
                visitCust.InFullImgPath = recognitionResult.fullImgPath;
                visitCust.InPlateNumberImgPath = recognitionResult.plateImgPath;
            }
            else
            {
                visitCust.HasOut = true;
                visitCust.OutTime = time;
                visitCust.OutCameraName = cameraName;
                visitCust.OutConfidence = recognitionResult.confidence;
                visitCust.OutFullImgPath = recognitionResult.fullImgPath;
                visitCust.OutPlateNumberImgPath = recognitionResult.plateImgPath;
            }
        }

        /// <summary>
        /// The clip of the visit's check-in or check-out (see ExportMotionRecord), its short path
        /// stored in the visit.
        /// </summary>
        public void MotionRecord(int camId, string licensePlate, ulong timeSeconds, string transactionId, bool notFoundPlate, float confidence)
        {
            // An unknown transaction id exports nothing.
            var visitCust = FindVisitCustomerByTransactionId(transactionId);
            if (visitCust == null)
            {
                return;
            }

            // The direction comes from the stored visit, not from a new reading: a visit without
            // an out half gets the in clip, and one with an out half gets the out clip.
            var inDirection = !visitCust.HasOut;
            // timeSeconds is read as Unix milliseconds and turned into local time before it is
            // used as the clip start.
            ExportMotionRecord(camId, DateTimeOffset.FromUnixTimeMilliseconds((long)timeSeconds).LocalDateTime, transactionId, inDirection, recordFileName =>
            {
                // The callback runs on the export thread after the clip is done. It reloads the
                // visit so that changes stored in the meantime, such as a newly written out half,
                // are not overwritten with the copy loaded above.
                visitCust = FindVisitCustomerByTransactionId(transactionId);
                if (inDirection)
                {
                    visitCust.InRecordFileName = recordFileName;
                }
                else
                {
                    visitCust.OutRecordFileName = recordFileName;
                }
                new VisitCustomerRepository().UpdateByTransactionId(visitCust);
            });
        }

        /// <summary>
        /// With motion record on for the camera (and MOTION_RECORD licensed), the engine exports the
        /// camera's recording from the detection time for the camera's motion record time to the
        /// record file of exportId (a visit's transaction or an image-processing track) and
        /// direction, and the clip's short path is handed to exported. A background thread waits
        /// until those seconds are recorded; exportId counts as exporting from the start.
        /// </summary>
        public static void ExportMotionRecord(int camId, DateTime timeStart, string exportId, bool inDirection, Action<string> exported)
        {
            var camera = CameraSettingViewModel.Instance.FindCameraById(camId);
            // If the camera is unknown, motion record is off or the license lacks MOTION_RECORD,
            // nothing is exported, no export flag is set and exported is never called.
            if (camera == null || !camera.VASetting.EnableMotionRecord ||
                !Global.LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(LicenseKey.Core.ALPR_FEATURE_SUPPORT_ENUM.MOTION_RECORD))
            {
                return;
            }

            // Example: a start of 10:15:40 and a MotionRecordTime of 30 give an end of 10:16:10.
            var timeEnd = timeStart.AddSeconds(camera.VASetting.MotionRecordTime);
            // The flag is set before the thread starts and is cleared in the finally below on
            // success, failure or exception. For the whole wait and export, exportId counts as
            // exporting.
            GlobalProvider.cameraProvider.SetIsExporting(exportId, true);
            new BackgroundThread(() =>
            {
                try
                {
                    // Sleeps until one second past the end, so the last seconds can be written to
                    // the record files. Example: end 10:16:10 and now 10:15:45 mean a sleep of 26
                    // seconds; if the end has already passed, there is no wait.
                    var wait = timeEnd.AddSeconds(1) - DateTime.Now;
                    if (wait > TimeSpan.Zero)
                    {
                        Thread.Sleep(wait);
                    }

                    var exportPaths = new List<string>();
                    // Steps through per-minute record files from the minute that holds the start
                    // until a minute passes the end. Example: start 10:15:40 and end 10:16:10
                    // check 10:15 and 10:16, then stop at 10:17. Minutes whose file does not exist
                    // are skipped.
                    for (var minute = timeStart.AddSeconds(-timeStart.Second); minute <= timeEnd; minute = minute.AddMinutes(1))
                    {
                        var minuteFile = StorageRecordSettingViewModel.Instance.GetRecordCameraFilePath(camId, minute, out _);
                        if (File.Exists(minuteFile))
                        {
                            exportPaths.Add(minuteFile);
                        }
                    }

                    // Times go to the engine as seconds of the day, and the end's day is the only
                    // date part passed. Example: a start of 23:59:50 with 30 seconds gives
                    // TimeStartSeconds 86390, TimeEndSeconds 20 and TimeEndDay set to the next
                    // day.
                    var exportInfo = new ExportVideoInfoCS
                    {
                        ExportId = exportId,
                        ExportPathList = exportPaths,
                        OutputVideoPath = StorageRecordSettingViewModel.Instance.GetRecordFilePath(exportId, camId, inDirection),
                        TimeStartSeconds = (int)timeStart.TimeOfDay.TotalSeconds,
                        TimeEndSeconds = (int)timeEnd.TimeOfDay.TotalSeconds,
                        TimeEndDay = timeEnd.Day
                    };
                    var result = CameraWrapper.ExportVideo(camId, exportInfo);
                    // On failure the reason is logged and exported is not called, so the visit
                    // keeps no record file name.
                    if (!result.IsSuccess)
                    {
                        Global.WriteLog("Motion record " + exportId + " fail: " + result.ErrMessage);
                        return;
                    }

                    // The callback gets the short form of the output path, the form stored in the
                    // visit.
                    exported(WebServerHelper.GetShortLocalVideoPath(exportInfo.OutputVideoPath));
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }
                finally
                {
                    GlobalProvider.cameraProvider.SetIsExporting(exportId, false);
                }
            }).Start();
        }

        #endregion

        #region API

        public bool SendToAPI(string transactionId, string fullImgPath, string img, LicensePlateRecognitionResult recognitionResult)
        {
            // Same as the overload below, with the qualifying flag dropped.
            return SendToAPI(transactionId, fullImgPath, img, recognitionResult, out _);
        }

        /// <summary>
        /// Posts the visit to the check-in (in direction) or check-out APIs of the result's camera.
        /// isSendSQLSummarySuccess tells whether the result qualifies to be reported at all (a
        /// found plate that reaches the minimum confidence of its direction, parts included); the
        /// return value tells whether at least one API accepted it. With "send only if detected"
        /// off, or with no API for the camera, nothing is posted.
        /// </summary>
        public bool SendToAPI(string transactionId, string fullImgPath, string img, LicensePlateRecognitionResult recognitionResult, out bool isSendSQLSummarySuccess)
        {
            // The flag stays false until the plate and confidence checks pass. An exception after
            // that point returns false while the flag is true.
            isSendSQLSummarySuccess = false;
            try
            {
                var inDirection = recognitionResult.inDirection;
                // The per-camera, per-direction setting decides the confidence limits, whether to
                // send, the URLs and every option of the POST.
                var setting = CameraSettingViewModel.Instance.GetCameraApiSetting(recognitionResult.cameraId, inDirection);

                // Not-found plates and reads below the direction's minimum confidence stop here;
                // nothing is posted and the flag stays false.
                if (recognitionResult.notFoundPlate ||
                    recognitionResult.confidence < APIAndServerSettingViewModel.Instance.GetMinConfidenceSendToApi(inDirection, setting))
                {
                    return false;
                }

                // Part confidences are checked only when the result carries them.
                if (recognitionResult.jpLP != null && recognitionResult.jpLP.liscensePlatePartConfs != null &&
                    !APIAndServerSettingViewModel.Instance.IsValidConfidenceParts(setting, inDirection, recognitionResult.jpLP.liscensePlatePartConfs))
                {
                    return false;
                }

                // Set before the send-enabled check, so a result can qualify (flag true) even
                // though nothing is posted.
                isSendSQLSummarySuccess = true;

                if (inDirection ? !setting.SendCheckInIfDeteteced : !setting.SendCheckOutIfDeteteced)
                {
                    return false;
                }

                var urls = inDirection
                    ? APIAndServerSettingViewModel.Instance.GetCheckInAPIUrlFormat(recognitionResult.cameraId, setting)
                    : APIAndServerSettingViewModel.Instance.GetCheckOutAPIUrlFormat(recognitionResult.cameraId, setting);
                // No URLs means nothing is sent, and the return is false while the flag is true.
                if (urls == null || urls.Count == 0)
                {
                    return false;
                }

                // The payload is built once and reused for every URL and retry, so the base64
                // image file is read only once.
                var payload = CreatePayload(transactionId, fullImgPath, img, recognitionResult, setting);
                var contentType = inDirection ? setting.HttpContentTypeCheckIn : setting.HttpContentTypeCheckOut;
                var contentEncoding = inDirection ? setting.HttpContentEncodingCheckIn : setting.HttpContentEncodingCheckOut;
                var useProxy = inDirection ? setting.UseProxySendCheckInAPI : setting.UseProxySendCheckOutAPI;
                var tryAgain = inDirection ? setting.TrySendCheckInIfFail : setting.TrySendCheckOutIfFail;

                // Each URL gets at most two attempts, the second only when retry is on. The result
                // is true if any URL accepted. Example: two URLs, the first fails twice and the
                // second succeeds, so the return is true.
                var isSuccess = false;
                foreach (var url in urls)
                {
                    var sent = PostToAPI(url, contentType, contentEncoding, payload, useProxy);
                    if (!sent && tryAgain)
                    {
                        sent = PostToAPI(url, contentType, contentEncoding, payload, useProxy);
                    }
                    isSuccess |= sent;
                }
                return isSuccess;
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// The image goes as base64 of the full image file when the setting asks for it, else as
        /// the link the caller gives (or the short path of the full image).
        /// </summary>
        private SendVisitCustAPI CreatePayload(string transactionId, string fullImgPath, string img, LicensePlateRecognitionResult recognitionResult, APIAndServerSetting setting)
        {
            // With base64 on, the whole full image file is read, and an image that cannot be found
            // sends an empty string. Otherwise the caller's img link is sent, falling back to
            // fullImgPath when img is empty.
            var inDirection = recognitionResult.inDirection;
            var sendBase64 = inDirection ? setting.SendCheckInImageBase64 : setting.SendCheckOutImageBase64;

            string imgValue;
            if (sendBase64)
            {
                var absPath = GetAbsoluteImagePath(fullImgPath);
                imgValue = absPath != null ? Convert.ToBase64String(File.ReadAllBytes(absPath)) : string.Empty;
            }
            else
            {
                imgValue = !string.IsNullOrEmpty(img) ? img : fullImgPath;
            }

            var numOfImg = inDirection ? setting.NumOfImgSendToCheckInAPI : setting.NumOfImgSendToCheckOutAPI;
            // The whole fullImgPathEx list is handed on whenever the setting asks for more than
            // one image; it is not cut to numOfImg here.
            var otherImgs = numOfImg > 1 ? recognitionResult.fullImgPathEx : null;

            return new SendVisitCustAPI(transactionId, imgValue, otherImgs, recognitionResult,
                recognitionResult.jpLP != null ? recognitionResult.jpLP.liscensePlateParts : null, null);
        }

        /// <summary>
        /// Tries the path as given, then WebServerHelper's absolute form of it. It gives null when
        /// the path is empty or neither file exists.
        /// </summary>
        private string GetAbsoluteImagePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            if (File.Exists(path))
            {
                return path;
            }

            var absPath = WebServerHelper.GetAbsoluteFilePath(path);
            return File.Exists(absPath) ? absPath : null;
        }

        private bool PostToAPI(string url, HTTP_CONTENT_TYPE contentType, HTTP_CONTENT_ENCODING contentEncoding, object payload, bool useProxy)
        {
            // Logged before every attempt, retries included.
            Global.WriteDebugLog("Send to API " + url);
            var result = HttpController.SendPostRequestWithContentType(url,
                contentType,
                contentEncoding,
                payload,
                timeout: sendToApiTimeOut,
                httpAuthType: HTTP_AUTH_TYPE.NONE,
                useSystemProxy: useProxy);
            // Any result other than SUCCESS counts as a failure, and result.Data is logged with
            // the URL.
            if (result.Result != RESULT_ENUM.SUCCESS)
            {
                Global.WriteLog("Send to API " + url + " fail: " + result.Data);
                return false;
            }
            return true;
        }

        #endregion

        #region Actions

        /// <summary>
        /// Runs the notifications that the action settings ask for on a check-in (in direction)
        /// or check-out: the window notice, the alarm sound, the spoken text and the text or data
        /// sent to the other apps.
        /// </summary>
        public void DoAction(VisitCustomerModel visitCust, string img, bool isNew, int camId, float confidence)
        {
            if (visitCust == null)
            {
                return;
            }

            try
            {
                var setting = ActionAndNotifySettingViewModel.Instance.Setting;
                // The direction comes from the visit, not from a new reading: check-in only when
                // it has an in half and no out half. HasIn and HasOut both true, or both false,
                // use the check-out settings.
                var inDirection = visitCust.HasIn && !visitCust.HasOut;
                var plate = visitCust.NotFoundPlate ? string.Empty : visitCust.LicensePlate;

                if (inDirection ? setting.EnableCheckInWindowNotify : setting.EnableCheckOutWindowNotify)
                {
                    var text = StringResources.Find(inDirection ? "IN" : "OUT") + ": " + plate;
                    // The notice is raised through the main form's invoker instead of on the
                    // calling thread, and is given 5000 as its duration.
                    Global.MainFormBeginInvoker(() => Notification.Success(text, 5000));
                }

                if (inDirection ? setting.EnableCheckInAudioAlarm : setting.EnableCheckOutAudioAlarm)
                {
                    PlayAlarm(inDirection ? setting.CheckInAudioFile : setting.CheckOutAudioFile);
                }

                var cameraSpeaks = inDirection ? setting.CheckInCameraSpeaks : setting.CheckOutCameraSpeaks;
                var autoSpeak = inDirection ? setting.AutoSpeakWhenCheckIn : setting.AutoSpeakWhenCheckOut;
                // A null or empty camera list means every camera speaks. Example: a list of [2, 5]
                // with camId 3 gives no speech and nothing sent to other apps.
                if (setting.EnableTTSServer && autoSpeak && (cameraSpeaks == null || cameraSpeaks.Count == 0 || cameraSpeaks.Contains(camId)))
                {
                    // Built by string concatenation with the plate inserted as is. numberPlate
                    // spaces the characters, so AB12 becomes "A B 1 2" for the speech template.
                    var json = "{tts: { \"plate\": \"" + plate + "\", \"numberPlate\": \"" + string.Join(" ", plate.ToCharArray()) + "\", \"inDirection\": \"" + (inDirection ? "true" : "false") + "\"}}";
                    var text = TTSService.Instance.GetSpeakText(camId, json, null, visitCust.TransactionId, setting.SpeakContent);
                    // Blank text from the template skips both local speech and sending to the
                    // other apps.
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        if (!setting.NoSpeakInThisComputer)
                        {
                            TTSService.Instance.Speak(text, null, null, setting.SpeakSpeed, false, visitCust.TransactionId, setting.SpeakLanguage);
                        }

                        if (setting.OtherApps != null)
                        {
                            foreach (var app in setting.OtherApps.Where(x => x.IsActive))
                            {
                                // Each active app gets either the spoken text or the raw json,
                                // chosen by that app's SendText.
                                TTSService.Instance.SendToTTSAppProc(app, app.SendText ? text : json, visitCust.TransactionId, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
        }

        private void PlayAlarm(string audioFile)
        {
            try
            {
                // An empty name, "default" or a missing file plays the system exclamation sound
                // instead. Playback errors are only logged.
                if (!string.IsNullOrEmpty(audioFile) && audioFile != "default" && File.Exists(audioFile))
                {
                    using (var player = new SoundPlayer(audioFile))
                    {
                        player.Play();
                    }
                }
                else
                {
                    SystemSounds.Exclamation.Play();
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
        }

        #endregion

        #region History page

        /// <summary>
        /// The customer type ids are data and no list of them is kept in this program, so the list
        /// is empty.
        /// </summary>
        public List<ComboboxItem<CUSTOMER_TYPE_ENUM>> GetCustomerTypes()
        {
            return new List<ComboboxItem<CUSTOMER_TYPE_ENUM>>();
        }

        public List<ComboboxItem<DIRECTION_ENUM>> GetDirections()
        {
            return new List<ComboboxItem<DIRECTION_ENUM>>()
            {
                new ComboboxItem<DIRECTION_ENUM>(DIRECTION_ENUM.ALL, StringResources.Find("ALL")),
                new ComboboxItem<DIRECTION_ENUM>(DIRECTION_ENUM.IN, StringResources.Find("IN")),
                new ComboboxItem<DIRECTION_ENUM>(DIRECTION_ENUM.OUT, StringResources.Find("OUT")),
            };
        }

        /// <summary>
        /// All results, results with a plate, and results without one. The percent is the
        /// confidence below which a read plate also counts as not found; it is handed back through
        /// onValueChanged so the search uses it.
        /// </summary>
        public List<ComboboxItem<DETECTED_RESULT_ENUM>> GetDirectedResults(Action<object> onValueChanged, int percent)
        {
            // The percent is handed to the callback before the list is built; a null callback is
            // skipped.
            onValueChanged?.Invoke(percent);
            return new List<ComboboxItem<DETECTED_RESULT_ENUM>>()
            {
                new ComboboxItem<DETECTED_RESULT_ENUM>(DETECTED_RESULT_ENUM.ALL, StringResources.Find("ALL")),
                new ComboboxItem<DETECTED_RESULT_ENUM>(DETECTED_RESULT_ENUM.HAVE_FACE, StringResources.Find("FOUND_PLATE")),
                new ComboboxItem<DETECTED_RESULT_ENUM>(DETECTED_RESULT_ENUM.HAVE_NPO_FACE, StringResources.Find("NOT_FOUND_PLATE") + " (< " + percent + "%)"),
            };
        }

        public PaginationData<VistCustomerHistory> Search(SearchVisitCustHistoryParams searchParams, int offset, int limit)
        {
            try
            {
                // With no customer types to choose from, the type list can only come back empty;
                // it filters nothing then.
                if (searchParams.CustomerTypes != null && GetCustomerTypes().Count == 0)
                {
                    searchParams.CustomerTypes = null;
                }
                // offset and limit go straight to the repository. TotalItems is the repository's
                // full count, used for paging, not the length of this page.
                var result = new VisitCustomerRepository().Search(searchParams, offset, limit);
                var items = result.Items.Select(x => new VistCustomerHistory(x)).ToList();
                return new PaginationData<VistCustomerHistory>(items, result.TotalItems);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                Notification.Error(ex);
                // Errors are logged and shown, and callers get null instead of an empty page.
                return null;
            }
        }

        /// <summary>
        /// Holds a value only while ShowHistoryDialog's modal dialog is open; otherwise it is null.
        /// </summary>
        private DialogForm _historyDialog;

        /// <summary>
        /// Opens the visit history in a dialog (the main window's History button), with the
        /// history's tab header in place of the title when it has one.
        /// </summary>
        public void ShowHistoryDialog()
        {
            VisitCustHistoryUserControl historyUserControl = new VisitCustHistoryUserControl();
            // The using disposes the dialog once ShowDialog returns.
            using (DialogForm dialog = new DialogForm(historyUserControl, "HISTORY", false))
            {
                Control header = historyUserControl.GetCustomHeader();
                if (header != null)
                {
                    dialog.SetCustomHeader(header);
                }
                // Set before ShowDialog, so code that runs while the dialog is open can reach it
                // through GetDialogForm.
                _historyDialog = dialog;
                try
                {
                    dialog.ShowDialog();
                }
                finally
                {
                    // Cleared even if ShowDialog throws, so GetDialogForm never returns a closed,
                    // disposed dialog.
                    _historyDialog = null;
                }
            }
        }

        /// <summary>
        /// The dialog that shows the visit history, from its loading until it closes.
        /// </summary>
        public DialogForm GetDialogForm()
        {
            return _historyDialog;
        }

        #endregion

        #region Singleton

        private static VisitCustomerViewModel _instance;

        /// <summary>
        /// Created on first read. The class also has the default public constructor, so other
        /// instances can exist; _historyDialog belongs to each instance, and GetDialogForm on
        /// Instance sees only dialogs opened through Instance.
        /// </summary>
        public static VisitCustomerViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VisitCustomerViewModel();
                }
                return _instance;
            }
        }

        #endregion
    }
}
