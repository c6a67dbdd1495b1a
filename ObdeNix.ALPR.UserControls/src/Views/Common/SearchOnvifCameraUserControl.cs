/*
 * Searches the network for ONVIF cameras, lists them in an editable grid, and lets the user add
 * any of them to the camera settings. FormOpening hands SearchButtonClicked to Global.AsyncThread.
 * That method starts a SearchOnvifCameras run whose progress events add rows to _foundCameras and
 * rebind the grid, and whose completion event calls CancelSearch. While the dialog is open, its
 * Save button toggles between starting and stopping a search, driven by _inSearching. Username and
 * password edits can be copied to every row, and the Action cell's SAVE click builds a
 * Models.Camera for _cameraSetting.InsertCamera.
 */
using ObdeNix.ALPR.Onvif;
using ObdeNix.ALPR.Onvif.Models;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public partial class SearchOnvifCameraUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// The grid is created in code rather than in the designer, and it is hosted inside the
        /// designer's dataGridViewContainerPanel.
        /// </summary>
        private CustomControls.DataGridViews.MultiLineDataGridView _foundCamerasDataGridView;
        /// <summary>
        /// Holds the search currently being listened to. A new instance is created for each search,
        /// and CancelSearch detaches its handlers and sets this to null.
        /// </summary>
        private SearchOnvifCameras _searchOnvifCameras;
        /// <summary>
        /// The grid's data source. Rows get a 1-based Index when they are added, and that Index is
        /// how CustomCellClick finds a row again. The list is cleared at the start of each search.
        /// </summary>
        private readonly List<Models.Common.SearchOnvifCameraInfo> _foundCameras = new List<Models.Common.SearchOnvifCameraInfo>();
        /// <summary>
        /// Receives the camera built when a found camera's SAVE action is clicked.
        /// </summary>
        private Setting.CameraSettingUserControl _cameraSetting;
        /// <summary>
        /// True from SearchButtonClicked until CancelSearch. SaveClicked reads it to decide whether
        /// the button starts or stops a search.
        /// </summary>
        private bool _inSearching;

        /// <summary>
        /// SearchButtonClicked and CancelSearch call this without a null check, so the dialog must
        /// assign it before FormOpening, SaveClicked or FormClosing run.
        /// </summary>
        public IDialog _dialog;

        /// <summary>
        /// InitializeComponent must run before InitializeDataGridView, because the latter adds the
        /// grid to dataGridViewContainerPanel, which InitializeComponent creates.
        /// </summary>
        public SearchOnvifCameraUserControl(Setting.CameraSettingUserControl cameraSetting)
        {
            Dock = DockStyle.Fill;
            _cameraSetting = cameraSetting;
            InitializeComponent();
            InitializeDataGridView();
        }

        private void InitializeDataGridView()
        {
            _foundCamerasDataGridView = new CustomControls.DataGridViews.MultiLineDataGridView();
            // The grid as a whole is editable so the name, username and password columns can be
            // typed into; columns that set ReadOnly stay fixed.
            _foundCamerasDataGridView.ReadOnly = false;
            _foundCamerasDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            // The font is scaled to 5% above the control's font; for example, 8.25pt becomes about
            // 8.66pt.
            _foundCamerasDataGridView.Font = new System.Drawing.Font(Font.FontFamily, Font.Size * 1.05f);
            dataGridViewContainerPanel.Controls.Add(_foundCamerasDataGridView);

            _foundCamerasDataGridView.CellClick += _foundCamerasDataGridView_CellClick;
            _foundCamerasDataGridView.CellFormatting += _foundCamerasDataGridView_CellFormatting;
            _foundCamerasDataGridView.CellValueChanged += _foundCamerasDataGridView_CellValueChanged;
            _foundCamerasDataGridView.EditingControlShowing += _foundCamerasDataGridView_EditingControlShowing;
            _foundCamerasDataGridView.CustomCellClick += _foundCamerasDataGridView_CustomCellClick;


            InitializeDataGridViewColumns();
        }

        /// <summary>
        /// Column order is load-bearing: Action 0, Name 1, IpAddress 2, OnvifPort 3, Username 4,
        /// Password 5, PTZ 6, filler 7. The edit and formatting handlers hard-code indices 4 and 5,
        /// so inserting or reordering a column before them breaks masking and the apply-to-all
        /// logic.
        /// </summary>
        private void InitializeDataGridViewColumns()
        {
            #region Action

            var c = new DataGridViewColumn();
            c.HeaderText = StringResources.Find("ACTION");
            c.Width = 120;
            c.ReadOnly = true;
            c.DataPropertyName = "Action";
            // Uses DataGridViewMultiLinkCell bound to "Action", and clicks on this cell reach
            // _foundCamerasDataGridView_CustomCellClick.
            c.CellTemplate = new CustomControls.DataGridViews.DataGridViewMultiLinkCell();
            _foundCamerasDataGridView.Columns.Add(c);

            #endregion

            #region CameraName

            // Left editable, so the user can rename a camera before adding it; the edited name
            // becomes CameraName.
            var nameColumn = new DataGridViewColumn();
            nameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            nameColumn.HeaderText = StringResources.Find("CAMERA_NAME");
            nameColumn.Width = 200;
            nameColumn.DataPropertyName = "Name";
            nameColumn.CellTemplate = new DataGridViewTextBoxCell();
            nameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            _foundCamerasDataGridView.Columns.Add(nameColumn);

            #endregion

            #region IpAddress

            var col = new DataGridViewColumn();
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            col.ReadOnly = true;
            col.HeaderText = StringResources.Find("CAMERA_ADDRESS");
            col.Width = 150;
            col.DataPropertyName = "IpAddress";
            col.CellTemplate = new DataGridViewTextBoxCell();
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            _foundCamerasDataGridView.Columns.Add(col);

            #endregion

            #region Onvif Port

            var port = new DataGridViewColumn();
            port.SortMode = DataGridViewColumnSortMode.NotSortable;
            port.ReadOnly = true;
            port.HeaderText = StringResources.Find("ONVIF_PORT");
            port.Width = 100;
            port.DataPropertyName = "OnvifPort";
            port.CellTemplate = new DataGridViewTextBoxCell();
            port.SortMode = DataGridViewColumnSortMode.NotSortable;
            _foundCamerasDataGridView.Columns.Add(port);

            #endregion

            #region UserName

            var username = new DataGridViewColumn();
            username.SortMode = DataGridViewColumnSortMode.NotSortable;
            username.HeaderText = StringResources.Find("USERNAME");
            username.Width = 120;
            username.DataPropertyName = "Username";
            username.CellTemplate = new DataGridViewTextBoxCell();
            _foundCamerasDataGridView.Columns.Add(username);

            #endregion

            #region Password

            var password = new DataGridViewColumn();
            password.SortMode = DataGridViewColumnSortMode.NotSortable;
            password.HeaderText = StringResources.Find("PASSWORD");
            password.Width = 120;
            // The column is bound to the plain password text; CellFormatting and
            // EditingControlShowing handle the hiding.
            password.DataPropertyName = "Password";
            password.CellTemplate = new DataGridViewTextBoxCell();
            password.Name = "password";
            _foundCamerasDataGridView.Columns.Add(password);

            #endregion

            #region IsSupportPTZ

            var supportPTZ = new DataGridViewColumn();
            supportPTZ.SortMode = DataGridViewColumnSortMode.NotSortable;
            supportPTZ.ReadOnly = true;
            supportPTZ.HeaderText = StringResources.Find("SUPPORT_PTZ");
            supportPTZ.Width = 100;
            supportPTZ.DataPropertyName = "IsSupportPTZText";
            supportPTZ.CellTemplate = new DataGridViewTextBoxCell();
            supportPTZ.SortMode = DataGridViewColumnSortMode.NotSortable;
            _foundCamerasDataGridView.Columns.Add(supportPTZ);

            #endregion

            #region IsSupportPTZ hidden column for fill up

            // Has no DataPropertyName, and its Fill mode stretches it across the width left over
            // after the fixed-width columns.
            var supportPTZFill = new DataGridViewColumn();
            supportPTZFill.SortMode = DataGridViewColumnSortMode.NotSortable;
            supportPTZFill.ReadOnly = true;
            supportPTZFill.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            supportPTZFill.CellTemplate = new DataGridViewTextBoxCell();
            supportPTZFill.SortMode = DataGridViewColumnSortMode.NotSortable;
            _foundCamerasDataGridView.Columns.Add(supportPTZFill);

            #endregion

        }

        #region IDialogContentUserControl impl

        public string DialogTitle
        {
            get { return StringResources.Find("SEARCH_ONVIF_CAMERA_BUTTON"); }
        }


        public int DialogWidth
        {
            get { return 1000; }
        }

        public int DialogHeight
        {
            get { return 520; }
        }

        public IDialog Dialog {
            get
            {
                return _dialog;
            }
            set
            {
                _dialog = value;

            }
        }

        public void ApplyButtonClicked()
        {
        }

        public void CancelClicked()
        {
        }

        public void CloseClicked()
        {
        }

        /// <summary>
        /// Stops listening to the search so no more results are added after the dialog closes.
        /// </summary>
        public void FormClosing()
        {
            CancelSearch();
        }

        /// <summary>
        /// Order matters: the flag and the cleared list are set before subscribing, so the first
        /// progress event already sees an empty list and numbers its row 1.
        /// </summary>
        private void SearchButtonClicked()
        {
            _dialog.SetSaveButtonText("SEARCHING");
            _inSearching = true;
            _foundCameras.Clear();

            _searchOnvifCameras = new SearchOnvifCameras();
            _searchOnvifCameras.FindProgressChanged += _searchOnvifCameras_FindProgressChanged;
            _searchOnvifCameras.FindCompleted += _searchOnvifCameras_FindCompleted;
            _searchOnvifCameras.Search();
        }

        /// <summary>
        /// This only detaches the handlers and forgets the instance; nothing here calls into
        /// SearchOnvifCameras to stop it. It is safe to call repeatedly, and it is also the
        /// completion path, which resets the button text to SEARCH.
        /// </summary>
        private void CancelSearch()
        {
            _inSearching = false;
            _dialog.SetSaveButtonText("SEARCH");
            if (_searchOnvifCameras != null)
            {
                _searchOnvifCameras.FindCompleted -= _searchOnvifCameras_FindCompleted;
                _searchOnvifCameras.FindProgressChanged -= _searchOnvifCameras_FindProgressChanged;
                _searchOnvifCameras = null;
            }
        }

        private void _searchOnvifCameras_FindCompleted(object sender, EventArgs e)
        {
            CancelSearch();
        }

        private void _searchOnvifCameras_FindProgressChanged(object sender, SearchOnvifCameraInfo e)
        {
            // Duplicates are detected by MAC, so a camera reported more than once shows one row.
            if (_foundCameras.Find(x => x.MAC == e.MAC) != null) return;

            // For example, with two rows already present, the next camera gets Index 3.
            e.Index = (_foundCameras.Count + 1);
            //new camera setting!
            if (ViewModels.Setting.CameraSettingViewModel.Instance.FindCameraByAddress(e.IpAddress, e.OnvifPort) == null)
            {
                // Only cameras whose address and ONVIF port are not already registered get the
                // "ADD" action text; registered ones are marked unselected instead.
                e.AddNewText = "ADD";
            }
            else
            {
                e.Selected = false;
            }

            // A new Models.Common.SearchOnvifCameraInfo is built from the event object before
            // being stored.
            _foundCameras.Add(new Models.Common.SearchOnvifCameraInfo(e));
            // Binding to null and then back forces the grid to re-read the list, since a plain
            // List raises no change notifications.
            _foundCamerasDataGridView.DataSource = null;
            _foundCamerasDataGridView.DataSource = _foundCameras;
        }

        /// <summary>
        /// The sender is the clicked cell's ActionColumnValue, and its Index locates the matching
        /// row in _foundCameras. Only the SAVE action is handled here.
        /// </summary>
        private void _foundCamerasDataGridView_CustomCellClick(object sender, DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM e)
        {
            var colValue = sender as DataGridViewMultiLinkCell.ActionColumnValue;

            if (e == DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM.SAVE)
            {
                var camInfo = _foundCameras.Find(x => x.Index == colValue.Index);
                if (camInfo != null)
                {
                    // An empty or whitespace password asks for confirmation first; answering No
                    // returns without adding anything.
                    if (string.IsNullOrWhiteSpace(camInfo.Password))
                        if (!CustomControls.FormControls.CustomMessageBox.ConfirmYesNo(StringResources.Find("ADD_ONVIF_CAM_CONFIRM", camInfo.Name)))
                            return;

                    var newCamInfo = new Models.Camera();
                    // The ONVIF brand value is cast into CAMERA_TYPE_ENUM.
                    newCamInfo.CameraType = (CAMERA_TYPE_ENUM)Onvif.Common.CamSettingBrand.ONVIF;
                    newCamInfo.CameraName = camInfo.Name;
                    newCamInfo.IpDomain = camInfo.IpAddress;
                    newCamInfo.OnvifPort = camInfo.OnvifPort;

                    newCamInfo.UserName = camInfo.Username;
                    newCamInfo.PassWord = camInfo.Password;

                    _cameraSetting.InsertCamera(newCamInfo);
                }
            }


        }

        public void FormOpening()
        {
            // Opening the dialog starts the first search without a button click.
            Global.AsyncThread(this, new Action(SearchButtonClicked), 500);
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool IsCancel()
        {
            // Always returns true.
            return true;
        }

        /// <summary>
        /// 다이얼로그가의 Save(Search) 버튼을 클릭했을때
        /// </summary>
        public bool SaveClicked()
        {
            //비블록 다이얼로그가 보여지는 동안 Save버튼은 
            //save적용용도가 아닌 Search Action(Execute) 용도로 사용한다
            if (_inSearching)
            {
                // A click while searching stops listening to results; otherwise it starts a fresh
                // search. Returning false in both cases keeps the dialog open.
                CancelSearch();
            }
            else
            {
                SearchButtonClicked();
            }
            return false;
        }

        #endregion

        #region CameraAccount

        /// <summary>
        /// Grid PasswordCell 에 텍스트박스 show event
        /// </summary>
        private void _foundCamerasDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one TextBox editor across cells, so the password flag is set for
            // column 5 and explicitly cleared for every other column. Otherwise a later username
            // edit would stay masked.
            if (_foundCamerasDataGridView.CurrentCell.RowIndex > -1)
            {
                //Password 칼럼
                if (_foundCamerasDataGridView.CurrentCell.ColumnIndex == 5)
                {
                    TextBox editor = e.Control as TextBox;
                    if (editor != null)
                    {
                        editor.UseSystemPasswordChar = true;
                    }
                }
                else
                {
                    TextBox editor = e.Control as TextBox;
                    if (editor != null)
                    {
                        editor.UseSystemPasswordChar = false;
                    }
                }
            }
        }

        /// <summary>
        /// Only the Username (4) and Password (5) columns react. OldUserName and OldPassword keep
        /// the last accepted value, so re-committing the same text does not prompt again.
        /// IsChanged* is set only on the edited row. If the user answers Yes, the value and its Old
        /// copy are written to every found camera, and the grid is rebound through
        /// Global.AsyncThread rather than directly inside this handler. For example, typing "admin"
        /// in row 2 and answering Yes gives every row the username "admin".
        /// </summary>
        private void _foundCamerasDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4 || e.ColumnIndex == 5)
            {
                if (e.RowIndex > -1)
                {
                    var item = _foundCamerasDataGridView.Rows[e.RowIndex].DataBoundItem as Models.Common.SearchOnvifCameraInfo;
                    if (item == null) return;                   

                    //username 변경시
                    if (e.ColumnIndex == 4)
                    {
                        if (item.Username != item.OldUserName)
                        {
                            item.OldUserName = item.Username;
                            item.IsChangedUserName = true;

                            if (CustomControls.FormControls.CustomMessageBox.ConfirmYesNo(StringResources.Find("DO_YOU_WANT_APPLY_ALL_CAMERA")))
                            {
                                //앞에서 부터 부모 Iterator
                                foreach (var cam in _foundCameras)
                                {
                                    cam.Username = item.Username;
                                    cam.OldUserName = item.Username;
                                }

                                Global.AsyncThread(this, new Action(RefreshDataGridViewData), 500);
                            }
                        }
                    }
                    else if (e.ColumnIndex == 5)
                    {
                        //password 변경시
                        if (item.Password != item.OldPassword)
                        {
                            item.OldPassword = item.Password;
                            item.IsChangedPassWord = true;

                            if (CustomControls.FormControls.CustomMessageBox.ConfirmYesNo(StringResources.Find("DO_YOU_WANT_APPLY_ALL_CAMERA")))
                            {
                                foreach (var cam in _foundCameras)
                                {
                                    cam.Password = item.Password;
                                    cam.OldPassword = item.Password;
                                }
                                Global.AsyncThread(this, new Action(RefreshDataGridViewData), 500);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// datagridview data refresh(dock down data set)
        /// </summary>
        private void RefreshDataGridViewData()
        {
            // Rebinding makes the grid show the values written to the list objects by the
            // apply-to-all loops.
            _foundCamerasDataGridView.DataSource = null;
            _foundCamerasDataGridView.DataSource = _foundCameras;
        }

        private void _foundCamerasDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //Password 칼럼은 "●" 유니코드로 표시한다.
            if (e.ColumnIndex == 5 && e.Value != null) //password 
            {
                // The display shows one ● per character, so "abc" appears as "●●●"; the length
                // stays visible. Null values are left untouched.
                e.Value = new string('●', e.Value.ToString().Length);
            }
        }

        private void _foundCamerasDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A single click puts the cell straight into edit mode, which skips the usual second
            // click; header clicks, where an index is -1, are ignored.
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                var dg = sender as DataGridView;
                dg.BeginEdit(true);
            }
        }
        #endregion
    }
}
