/*
 * Wraps a playback server's HTTP API for the playback views. Every call builds a URL from the
 * server's ServerWebAddress plus a route constant, posts it through one of the two SendToPbServer
 * overloads, and parses the returned message with JsonConvert2. The read methods (cameras, record
 * data, day records, bookmarks) log and show any failure and return empty collections. The
 * bookmark save and delete methods let exceptions reach the caller. Credentials from the server
 * model are processed by GetPbServerAuth before sending, and SelectedPBServer is kept only to
 * remap record file paths.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.Common.Base;
using ObdeNix.Common.Controllers;
using ObdeNix.Common.Helpers;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.ViewModels.Playback
{
    public class PlaybackServerViewModel
    {
        /// <summary>
        /// Route suffixes are appended directly after ServerWebAddress with no separator added;
        /// query parameters are added per method.
        /// </summary>
        private const string CameraApiUrl = "/api/cameras";
        private const string RecordDataApiUrl = "/api/record-datas";
        private const string DayRecordApiUrl = "/api/day-records";
        private const string BookmartApiUrl = "/api/bookmarks";
        private const string SaveBookmarkApiUrl = "/api/save-bookmark";
        private const string DeleteBookmarkApiUrl = "/api/delete-bookmark";

        private static PlaybackServerViewModel _instance;
        /// <summary>
        /// Read only by GetRecordPathByServer; the request methods take the server as a parameter
        /// instead.
        /// </summary>
        public PlaybackServerInfoModel SelectedPBServer { get; set; }

        public KeyValuePair<List<Camera>, List<CameraGroup>> GetPBServerCameras(PlaybackServerInfoModel pbServer)
        {
            try
            {
                string url = string.Format("{0}{1}", pbServer.ServerWebAddress, CameraApiUrl);
                // The reply's message is turned back into text and parsed as a pair whose key
                // holds cameras and whose value holds camera groups.
                string sResponse = SendToPbServer(pbServer, url).ToString();
                return JsonConvert2.DeserializeObject<KeyValuePair<List<Camera>, List<CameraGroup>>>(sResponse);
            }
            catch (Exception e)
            {
                // Transport errors, an unsuccessful reply and a bad payload all end here and fall
                // through to an empty pair, so callers cannot tell an error from a server with no
                // cameras.
                Global.WriteLog(e);
                Notification.ErrorInvoke(e);
            }

            return new KeyValuePair<List<Camera>, List<CameraGroup>>(new List<Camera>(), new List<CameraGroup>());
        }

        public KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>> GetPBServerRecordDatas(PlaybackServerInfoModel pbServer, int camId, DateTime timeStart, DateTime timeEnd)
        {
            try
            {
                // Both bounds are written as yyyy-MM-dd HH:mm:ss and put into the query as they
                // are.
                string url = string.Format("{0}{1}?camId={2}&timeStart={3}&timeEnd={4}",
                    pbServer.ServerWebAddress, RecordDataApiUrl, 
                    camId, timeStart.ToString("yyyy-MM-dd HH:mm:ss"), 
                    timeEnd.ToString("yyyy-MM-dd HH:mm:ss"));

                string sResponse = SendToPbServer(pbServer, url).ToString();
                return JsonConvert2.DeserializeObject<KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>>>(sResponse);
            }
            catch (Exception e)
            {
                Global.WriteLog(e);
                Notification.ErrorInvoke(e);
            }

            return new KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>>(new List<TimeRecordModel>(), new List<EventRecordModel>());
        }

        public List<DateTime> GetPBServerDayRecords(PlaybackServerInfoModel pbServer, List<int> cameraIds, int selectedYear)
        {
            try
            {
                // Camera ids are joined with commas, e.g. [1, 4, 7] becomes cameraIds=1,4,7; an
                // empty list gives an empty parameter.
                string url = string.Format("{0}{1}?cameraIds={2}&year={3}",
                    pbServer.ServerWebAddress, DayRecordApiUrl, 
                    string.Join(",", cameraIds),
                    selectedYear);

                string sResponse = SendToPbServer(pbServer, url).ToString();
                List<string> dateStringResponse = JsonConvert2.DeserializeObject<List<string>>(sResponse);

                List<DateTime> dateResponse = new List<DateTime>();
                foreach (string dateString in dateStringResponse)
                {
                    DateTime dt;
                    // Strings that Utils.ConvertStringToDateTime rejects are dropped without
                    // error, so the result can be shorter than the reply.
                    if (Utils.ConvertStringToDateTime(dateString, out dt))
                    {
                        dateResponse.Add(dt);
                    }
                }
                return dateResponse;
            }
            catch (Exception e)
            {
                Global.WriteLog(e);
                Notification.ErrorInvoke(e);
            }

            return new List<DateTime>();
        }

        public List<PlaybackBookmarkModel> GetBookmarks(PlaybackServerInfoModel pbServer)
        {
            try
            {
                string url = string.Format("{0}{1}", pbServer.ServerWebAddress, BookmartApiUrl);
                string sResponse = SendToPbServer(pbServer, url).ToString();
                return JsonConvert2.DeserializeObject<List<PlaybackBookmarkModel>>(sResponse);
            }
            catch (Exception e)
            {
                Global.WriteLog(e);
                Notification.ErrorInvoke(e);
            }

            return new List<PlaybackBookmarkModel>();
        }

        public bool SaveBookmark(PlaybackServerInfoModel pbServer, PlaybackBookmarkModel bookmark)
        {
            try
            {
                string url = string.Format("{0}{1}", pbServer.ServerWebAddress, SaveBookmarkApiUrl);
                string username, password;
                // The bookmark body carries the processed credentials itself, because the
                // three-argument SendToPbServer posts the given body and adds none of its own.
                GetPbServerAuth(pbServer, out username, out password);
                // Camera ids are comma-joined, both times use the same yyyy-MM-dd HH:mm:ss format
                // as the read calls, and Id is sent as text.
                object data = new
                {
                    CameraIds = string.Join(",", bookmark.CameraIds),
                    Id = bookmark.Id.ToString(),
                    FromTime = bookmark.FromTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    ToTime = bookmark.ToTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    Content = bookmark.Content,
                    Username = username,
                    Password = password
                };
                SendToPbServer(pbServer, url, data);
                // True only means the server reported success; every failure throws to the caller
                // instead of returning false.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool DeleteBookmarkById(PlaybackServerInfoModel pbServer, Guid id)
        {
            try
            {
                string url = string.Format("{0}{1}?Id={2}", pbServer.ServerWebAddress, DeleteBookmarkApiUrl, id);
                // The reply message is ignored; success is shown only by the absence of an
                // exception.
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
                // Only the date part is sent, as yyyy-MM-dd.
                string url = string.Format("{0}{1}?Date={2}", pbServer.ServerWebAddress, DeleteBookmarkApiUrl, date.ToString("yyyy-MM-dd"));
                string sResponse = SendToPbServer(pbServer, url).ToString();
                // The reply message must be a plain integer; anything else makes int.Parse throw,
                // and that exception reaches the caller.
                return int.Parse(sResponse);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Posts only the processed credentials as the request body, so every other parameter must
        /// travel in the URL's query string.
        /// </summary>
        private object SendToPbServer(PlaybackServerInfoModel pbServer, string url)
        {
            try
            {
                var dataObject = GetPbServerAuth(pbServer);

                // SUCCESS covers only the HTTP exchange; the body is then checked for the server's
                // own success flag.
                FQResult fqRes = HttpController.SendPostRequest(url, dataObject, null, 10000);
                if (fqRes.Result == RESULT_ENUM.SUCCESS)
                {
                    APIResponse apiResponse = JsonConvert2.DeserializeObject<APIResponse>(fqRes.Data.ToString());
                    if (apiResponse.success)
                    {
                        // Callers call ToString on this object and parse that text again, so the
                        // payload travels as JSON text inside the message.
                        return apiResponse.message;
                    }
                    else
                    {
                        throw new Exception(pbServer.ServerWebAddress + " Response: " + apiResponse.message);
                    }
                }
                else
                {
                    // On transport failure the Data text goes into the exception message along
                    // with the server address.
                    throw new Exception(pbServer.ServerWebAddress + " Response: " + fqRes.Data.ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same reply handling as the two-argument overload, but it posts the caller's body
        /// unchanged and adds no credentials.
        /// </summary>
        private object SendToPbServer(PlaybackServerInfoModel pbServer, string url, object body)
        {
            try
            {
                FQResult fqRes = HttpController.SendPostRequest(url, body, null, 10000);
                if (fqRes.Result == RESULT_ENUM.SUCCESS)
                {
                    APIResponse apiResponse = JsonConvert2.DeserializeObject<APIResponse>(fqRes.Data.ToString());
                    if (apiResponse.success)
                    {
                        return apiResponse.message;
                    }
                    else
                    {
                        throw new Exception(pbServer.ServerWebAddress + " Response: " + apiResponse.message);
                    }
                }
                else
                {
                    throw new Exception(pbServer.ServerWebAddress + " Response: " + fqRes.Data.ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        private object GetPbServerAuth(PlaybackServerInfoModel pbServer)
        {
            // Null or empty values are sent as they are; only non-empty ones go through
            // Crypt.Encrypt.
            string username = string.IsNullOrEmpty(pbServer.Username) ? pbServer.Username : Crypt.Encrypt(pbServer.Username);
            string password = string.IsNullOrEmpty(pbServer.Password) ? pbServer.Password : Crypt.Encrypt(pbServer.Password);
            return new
            {
                Username = username,
                Password = password
            };
        }

        /// <summary>
        /// Same processing as the other overload, returned through out parameters so SaveBookmark
        /// can merge them into its own body.
        /// </summary>
        private void GetPbServerAuth(PlaybackServerInfoModel pbServer, out string username, out string password)
        {
            username = string.IsNullOrEmpty(pbServer.Username) ? pbServer.Username : Crypt.Encrypt(pbServer.Username);
            password = string.IsNullOrEmpty(pbServer.Password) ? pbServer.Password : Crypt.Encrypt(pbServer.Password);
        }
        
        public string GetRecordPathByServer(string srcRecordPath)
        {
            // With no selected server or no path, the path is returned unchanged.
            if (SelectedPBServer == null || srcRecordPath == null)
                return srcRecordPath;

            // Only the first colon counts, and everything up to and including it is replaced.
            int dotIndex = srcRecordPath.IndexOf(':');
            if (dotIndex == -1)
                return srcRecordPath;

            // The prefix is dropped along with its colon, so LocalDriveName must supply its own,
            // e.g. D:\rec\a.mp4 with LocalDriveName E: becomes E:\rec\a.mp4.
            return SelectedPBServer.LocalDriveName + srcRecordPath.Substring(dotIndex + 1);
        }

        /// <summary>
        /// Created on first access and reused afterwards.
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

    }
}
