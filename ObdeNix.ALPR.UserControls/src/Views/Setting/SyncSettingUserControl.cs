/*
 * Moves application settings to and from a remote configuration API in a three-step dialog. In
 * step 1 the user picks save or load. Save collects every section from the settings view-model
 * singletons, serializes them into one JSON string and posts it under a name the user types. Load
 * fills a searchable list of saved configs (step 2). Picking a config fetches its full JSON if
 * needed and splits it into checkable section rows (step 3), and Apply writes the checked sections
 * through their view models and then exits the application. The API token is cached in a static
 * field and set by a modal login that calls back into GetToken(username, password). An
 * Unauthorized reply clears the token, and loading then retries after a new login. FormOpening
 * builds both grids, so the grid handlers depend on it having run first.
 */
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Management;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.Models.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;

using ObdeNix.Common.Controllers;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using DGVColumn = ObdeNix.ALPR.UserControls.CustomControls.DataGridViews.DataGridViewMultiLinkCell.ActionColumnValue;

using Newtonsoft.Json;

namespace ObdeNix.ALPR.UserControls.Views.Setting {
    public partial class SyncSettingUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction {
        /// <summary>
        /// Title shown by the hosting dialog; the small 340×150 size fits step 1's two buttons and
        /// is enlarged to 800×520 by step1LoadConfigButton_Click.
        /// </summary>
        public string DialogTitle { get => StringResources.Find("SYNC_CONFIG_TITLE"); }

        public int DialogWidth { get => 340; }

        public int DialogHeight { get => 150; }

        public IDialog Dialog { get => _dialog; set => _dialog = value; }

        /// <summary>
        /// Read once from application settings when the type loads; every request URL appends a
        /// path to it, and ShowErrorMessage strips it out of error text.
        /// </summary>
        public static string ApiUrl = ConfigurationManager.AppSettings["ConfigSyncApiUrl"];
        /// <summary>
        /// Static, so a token obtained in one instance is reused by later instances until an
        /// Unauthorized reply sets it back to null.
        /// </summary>
        private static string _apiToken = null;

        /// <summary>
        /// Filtered subset of _configList bound to the step-2 grid; UpdateDisplayConfigList
        /// replaces it with a new list instead of editing it in place.
        /// </summary>
        private List<Config> _displayConfigList;
        /// <summary>
        /// Full list from the server; HandleSelectConfig searches it by id, so it must keep every
        /// config, not only those shown by the search filter.
        /// </summary>
        private List<Config> _configList = new List<Config>();
        private MultiLineDataGridView _configuratesDataGridView;
        private MultiLineDataGridView _selectSettingDataGridView;
        /// <summary>
        /// Raw camera_group section of the last selected config. GetSettings makes no row for it,
        /// so it is kept here and applied only together with the "camera" row.
        /// </summary>
        private object _cameraGroupSetting = null;

        private IDialog _dialog;

        /// <summary>
        /// The grids are not built here but in FormOpening, so handlers that touch
        /// _configuratesDataGridView or _selectSettingDataGridView need FormOpening to have run.
        /// </summary>
        public SyncSettingUserControl() {
            this.Dock = DockStyle.Fill;
            InitializeComponent();
        }

        /// <summary>
        /// Does real work only in step 3. Each checked Setting row is deserialized to its concrete
        /// model and force-saved through the matching view-model singleton, then a success message
        /// is shown and the application exits. In other steps, with a non-list DataSource, or with
        /// no row checked, it only closes the dialog.
        /// </summary>
        public void ApplyButtonClicked()
        {
            if (step3Panel.Visible) {
                // The checkbox column edits the selected flags of this same list, so the checks
                // the user made are read straight from the bound objects.
                var settings = _selectSettingDataGridView.DataSource as List<Setting>;
                if (settings != null) {
                    if (settings.Count(x => x.selected) > 0) {
                        foreach (var setting in settings) {
                            if (setting.selected) {
                                switch (setting.key) {
                                    case "app":
                                        var appSetting = JsonConvert2.DeserializeObject2<AppSetting>(setting.config.ToString());
                                        appSetting.CopySetting(AppSettingViewModel.Instance.Setting);
                                        // A non-empty incoming client id that differs from the
                                        // local one needs confirmation. On yes the local setting
                                        // takes the incoming id; on no the incoming setting is
                                        // given the local id. Either way UpdateClientId then
                                        // receives the id that won, so the saved app setting and
                                        // the stored client id agree.
                                        if (appSetting.ClientId != "" && appSetting.ClientId != AppSettingViewModel.Instance.GetClientId()) {
                                            if (CustomMessageBox.ConfirmYesNo(StringResources.Find("SYNC_APP_ID_CONFIRM"))) {
                                                AppSettingViewModel.Instance.Setting.ClientId = appSetting.ClientId;
                                            } else {
                                                appSetting.ClientId = AppSettingViewModel.Instance.Setting.ClientId;
                                            }

                                            AppSettingViewModel.Instance.UpdateClientId(AppSettingViewModel.Instance.Setting.ClientId);
                                        }
                                        AppSettingViewModel.Instance.SaveSettingForce(appSetting);
                                        break;
                                    case "api":
                                        var apiSetting = JsonConvert2.DeserializeObject2<APIAndServerSetting>(setting.config.ToString());
                                        APIAndServerSettingViewModel.Instance.SaveSettingForce(apiSetting);
                                        break;
                                    case "action_notify":
                                        var actionNotifySetting = JsonConvert2.DeserializeObject2<ActionAndNotifySetting>(setting.config.ToString());
                                        ActionAndNotifySettingViewModel.Instance.SaveSettingForce(actionNotifySetting);
                                        break;
                                    case "storage":
                                        var storageSetting = JsonConvert2.DeserializeObject2<StorageRecordSetting>(setting.config.ToString());
                                        StorageRecordSettingViewModel.Instance.SaveSettingForce(storageSetting);
                                        break;
                                    case "user":
                                        var userSetting = JsonConvert2.DeserializeObject2<UserAndSecuritySetting>(setting.config.ToString());
                                        UserAndSecuritySettingViewModel.Instance.SaveSettingForce(userSetting);
                                        break;
                                    case "playback":
                                        var playbackSetting = JsonConvert2.DeserializeObject2<PlaybackServerSetting>(setting.config.ToString());
                                        PlaybackServerSettingViewModel.Instance.SaveSettingForce(playbackSetting);
                                        break;
                                    // Camera groups are written only when the camera row is
                                    // checked and Global.IsVMS is set; they come from the same
                                    // selected config as the rows.
                                    case "camera":
                                        var cameras = JsonConvert2.DeserializeObject2<List<Camera>>(setting.config.ToString());
                                        CameraSettingViewModel.Instance.SaveCamerasConfig(cameras);

                                        if (_cameraGroupSetting != null && Global.IsVMS) {
                                            var cameraGroups = JsonConvert2.DeserializeObject2<List<CameraGroup>>(_cameraGroupSetting.ToString());
                                            if (cameraGroups != null) {
                                                CameraSettingViewModel.Instance.SaveCameraGroupsConfig(cameraGroups);
                                            }
                                        }
                                        break;
                                    case "favorite_view":
                                        var favoriteView = JsonConvert2.DeserializeObject2<List<FavoriteViewModel>>(setting.config.ToString());
                                        if (favoriteView != null) {
                                            FavoriteViewViewModel.Instance.SaveFavoriteViewsConfig(favoriteView);
                                        }
                                        break;
                                    // Unknown keys are skipped, so a new section added in
                                    // SettingInfo.GetSettings also needs a case here or it is
                                    // listed but never applied.
                                    default:
                                        break;
                                }
                            }
                        }

                        CustomMessageBox.Success(StringResources.Find("APPLY_CONFIG_SUCCESS"));
                        // The application exits once all checked sections are written; nothing
                        // after the loop runs in this dialog.
                        Application.Exit();
                    } else {
                        _dialog.Close();
                    }
                } else {
                    _dialog.Close();
                }
            } else {
                _dialog.Close();
            }
        }

        public void CancelClicked() {
        }

        public void CloseClicked() {
        }

        /// <summary>
        /// Shows the parent settings dialog again, undoing what FormOpening hid.
        /// </summary>
        public void FormClosing() {
            DialogForm settingFormDialog = SettingViewModel.Instance.GetDialogForm();
            if (settingFormDialog != null && settingFormDialog.IsShowing) {
                settingFormDialog.Visible = true;
            }
        }

        /// <summary>
        /// Hides the parent settings dialog, docks all three step panels to fill the control (only
        /// one is visible at a time), builds both grids, then asks for a token. If the login is
        /// cancelled or fails, GetToken returns null and the dialog closes right away.
        /// </summary>
        public void FormOpening() {
            DialogForm settingFormDialog = SettingViewModel.Instance.GetDialogForm();
            if (settingFormDialog != null && settingFormDialog.IsShowing) {
                settingFormDialog.Visible = false;
            }

            step1Panel.Dock = DockStyle.Fill;
            step2Panel.Dock = DockStyle.Fill;
            step3Panel.Dock = DockStyle.Fill;

            InitializeConfigDataGridView();
            InitializeSelectSettingDataGridView();

            if (string.IsNullOrEmpty(GetToken())) {
                _dialog.Close();
            }
        }

        public UserControl GetSelfControl() {
            return this;
        }

        public bool IsCancel() {
            return true;
        }

        /// <summary>
        /// In step 3 the Save button works as "back": it shows the config list again, disables
        /// Apply and Save until another config is picked, restores the list title and returns
        /// false. In steps 1 and 2 it returns true.
        /// </summary>
        public bool SaveClicked() {
            if (step1Panel.Visible || step2Panel.Visible) {
                return true;
            }

            if (step3Panel.Visible) {
                step2Panel.Visible = true;
                step3Panel.Visible = false;
                _dialog.SetEnableButton(DIALOG_BUTTON_ENUM.APPLY, false);
                _dialog.SetEnableButton(DIALOG_BUTTON_ENUM.SAVE, false);

                _dialog.UpdateTitle($"{StringResources.Find("LOAD_CONFIG_FROM_SERVER")}", false);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes the API address from the message: first the whole ApiUrl, then the slice of
        /// ApiUrl that starts at index 8 and is ApiUrl.Length − 18 characters long. ApiUrl must
        /// therefore be non-null and at least 18 characters long, or Substring throws. A null
        /// errorMsg shows an empty message.
        /// </summary>
        private void ShowErrorMessage(string errorMsg) {
            // remove unnecessary url for user
            string baseUrlRemove1 = ApiUrl.Substring(8, ApiUrl.Length - 18);
            CustomMessageBox.Error((errorMsg ?? string.Empty).Replace(ApiUrl, "").Replace(baseUrlRemove1, ""));
        }

        /// <summary>
        /// Login callback given to LoginUserControl. It posts the credentials to /getToken with a
        /// 10-second timeout and no auth header; on success it stores the token in _apiToken and
        /// returns true. Each failure path shows a message and returns false. A body containing
        /// "Unauthorized" shows the localized wrong-credentials text, a JSON body with a message
        /// shows that message, and anything else, including bodies that fail to parse and land in
        /// the catch, shows the raw body.
        /// </summary>
        private bool GetToken(string username, string password) {
            var result = HttpController.SendPostRequest($"{ApiUrl}/getToken", new { username = username, password = password }, null, 10000, false, null, null, false, HTTP_AUTH_TYPE.NONE, true);
            if (result.Result == RESULT_ENUM.SUCCESS) {
                var response = JsonConvert.DeserializeObject<LoginResponse>(result.Data.ToString());
                // An HTTP success whose body carries no token still counts as a failed login.
                if (response.token != null) {
                    _apiToken = response.token;
                    return true;
                } else {
                    ShowErrorMessage(result.Data.ToString());
                }
            } else {
                if (result.Data != null) {
                    try {
                        if (result.Data.ToString().Contains("Unauthorized")) {
                            ShowErrorMessage(StringResources.Find("INCORRECT_USERNAME_OR_PASSWORD"));
                        } else {
                            var error = JsonConvert.DeserializeObject<LoginResponse>(result.Data.ToString());
                            if (error.message != null) {
                                MessageBox.Show(error.message);
                            } else {
                                ShowErrorMessage(result.Data.ToString());
                            }
                        }
                    } catch {
                        ShowErrorMessage(result.Data.ToString());
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the cached token unless isForce is set. Otherwise it shows the modal login
        /// dialog, whose callback sets _apiToken, and returns whatever is cached afterwards.
        /// Forcing does not clear the old token itself; callers set _apiToken to null first, so a
        /// cancelled login then yields null.
        /// </summary>
        private string GetToken(bool isForce = false) {
            if(_apiToken != null && ! isForce) {
                return _apiToken;
            }

            // login via api
            DialogForm loginForm = new DialogForm(new LoginUserControl(GetToken), "LOGIN", true, false);
            loginForm.UpdateTitle(StringResources.Find("LOGIN_API"), false);
            loginForm.ShowDialog();

            return _apiToken;
        }

        /// <summary>
        /// Builds the step-2 grid. Columns bind by DataPropertyName to Config properties: select
        /// (the multi-link action cell), name, num_config and created_at. The mouse handlers test
        /// ColumnIndex == 0 because the action cell is the first column added.
        /// </summary>
        private void InitializeConfigDataGridView() {
            _configuratesDataGridView = new MultiLineDataGridView();
            _configuratesDataGridView.Dock = DockStyle.Fill;
            // Grid text is 5% larger than the control's font; for a 10pt font that gives 10.5pt.
            _configuratesDataGridView.Font = new Font(Font.FontFamily, Font.Size * 1.05f);

            DataGridViewColumn select = new DataGridViewColumn();
            select.HeaderText = StringResources.Find("SELECT");
            select.Width = 110;
            select.DataPropertyName = "select";
            select.CellTemplate = new DataGridViewMultiLinkCell();
            _configuratesDataGridView.Columns.Add(select);

            DataGridViewColumn name = new DataGridViewColumn();
            name.HeaderText = StringResources.Find("CONFIG_NAME");
            name.Width = 300;
            name.DataPropertyName = "name";
            name.CellTemplate = new DataGridViewTextBoxCell();
            _configuratesDataGridView.Columns.Add(name);

            DataGridViewColumn numofCameras = new DataGridViewColumn();
            numofCameras.HeaderText = StringResources.Find("NUM_OF_CAMERA");
            numofCameras.Width = 160;
            numofCameras.DataPropertyName = "num_config";
            numofCameras.CellTemplate = new DataGridViewTextBoxCell();
            _configuratesDataGridView.Columns.Add(numofCameras);

            DataGridViewColumn createTime = new DataGridViewColumn();
            createTime.HeaderText = StringResources.Find("CREATED_TIME");
            createTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            createTime.DataPropertyName = "created_at";
            createTime.CellTemplate = new DataGridViewTextBoxCell();
            _configuratesDataGridView.Columns.Add(createTime);

            configDataGridViewPanel.Controls.Add(_configuratesDataGridView);

            _configuratesDataGridView.CellMouseMove += ConfigDataGridView_CellMouseMove;
            _configuratesDataGridView.CellMouseLeave += ConfigDataGridView_CellMouseLeave;
            _configuratesDataGridView.CellMouseClick += ConfigDataGridView_CellMouseClick;
        }

        /// <summary>
        /// Builds the step-3 grid bound to Setting: an editable selected checkbox, a read-only
        /// name, and a read-only view link. _selectSettingDataGridView_CellContentClick uses column
        /// indexes 0 and 2, so the order of these Add calls must stay as it is.
        /// </summary>
        private void InitializeSelectSettingDataGridView() {
            _selectSettingDataGridView = new MultiLineDataGridView();
            _selectSettingDataGridView.Dock = DockStyle.Fill;
            _selectSettingDataGridView.Font = new Font(Font.FontFamily, Font.Size * 1.05f);
            
            DataGridViewColumn select = new DataGridViewColumn();
            select.HeaderText = StringResources.Find("SELECT");
            select.Width = 80;
            select.DataPropertyName = "selected";
            select.CellTemplate = new DataGridViewCheckBoxCell();
            _selectSettingDataGridView.Columns.Add(select);

            DataGridViewColumn name = new DataGridViewColumn();
            name.HeaderText = StringResources.Find("CONFIG_NAME");
            name.Width = 500;
            name.DataPropertyName = "name";
            name.ReadOnly = true;
            name.CellTemplate = new DataGridViewTextBoxCell();
            _selectSettingDataGridView.Columns.Add(name);

            DataGridViewColumn showDetail = new DataGridViewColumn();
            showDetail.HeaderText = StringResources.Find("VIEW");
            showDetail.DataPropertyName = "view";
            showDetail.ReadOnly = true;
            showDetail.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Link colors come from the current style so the view links match the theme; the cell
            // template is cast back to set them.
            showDetail.CellTemplate = new DataGridViewLinkCell();
            (showDetail.CellTemplate as DataGridViewLinkCell).LinkColor = StyleManager.CurrentStyle.ControlForeColor;
            (showDetail.CellTemplate as DataGridViewLinkCell).VisitedLinkColor = StyleManager.CurrentStyle.ControlForeColor3;
            _selectSettingDataGridView.Columns.Add(showDetail);

            step3Panel.Controls.Add(_selectSettingDataGridView);

            _selectSettingDataGridView.CellContentClick += _selectSettingDataGridView_CellContentClick;
        }

        /// <summary>
        /// A click in column 2 opens a read-only preview of that section in a nested modal dialog;
        /// a click in column 0 flips the row's selected flag. Only app, api, action_notify,
        /// storage, user and camera have previews; other keys, such as favorite_view and playback,
        /// whose view text is empty, return without opening anything.
        /// </summary>
        private void _selectSettingDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex >= 0 && e.ColumnIndex == 2) {
                Setting setting = _selectSettingDataGridView.Rows[e.RowIndex].DataBoundItem as Setting;
                if (setting == null || setting.config == null) {
                    return;
                }

                ViewSettingUserControl viewSetting = null;

                switch (setting.key) {
                    case "app":
                        viewSetting = new ViewSettingUserControl(new AppSettingUserControl(JsonConvert2.DeserializeObject2<AppSetting>(setting.config.ToString())));
                        break;
                    case "api":
                        viewSetting = new ViewSettingUserControl(new APIAndServerSettingUserControl(JsonConvert2.DeserializeObject2<APIAndServerSetting>(setting.config.ToString())));
                        break;
                    case "action_notify":
                        viewSetting = new ViewSettingUserControl(new ActionAndNotifySettingUserControl(JsonConvert2.DeserializeObject2<ActionAndNotifySetting>(setting.config.ToString())));
                        break;
                    case "storage":
                        viewSetting = new ViewSettingUserControl(new StorageRecordSettingUserControl(JsonConvert2.DeserializeObject2<StorageRecordSetting>(setting.config.ToString())));
                        break;
                    case "user":
                        viewSetting = new ViewSettingUserControl(new UserAndSecuritySettingUserControl(JsonConvert2.DeserializeObject2<UserAndSecuritySetting>(setting.config.ToString())));
                        break;
                    case "camera":
                        var cameras = JsonConvert2.DeserializeObject2<List<Camera>>(setting.config.ToString());

                        if (cameras != null) {
                            // Cameras get a plain name-and-address list instead of a settings
                            // page.
                            viewSetting = new ViewSettingUserControl(cameras);
                        }
                        break;
                }

                if (viewSetting == null) {
                    return;
                }

                // A new preview control and dialog are built on every click, so both are disposed
                // once the modal dialog returns.
                DialogForm viewSettingDialog = new DialogForm(viewSetting, "SAVE", false, false);
                viewSettingDialog.ShowDialog();
                viewSetting.Dispose();
                viewSettingDialog.Dispose();
            } else if (e.RowIndex >= 0 && e.ColumnIndex == 0) {
                Setting setting = _selectSettingDataGridView.Rows[e.RowIndex].DataBoundItem as Setting;
                if (setting == null) {
                    return;
                }

                // Changes the bound flag that ApplyButtonClicked reads to decide which sections to
                // write.
                setting.selected = !setting.selected;
            }
        }

        /// <summary>
        /// Case-insensitive substring filter on the config name using the trimmed search text;
        /// empty text shows everything. For example, " Gate " becomes "gate" and matches "Main GATE
        /// 2". The result is rebound as a new list.
        /// </summary>
        private void UpdateDisplayConfigList() {
            _displayConfigList = new List<Config>();
            string search = searchTextBox.GetText().Trim().ToLower();
            bool isSearching = search.Length > 0;
            foreach (Config row in _configList) {
                if (!isSearching || (isSearching && row.name.ToLower().Contains(search))) {
                    _displayConfigList.Add(row);
                }
            }

            _configuratesDataGridView.DataSource = _displayConfigList;
        }

        /// <summary>
        /// async void: the GET runs on a pool thread through LoadConfigAsync, and the label and
        /// grid updates resume on the UI thread. The label shows "..." while waiting, "(...)" when
        /// the request fails, and the item count on success. On Unauthorized it clears the token,
        /// forces a login and, if that gives a token, calls itself again; a cancelled login stops
        /// without a message.
        /// </summary>
        private async void LoadConfig() {
            string token = GetToken();

            configListLabel.Text = StringResources.Find("CONFIG_LIST") + "...";

            var result = await LoadConfigAsync(token);

            configListLabel.Text = StringResources.Find("CONFIG_LIST") + " (...)";

            if (result.Result == RESULT_ENUM.SUCCESS) {
                var response = ApiResponse.Parse(result.Data);
                if (response.statusCode == 200) {
                    _configList = JsonConvert2.DeserializeObject2<List<Config>>(response.data.ToString());

                    // Each row gets an ActionColumnValue carrying a running index and the config
                    // id as a string; ConfigDataGridView_CellMouseClick reads RowId back from it
                    // to find the config. Three configs get indexes 1, 2 and 3.
                    int index = 1;
                    foreach (var row in _configList) {
                        row.select = new DataGridViewMultiLinkCell.ActionColumnValue(index++, 32, row.id.ToString(), null);
                    }
                    
                    // update config name list
                    configListLabel.Text = StringResources.Find("CONFIG_LIST") + " (" + _configList.Count.ToString() + ")";

                    UpdateDisplayConfigList();
                } else if (response.message == "Unauthorized") {
                    _apiToken = null;
                    if (GetToken(true) != null)
                        LoadConfig();
                } else {
                    ShowErrorMessage(response.message);
                }
            } else {
                if (result.Data != null) {
                    ShowErrorMessage(result.Data.ToString());
                }
            }
        }

        /// <summary>
        /// Envelope of the sync API replies. Parse never throws: a null argument or invalid JSON is
        /// caught and returns statusCode 400 with the exception message, and JSON that deserializes
        /// to null returns 400 with the raw text as the message.
        /// </summary>
        private class ApiResponse {
            public int statusCode { get; set; }
            public object data { get; set; }
            public string message { get; set; }

            public static ApiResponse Parse(object data) {
                try {
                    var response = JsonConvert.DeserializeObject<ApiResponse>(data.ToString());
                    if (response != null) {
                        return response;
                    } else {
                        return new ApiResponse {
                            message = data.ToString(),
                            statusCode = 400
                        };
                    }
                } catch (Exception ex) {
                    return new ApiResponse {
                        message = ex.Message,
                        statusCode = 400
                    };
                }
            }
        }

        /// <summary>
        /// Runs the blocking GET on a task so the awaiting UI method does not freeze; type=2
        /// matches Config.type's default and the type sent by SaveConfigProc.
        /// </summary>
        private Task<FQResult> LoadConfigAsync(string token) {
            return Task.Factory.StartNew(() => {
                return HttpController.SendGetRequest($"{ApiUrl}/app/sync/sconfig?type=2", null, token, 10000, null, null, true);
            });
        }

        /// <summary>
        /// The id is placed into the query string as given, without escaping.
        /// </summary>
        private Task<FQResult> GetConfigByIdAsync(string id, string token) {
            return Task.Factory.StartNew(() => {
                return HttpController.SendGetRequest($"{ApiUrl}/app/sync/getConfigById?id={id}", null, token, 10000, null, null, true);
            });
        }

        private class LoginResponse {
            public bool success { get; set; }
            public string message { get; set; }
            public string token { get; set; }
        }

        /// <summary>
        /// Property names match the API's JSON fields, so renaming one breaks deserialization.
        /// config holds the full settings JSON; when it is empty, UpdateSelectSettingList fetches
        /// it by id and caches it here.
        /// </summary>
        public class Config {
            public int type { get; set; } = 2;
            public string id { get; set; }
            public string name { get; set; }
            public string config { get; set; }
            public string created_at { get; set; }
            public bool is_get_full_config { get; set; }
            public int num_config { get; set; }

            // for display and support select item
            public DGVColumn select { get; set; } = null;
        }

        /// <summary>
        /// One step-3 row. key selects the apply and preview branch, selected defaults to true
        /// unless GetSettings sets it false, and view is the link text, left empty for sections
        /// that have no preview.
        /// </summary>
        private class Setting {
            public string key { get; set; }
            public object config { get; set; }
            public bool selected { get; set; } = true;
            public string name { get; set; } = "";
            public string view { get; set; } = StringResources.Find("VIEW");
        }

        /// <summary>
        /// Shape of a whole saved config, with one property per section. Sections are kept as
        /// object and only turned into concrete types, through ToString and JsonConvert2, when
        /// previewed or applied.
        /// </summary>
        private class SettingInfo {
            public object app { get; set; }
            public object camera { get; set; }
            public object camera_group { get; set; }
            public object api { get; set; }
            public object action_notify { get; set; }
            public object playback { get; set; }
            public object storage { get; set; }
            public object user { get; set; }
            public object favorite_view { get; set; }

            /// <summary>
            /// Makes one row per non-null section in a fixed display order. app, storage and
            /// playback start unchecked and the rest checked; favorite_view is listed only when
            /// Global.IsVMS is set; camera_group never gets a row.
            /// </summary>
            public List<Setting> GetSettings() {
                List<Setting> settings = new List<Setting>();

                if (app != null) {
                    settings.Add(new Setting {
                        key = "app",
                        name = StringResources.Find("APP_SETTING"),
                        config = app,
                        selected = false
                    });
                }
                if (camera != null) {
                    settings.Add(new Setting {
                        key = "camera",
                        name = StringResources.Find("CAMERA_SETTING"),
                        config = camera
                    });
                }
                if (storage != null) {
                    settings.Add(new Setting {
                        key = "storage",
                        name = StringResources.Find("STORAGE_RECORD_SETTING"),
                        config = storage,
                        selected = false
                    });
                }

                if (api != null) {
                    settings.Add(new Setting {
                        key = "api",
                        name = StringResources.Find("API_SERVER_SETTING"),
                        config = api
                    });
                }

                if (action_notify != null) {
                    settings.Add(new Setting {
                        key = "action_notify",
                        name = StringResources.Find("ACTION_NOTIFY_SETTING"),
                        config = action_notify
                    });
                }

                if (user != null) {
                    settings.Add(new Setting {
                        key = "user",
                        name = StringResources.Find("ACCOUNT_SECURITY_SETTING"),
                        config = user
                    });
                }

                if (favorite_view != null && Global.IsVMS) {
                    settings.Add(new Setting {
                        key = "favorite_view",
                        name = StringResources.Find("FAVORITE_VIEW"),
                        config = favorite_view,
                        view = ""
                    });
                }

                if (playback != null) {
                    settings.Add(new Setting {
                        key = "playback",
                        name = StringResources.Find("PLAYBACK"),
                        selected = false,
                        config = playback,
                        view = ""
                    });
                }

                return settings;
            }
        }

        /// <summary>
        /// Read-only preview hosted in a nested dialog. It either wraps a settings page passed to
        /// the first constructor, or shows a camera list that FormOpening builds. None of its
        /// dialog buttons do anything.
        /// </summary>
        private class ViewSettingUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction {
            private List<Camera> _cameras;
            private IDialog _dialog;

            public ViewSettingUserControl(ISettingPageUserControl userControl) {
                this.Dock = DockStyle.Fill;
                this.Controls.Add(userControl as UserControl);
            }

            public ViewSettingUserControl(List<Camera> cameras) {
                _cameras = cameras;
                this.Dock = DockStyle.Fill;
            }

            private void InitCameraDataGridView(List<Camera> cameras) {
                var dataGridView = new CustomDataGridView();
                dataGridView.Dock = DockStyle.Fill;
                this.Controls.Add(dataGridView);

                DataGridViewColumn nameColumn = new DataGridViewColumn();
                nameColumn.HeaderText = StringResources.Find("CAMERA_NAME");
                nameColumn.Width = 200;
                nameColumn.DataPropertyName = "CameraName";
                nameColumn.ReadOnly = true;
                nameColumn.CellTemplate = new DataGridViewTextBoxCell();
                dataGridView.Columns.Add(nameColumn);

                DataGridViewColumn ipColumn = new DataGridViewColumn();
                ipColumn.HeaderText = StringResources.Find("CAMERA_ADDRESS");
                ipColumn.Width = 300;
                ipColumn.DataPropertyName = "IpDomain";
                ipColumn.ReadOnly = true;
                ipColumn.CellTemplate = new DataGridViewTextBoxCell();
                ipColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridView.Columns.Add(ipColumn);

                dataGridView.DataSource = cameras;
            }

            public string DialogTitle {
                get { return StringResources.Find("SETTING"); }
            }

            public int DialogWidth {
                get { return 1280; }
            }

            public int DialogHeight {
                get { return 630; }
            }

            public IDialog Dialog { get => _dialog; set => _dialog = value; }

            public void ApplyButtonClicked() {
            }

            public void CancelClicked() {
            }

            public void CloseClicked() {
            }

            public void FormClosing() {
            }

            /// <summary>
            /// For cameras it builds the grid, shrinks the dialog to 600×400 and sets a camera-list
            /// title. Otherwise it takes the title from the wrapped page, which is Controls[0]
            /// because the first constructor adds it. In the camera case Controls stays empty until
            /// InitCameraDataGridView runs.
            /// </summary>
            public void FormOpening() {
                if (_cameras != null) {
                    InitCameraDataGridView(_cameras);
                    Dialog.UpdateSize(600, 400);
                    Dialog.UpdateTitle(StringResources.Find("CAMERA_LIST"), true);
                } else {
                    if (this.Controls[0] is ISettingPageUserControl) {
                        Dialog.UpdateTitle((this.Controls[0] as ISettingPageUserControl).Title, true);
                    }
                }
            }

            public UserControl GetSelfControl() {
                return this;
            }

            public bool IsCancel() {
                return true;
            }

            public bool SaveClicked() {
                return true;
            }
        }

        /// <summary>
        /// Moves from step 1 to step 2: enlarges the dialog, shows the footer with an extra OK
        /// button, keeps Apply and Save disabled until a config is picked, swaps panels, resets the
        /// search box to its placeholder and starts the async load.
        /// </summary>
        private void step1LoadConfigButton_Click(object sender, EventArgs e) {
            _dialog.UpdateSize(800, 520);
            _dialog.UpdateVisibleFooter(true);

            _dialog.UpdateTitle($"{StringResources.Find("LOAD_CONFIG_FROM_SERVER")}", false);
            _dialog.SetVisibleOtherButton(true, StringResources.Find("OK"));
            _dialog.SetEnableButton(DIALOG_BUTTON_ENUM.APPLY, false);
            _dialog.SetEnableButton(DIALOG_BUTTON_ENUM.SAVE, false);

            step1Panel.Visible = false;
            step2Panel.Visible = true;

            // reset data
            searchTextBox.SetPlaceHolder();
            LoadConfig();
        }

        /// <summary>
        /// Handles a left click on the action cell of a data row. Only the SELECT action does
        /// anything: it opens step 3 for the config id stored in the cell value. Other action types
        /// are ignored.
        /// </summary>
        private void ConfigDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.ColumnIndex == 0 && e.RowIndex != -1 && e.Button == MouseButtons.Left) {
                var cell = _configuratesDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
                if (cell != null && cell.Value is DataGridViewMultiLinkCell.ActionColumnValue) {
                    _configuratesDataGridView.PointToClient(Cursor.Position);

                    if (cell.IsMouseEnter) {
                        DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM actionType = cell.GetMouseEnterControl();
                        switch (actionType) {
                            case DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM.NONE:
                                break;
                            case DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM.EDIT:
                                break;
                            case DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM.REGISTER:
                                break;
                            case DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM.SELECT:
                                HandleSelectConfig((cell.Value as DataGridViewMultiLinkCell.ActionColumnValue).RowId);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the hover state when the pointer leaves the action cell and repaints it, so a
        /// highlight is not left behind.
        /// </summary>
        private void ConfigDataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == 0 && e.RowIndex != -1) {
                var cell = _configuratesDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
                if (cell != null && cell.IsMouseEnter) {
                    cell.ResetMouseOver();

                    _configuratesDataGridView.InvalidateCell(cell);
                }
            }
        }

        /// <summary>
        /// Tracks hover over the action cell. It converts the cursor to grid coordinates, asks the
        /// cell which part is under it, and invalidates the cell only when the hover state changes,
        /// so ordinary moves do not trigger repaints.
        /// </summary>
        private void ConfigDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.ColumnIndex == 0 && e.RowIndex != -1) {
                var cell = _configuratesDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewMultiLinkCell;
                if (cell != null) {
                    Point p = _configuratesDataGridView.PointToClient(Cursor.Position);
                    var position = cell.GetMouseOverType(p, e.RowIndex);
                    switch (position) {
                        case DataGridViewMultiLinkCell.MOUSE_OVER_TYPE.NONE:
                            if (cell.IsMouseEnter) {
                                cell.ResetMouseOver();

                                _configuratesDataGridView.InvalidateCell(cell);
                            }

                            break;
                        case DataGridViewMultiLinkCell.MOUSE_OVER_TYPE.SELECT:
                            if (!cell.IsMouseEnter) {
                                cell.IsMouseEnter = true;

                                _configuratesDataGridView.InvalidateCell(cell);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes a snapshot of all current settings from the view-model singletons, serializes it
        /// into one JSON string sent as config with num_config set to the camera count, and posts
        /// it under the given name. On Unauthorized the token is cleared and a save failure is
        /// shown; unlike loading, there is no retry.
        /// </summary>
        private void SaveConfigProc(string configName) {
            var token = GetToken();
            var clientId = AppSettingViewModel.Instance.GetClientId();

            SettingInfo settings = new SettingInfo {
                app = AppSettingViewModel.Instance.Setting,
                camera = CameraSettingViewModel.Instance.Cameras,
                camera_group = CameraSettingViewModel.Instance.CameraGroups,
                api = APIAndServerSettingViewModel.Instance.Setting,
                action_notify = ActionAndNotifySettingViewModel.Instance.Setting,
                playback = PlaybackServerSettingViewModel.Instance.Setting,
                storage = StorageRecordSettingViewModel.Instance.Setting,
                user = UserAndSecuritySettingViewModel.Instance.Setting
            };

            // favorite_view is added only on VMS with a non-null list; otherwise it stays null and
            // GetSettings will not list it when this config is loaded.
            if (Global.IsVMS 
                && FavoriteViewViewModel.Instance.FavoriteViews != null) {
                settings.favorite_view = FavoriteViewViewModel.Instance.FavoriteViews;
            }

            var data = new {
                type = 2,
                name = configName,
                config = Newtonsoft.Json.JsonConvert.SerializeObject(settings),
                num_config = CameraSettingViewModel.Instance.Cameras.Count
            };

            var result = HttpController.SendPostRequest($"{ApiUrl}/app/sync/config", data, token, 10000, false, null, null, false, HTTP_AUTH_TYPE.NONE, true);
            if (result.Result == RESULT_ENUM.SUCCESS) {
                var response = ApiResponse.Parse(result.Data);
                if (response != null && response.statusCode == 200) {
                    CustomMessageBox.Success(StringResources.Find("SAVE_CONFIG_SUCCESS"));
                } else if (response.message == "Unauthorized") {
                    _apiToken = null;
                    ShowErrorMessage(StringResources.Find("SAVE_CONFIG_FAIL"));
                } else {
                    if (response != null) {
                        ShowErrorMessage(response.message);
                    }
                }
            } else {
                if (result.Data != null) {
                    ShowErrorMessage(result.Data.ToString());
                }
            }
        }

        /// <summary>
        /// Looks the id up in the full list, not the filtered one. It then enables Apply and Save
        /// (in step 3 Save acts as back), puts the config name in the title, switches to step 3 and
        /// fills the section list.
        /// </summary>
        private void HandleSelectConfig(string configId) {
            Config config = _configList.Find(x => x.id == configId);
            if (config == null) {
                return;
            }

            _dialog.SetEnableButton(DIALOG_BUTTON_ENUM.APPLY, true);
            _dialog.SetEnableButton(DIALOG_BUTTON_ENUM.SAVE, true);

            _dialog.UpdateTitle(StringResources.Find("SYNC_CONFIG_TITLE") + ": " + config.name, false);
            step1Panel.Visible = false;
            step2Panel.Visible = false;
            step3Panel.Visible = true;

            UpdateSelectSettingList(config);
        }

        /// <summary>
        /// Fetches the full JSON only when config.config is empty and caches it on the Config
        /// object, so selecting the same config again skips the request. On Unauthorized it logs in
        /// again and restarts itself. It then parses the JSON into SettingInfo, keeps camera_group
        /// aside and binds the rows.
        /// </summary>
        private async void UpdateSelectSettingList(Config config) {
            if(string.IsNullOrWhiteSpace(config.config)) {
                var token = GetToken();
                var result = await GetConfigByIdAsync(config.id, token);

                if (result.Result == RESULT_ENUM.SUCCESS) {
                    var response = ApiResponse.Parse(result.Data);
                    if (response.statusCode == 200) {
                        var configInfo = JsonConvert2.DeserializeObject2<Config>(response.data.ToString());
                        if (configInfo != null) {
                            // HtmlDecode turns entity-encoded text such as &quot; back into plain
                            // characters so the string parses as JSON.
                            config.config = WebUtility.HtmlDecode(configInfo.config);
                        }
                    } else if (response.message == "Unauthorized") {
                        _apiToken = null;
                        if (GetToken(true) != null) {
                            UpdateSelectSettingList(config);
                            return;
                        }
                    } else {
                        ShowErrorMessage(response.message);
                    }
                } else {
                    if (result.Data != null) {
                        ShowErrorMessage(result.Data.ToString());
                    }
                }
            }

            // Reached with an empty config only after a failed fetch or a cancelled login; the
            // grid keeps whatever rows it showed before.
            if (string.IsNullOrWhiteSpace(config.config)) {
                return;
            }

            var settings = JsonConvert2.DeserializeObject2<SettingInfo>(config.config);
            if(settings == null) {
                ShowErrorMessage("Parse setting fail!");
                return;
            }

            _cameraGroupSetting = settings.camera_group;
            _selectSettingDataGridView.DataSource = settings.GetSettings();
        }

        /// <summary>
        /// Asks for a name in a modal prompt. An empty or whitespace-only name cancels, and the
        /// name is trimmed, so "  Lobby  " is saved as "Lobby". Both the dialog and the prompt are
        /// disposed afterwards.
        /// </summary>
        private void SaveConfig() {
            PromptUserControl promptDialog = new PromptUserControl(StringResources.Find("SAVE_CONFIG_TO_SERVER"), StringResources.Find("ENTER_CONFIG_NAME"), "", false, false, true);
            DialogForm getNameDialog = new DialogForm(promptDialog, "SAVE", true, false);
            getNameDialog.ShowDialog();
            if (!string.IsNullOrEmpty(promptDialog.Value) && promptDialog.Value.Trim().Length > 0) {
                SaveConfigProc(promptDialog.Value.Trim());
            }
            getNameDialog.Dispose();
            promptDialog.Dispose();
        }

        /// <summary>
        /// Gets a token first, which may show the login, and closes the sync dialog either way; the
        /// name prompt and save run only when a token was obtained.
        /// </summary>
        private void step1SaveConfigButton_Click(object sender, EventArgs e) {
            var token = GetToken();
            _dialog.Close();
            if (token != null) {
                SaveConfig();
            }
        }

        /// <summary>
        /// The list is filtered only when Enter is pressed, not on each keystroke.
        /// </summary>
        private void searchTextBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                UpdateDisplayConfigList();
            }
        }
    }
}
