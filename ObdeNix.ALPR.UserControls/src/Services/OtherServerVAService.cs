/*
 * Sends camera images to outside plate-recognition servers and keeps the first plate found for
 * each detection. Push puts a detection into a bounded queue and, on first use, starts one
 * background worker. The worker takes each item, reads the camera's another-server setting and
 * posts the image to each address in turn. On the first non-empty answer it stores the first plate
 * under a "camera-session" key and reports it through CameraWrapper.DetectOtherServerVAEnd.
 * GetJPLiscensePlateResult later removes that stored plate, so each answer is read once, and
 * UpdateWhenCameraSettingChanged clears a camera's stored plates. DetectLicensePlateSync and
 * DetectVehicleAttributesAsync post directly and bypass the queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Base;
using ObdeNix.Common.Controllers;

namespace ObdeNix.ALPR.UserControls.Services
{
    /// <summary>
    /// Plate detection by another server over HTTP. A camera uses it when its VA setting says
    /// "detect plate by another server"; the server addresses, account and text encoding come from
    /// that setting. Images are posted as JSON {imgData: base64}; the server answers with a list
    /// of {licensePlate, confidence, parts, partConfs, rect: {x, y, width, height}}. The first plate
    /// found for a queued detection is kept for its result and handed back to the engine.
    /// </summary>
    public class OtherServerVAService
    {
        /// <summary>
        /// Milliseconds given to every post made here, both queued detections and direct calls.
        /// </summary>
        private const int requestTimeOut = 10000;
        /// <summary>
        /// Capacity of _queue; Push drops items past this count instead of blocking the caller.
        /// </summary>
        private const int maxQueuedItems = 100;

        /// <summary>
        /// Filled by Push and drained only by the worker thread. Bounded, so a slow or unreachable
        /// server leaves at most maxQueuedItems images waiting.
        /// </summary>
        private readonly BlockingCollection<DetectOtherServerVAParams> _queue = new BlockingCollection<DetectOtherServerVAParams>(maxQueuedItems);
        /// <summary>
        /// Plates keyed by GetKey(camera, session); for example, camera 3 and session 42 give
        /// "3-42". Written by the worker and removed by GetJPLiscensePlateResult or
        /// UpdateWhenCameraSettingChanged.
        /// </summary>
        private readonly ConcurrentDictionary<string, RecognitionResult> _results = new ConcurrentDictionary<string, RecognitionResult>();
        private readonly object _lockCS = new object();
        /// <summary>
        /// Set once by StartWorker under _lockCS and never cleared, so at most one worker runs for
        /// the life of the service.
        /// </summary>
        private BackgroundThread _workerThread;

        public class MyTime
        {
            public short Hour { get; set; }
            public short Minute { get; set; }

            public MyTime(short hour)
            {
                Hour = hour;
                Minute = 0;
            }

            public MyTime(short hour, short minute)
            {
                Hour = hour;
                Minute = minute;
            }
        }

        /// <summary>
        /// One plate as read from a server answer. Parts and PartConfs are null when the answer
        /// omits them, and Rect is Rectangle.Empty when there is no rect.
        /// </summary>
        public class RecognitionResult
        {
            public string LicensePlate { get; set; }
            public float Confidence { get; set; }
            public string[] Parts { get; set; }
            public float[] PartConfs { get; set; }
            public Rectangle Rect { get; set; }
        }

        /// <summary>
        /// Posts the image to url and returns the plates it found, or null when the server cannot
        /// be reached or answers with something else than a list.
        /// </summary>
        public IEnumerable<RecognitionResult> DetectLicensePlateSync(string base64, string url)
        {
            // No credentials are passed, so Detect takes the JSON content-type path with UTF-8.
            return Detect(url, base64, null, null, HTTP_CONTENT_ENCODING.UTF8);
        }

        private List<RecognitionResult> Detect(string url, string base64, string username, string password, HTTP_CONTENT_ENCODING encoding)
        {
            FQResult result;
            // Without a username the image goes as JSON in the chosen encoding. With one, the
            // credentialed post is used and the encoding is not passed to it.
            if (string.IsNullOrEmpty(username))
            {
                result = HttpController.SendPostRequestWithContentType(url, HTTP_CONTENT_TYPE.ApplicationJson, encoding, new { imgData = base64 }, timeout: requestTimeOut);
            }
            else
            {
                result = HttpController.SendPostRequest(url, new { imgData = base64 }, null, requestTimeOut, false, username, password);
            }

            // A failed post or an empty reply returns null, which the worker treats as "try the
            // next address".
            if (result.Result != RESULT_ENUM.SUCCESS || result.Data == null)
            {
                Global.WriteLog("Detect plate by " + url + " fail: " + result.Data);
                return null;
            }

            var token = JToken.Parse(result.Data.ToString());
            // Accepts either a bare array or an object whose "data" property is the array; any
            // other shape gives null.
            var items = token is JArray array ? array : token["data"] as JArray;
            if (items == null)
            {
                return null;
            }

            var list = new List<RecognitionResult>();
            foreach (var item in items)
            {
                var rect = item["rect"];
                // A missing confidence becomes 0 and a missing rect becomes Rectangle.Empty. An
                // empty array gives an empty list, not null, which still ends the worker's address
                // loop without storing a plate.
                list.Add(new RecognitionResult
                {
                    LicensePlate = (string)item["licensePlate"],
                    Confidence = item["confidence"] != null ? (float)item["confidence"] : 0f,
                    Parts = item["parts"]?.ToObject<string[]>(),
                    PartConfs = item["partConfs"]?.ToObject<float[]>(),
                    Rect = rect == null ? Rectangle.Empty : new Rectangle((int)rect["x"], (int)rect["y"], (int)rect["width"], (int)rect["height"])
                });
            }
            return list;
        }

        /// <summary>
        /// Attributes are read by the camera's detection server and only written to the log.
        /// </summary>
        public void DetectVehicleAttributesAsync(int camId, int sessionId, string imgPath)
        {
            var setting = GetSetting(camId);
            var addresses = setting?.GetServerAddressList();
            // Nothing is sent when the camera has no another-server setting or address list, or
            // when the image file does not exist.
            if (addresses == null || !System.IO.File.Exists(imgPath))
            {
                return;
            }

            // The post runs on its own thread so the caller never waits for the server. Only the
            // first address is used, and any failure, including a file read error, is only logged.
            new BackgroundThread(() =>
            {
                try
                {
                    var base64 = Convert.ToBase64String(System.IO.File.ReadAllBytes(imgPath));
                    var result = HttpController.SendPostRequest(addresses[0].Trim(), new { imgData = base64, type = "attributes" }, null, requestTimeOut, false, setting.Username, setting.Password);
                    Global.WriteLog("Vehicle attributes camera " + camId + " session " + sessionId + ": " + result.Data);
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }
            }).Start();
        }

        /// <summary>
        /// The plate parts that the other server read for this detection, or null when it has not
        /// answered for it.
        /// </summary>
        public JPLiscensePlateResult GetJPLiscensePlateResult(LicensePlateRecognitionResult recognitionResult)
        {
            // TryRemove makes the stored plate single-use: a second call for the same camera and
            // session returns null.
            if (!_results.TryRemove(GetKey(recognitionResult.cameraId, recognitionResult.detectedSessionId), out RecognitionResult result))
            {
                return null;
            }

            // When the server sent no parts, the whole plate and its confidence become a single
            // part. The rect size is narrowed to short.
            return new JPLiscensePlateResult
            {
                liscensePlateParts = result.Parts ?? new[] { result.LicensePlate },
                liscensePlatePartConfs = result.PartConfs ?? new[] { result.Confidence },
                isOwnerServer = false,
                width = (short)result.Rect.Width,
                height = (short)result.Rect.Height,
                conf = result.Confidence
            };
        }

        public bool IsDetectJPLicensePlate(int camId)
        {
            var setting = GetSetting(camId);
            // True only when the camera exists and its another-server setting turns detection on.
            return setting != null && setting.DetectPlateByAnotherServer;
        }

        /// <summary>
        /// Queues one detection for the camera's server. When the queue is full the item is
        /// dropped.
        /// </summary>
        public void Push(DetectOtherServerVAParams item)
        {
            // The worker starts lazily on the first push.
            StartWorker();
            // TryAdd without a timeout returns false at once when maxQueuedItems are already
            // waiting.
            if (!_queue.TryAdd(item))
            {
                Global.WriteLog("Detect plate queue is full, camera " + item.cameraId);
            }
        }

        /// <summary>
        /// Drops the answers kept for the camera, since they came from its old server.
        /// </summary>
        public void UpdateWhenCameraSettingChanged(int camId)
        {
            // The dash keeps camera 1 from matching camera 11: prefix "1-" matches "1-7" but not
            // "11-7".
            var prefix = camId + "-";
            // A ConcurrentDictionary may be enumerated while entries are removed from it. Entries
            // the worker adds meanwhile may or may not be seen.
            foreach (var key in _results.Keys)
            {
                if (key.StartsWith(prefix))
                {
                    _results.TryRemove(key, out _);
                }
            }
        }

        private void StartWorker()
        {
            // The check and the assignment share the lock, so two first pushes at the same time
            // create only one thread. Start runs outside the lock, and only for the caller that
            // created the thread.
            lock (_lockCS)
            {
                if (_workerThread != null)
                {
                    return;
                }
                _workerThread = new BackgroundThread(WorkerThreadProc);
            }
            _workerThread.Start();
        }

        private void WorkerThreadProc()
        {
            // Runs until the application exits. The one-second take timeout lets the loop see
            // IsAppExited even when nothing is queued.
            while (!GlobalProvider.IsAppExited)
            {
                if (!_queue.TryTake(out DetectOtherServerVAParams item, 1000))
                {
                    continue;
                }

                try
                {
                    // The setting is read again for every item, so a changed address list applies
                    // from the next queued image.
                    var setting = GetSetting(item.cameraId);
                    var addresses = setting?.GetServerAddressList();
                    if (addresses == null || string.IsNullOrEmpty(item.imageData))
                    {
                        continue;
                    }

                    // Addresses are tried in order: a null answer moves on to the next one, and
                    // any list, even an empty one, ends the loop. For example, if the first
                    // address times out and the second returns two plates, only the second
                    // server's first plate is stored and reported.
                    foreach (var address in addresses)
                    {
                        var results = Detect(address.Trim(), item.imageData, setting.Username, setting.Password, (HTTP_CONTENT_ENCODING)setting.HttpContentEncoding);
                        if (results == null)
                        {
                            continue;
                        }
                        if (results.Count > 0)
                        {
                            // Overwrites any plate already stored for the same camera and session.
                            _results[GetKey(item.cameraId, item.detectionSessionId)] = results[0];
                            LanbeRio.CameraWrapper.DetectOtherServerVAEnd(item.cameraId, item.detectionSessionId, results[0].LicensePlate, results[0].Confidence);
                        }
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Catching here keeps one bad item, such as an unparsable reply, from ending
                    // the worker loop.
                    Global.WriteLog(ex);
                }
            }
        }

        private AnotherServerVASetting GetSetting(int camId)
        {
            // Null when the camera is unknown or has no VA or another-server setting; every caller
            // treats that as nothing to do.
            var camera = CameraSettingViewModel.Instance.FindCameraById(camId);
            return camera?.VASetting?.anotherServerVASetting;
        }

        private static string GetKey(int camId, int sessionId)
        {
            // The camera and session joined by a dash; UpdateWhenCameraSettingChanged relies on
            // this form for its prefix match.
            return camId + "-" + sessionId;
        }

        #region Singleton

        private static OtherServerVAService _instance;

        /// <summary>
        /// Created on first access and then shared by all callers.
        /// </summary>
        public static OtherServerVAService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new OtherServerVAService();
                }
                return _instance;
            }
        }

        #endregion
    }
}
