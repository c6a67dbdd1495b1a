/*
 * Shows image-processing history rows in a paged grid, lets the user tick rows into a selection
 * kept across pages, and offers a footer button that imports a face from a local image file
 * instead. The hosting dialog must assign Dialog before FormOpening runs, because opening builds
 * the pagination footer, the grid and its columns, then runs the first search. Each search
 * disposes the previous page's face images, queries ImageProcessingHistoryViewModel with the
 * ignore list, and wraps every result in ImageProcessingHistoryEx, checked when SelectedRows holds
 * an entry with the same Id. When built with a date, the first search jumps to the page holding
 * that item. SelectedRows is public and carries the user's choice out of the control.
 */
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.ImageProcessing
{
    public class SelectFaceImageDataGridViewUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        public string DialogTitle => StringResources.Find("SELECT_FACE_IMAGE");
        public int DialogWidth => 1180;
        public int DialogHeight => 630;

        private MultiLineDataGridView _historiesDataGridView;
        private CustomPagination _pagination = null;
        private IDialog _dialog = null;
        /// <summary>
        /// Must be set before FormOpening, since both FormOpening and InitializePagination
        /// dereference _dialog without a null check.
        /// </summary>
        public IDialog Dialog { set { _dialog = value; } get { return _dialog; } }

        private IContainer components = null;

        /// <summary>
        /// Handed unchanged to every search as IgnoreFaceUrl.
        /// </summary>
        private List<string> _ignoreFaceUrl;
        /// <summary>
        /// Survives page changes, so a row ticked on page 1 still shows as checked when the user
        /// returns to it, matched by ImageProcessingModel.Id.
        /// </summary>
        public List<ImageProcessingHistoryEx> SelectedRows = new List<ImageProcessingHistoryEx>();
        private DateTime? _updatedItemDate;
        /// <summary>
        /// True only when a date was supplied, and cleared after the first search so later page
        /// changes use the pagination's own start index.
        /// </summary>
        private bool _isNeedGetIndex = true;
        public SelectFaceImageDataGridViewUserControl(List<string> ignoreFaceUrl, DateTime? updatedItemDate)
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            _ignoreFaceUrl = ignoreFaceUrl;
            _updatedItemDate = updatedItemDate;
            _isNeedGetIndex = updatedItemDate != null;
        }

        /// <summary>
        /// The order matters: SearchData returns early while _pagination is null, and the columns
        /// are added to the grid created just before.
        /// </summary>
        private void InitializeAll()
        {
            InitializePagination();
            InitializeDataGridView();
            AddImageProcessingDataGridViewColumns();
            SearchData();
        }

        private void InitializePagination()
        {
            // Keeps a repeated call from adding a second pagination control to the dialog footer.
            if (_pagination != null)
                return;

            _pagination = new CustomPagination();
            _pagination.Dock = DockStyle.Left;
            _pagination.MaximumDisplayItem = 2000;
            _pagination.ItemOnPage = 100;
            _pagination.PageChanged += Pagination_PageChanged;
            _dialog.AddControlToLeftFooter(_pagination, 100);
        }

        private void InitializeDataGridView()
        {
            _historiesDataGridView = new MultiLineDataGridView();
            _historiesDataGridView.Dock = DockStyle.Fill;
            // The grid font is 5% larger than this control's font.
            _historiesDataGridView.Font = new Font(this.Font.FontFamily, this.Font.Size * 1.05f);
            _historiesDataGridView.CellClick += _historiesDataGridView_CellClick;
            Controls.Add(_historiesDataGridView);
        }

        private void AddImageProcessingDataGridViewColumns()
        {
            // Column order matters: the click handler treats column 0 as the checkbox and casts
            // Cells[0] to DataGridViewCheckBoxCell. Each DataPropertyName must match a property on
            // ImageProcessingHistoryEx for binding to fill the cell.
            _historiesDataGridView.Columns.Clear();

            // Select column
            DataGridViewColumn columnSelect = new DataGridViewColumn();
            columnSelect.HeaderText = StringResources.Find("SELECT");
            columnSelect.Width = 80;
            columnSelect.DataPropertyName = "Selected";

            DataGridViewCheckBoxCell cellSelect = new DataGridViewCheckBoxCell();
            columnSelect.CellTemplate = cellSelect;

            _historiesDataGridView.Columns.Add(columnSelect);

            // Face image column
            DataGridViewColumn columnFaceImage = new DataGridViewColumn();
            columnFaceImage.HeaderText = StringResources.Find("FACE_IMAGE");
            columnFaceImage.Width = 112;
            columnFaceImage.DataPropertyName = "FaceImage";

            DataGridViewImageCell cellFaceImage = new DataGridViewImageCell();
            cellFaceImage.ImageLayout = DataGridViewImageCellLayout.Zoom;
            columnFaceImage.CellTemplate = cellFaceImage;

            _historiesDataGridView.Columns.Add(columnFaceImage);

            //column customerInfo
            DataGridViewColumn columnCustInfo = new DataGridViewColumn();
            // The header text is split over two lines with a newline, one label per line.
            columnCustInfo.HeaderText = StringResources.Find("CUSTOMER_NAME") + "\n" + StringResources.Find("CONFIDENCE");
            columnCustInfo.Width = 250;
            columnCustInfo.DataPropertyName = "CustInfo";
            columnCustInfo.CellTemplate = new DataGridViewTextBoxCell();

            _historiesDataGridView.Columns.Add(columnCustInfo);

            //column customerCode
            DataGridViewColumn columnCodeInfo = new DataGridViewColumn();
            columnCodeInfo.HeaderText = StringResources.Find("CUSTOMER_CODE") + "\n" + StringResources.Find("CUSTOMER_PHONE");
            columnCodeInfo.Width = 200;
            columnCodeInfo.DataPropertyName = "CodeInfo";
            columnCodeInfo.CellTemplate = new DataGridViewTextBoxCell();

            _historiesDataGridView.Columns.Add(columnCodeInfo);

            //column camera
            DataGridViewColumn columnCameraInfo = new DataGridViewColumn();
            columnCameraInfo.HeaderText = StringResources.Find("CAMERA_NAME") + "\n" + StringResources.Find("AREA_NAME");
            columnCameraInfo.Width = 200;
            columnCameraInfo.DataPropertyName = "CameraInfo";
            columnCameraInfo.CellTemplate = new DataGridViewTextBoxCell();
            _historiesDataGridView.Columns.Add(columnCameraInfo);


            // Behavior column
            DataGridViewColumn columnBehavior = new DataGridViewColumn();
            columnBehavior.HeaderText = StringResources.Find("BEHAVIOR");
            columnBehavior.Width = 180;
            columnBehavior.DataPropertyName = "Behavior";
            columnBehavior.CellTemplate = new DataGridViewTextBoxCell();

            _historiesDataGridView.Columns.Add(columnBehavior);

            // Time column
            DataGridViewColumn columnBookmarkTime = new DataGridViewColumn();
            columnBookmarkTime.HeaderText = StringResources.Find("BOOKMARK_TIME");
            // Fill lets this last column take whatever width the fixed-width columns leave.
            columnBookmarkTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnBookmarkTime.DataPropertyName = "Time";
            columnBookmarkTime.CellTemplate = new DataGridViewTextBoxCell();

            _historiesDataGridView.Columns.Add(columnBookmarkTime);
        }

        private void SearchData(bool isResetPagination = false)
        {
            if (_pagination == null)
                return;

            // The previous page's images are disposed first, because every search builds new
            // wrapper objects and the old images are not reused.
            DestroyImage();
            if (isResetPagination)
                _pagination.CurrentPage = 0;

            int selectedRowIndex = -1;
            int pageIndex = 0; // page that holds the result (if _isNeedGetIndex == true)

            if (_isNeedGetIndex)
                pageIndex = GetPaginationIndexByFaceUrl(out selectedRowIndex);
            // Cleared whether or not an index was looked up, so the jump to the updated item
            // happens at most once.
            _isNeedGetIndex = false;

            var searchParams = new ObdeNix.ALPR.Repository.Base.SearchImageProcessingHistoryParams();
            searchParams.FromTime = null;
            searchParams.ToTime = null;
            searchParams.CustomerCode = "";
            searchParams.DetectedResult = DETECTED_RESULT_ENUM.ALL;
            searchParams.Cameras = null;
            searchParams.Behaviors = null;
            searchParams.Areas = null;
            searchParams.CustomerName = "";
            searchParams.IgnoreFaceUrl = _ignoreFaceUrl;

            ObdeNix.ALPR.Repository.Base.PaginationData<ObdeNix.ALPR.UserControls.Models.ImageProcessing.ImageProcessingHistory> bookmarkDataList = null;
            
            // With ItemOnPage 100 and pageIndex 3, startIndex is 300. A pageIndex of 0 falls back
            // to the pagination's current StartIndex.
            int startIndex = pageIndex > 0 ? pageIndex * _pagination.ItemOnPage : _pagination.StartIndex;
            int itemOnPage = _pagination.ItemOnPage;

            bookmarkDataList = ImageProcessingHistoryViewModel.Instance.Search(searchParams, startIndex, itemOnPage);
            // A null result leaves the grid and pagination as they were.
            if (bookmarkDataList == null)
                return;

            // An empty list stands in for null Items, so the grid still binds to zero rows.
            if (bookmarkDataList.Items == null)
                bookmarkDataList.Items = new List<ObdeNix.ALPR.UserControls.Models.ImageProcessing.ImageProcessingHistory>();

            List<ImageProcessingHistoryEx> resultList = new List<ImageProcessingHistoryEx>();
            foreach (var item in bookmarkDataList.Items)
            {
                // The checked state is rebuilt from SelectedRows by Id, not taken from the old
                // grid rows.
                resultList.Add(new ImageProcessingHistoryEx(item.ImageProcessingModel, SelectedRows.Find(x => x.ImageProcessingModel.Id == item.ImageProcessingModel.Id) != null));
            }
            _historiesDataGridView.DataSource = resultList;

            // Update pagination
            _pagination.PageChanged -= Pagination_PageChanged;
            _pagination.TotalItem = bookmarkDataList.TotalItems;
            if (pageIndex > 0)
                _pagination.CurrentPage = pageIndex;
            _pagination.PageChanged += Pagination_PageChanged;

            // selected row
            if (selectedRowIndex > 0 && selectedRowIndex < resultList.Count)
                _historiesDataGridView.CurrentCell = _historiesDataGridView.Rows[selectedRowIndex].Cells[0];
        }

        /// <summary>
        /// Splits the item's absolute position into page and row. With index 257 and ItemOnPage
        /// 100, pageIndex is 2 and selectedRowIndex is 57. It is only reached when _isNeedGetIndex
        /// is true, so _updatedItemDate is non-null and .Value does not throw.
        /// </summary>
        private int GetPaginationIndexByFaceUrl(out int selectedRowIndex)
        {
            selectedRowIndex = 0;

            int index = ImageProcessingHistoryViewModel.Instance.SearchIndexByFaceUrl(_updatedItemDate.Value);

            int pageIndex = index / _pagination.ItemOnPage;
            selectedRowIndex = index - (pageIndex * _pagination.ItemOnPage);

            return pageIndex;
        }

        #region Event

        private void Pagination_PageChanged(object sender, EventArgs e)
        {
            // Runs the reload through Global.BeginInvoker with this control rather than directly
            // inside the event.
            Global.BeginInvoker(this, () =>
            {
                SearchData();
            });
        }

        private void _historiesDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
                return;

            // Only the checkbox column toggles selection. Clicks on other columns do nothing.
            if (e.ColumnIndex == 0)
            {
                // The row is read through CurrentRow instead of e.RowIndex, and rows without a
                // bound ImageProcessingHistoryEx are skipped.
                if (_historiesDataGridView.Rows[_historiesDataGridView.CurrentRow.Index].DataBoundItem == null)
                {
                    return;
                }

                var row = _historiesDataGridView.Rows[_historiesDataGridView.CurrentRow.Index].DataBoundItem as ImageProcessingHistoryEx;
                if (row == null)
                    return;
                var checkBox = (DataGridViewCheckBoxCell)_historiesDataGridView.Rows[_historiesDataGridView.CurrentRow.Index].Cells[0];
                // A null cell value counts as unchecked, so the first click checks the row.
                if (checkBox.Value == null)
                    checkBox.Value = false;
                // The bound value is compared through its string form, and the cell and
                // SelectedRows are flipped together. Unchecking removes every entry with that Id,
                // so duplicates cannot linger.
                if (checkBox.Value.ToString() == "True")
                {
                    checkBox.Value = false;
                    SelectedRows.RemoveAll(x => x.ImageProcessingModel.Id == row.ImageProcessingModel.Id);
                }
                else if (checkBox.Value.ToString() == "False")
                {
                    checkBox.Value = true;
                    SelectedRows.Add(row);
                }
            }
        }

        #endregion

        #region IDialogContentUserControl

        /// <summary>
        /// Disposes the FaceImage of each wrapper in the current data source. A null, non-list or
        /// empty source does nothing.
        /// </summary>
        public void DestroyImage()
        {
            if (_historiesDataGridView.DataSource == null)
                return;

            var bookmarkList = (_historiesDataGridView.DataSource as List<ImageProcessingHistoryEx>);
            if (bookmarkList == null || bookmarkList.Count == 0)
                return;

            foreach (var item in bookmarkList)
            {
                if (item.FaceImage != null)
                    item.FaceImage.Dispose();
            }
        }

        public void FormClosing()
        {
        }

        public void FormOpening()
        {
            // Shows the extra footer button with its localized label before the grid is built and
            // the first page is loaded.
            _dialog.SetVisibleOtherButton(true, StringResources.Find("ADD_FACE_IMG_FROM_PC"));
            InitializeAll();
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        /// <summary>
        /// Always returns true, so saving never blocks on this control.
        /// </summary>
        public bool SaveClicked()
        {
            return true;
        }

        #endregion

        #region ISettingFooterToolbarAction

        public void CloseClicked()
        {
     
        }

        public void CancelClicked()
        {
            
        }

        /// <summary>
        /// Always reports true.
        /// </summary>
        public bool IsCancel() { return true; }

        /// <summary>
        /// Lets the user pick an image file, sends its bytes to FaceRecognitionService.CropFace,
        /// writes the returned face to a file, and adds it to SelectedRows as a selected row before
        /// closing the dialog.
        /// </summary>
        public void ApplyButtonClicked()
        {

            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "Image Files|*.jpg;*.jpeg;*.png;*.gif;*.tif";
            if (open.ShowDialog() == DialogResult.OK)
            {
                // This model only carries the chosen file name into GetImageData.
                var item = new ImageProcessingHistoryModel() { Id = -1 , FaceImg = open.FileName};
                try
                {
                    // A null crop result returns quietly and leaves the dialog open.
                    var newFaceImgPath = FaceRecognitionService.Instance.CropFace(GetImageData(item.FaceImg));
                    if (newFaceImgPath == null)
                        return;

                    // Always the same file name in the application base directory, so each import
                    // overwrites the previous one.
                    string destinationPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "face.jpg");
                    // base64 => orginal image
                    var faceImgResult = JsonConvert2.DeserializeObject<string[]>(newFaceImgPath)[0];
                    var faceData = Convert.FromBase64String(faceImgResult);
                    using (MemoryStream ms = new MemoryStream(faceData, 0, faceData.Length)) 
                    {
                        using (Image img = Image.FromStream(ms))
                        {
                            img.Save(destinationPath);
                        }
                    }

                    // The imported face is added as already selected, with only FaceImg set, and
                    // the dialog closes right after.
                    SelectedRows.Add(new ImageProcessingHistoryEx(new ImageProcessingHistoryModel() { FaceImg = destinationPath}, true));
                    _dialog.Close();
                }
                catch (Exception ex)
                {
                    // The exception message is used as a resource key, so the text shown depends
                    // on what StringResources.Find returns for it.
                    CustomMessageBox.Error(StringResources.Find(ex.Message), null);
                }
            }

        }

        /// <summary>
        /// Re-encodes the file in its own RawFormat. The using blocks dispose the image, which
        /// releases the lock Image.FromFile holds on the file.
        /// </summary>
        private byte[] GetImageData(string fileName)
        {
            using (var image = Image.FromFile(fileName))
            {
                using (var memoryStream= new MemoryStream())
                {
                    image.Save(memoryStream, image.RawFormat);
                    return memoryStream.ToArray();
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called from the constructor before the fields are assigned. It only creates the
        /// components container and sets font-based autoscaling, and the grid itself is built later
        /// in FormOpening.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
