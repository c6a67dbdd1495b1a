/*
 * Keeps an in-memory list of favorite views, loaded lazily from a local configuration file, and
 * writes the whole list back to that file after each change. Public list operations first load the
 * list if it is still null, then read or change it under one lock object, and changing operations
 * finish by calling SaveFavoriteViewsConfig. After the first load the list field is not null
 * again, because loading falls back to an empty list. The class also lists the machine's monitors
 * so a favorite view can be tied to a screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.Common.Internationalization;
using System.Linq;
using ObdeNix.ALPR.UserControls.Forms;
using Newtonsoft.Json;

namespace ObdeNix.ALPR.UserControls.ViewModels.ALPR
{
    public class FavoriteViewViewModel
    {
        /// <summary>
        /// Null until the first load. GetFavoriteViews hands out this same instance rather than a
        /// copy, and every add, update and delete changes it before it is saved whole.
        /// </summary>
        private List<FavoriteViewModel> _favoriteViews;
        private object _lockCS = new object();

        private static FavoriteViewViewModel _instance;

        public List<FavoriteViewModel> FavoriteViews
        {
            get
            {
                return GetFavoriteViews();
            }
        }

        /// <summary>
        /// Appends without checking for an entry with the same Id and Type, so calling it twice
        /// stores two entries. SaveFavoriteView is the method that updates an existing entry.
        /// Returns false for null input or a failed write.
        /// </summary>
        public bool AddNewFavoriteView(FavoriteViewModel favoriteViewModel)
        {
            if (favoriteViewModel == null)
            {
                return false;
            }

            if (_favoriteViews == null)
            {
                LoadFavoriteViewsConfig();
            }

            // A view that carries a Layout is stored with Division NONE. SaveFavoriteView applies
            // the same rule.
            if (favoriteViewModel.Layout != null)
            {
                favoriteViewModel.Division = DIVISION_ENUM.NONE;
            }

            lock (_lockCS)
            {
                _favoriteViews.Add(favoriteViewModel);
            }

            return SaveFavoriteViewsConfig();
        }
        /// <summary>
        /// Adds the view and sets isAddNew when no stored entry has the same Id and Type; otherwise
        /// it copies the values into the stored entry. False means null input, no change, or a
        /// failed write, and the return value alone cannot tell these apart.
        /// </summary>
        public bool SaveFavoriteView(FavoriteViewModel favoriteViewModel, out bool isAddNew, bool isSaveForce = false)
        {
            isAddNew = false;

            if (favoriteViewModel == null)
            {
                return false;
            }

            if (_favoriteViews == null)
            {
                LoadFavoriteViewsConfig();
            }

            if (favoriteViewModel.Layout != null)
            {
                favoriteViewModel.Division = DIVISION_ENUM.NONE;
            }

            lock (_lockCS)
            {
                FavoriteViewModel temp = _favoriteViews.Find(x => x.Id == favoriteViewModel.Id && x.Type == favoriteViewModel.Type);

                if (temp == null)
                {
                    isAddNew = true;
                    _favoriteViews.Add(favoriteViewModel);
                }
                else
                {
                    // Unless forced, both objects are serialized to JSON and compared. If they are
                    // identical it returns false without touching the file. isSaveForce skips this
                    // check.
                    if (isSaveForce == false)
                    {
                        string str1 = JsonConvert.SerializeObject(temp);
                        string str2 = JsonConvert.SerializeObject(favoriteViewModel);

                        if (str1 == str2)
                        {
                            return false;
                        }
                    }

                    temp.CopyFrom(favoriteViewModel);
                }
            }

            return SaveFavoriteViewsConfig();
        }
        public bool DeleteFavoriteView(FavoriteViewModel favoriteViewModel)  
        {
            if (favoriteViewModel == null)
            {
                return false;
            }

            if (_favoriteViews == null)
            {
                LoadFavoriteViewsConfig();
            }

            // PRIVATE and SHARE entries and any default view are refused.
            if (favoriteViewModel.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.PRIVATE
                || favoriteViewModel.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.SHARE
                || favoriteViewModel.IsDefault)
            {
                return false;
            }

            FavoriteViewModel temp = FindFavoriteView(favoriteViewModel.Id, favoriteViewModel.Type);
            if (temp == null)
            {
                return false;
            }

            lock (_lockCS)
            {
                DeleteFavoriteViewProc(temp);
                _favoriteViews.Remove(temp);
            }

            return SaveFavoriteViewsConfig();
        }

        /// <summary>
        /// Removes every entry whose ParentId equals this group's Id, handling child groups first
        /// so the whole subtree goes. A non-group entry returns at once.
        /// </summary>
        private void DeleteFavoriteViewProc(FavoriteViewModel favoriteViewModel)
        {
            if (favoriteViewModel.Type != FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.GROUP)
            {
                return;
            }

            // ToList snapshots the matches, because removing from the list while enumerating the
            // Where query would throw.
            foreach (FavoriteViewModel t in _favoriteViews.Where(x => x.ParentId != Guid.Empty && x.ParentId == favoriteViewModel.Id).ToList())
            {
                DeleteFavoriteViewProc(t);
                _favoriteViews.Remove(t);
            }
        }

        private List<FavoriteViewModel> GetFavoriteViews()
        {
            if (_favoriteViews != null)
            {
                return _favoriteViews;
            }

            LoadFavoriteViewsConfig();

            return _favoriteViews;
        }

        /// <summary>
        /// Reloads only if the list was already loaded. If it never was, the next access loads it
        /// anyway.
        /// </summary>
        public void UpdateWhenReLogin()
        {
            if (_favoriteViews == null)
            {
                return;
            }

            LoadFavoriteViewsConfig();
        }

        /// <summary>
        /// Matches against the Guid's default string form, which is lowercase hex with hyphens,
        /// using a case-sensitive comparison, so an uppercase or brace-wrapped id finds nothing.
        /// Type is ignored.
        /// </summary>
        public FavoriteViewModel FindFavoriteViewById(string id)
        {
            if (_favoriteViews == null)
            {
                LoadFavoriteViewsConfig();
            }

            lock (_lockCS)
            {
                return _favoriteViews.Find(x => x.Id.ToString() == id);
            }
        }

        /// <summary>
        /// Guid.Empty never matches, even against an entry whose Id is empty. Type is ignored.
        /// </summary>
        public FavoriteViewModel FindFavoriteViewById(Guid id)
        {
            if (_favoriteViews == null)
            {
                LoadFavoriteViewsConfig();
            }

            lock (_lockCS)
            {
                return _favoriteViews.Find(x => x.Id != Guid.Empty && x.Id == id);
            }
        }
        public FavoriteViewModel FindFavoriteView(Guid id, FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM type)
        {
            if (_favoriteViews == null)
            {
                LoadFavoriteViewsConfig();
            }

            lock (_lockCS)
            {
                return _favoriteViews.Find(x => x.Id == id && x.Type == type);
            }
        }

        /// <summary>
        /// Writes the full list to the favorite-view file. If the list was never loaded, it counts
        /// as success and nothing is written. An exception is logged, shown through Notification
        /// and returned as false.
        /// </summary>
        public bool SaveFavoriteViewsConfig()
        {
            lock (_lockCS)
            {
                try
                {
                    if (_favoriteViews == null)
                    {
                        return true;
                    }

                    LocalConfigurationHelper.SaveConfigurationData(_favoriteViews, LocalConfigurationHelper.FavoriteViewConfigFileName, false);
                    return true;
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                    Notification.ErrorInvoke(ex);
                    return false;
                }
            }
        }
        private void LoadFavoriteViewsConfig()
        {
            lock (_lockCS)
            {
                try
                {
                    _favoriteViews = LocalConfigurationHelper.LoadConfigurationData<List<FavoriteViewModel>>(LocalConfigurationHelper.FavoriteViewConfigFileName, false);
                }
                catch (Exception ex)
                {
                    GlobalUlti.UltiFunctions.WriteLiveViewLog2(ex.Message, "CameraSettingViewModel - LoadCameraGroupsConfig");
                    Notification.ErrorInvoke(ex);
                }
                finally
                {
                    // If reading threw, the field still holds its previous value, so a failed
                    // reload keeps the old list. Only a null field is replaced with an empty list.
                    if (_favoriteViews == null)
                    {
                        _favoriteViews = new List<FavoriteViewModel>();
                    }
                }
            }
        }

        /// <summary>
        /// The primary screen gets key 0. Secondary screens get keys from 2 upward, because index
        /// is pre-incremented from 1. For example, one primary and two secondaries give keys 0, 2
        /// and 3, and key 1 is unused. With no primary there is no key 0.
        /// </summary>
        public Dictionary<int, Tuple<string, Screen>> GetScreens()
        {
            Dictionary<int, Tuple<string, Screen>> list = new Dictionary<int, Tuple<string, Screen>>();
            Screen[] screens = Screen.AllScreens;

            foreach (Screen t in screens)
            {
                if (t.Primary)
                {
                    list.Add(0, new Tuple<string, Screen>(StringResources.Find("MAIN_SCREEN"), t));
                    break;
                }
            }

            int index = 1;
            foreach (Screen t in screens)
            {
                if (t.Primary == false)
                {
                    // The same key number is passed to the SCREEN text, so the label and the key
                    // agree.
                    list.Add(++index, new Tuple<string, Screen>(StringResources.Find("SCREEN", index), t));
                }
            }

            return list;
        }
        /// <summary>
        /// Does nothing when no entry has this Id. The result of the save is discarded.
        /// </summary>
        public void UpdateFavoriteViewScreen(Guid favoriteId, string screenName)
        {
            FavoriteViewModel favoriteViewModel = FindFavoriteViewById(favoriteId);
            if(favoriteViewModel == null)
            {
                return;
            }

            favoriteViewModel.ScreenName = screenName;
            SaveFavoriteViewsConfig();
        }

        public Screen FindScreenByName(Screen[] screens, string screenName)
        {
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].DeviceName == screenName)
                {
                    return screens[i];
                }
            }

            return null;
        }
        /// <summary>
        /// Searches only the screens from GetScreens, matching DeviceName exactly, and returns null
        /// when none matches.
        /// </summary>
        public Screen FindScreenByName(string screenName)
        {
            Dictionary<int, Tuple<string, Screen>> screens = GetScreens();
            foreach (KeyValuePair<int, Tuple<string, Screen>> item in screens)
            {
                if (item.Value.Item2.DeviceName == screenName)
                {
                    return item.Value.Item2;
                }
            }

            return null;
        }

        /// <summary>
        /// Created on first access, without locking.
        /// </summary>
        public static FavoriteViewViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FavoriteViewViewModel();
                }
                return _instance;
            }
        }
    }
}
