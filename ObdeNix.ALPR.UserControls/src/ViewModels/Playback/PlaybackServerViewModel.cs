/*
 * Wraps a playback server's HTTP API for cameras, record data, bookmarks and video export. Each
 * public method joins the server's ServerWebAddress to one of the fixed paths below, posts through
 * a private SendToPbServer overload, and reads the message field of the APIResponse envelope that
 * comes back. That message is turned to a string and deserialized by the caller. The four
 * list-returning readers log, notify and return empty results on failure, while the other public
 * methods let exceptions reach their caller. One shared instance is exposed through Instance, and
 * SelectedPBServer drives record path remapping.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using LanbeRio;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.Common.Base;
using ObdeNix.Common.Controllers;
using ObdeNix.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObdeNix.ALPR.UserControls.ViewModels.Playback
{
    public class PlaybackServerViewModel
    {
        #region API url string
        /// <summary>
        /// ServerWebAddress is joined to these paths directly, with no separator added or removed.
        /// </summary>
        private const string CameraApiUrl = "/api/cameras";
        private const string RecordDataApiUrl = "/api/record-datas";
        private const string DayRecordApiUrl = "/api/day-records";

        /// <summary>
        /// Lists bookmarks; the delete path below serves both delete-by-id and delete-by-date.
        /// </summary>
        private const string BookmartApiUrl = "/api/bookmarks";
        private const string SaveBookmarkApiUrl = "/api/save-bookmark";
        private const string DeleteBookmarkApiUrl = "/api/delete-bookmark";

        /// <summary>
        /// Start takes a posted body, while the progress and cancel paths take an exportId in the
        /// query string.
        /// </summary>
        private const string StartExportPBVideoApiUrl = "/api/start-export-video";
        private const string ExportPBVideoProcessApiUrl = "/api/export-video-process";
        private const string CancelExportPBVideoApiUrl = "/api/cancel-export-video";
        #endregion

        #region singleton
        /// <summary>
        /// Created on the first read of Instance.
        /// </summary>
        private static PlaybackServerViewModel _instance;
        #endregion

        #region Prop
        #endregion
        /// <summary>
        /// Read only by GetRecordPathByServer in this class; while it is null, paths pass through
        /// unchanged.
        /// </summary>
        public PlaybackServerInfoModel SelectedPBServer { get; set; }

        /// <summary>
        /// Posts credentials only and reads the message as a pair whose Key holds cameras and Value
        /// holds camera groups. Any failure yields two empty lists, so callers cannot tell a
        /// failure from a server with no cameras.
        /// </summary>
        public KeyValuePair<List<Camera>, List<CameraGroup>> GetPBServerCameras(PlaybackServerInfoModel pbServer)
        {
            try
            {
                string url = string.Format("{0}{1}", pbServer.ServerWebAddress, CameraApiUrl);
                var response = SendToPbServer(pbServer, url);
                return JsonConvert2.DeserializeObject<KeyValuePair<List<Camera>, List<CameraGroup>>>(response.ToString());
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                Notification.ErrorInvoke(ex);
            }
            return new KeyValuePair<List<Camera>, List<CameraGroup>>(new List<Camera>(), new List<CameraGroup>());
        }

        public KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>> GetPBServerRecordDatas(PlaybackServerInfoModel pbServer, int camId, DateTime timeStart, DateTime timeEnd)
        {
            try
            {
                // Both times are formatted as "yyyy-MM-dd HH:mm:ss" and placed into the query
                // without URL encoding, so the space between date and time goes into the URL as
                // written.
                string url = string.Format("{0}{1}?camId={2}&timeStart={3}&timeEnd={4}", pbServer.ServerWebAddress, RecordDataApiUrl,
                    camId, timeStart.ToString("yyyy-MM-dd HH:mm:ss"), timeEnd.ToString("yyyy-MM-dd HH:mm:ss"));
                var response = SendToPbServer(pbServer, url);
                return JsonConvert2.DeserializeObject<KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>>>(response.ToString());
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                Notification.ErrorInvoke(ex);
            }
            return new KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>>(new List<TimeRecordModel>(), new List<EventRecordModel>());
        }

        public List<DateTime> GetPBServerDayRecords(PlaybackServerInfoModel pbServer, List<int> cameraIds, int selectedYear)
        {
            try
            {
                // Ids are comma-joined, so [1, 2, 5] becomes cameraIds=1,2,5; an empty list sends
                // an empty cameraIds value.
                string url = string.Format("{0}{1}?cameraIds={2}&year={3}", pbServer.ServerWebAddress, DayRecordApiUrl, string.Join(",", cameraIds), selectedYear);
                var response = SendToPbServer(pbServer, url);
                List<DateTime> dtList = new List<DateTime>();
                var lDates = JsonConvert2.DeserializeObject<List<string>>(response.ToString());
                foreach (var d in lDates)
                {
                    // Strings that Utils.ConvertStringToDateTime rejects are dropped silently, so
                    // the result can be shorter than the server's list.
                    if (Utils.ConvertStringToDateTime(d, out DateTime dt))
                    {
                        dtList.Add(dt);
                    }
                }
                return dtList;
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                Notification.ErrorInvoke(ex);
            }
            return new List<DateTime>();
        }

        /// <summary>
        /// Same pattern as the camera call: on any failure it logs and notifies, then returns an
        /// empty list.
        /// </summary>
        public List<PlaybackBookmarkModel> GetBookmarks(PlaybackServerInfoModel pbServer)
        {
            try
            {
                string url = string.Format("{0}{1}", pbServer.ServerWebAddress, BookmartApiUrl);
                var response = SendToPbServer(pbServer, url);
                return JsonConvert2.DeserializeObject<List<PlaybackBookmarkModel>>(response.ToString());
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                Notification.ErrorInvoke(ex);
            }
            return new List<PlaybackBookmarkModel>();
        }

        /// <summary>
        /// Credentials go inside the body next to the bookmark fields, because the body overload of
        /// SendToPbServer adds none. It returns true on success and never returns false; every
        /// failure is rethrown.
        /// </summary>
        public bool SaveBookmark(PlaybackServerInfoModel pbServer, PlaybackBookmarkModel bookmark)
        {
            try
            {
                string url = string.Format("{0}{1}", pbServer.ServerWebAddress, SaveBookmarkApiUrl);
                GetPbServerAuth(pbServer, out string username, out string password);
                var postObj = new
                {
                    CameraIds = string.Join(",", bookmark.CameraIds),
                    Id = bookmark.Id.ToString(),
                    FromTime = bookmark.FromTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    ToTime = bookmark.ToTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    Content = bookmark.Content,
                    username = username,
                    password = password
                };
                SendToPbServer(pbServer, url, postObj);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The id goes in the query string and only credentials form the body; a failure is
        /// rethrown rather than returned as false.
        /// </summary>
        public bool DeleteBookmarkById(PlaybackServerInfoModel pbServer, Guid id)
        {
            try
            {
                string url = string.Format("{0}{1}?Id={2}", pbServer.ServerWebAddress, DeleteBookmarkApiUrl, id);
                SendToPbServer(pbServer, url);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int DeleteBookmarkByDate(PlaybackServerInfoModel pbServer, DateTime date)
        {
            try
            {
                // Only the date part is sent, so the time of day in date is ignored.
                string url = string.Format("{0}{1}?Date={2}", pbServer.ServerWebAddress, DeleteBookmarkApiUrl, date.ToString("yyyy-MM-dd"));
                var response = SendToPbServer(pbServer, url);
                // A message that is not an integer string throws FormatException, which reaches
                // the caller.
                return int.Parse(response.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The export settings become the request body, with credentials, camera and time range
        /// added to them.
        /// </summary>
        public bool StartExportPBVideo(PlaybackServerInfoModel pbServer, int cameraId, DateTime fromTime, DateTime toTime, ExportVideoInfoCS exportInfo)
        {
            try
            {
                // Round-tripping exportInfo through JSON gives a dynamic object that can take
                // extra properties. The assignments below need the runtime binder imported at the
                // top.
                var postObj = JsonConvert.DeserializeObject<dynamic>(JsonConvert.SerializeObject(exportInfo));
                postObj.username = string.IsNullOrEmpty(pbServer.Username) ? pbServer.Username : Crypt.Encrypt(pbServer.Username);
                postObj.password = string.IsNullOrEmpty(pbServer.Password) ? pbServer.Password : Crypt.Encrypt(pbServer.Password);
                postObj.cameraId = cameraId;
                // fromTime and toTime are assigned as DateTime values, not the "yyyy-MM-dd
                // HH:mm:ss" strings used elsewhere, so Json.NET's own date format applies.
                postObj.fromTime = fromTime;
                postObj.toTime = toTime;
                string url = string.Format("{0}{1}", pbServer.ServerWebAddress, StartExportPBVideoApiUrl);

                // This is the only call that passes a timeout, 10000, to HttpController.
                var response = SendToPbServer(pbServer, url, postObj, 10000);
                // The comparison ignores case, so a message of "True" also counts; a null message
                // gives false.
                return response != null && response.ToString().ToLower() == "true";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the message object unparsed and has no catch, so errors reach the caller.
        /// </summary>
        public object GetExportPBVideoProcess(PlaybackServerInfoModel pbServer, string exportId)
        {
            string url = string.Format("{0}{1}?exportId={2}", pbServer.ServerWebAddress, ExportPBVideoProcessApiUrl, exportId);
            var response = SendToPbServer(pbServer, url);
            return response;
        }

        /// <summary>
        /// The message is discarded; a transport failure or success=false still throws.
        /// </summary>
        public void CancelExportPBVideo(PlaybackServerInfoModel pbServer, string exportId)
        {
            string url = string.Format("{0}{1}?exportId={2}", pbServer.ServerWebAddress, CancelExportPBVideoApiUrl, exportId);
            SendToPbServer(pbServer, url);
        }

        #region Private Method
        /// <summary>
        /// Sends only the credential object as the body. A non-success transport result throws with
        /// result.Data. A reply whose success is false throws with its message. Otherwise the
        /// message object is returned.
        /// </summary>
        private object SendToPbServer(PlaybackServerInfoModel pbServer, string url)
        {
            try
            {
                var postObj = GetPbServerAuth(pbServer);
                FQResult result = HttpController.SendPostRequest(url, postObj, useProxy: pbServer.UseProxy);
                if (result.Result == RESULT_ENUM.SUCCESS)
                {
                    APIResponse response = JsonConvert2.DeserializeObject<APIResponse>(result.Data.ToString());
                    if (response.success)
                    {
                        return response.message;
                    }
                    else
                    {
                        throw new Exception(pbServer.ServerWebAddress + " Response: " + response.message?.ToString());
                    }
                }
                else
                {
                    throw new Exception(pbServer.ServerWebAddress + " Response: " + result.Data.ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Posts body exactly as given, so the caller must add any credentials itself, as
        /// SaveBookmark and StartExportPBVideo do.
        /// </summary>
        private object SendToPbServer(PlaybackServerInfoModel pbServer, string url, object body)
        {
            try
            {
                FQResult result = HttpController.SendPostRequest(url, body, useProxy: pbServer.UseProxy);
                if (result.Result == RESULT_ENUM.SUCCESS)
                {
                    APIResponse response = JsonConvert2.DeserializeObject<APIResponse>(result.Data.ToString());
                    if (response.success)
                    {
                        return response.message;
                    }
                    else
                    {
                        throw new Exception(pbServer.ServerWebAddress + " Response: " + response.message?.ToString());
                    }
                }
                else
                {
                    throw new Exception(pbServer.ServerWebAddress + " Response: " + result.Data.ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Identical to the body overload except that timeOut is forwarded to SendPostRequest.
        /// </summary>
        private object SendToPbServer(PlaybackServerInfoModel pbServer, string url, object body, int timeOut)
        {
            try
            {
                FQResult result = HttpController.SendPostRequest(url, body, timeOut: timeOut, useProxy: pbServer.UseProxy);
                if (result.Result == RESULT_ENUM.SUCCESS)
                {
                    APIResponse response = JsonConvert2.DeserializeObject<APIResponse>(result.Data.ToString());
                    if (response.success)
                    {
                        return response.message;
                    }
                    else
                    {
                        throw new Exception(pbServer.ServerWebAddress + " Response: " + response.message?.ToString());
                    }
                }
                else
                {
                    throw new Exception(pbServer.ServerWebAddress + " Response: " + result.Data.ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A null or empty username or password is sent as is, so null stays null. Any other value
        /// is passed through Crypt.Encrypt. The body's field names are username and password.
        /// </summary>
        private object GetPbServerAuth(PlaybackServerInfoModel pbServer)
        {
            string username = string.IsNullOrEmpty(pbServer.Username) ? pbServer.Username : Crypt.Encrypt(pbServer.Username);
            string password = string.IsNullOrEmpty(pbServer.Password) ? pbServer.Password : Crypt.Encrypt(pbServer.Password);
            return new
            {
                username = username,
                password = password
            };
        }

        /// <summary>
        /// Same encryption rule, returned through out parameters so callers can merge the values
        /// into a larger body.
        /// </summary>
        private void GetPbServerAuth(PlaybackServerInfoModel pbServer, out string username, out string password)
        {
            username = string.IsNullOrEmpty(pbServer.Username) ? pbServer.Username : Crypt.Encrypt(pbServer.Username);
            password = string.IsNullOrEmpty(pbServer.Password) ? pbServer.Password : Crypt.Encrypt(pbServer.Password);
        }
        #endregion

        /// <summary>
        /// Replaces everything up to and including the first ':' with LocalDriveName. With
        /// LocalDriveName "E:", "D:\rec\a.mp4" becomes "E:" + "\rec\a.mp4" = "E:\rec\a.mp4". The
        /// colon must therefore be part of LocalDriveName. A path without ':' comes back unchanged.
        /// </summary>
        public string GetRecordPathByServer(string srcRecordPath)
        {
            if (SelectedPBServer == null || srcRecordPath == null)
            {
                return srcRecordPath;
            }

            int index = srcRecordPath.IndexOf(':');
            if (index == -1)
            {
                return srcRecordPath;
            }

            return SelectedPBServer.LocalDriveName + srcRecordPath.Substring(index + 1);
        }

        #region Property(s)
        /// <summary>
        /// The first read creates the instance, and later reads return that same object.
        /// </summary>
        public static PlaybackServerViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PlaybackServerViewModel();
                }
                return _instance;
            }

        }
        #endregion
    }
}
