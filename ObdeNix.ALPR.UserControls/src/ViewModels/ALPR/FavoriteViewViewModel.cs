/*
 * Keeps the favorite views in memory, loads them from a local configuration file the first time
 * they are needed, and writes them back after each change. The add, save, delete and find methods
 * first load the list if it is still unloaded. They then change or search it under one shared
 * lock, and the changing methods persist through SaveFavoriteViewsConfig. Loading also fills an
 * empty selected-favorite setting with the default view. The screen helpers number the monitors
 * and match them by device name.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Internationalization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GlobalUlti;
using static ObdeNix.ALPR.UserControls.Base.Global;

namespace ObdeNix.ALPR.UserControls.ViewModels.ALPR
{
    public class FavoriteViewViewModel
    {
        /// <summary>
        /// Null means the list has not been loaded yet; SaveFavoriteViewsConfig(list) sets it back
        /// to null so the next access reloads from the file.
        /// </summary>
        private List<FavoriteViewModel> _favoriteViews = null;
        public List<FavoriteViewModel> FavoriteViews
        {
            // Returns the cached list object itself, so callers that enumerate it do so outside
            // _lockCS.
            get { return GetFavoriteViews(); }
        }

        public bool AddNewFavoriteView(FavoriteViewModel favoriteViewModel)
        {
            if(favoriteViewModel == null)
            {
                return false;
            }

            if(_favoriteViews == null)
            {
                LoadFavoriteViewsConfig();
            }

            // A view that has a Layout gets its Division set to NONE before it is stored, so views
            // added here do not keep both.
            if(favoriteViewModel.Layout != null)
            {
                favoriteViewModel.Division = DIVISION_ENUM.NONE;
            }

            lock (_lockCS)
            {
                _favoriteViews.Add(favoriteViewModel);
            }

            // The view stays in memory even when writing fails, in which case this returns false.
            return SaveFavoriteViewsConfig();
        }

        /// <summary>
        /// Updates or inserts a view, matched by both Id and Type; isAddNew is true only when the
        /// view was appended.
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
                var item = _favoriteViews.Find(x => x.Id == favoriteViewModel.Id && x.Type == favoriteViewModel.Type);
                if (item == null)
                {
                    isAddNew = true;
                    _favoriteViews.Add(favoriteViewModel);
                }
                else
                {
                    // Comparing the JSON of both objects detects an unchanged view and skips the
                    // write unless isSaveForce is set; false is therefore returned both for
                    // "nothing changed" and for a failed save.
                    if (!isSaveForce && JsonConvert.SerializeObject(item) == JsonConvert.SerializeObject(favoriteViewModel))
                    {
                        return false;
                    }

                    // The existing list entry is kept and CopyFrom is applied to it rather than
                    // replacing it in the list.
                    item.CopyFrom(favoriteViewModel);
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

            if(_favoriteViews == null)
            {
                LoadFavoriteViewsConfig();
            }

            // PRIVATE and SHARE items and the default view are refused and never removed here.
            if (favoriteViewModel.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.PRIVATE || 
                favoriteViewModel.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.SHARE ||
                favoriteViewModel.IsDefault)
            {
                return false;
            }

            // The lookup matches both Id and Type, so a view with the right Id but a different
            // Type counts as not found.
            var find = FindFavoriteView(favoriteViewModel.Id, favoriteViewModel.Type);
            if(find == null)
            {
                return false;
            }

            lock (_lockCS)
            {
                // Descendants are removed before the item itself.
                DeleteFavoriteViewProc(find);
                _favoriteViews.Remove(find);
            }
            return SaveFavoriteViewsConfig();
        }

        /// <summary>
        /// For a group, removes every item whose ParentId is the group's Id and recurses first, so
        /// a group G holding group H holding view V removes V, then H, and the caller then removes
        /// G. Other types return at once.
        /// </summary>
        private void DeleteFavoriteViewProc(FavoriteViewModel favoriteViewModel)
        {
            if(favoriteViewModel.Type != FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.GROUP)
            {
                return;
            }

            // ToList takes a snapshot because _favoriteViews is modified inside the loop; the
            // Guid.Empty check stops items without a parent from being treated as children.
            foreach (var fv in _favoriteViews.Where(x => x.ParentId != Guid.Empty && x.ParentId == favoriteViewModel.Id).ToList())
            {
                DeleteFavoriteViewProc(fv);
                _favoriteViews.Remove(fv);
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
        /// Reloads only a list that was already loaded; an unloaded list is loaded on its next
        /// access anyway.
        /// </summary>
        public void UpdateWhenReLogin()
        {
            if(_favoriteViews == null)
            {
                return;
            }
            LoadFavoriteViewsConfig();
        }
        public FavoriteViewModel FindFavoriteViewById(string id)
        {
            if (_favoriteViews == null)
            {
                LoadFavoriteViewsConfig();
            }

            lock (_lockCS)
            {
                // Compares against Guid.ToString(), the lowercase hyphenated form, so a string in
                // another format or case finds nothing.
                return _favoriteViews.Find(x => x.Id.ToString() == id);
            }
        }

        public FavoriteViewModel FindFavoriteViewById(Guid id)
        {
            if (_favoriteViews == null)
            {
                LoadFavoriteViewsConfig();
            }

            lock (_lockCS)
            {
                // An empty Guid never matches, even if a stored view has an empty Id.
                return _favoriteViews.Find(x => x.Id != Guid.Empty && x.Id == id);
            }
        }

        /// <summary>
        /// Guid.Empty selects the view marked IsDefault instead of an Id match.
        /// </summary>
        public FavoriteViewModel FindFavoriteViewByIdOrDefault(Guid id)
        {
            if (_favoriteViews == null)
            {
                LoadFavoriteViewsConfig();
            }

            lock (_lockCS)
            {
                if (id == Guid.Empty)
                {
                    return _favoriteViews.Find(x => x.IsDefault);
                }
                else
                {
                    return _favoriteViews.Find(x => x.Id != Guid.Empty && x.Id == id);
                }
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
        /// Returns true when nothing has been loaded yet. On failure it logs, shows an error
        /// notification for 5000 ms and returns false.
        /// </summary>
        public bool SaveFavoriteViewsConfig()
        {
            lock (_lockCS)
            {
                try
                {
                    if(_favoriteViews == null)
                    {
                        return true;
                    }

                    LocalConfigurationHelper.SaveConfigurationData(_favoriteViews, LocalConfigurationHelper.FavoriteViewConfigFileName);

                    return true;
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                    Notification.ErrorInvoke(ex, 5000);
                    return false;
                }
            }
        }

        /// <summary>
        /// Writes the given list instead of the cache, then drops the cache so the next read
        /// reloads from the file; errors are only logged and notified.
        /// </summary>
        public void SaveFavoriteViewsConfig(List<FavoriteViewModel> favoriteViews)
        {
            lock (_lockCS)
            {
                try
                {
                    LocalConfigurationHelper.SaveConfigurationData(favoriteViews, LocalConfigurationHelper.FavoriteViewConfigFileName);
                    _favoriteViews = null;
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                    Notification.ErrorInvoke(ex, 5000);
                }
            }
        }

        /// <summary>
        /// Missing data or a load error leaves an empty list, so callers can use _favoriteViews
        /// without a null check after this.
        /// </summary>
        private void LoadFavoriteViewsConfig()
        {
            lock (_lockCS)
            {
                try
                {
                    _favoriteViews = LocalConfigurationHelper.LoadConfigurationData<List<FavoriteViewModel>>(LocalConfigurationHelper.FavoriteViewConfigFileName);
                }
                catch (Exception ex)
                {
                    UltiFunctions.WriteLiveViewLog2(ex.Message, "CameraSettingViewModel - LoadCameraGroupsConfig", 6);

                    Notification.ErrorInvoke(ex, 5000);
                }
                finally
                {
                    if(_favoriteViews == null)
                    {
                        _favoriteViews = new List<FavoriteViewModel>();
                    }
                    // When no favorite is selected, the default view's Id becomes the selection;
                    // it stays empty if there is no default view.
                    if (AppSettingViewModel.Instance.Setting.SelectedFavoriteId == Guid.Empty)
                    {
                        var defaultView = _favoriteViews.Find(x => x.IsDefault);
                        if (defaultView != null)
                        {
                            AppSettingViewModel.Instance.Setting.SelectedFavoriteId = defaultView.Id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The primary screen goes under key 0. Because ++i runs before use, the other screens
        /// start at key 2: a primary plus two others gives keys 0, 2 and 3, with 2 and 3 passed to
        /// the "SCREEN" text.
        /// </summary>
        public Dictionary<int, Tuple<string, Screen>> GetScreens()
        {
            Dictionary<int, Tuple<string, Screen>> result = new Dictionary<int, Tuple<string, Screen>>();
            var screens = Screen.AllScreens;

            foreach(var s in screens)
            {
                if (s.Primary == true)
                {
                    result.Add(0, new Tuple<string, Screen>(StringResources.Find("MAIN_SCREEN"), s));
                    // Only the first primary screen is added.
                    break;
                }
            }

            int i = 1;
            foreach (var s in screens)
            {
                if (s.Primary == false)
                {
                    result.Add(++i, new Tuple<string, Screen>(StringResources.Find("SCREEN", i), s));
                }
            }

            return result;
        }

        /// <summary>
        /// Does nothing for an unknown or empty id, since FindFavoriteViewById(Guid) never matches
        /// Guid.Empty.
        /// </summary>
        public void UpdateFavoriteViewScreen(Guid favoriteId, string screenName)
        {
            var fv = FindFavoriteViewById(favoriteId);
            if(fv == null)
            {
                return;
            }

            fv.ScreenName = screenName;

            SaveFavoriteViewsConfig();
        }

        /// <summary>
        /// Exact DeviceName match over the given array; null when nothing matches.
        /// </summary>
        public Screen FindScreenByName(Screen[] screens, string screenName)
        {
            foreach (var s in screens)
            {
                if (s.DeviceName == screenName)
                {
                    return s;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches only the screens GetScreens returns, so it works on a fresh screen list rather
        /// than a caller's array.
        /// </summary>
        public Screen FindScreenByName(string screenName)
        {
            var screens = GetScreens();
            foreach (var s in screens)
            {
                if (s.Value.Item2.DeviceName == screenName)
                {
                    return s.Value.Item2;
                }
            }

            return null;
        }

        /// <summary>
        /// Shared instance, created on first access.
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
        /// <summary>
        /// One lock guards _favoriteViews and the config file writes across all the methods.
        /// </summary>
        private object _lockCS = new object();
        private static FavoriteViewViewModel _instance;
    }
}
