/*
 * Keeps playback bookmarks, each a time range over a set of cameras with text content.
 * FindBookmarkById, SaveBookmark and the two delete methods send their work to a list held in
 * memory and saved through LocalConfigurationHelper, or to PlaybackServerViewModel when a playback
 * server is selected. When Global.IsVMS is false, most methods return early with an empty list,
 * zero or success. Adding a local bookmark first copies the recorded footage for its range into a
 * bookmark folder on the same partition and registers the copied records, and deleting one removes
 * that footage before the list is rewritten. The Api methods take JSON strings, act on the local
 * list, and refresh the attached user control after a successful change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Playback;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.ViewModels.Playback
{
    /// <summary>
    /// Used through the lazily created Instance. When Global.IsVMS is true, constructing it reads
    /// the bookmark file.
    /// </summary>
    public class PlaybackBookmarkViewModel
    {
        /// <summary>
        /// Set from outside. When it is non-null, successful Api saves and deletes call its
        /// LoadBookmarksByApi so the view shows the change.
        /// </summary>
        public PlaybackBookmarkUserControl PBookmarkUserControl { get; set; }
        /// <summary>
        /// Recomputed on every get, so its source follows the current server selection. With no
        /// server selected it is the _localBookmarks object itself, so callers who change it change
        /// the in-memory stored list.
        /// </summary>
        public List<PlaybackBookmarkModel> Bookmarks
        {
            get
            {
                return GetBookmarks();
            }
        }

        /// <summary>
        /// Passed to both LoadConfigurationData and SaveConfigurationData, so the bookmark file is
        /// read with the same setting it was written with.
        /// </summary>
        private bool _isEncrypt = true;
        /// <summary>
        /// Holds the locally saved bookmarks. LoadBookmarks replaces it and never leaves it null,
        /// and every local change ends with SaveConfig.
        /// </summary>
        private List<PlaybackBookmarkModel> _localBookmarks = new List<PlaybackBookmarkModel>();
        public PlaybackBookmarkViewModel()
        {
            LoadBookmarks();
        }

        private List<PlaybackBookmarkModel> GetBookmarks()
        {
            // Without VMS a fresh empty list is returned on each call, so adding to it has no
            // effect.
            if (!Global.IsVMS)
                return new List<PlaybackBookmarkModel>();

            if (PlaybackServerViewModel.Instance.SelectedPBServer == null)
            {
                return _localBookmarks;
            }
            return PlaybackServerViewModel.Instance.GetBookmarks(PlaybackServerViewModel.Instance.SelectedPBServer);
        }

        /// <summary>
        /// Ignores its argument and returns the local list, even when a server is selected or
        /// Global.IsVMS is false.
        /// </summary>
        public APIResponse GetApiBookmarks(object obj)
        {
            return new APIResponse { message = _localBookmarks, success = true };
        }

        /// <summary>
        /// Expects a JSON object of strings with the keys CameraIds, FromTime, ToTime, Content and
        /// Id. A missing key or an unparsable Id throws inside the try, and that message comes back
        /// with success false.
        /// </summary>
        public APIResponse SaveApiBookmark(string obj)
        {
            APIResponse response = new APIResponse();
            if (!Global.IsVMS)
            {
                response.success = true;
                // Without VMS nothing is stored, but the caller still gets a new random id as if
                // the save worked.
                response.message = Guid.NewGuid();
                return response;
            }

            try
            {
                Dictionary<string, string> param = JsonConvert2.DeserializeObject<Dictionary<string, string>>(obj);

                PlaybackBookmarkModel newBM = new PlaybackBookmarkModel();
                newBM.CameraIds = RecordCameraViewModel.ConvertStringToIntList(param["CameraIds"]);
                newBM.FromTime = Utils.ConvertStringToDateTime(param["FromTime"]);
                newBM.ToTime = Utils.ConvertStringToDateTime(param["ToTime"]);
                newBM.Content = param["Content"];
                // The id comes from the caller, so sending the same Id again updates the existing
                // entry instead of adding a new one.
                newBM.Id = Guid.Parse(param["Id"]);

                // A failed footage copy arrives as an exception and lands in the catch below, so
                // its message replaces the Save file error text.
                if (SaveLocalBookmark(newBM))
                {
                    response.message = newBM.Id;
                    response.success = true;

                    if (PBookmarkUserControl != null)
                    {
                        PBookmarkUserControl.LoadBookmarksByApi();
                    }
                }
                else
                {
                    response.message = "Save file error";
                    response.success = false;
                }

            }
            catch (Exception ex)
            {
                response.success = false;
                response.message = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj">{"Date": "2022-08-25"} or { Id: "stringId"}</param>
        /// <returns></returns>
        public APIResponse DeleteApiBookmark(string obj)
        {
            APIResponse response = new APIResponse();
            if (!Global.IsVMS)
            {
                response.success = true;
                // Zero matches the removed-count form of the Date reply.
                response.message = 0;
                return response;
            }

            try
            {
                Dictionary<string, string> param = JsonConvert2.DeserializeObject<Dictionary<string, string>>(obj);
                // Id wins when both keys are present. With neither key, or with a Date not in
                // yyyy-MM-dd form, no branch runs and the response is returned with no fields set
                // by this method.
                if (param.ContainsKey("Id"))
                {
                    Guid itemId = Guid.Parse(param["Id"]);
                    // DeleteLocalBookmarkById returns true even for an unknown id, so this branch
                    // reports success and echoes the id whether or not anything was removed.
                    if (DeleteLocalBookmarkById(itemId))
                    {
                        response.message = itemId;
                        response.success = true;

                        if (PBookmarkUserControl != null)
                        {
                            PBookmarkUserControl.LoadBookmarksByApi();
                        }
                    }
                    else
                    {
                        response.message = "Save file error";
                        response.success = false;
                    }
                }
                else if (param.ContainsKey("Date"))
                {
                    if (Utils.ConvertStringToDateTime(param["Date"], "yyyy-MM-dd", out DateTime result))
                    {
                        int removeCount = DeleteLocalBookmarkByDate(result);
                        // The count comes from RemoveAll and is never negative, so a date that
                        // matches nothing still succeeds with 0.
                        if (removeCount >= 0)
                        {
                            response.message = removeCount;
                            response.success = true;

                            if (PBookmarkUserControl != null)
                            {
                                PBookmarkUserControl.LoadBookmarksByApi();
                            }
                        }
                        else
                        {
                            response.message = "Save file error";
                            response.success = false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                response.success = false;
                response.message = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Searches Bookmarks, so with a server selected the lookup uses that server's list, not
        /// the local one.
        /// </summary>
        public PlaybackBookmarkModel FindBookmarkById(Guid id)
        {
            return Bookmarks.Find(x => x.Id == id);
        }
        /// <summary>
        /// Without VMS this reports success and deletes nothing.
        /// </summary>
        public bool DeleteBookmarkById(Guid id)
        {
            if (!Global.IsVMS)
                return true;

            if (PlaybackServerViewModel.Instance.SelectedPBServer == null)
            {
                return DeleteLocalBookmarkById(id);
            }
            return PlaybackServerViewModel.Instance.DeleteBookmarkById(PlaybackServerViewModel.Instance.SelectedPBServer, id);
        }

        /// <summary>
        /// The footage is deleted before the entry is removed. The file is rewritten even when the
        /// id is not found, and the result is always true.
        /// </summary>
        private bool DeleteLocalBookmarkById(Guid id)
        {
            PlaybackBookmarkModel bookmark = _localBookmarks.Find(x => x.Id == id);

            DeleteTimeRecordDataByBookmark(bookmark);

            if (bookmark != null)
                _localBookmarks.Remove(bookmark);

            SaveConfig();
            return true;
        }

        public int DeleteBookmarkByDate(DateTime date)
        {
            if (!Global.IsVMS)
                return 0;

            if (PlaybackServerViewModel.Instance.SelectedPBServer == null)
            {
                return DeleteLocalBookmarkByDate(date);
            }
            return PlaybackServerViewModel.Instance.DeleteBookmarkByDate(PlaybackServerViewModel.Instance.SelectedPBServer, date);
        }

        private int DeleteLocalBookmarkByDate(DateTime date)
        {
            // Matches on the start date only, so a bookmark from 23:50 on one day to 00:10 the
            // next is removed by the first day's date, not the second's. The matches are copied
            // out first so their footage can be deleted before RemoveAll drops them.
            var datas = _localBookmarks.Where(x => x.FromTime.Date == date.Date).ToList();
            foreach (var item in datas)
            {
                DeleteTimeRecordDataByBookmark(item);
            }

            // Uses the same predicate as above, so the count equals the number of bookmarks whose
            // footage was just deleted.
            int count = _localBookmarks.RemoveAll(x => x.FromTime.Date == date.Date);
            SaveConfig();
            return count;
        }

        /// <summary>
        /// Important when delete a bookmark to do remove bookmark footage.
        /// </summary>
        /// <param name="bookmarkModel"></param>
        private void DeleteTimeRecordDataByBookmark(PlaybackBookmarkModel bookmarkModel)
        {
            if (!Global.IsVMS)
                return;

            if (bookmarkModel != null)
            {
                // Keyed by bookmark id and start time, the same pair CopyRecordDataWhenAddBookmark
                // uses to clean up after a failed copy.
                StorageRecordSettingViewModel.Instance.DeleteBookmarkRecordData(bookmarkModel.Id, bookmarkModel.FromTime);
            }
        }

        /// <summary>
        /// With a server selected, the save goes to PlaybackServerViewModel and no footage is
        /// copied here.
        /// </summary>
        public bool SaveBookmark(PlaybackBookmarkModel bookmarkModel)
        {
            if (!Global.IsVMS)
                return true;

            if (PlaybackServerViewModel.Instance.SelectedPBServer == null)
            {
                return SaveLocalBookmark(bookmarkModel);
            }
            return PlaybackServerViewModel.Instance.SaveBookmark(PlaybackServerViewModel.Instance.SelectedPBServer, bookmarkModel);
        }

        /// <summary>
        /// Looks up the local list directly, whichever server is selected.
        /// </summary>
        private bool SaveLocalBookmark(PlaybackBookmarkModel bookmarkModel)
        {
            if (!Global.IsVMS)
                return true;

            // An existing id only has its fields replaced through CopyFrom. Footage is copied only
            // for a new id, so an edited time range gets no new copy here.
            var item = _localBookmarks.Find(x => x.Id == bookmarkModel.Id);
            if (item != null)
            {
                item.CopyFrom(bookmarkModel);
            }
            else
            {
                // CopyRecordDataWhenAddBookmark returns true or throws, so a failed copy leaves
                // this method by exception and the bookmark is never added.
                bool copyResult = CopyRecordDataWhenAddBookmark(bookmarkModel);
                if (!copyResult)
                {
                    return false;
                }
                _localBookmarks.Add(bookmarkModel);
            }
            SaveConfig();
            return true;
        }


        /// <summary>
        /// Returns true or throws. On any exception it calls DeleteBookmarkRecordData with this
        /// bookmark's id and start time, then rethrows.
        /// </summary>
        private bool CopyRecordDataWhenAddBookmark(PlaybackBookmarkModel bookmarkModel)
        {
            try
            {
                var timeDatas = RecordCameraViewModel.Instance.GetTimeRecordsBetweenTime(bookmarkModel.FromTime, bookmarkModel.ToTime);
                // A range with no records throws with the localized BOOKMARK_TIME_RECORD_EMPTY
                // message, which the catch passes on after its cleanup.
                if (timeDatas.Count == 0)
                {
                    throw new Exception(StringResources.Find("BOOKMARK_TIME_RECORD_EMPTY"));
                }

                // adjust first index and last index
                foreach (var item in timeDatas)
                {
                    // Records that cross the bookmark edges are trimmed to whole minutes. With
                    // FromTime 10:15:42, a start of 10:00:00 becomes 10:15:00. With ToTime
                    // 10:40:05, an end of 10:45:00 becomes 10:40:59, so the trimmed end can run up
                    // to 59 seconds past ToTime.
                    if (item.TimeStart < bookmarkModel.FromTime)
                        item.TimeStart = new DateTime(bookmarkModel.FromTime.Year, bookmarkModel.FromTime.Month, bookmarkModel.FromTime.Day, bookmarkModel.FromTime.Hour, bookmarkModel.FromTime.Minute, 0);

                    if (item.TimeEnd > bookmarkModel.ToTime)
                        item.TimeEnd = new DateTime(bookmarkModel.ToTime.Year, bookmarkModel.ToTime.Month, bookmarkModel.ToTime.Day, bookmarkModel.ToTime.Hour, bookmarkModel.ToTime.Minute, 59);
                }


                foreach (var item in timeDatas)
                {
                    // find the partition that holds the record data
                    string oldpartitionRootPath = GetPartitionName(item.RecordPath);
                    // A path with neither a colon nor an ObdeNix_ALPR_Data folder is skipped with
                    // no copy and no error.
                    if (oldpartitionRootPath == null)
                        continue;

                    // CreateBookmarkDir returns the bookmark root on the same partition, so
                    // footage is copied within one partition.
                    string newPartitionRootPath = StorageRecordSettingViewModel.Instance.CreateBookmarkDir(oldpartitionRootPath);

                    // Records already under the bookmark root are left alone: they are neither
                    // copied nor inserted again.
                    if (!item.RecordPath.StartsWith(newPartitionRootPath))
                    {
                        string newRecordPath = GetNewPathName(oldpartitionRootPath, item.RecordPath, newPartitionRootPath, bookmarkModel.Id);

                        // Copy time record to the bookmark folder of the same partition
                        StorageRecordSettingViewModel.Instance.CopyRecordDataToBookmarkStorage(oldpartitionRootPath, item.RecordPath, newRecordPath, bookmarkModel.FromTime, bookmarkModel.ToTime);

                        // RecordPath is switched to the copy before the insert, so the new time
                        // record points at the bookmark folder.
                        item.RecordPath = newRecordPath;

                        // In time record table, change key
                        if (RecordCameraViewModel.Instance.InsertBookmarkTimeRecord(item) == -1)
                        {
                            // A failed insert throws, which sends the whole add into the cleanup
                            // in the catch.
                            throw new Exception("Insert bookmark time record fail: " + item.TimeStart.ToString());
                        }
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                StorageRecordSettingViewModel.Instance.DeleteBookmarkRecordData(bookmarkModel.Id, bookmarkModel.FromTime);
                throw e;
            }
        }

        /// <summary>
        /// Returns the text up to and including the first colon, e.g. "D:\x\y.mp4" gives "D:".
        /// Without a drive letter, the partition is the folder that holds ObdeNix_ALPR_Data.
        /// </summary>
        private string GetPartitionName(string fullPath)
        {
            int firstLink = fullPath.IndexOf(':');
            // With '/' as separator, "/mnt/d/ObdeNix_ALPR_Data/x" has no colon and the marker
            // starts at 6, so firstLink becomes 5 and the result is "/mnt/d". A missing marker
            // gives -1 - 1 = -2, hence the null.
            if (firstLink == -1)
                firstLink = fullPath.IndexOf(Path.DirectorySeparatorChar + "ObdeNix_ALPR_Data" + Path.DirectorySeparatorChar) - 1;
            if (firstLink == -2)
                return null;
            return fullPath.Substring(0, firstLink + 1);
        }

        /// <summary>
        /// Keeps the file's directory and swaps the partition's records root for the bookmark root.
        /// It then appends the bookmark id and the camera folder, so each bookmark gets its own
        /// folder with one folder per camera. If oldPath has no
        /// separator, LastIndexOf returns -1 and Substring throws.
        /// </summary>
        private string GetNewPathName(string partitionRootPath, string oldPath, string newPath, Guid bookMarkId)
        {
            // With partition "D:", old path "D:\ObdeNix_ALPR_Data\records\A\B" and new root "N",
            // the records root is "D:\ObdeNix_ALPR_Data\records". B is split off,
            // "D:\ObdeNix_ALPR_Data\records\A" becomes "N\A", and the result is "N\A\<bookmark
            // id>\B".
            string recordFilePath = Path.Combine($"{partitionRootPath}{Path.DirectorySeparatorChar}", "ObdeNix_ALPR_Data", "records");

            // Both strings are converted to the platform separator so the Replace below can match
            // paths written with either slash. That Replace is case-sensitive, and an old path
            // outside the records root keeps its directory unchanged.
            recordFilePath = recordFilePath.Replace(@"/", Path.DirectorySeparatorChar.ToString()).Replace(@"\", Path.DirectorySeparatorChar.ToString());
            oldPath = oldPath.Replace(@"/", Path.DirectorySeparatorChar.ToString()).Replace(@"\", Path.DirectorySeparatorChar.ToString());
            int lastlink = oldPath.LastIndexOf(Path.DirectorySeparatorChar);
            string cameraDir = oldPath.Substring(lastlink + 1);
            oldPath = oldPath.Substring(0, lastlink);

            return Path.Combine(oldPath.Replace(recordFilePath, newPath), bookMarkId.ToString(), cameraDir);
        }

        /// <summary>
        /// Skipped without VMS, which leaves the empty list from the field initializer.
        /// </summary>
        private void LoadBookmarks()
        {
            if (!Global.IsVMS)
                return;

            try
            {
                _localBookmarks = LocalConfigurationHelper.LoadConfigurationData<List<PlaybackBookmarkModel>>(LocalConfigurationHelper.BookmarkConfigFileName, _isEncrypt);
            }
            catch (Exception exception)
            {
                Global.WriteLog(exception);
                // A read failure is logged and shown to the user but not rethrown, so construction
                // still succeeds.
                Notification.ErrorInvoke(exception, 5000);
            }
            finally
            {
                // Also covers a loader that returns null, so later methods can use _localBookmarks
                // without null checks.
                if (_localBookmarks == null)
                {
                    _localBookmarks = new List<PlaybackBookmarkModel>();
                }
            }
        }
        /// <summary>
        /// Write errors reach the caller. SaveApiBookmark and DeleteApiBookmark turn them into a
        /// failed response, and UpdateDeletedBookmarkRecordData logs them and returns false.
        /// </summary>
        private void SaveConfig()
        {
            try
            {
                if (_localBookmarks == null)
                    return;

                LocalConfigurationHelper.SaveConfigurationData(_localBookmarks, LocalConfigurationHelper.BookmarkConfigFileName, _isEncrypt);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Marks a local bookmark's footage as deleted and saves the list. Returns false without
        /// VMS, for a string that is not a Guid, for an unknown id, or when saving throws.
        /// </summary>
        public bool UpdateDeletedBookmarkRecordData(string bookmarkId)
        {
            try
            {
                if (!Global.IsVMS)
                    return false;

                if (Guid.TryParse(bookmarkId, out Guid result))
                {
                    var bm = _localBookmarks.Find(x => x.Id == result);
                    if (bm == null)
                        return false;
                    bm.IsTimeRecordDeleted = true;
                    SaveConfig();
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Created on first access without locking, and the constructor reads the bookmark file at
        /// that moment.
        /// </summary>
        public static PlaybackBookmarkViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PlaybackBookmarkViewModel();
                }
                return _instance;
            }
        }

        private static PlaybackBookmarkViewModel _instance;
    }
}
