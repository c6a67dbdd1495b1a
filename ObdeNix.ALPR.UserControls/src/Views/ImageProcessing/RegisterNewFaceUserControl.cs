/*
 * Provides the dialog content for registering a face set for a customer: a customer code (picked
 * through server autocomplete or typed in), a name, and a strip of face tiles. A tile whose path
 * has a GUID before the first '_' is a face already stored on the face recognition service. Any
 * other non-null path is a local image, and a null path marks the trailing picker tile that opens
 * a history selector. The dialog host calls FormOpening to build the strip, then SaveClicked,
 * which hands the local images as bytes and the stored faces marked for removal to a progress
 * dialog. FormClosing releases the cloned images kept for those removals.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.WebServer.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.ImageProcessing
{
    public class RegisterNewFaceUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Image path this dialog was opened with. In new-customer mode it seeds the strip as a
        /// local face the first time the strip is built.
        /// </summary>
        private string _faceImg;
        private string _selectedSubjectId;
        private string _selectedSubjectName;
        /// <summary>
        /// Only read by InitializeUploadFace, where true stops _faceImg from being added. It turns
        /// false when the user picks a different customer code.
        /// </summary>
        private bool _editMode;
        /// <summary>
        /// Set only after a save that reached the progress dialog. IsCancel resets it to null, so
        /// callers can tell a save from a cancel.
        /// </summary>
        public string SavedSubjectId { get; private set; }
        public string SavedSubjectName { get; private set; }
        private DateTime _selectedItemUpdatedTime;
        private IDialog _dialog;
        /// <summary>
        /// Stored faces the user removed, keyed by their FaceImage string. Each value is a clone
        /// owned by this control, so the tile can be disposed while the image still reaches the
        /// progress dialog. ClearDeleteFaceImage disposes the clones. Adding the same key twice
        /// throws ArgumentException.
        /// </summary>
        private Dictionary<string, Image> _deleteFaceImageIds = new Dictionary<string, Image>();

        private IContainer components;
        private TableLayoutPanel mainTableLabel;
        private SettingSubGroupTitleLabel customerCodeLabel;
        private SettingSubGroupTitleLabel customerNameLabel;
        private SettingSubGroupTitleLabel customerFacesLabel;
        private CustomAutoCompleteTextBox customerCodeTextBox;
        private FlowLayoutPanel faceListContainerPanel;
        private CustomTextBox customerNameTextBox;
        private Panel panel1;
        private CustomSearchIcon label1;
        private NoFocusCueButton focusControl;

        /// <summary>
        /// New-registration mode: no customer is preselected, and faceImg (if not null) becomes the
        /// first local face.
        /// </summary>
        public RegisterNewFaceUserControl(string faceImg, DateTime updatedTime)
        {
            Dock = DockStyle.Fill;
            _editMode = false;
            _faceImg = faceImg;
            _selectedItemUpdatedTime = updatedTime;
            InitializeComponent();
        }

        /// <summary>
        /// Edit mode for an existing subject. FormOpening fills the code and name from these values
        /// and loads the subject's stored faces.
        /// </summary>
        public RegisterNewFaceUserControl(string subjectId, string subjectName, string faceImg, DateTime updatedTime)
        {
            Dock = DockStyle.Fill;
            _editMode = true;
            _selectedSubjectId = subjectId;
            _selectedSubjectName = subjectName;
            _faceImg = faceImg;
            _selectedItemUpdatedTime = updatedTime;
            InitializeComponent();
        }

        /// <summary>
        /// Order matters. The strip is built before InitializeCustomerInfo, because in edit mode
        /// that call starts an asynchronous reload that replaces the strip. Event wiring comes
        /// last, so filling the code box does not raise SelectedIndexChanged through the handler.
        /// </summary>
        private void InitializeAll()
        {
            InitializeAutoCompleteCustomer();
            InitializeUploadFace();
            InitializeCustomerInfo();
            AssignEventHandle();
            
        }

        private void InitializeCustomerInfo()
        {
            // Null in new-registration mode, which leaves the fields empty and the strip as
            // InitializeUploadFace built it.
            if (_selectedSubjectId == null) return;
            customerCodeTextBox.Text = _selectedSubjectId;
            customerNameTextBox.Text = _selectedSubjectName;
            this.handleCustomerCodeChanged();
        }

        private void ClearDeleteFaceImage()
        {
            foreach (var kvp in _deleteFaceImageIds)
            {
                kvp.Value.Dispose();
            }
            _deleteFaceImageIds.Clear();
        }

        /// <summary>
        /// Rebuilds the strip in three groups: stored faces from the service (faces), then local
        /// faces read from the current tiles, then a fresh picker tile that is always last. Local
        /// images survive any reload this way. Example: the strip holds stored A, local L and the
        /// picker, and faces is [B, C]. The result is B, C, L, picker, and the removal record for A
        /// is discarded.
        /// </summary>
        private void InitializeUploadFace(List<string> faces = null)
        {
            // Computed before ClearDeleteFaceImage, which empties the dictionary this check reads.
            var containDeleteFace = _faceImg != null && _deleteFaceImageIds.ContainsKey(_faceImg);
            ClearDeleteFaceImage();

            // Collected before the tiles are disposed, because the paths are read from those
            // tiles.
            List<string> ignoreUrls = this.GetIgnoreFaceUrl();
            foreach (var ctl in faceListContainerPanel.Controls.Cast<Control>().ToList())
            {
                if (ctl is UploadFaceButton)
                {
                    (ctl as UploadFaceButton).Dispose();
                }
            }
            faceListContainerPanel.Controls.Clear();

            // The opening face is added only when no local face is present yet. Later rebuilds
            // find it among the existing tiles instead of adding it twice.
            if (ignoreUrls.Count == 0 && !_editMode && _faceImg != null && !containDeleteFace)
            {
                ignoreUrls.Add(_faceImg);
            }

            if (faces != null)
            {
                foreach (var f in faces)
                {
                    faceListContainerPanel.Controls.Add(new UploadFaceButton(f, HandleDeleteImage, HandleSelectFaceImage));
                }
            }
            foreach (var f in ignoreUrls)
            {
                faceListContainerPanel.Controls.Add(new UploadFaceButton(f, HandleDeleteImage, HandleSelectFaceImage));
            }

            faceListContainerPanel.Controls.Add(new UploadFaceButton(HandleDeleteImage, HandleSelectFaceImage));
        }

        /// <summary>
        /// Stored (GUID-prefixed) faces are recorded with a copy of their image so the save can
        /// delete them. Local faces are simply dropped from the strip. Picker tiles have no delete
        /// icon; the null check guards against them anyway.
        /// </summary>
        private void HandleDeleteImage(UploadFaceButton sender)
        {
            if (sender.FaceImage == null) return;
            if (Guid.TryParse(sender.FaceImage.Split('_')[0], out Guid imageId))
            {
                _deleteFaceImageIds.Add(sender.FaceImage, sender.CloneImage());
            }
            faceListContainerPanel.Controls.Remove(sender);
        }

        /// <summary>
        /// Sizes the label column to the widest of the three captions plus 50 px. Example: widths
        /// 110, 130 and 120 give 180.
        /// </summary>
        private void InitializeLabelColumnWidth()
        {
            var codeTextSize = TextRenderer.MeasureText(customerCodeLabel.Text, customerCodeLabel.Font);
            var nameTextSize = TextRenderer.MeasureText(customerNameLabel.Text, customerNameLabel.Font);
            var faceTextSize = TextRenderer.MeasureText(customerFacesLabel.Text, customerFacesLabel.Font);

            var maxWidth = codeTextSize.Width;
            if (nameTextSize.Width > maxWidth)
            {
                maxWidth = nameTextSize.Width;
            }

            if (faceTextSize.Width > maxWidth)
            {
                maxWidth = faceTextSize.Width;
            }
            mainTableLabel.ColumnStyles[1].Width = maxWidth + 50;
        }


        /// <summary>
        /// The code box searches through SearchCustomers, shows label1 as its loading icon, and can
        /// move focus to the hidden focusControl.
        /// </summary>
        private void InitializeAutoCompleteCustomer()
        {
            customerCodeTextBox.SetPlaceHolder();
            customerCodeTextBox.OnSearchData = SearchCustomers;
            customerCodeTextBox.FocusControl = focusControl;
            customerCodeTextBox.DisplayValue = true;
            customerCodeTextBox.LoadingIcon = label1;
            
        }

        private void AssignEventHandle()
        {
            customerCodeTextBox.SelectedIndexChanged += CustomerCodeTextBox_SelectedIndexChanged;
        }

        /// <summary>
        /// Items come from SearchCustomers as "Name (CODE)". The name is the text before the last
        /// '(' minus the single space in front of it. Example: "ABC Shop (C001)" has '(' at index
        /// 9, so Substring(0, 8) gives "ABC Shop". Text without '(' is ignored.
        /// </summary>
        private void CustomerCodeTextBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItem = customerCodeTextBox.SelectedItem;
            if (selectedItem != null && selectedItem is ComboboxItem<object>)
            {
                string name = (selectedItem as ComboboxItem<object>).Text;
                int index = name.LastIndexOf('(');
                if (index == -1) return;
                customerNameTextBox.Text = name.Substring(0, index - 1);

                // Choosing a different code than the one being edited switches to new-registration
                // behaviour for later strip rebuilds.
                if(_selectedSubjectId != null &&_selectedSubjectId != (selectedItem as ComboboxItem<object>).Value.ToString())
                {
                    _editMode = false;
                }

                _selectedSubjectId = (selectedItem as ComboboxItem<object>).Value.ToString();
                _selectedSubjectName = customerNameTextBox.Text;
                this.handleCustomerCodeChanged();
            }
        }

        /// <summary>
        /// async void: the faces are loaded off the UI wait and the panel rebuilt after. A load whose
        /// customer is no longer the selected one is dropped, so a fast second selection wins.
        /// </summary>
        private async void handleCustomerCodeChanged()
        {
            //Clear stored faces and the picker; local faces stay so InitializeUploadFace carries them over
            string subjectId = _selectedSubjectId;
            // Removes the picker and all stored-face tiles but keeps local ones. The removal test
            // treats a null path as the picker tile.
            foreach (var ctl in faceListContainerPanel.Controls.OfType<UploadFaceButton>().ToList())
            {
                if (ctl.FaceImage == null || Guid.TryParse(ctl.FaceImage.Split('_')[0], out Guid imageId))
                {
                    faceListContainerPanel.Controls.Remove(ctl);
                    ctl.Dispose();
                }
            }

            // A loading label stands in the panel until the stored faces arrive.
            Label l = new Label();
            l.Text = StringResources.Find("LOADING_DATA");
            l.AutoSize = true;
            l.Margin = new Padding(0, 5, 0, 0);
            l.ForeColor = StyleManager.CurrentStyle.ControlForeColor;
            faceListContainerPanel.Controls.Add(l);
            // subjectId was copied before this await. If the selection changes while loading, this
            // result is discarded, and the newer call's rebuild clears the loading label together
            // with the other controls.
            var faces = await FaceRecognitionService.Instance.GetSubjectFacesAsync(subjectId);
            if (subjectId != _selectedSubjectId) return;
            InitializeUploadFace(faces);
        }

        /// <summary>
        /// Calls the server search synchronously. Each result's code becomes the item value, and
        /// "name (code)" becomes the text parsed by CustomerCodeTextBox_SelectedIndexChanged.
        /// </summary>
        private List<ComboboxItem<object>> SearchCustomers(string key)
        {
            List<ComboboxItem<object>> comboboxItems = new List<ComboboxItem<object>>();
            List<BranozaCustomerInfoModel> results = FaceRecognitionService.Instance.BranozaServerApi.SearchCustomer(key);
            foreach(var result in results)
            {
                comboboxItems.Add(new ComboboxItem<object> (result.T310_F001_CODE, result.T310_F002_NAME + " (" + result.T310_F001_CODE +")"));
            }
            return comboboxItems;
        }

        #region DialogContentEvent

        /// <summary>
        /// Title
        /// </summary>
        public string DialogTitle
        {
            get { return StringResources.Find("REGISTER_FACE"); }
        }

        /// <summary>
        /// Width
        /// </summary>
        public int DialogWidth
        {
            get { return 600; }
        }

        /// <summary>
        /// Height
        /// </summary>
        public int DialogHeight
        {
            get { return 450; }
        }

        /// <summary>
        /// Dialog
        /// </summary>
        public IDialog Dialog
        {
            get { return _dialog; }
            set { _dialog = value; }
        }

        /// <summary>
        /// Apply button clicked
        /// </summary>
        public void ApplyButtonClicked()
        {

        }

        /// <summary>
        /// Cancel button clicked
        /// </summary>
        public void CancelClicked()
        {

        }

        /// <summary>
        /// Close button clicked
        /// </summary>
        public void CloseClicked()
        {

        }

        /// <summary>
        /// Form closing
        /// </summary>
        public void FormClosing()
        {
            // Disposes the cloned images of removed stored faces. The dictionary was passed to the
            // progress dialog earlier, so this must not run before a save has finished.
            this.customerCodeTextBox.Close();
            this.ClearDeleteFaceImage();
        }

        /// <summary>
        /// Form opening
        /// </summary>
        public void FormOpening()
        {
            // The column width is measured after InitializeAll so the label captions in use are
            // the ones measured.
            this.InitializeAll();
            this.InitializeLabelColumnWidth();
            // Without a server API URL there is no customer search. The name box is enabled so
            // both fields can be typed in, and SaveChanged then reads them directly.
            if (!FaceRecognitionService.Instance.BranozaServerApi.HasAPIUrl)
            {
                // Server not support AutoComplete Customer
                customerCodeTextBox.DisableAutoComplete();
                customerNameTextBox.Enabled = true;
            }
        }

        /// <summary>
        /// Get self control
        /// </summary>
        /// <returns></returns>
        public UserControl GetSelfControl()
        {
            return this;
        }

        /// <summary>
        /// Cancel User Control
        /// </summary>
        /// <returns>true allow cancel</returns>
        public bool IsCancel()
        {
            SavedSubjectId = null;
            return true;
        }

        /// <summary>
        /// Select menu save item
        /// </summary>
        /// <returns>true allow save, false don't wish save</returns>
        public bool SaveClicked()
        {
            return SaveChanged();
        }

        #endregion DialogContentEvent


        /// <summary>
        /// Save changed
        /// </summary>
        /// <returns></returns>
        private bool SaveChanged()
        {
            // Validate data before save
            try
            {
                // An enabled name box means manual entry, so the typed text replaces whatever the
                // autocomplete set.
                if (customerNameTextBox.Enabled)
                {
                    _selectedSubjectId = customerCodeTextBox.Text.Trim();
                    _selectedSubjectName = customerNameTextBox.Text.Trim();
                }

                SavedSubjectId = null;
                _dialog.SetEnableButton(DIALOG_BUTTON_ENUM.SAVE, false);

                if (string.IsNullOrWhiteSpace(_selectedSubjectId))
                {
                    CustomMessageBox.Error(StringResources.Find("PLEASE_ENTER_CUSTOMER_CODE"));
                    return false;
                }

                // A blank name falls back to the customer code.
                if (string.IsNullOrWhiteSpace(_selectedSubjectName))
                {
                    _selectedSubjectName = _selectedSubjectId;
                }

                // The count covers stored and local faces, but imgs holds only local images. A
                // strip made only of stored faces therefore passes validation and sends no new
                // bytes.
                var imgs = this.GetListFaceImage(out int TotalFaceImage);
                if (TotalFaceImage == 0)
                {
                    CustomMessageBox.Error(StringResources.Find("PLEASE_SELECT_FACE_IMAGE"));
                    return false;
                }

                // The progress dialog is modal. Save results are recorded only after it closes,
                // and an exception there skips them and shows the error instead.
                _dialog.HideDialog();
                var progressUserControl = new RegisterFaceProgressUserControl(_selectedSubjectId, _selectedSubjectName, _deleteFaceImageIds, imgs);
                var dialog = new DialogForm(progressUserControl, "SAVE", false, false);
                dialog.ShowDialog();
                progressUserControl.Dispose();
                dialog.Dispose();
                SavedSubjectId = _selectedSubjectId;
                SavedSubjectName = _selectedSubjectName;
                return true;
            }
            catch (Exception ex)
            {
                CustomMessageBox.Error(ex);
                return false;
            }
            finally
            {
                _dialog.SetEnableButton(DIALOG_BUTTON_ENUM.SAVE, true);
            }
        }

        /// <summary>
        /// Walks the strip in order. Example: stored A, stored B, local L and the picker give
        /// totalFace 3 and one byte array (L's). GetImage reads the tile's loaded image, so every
        /// local tile must have finished loading.
        /// </summary>
        private List<byte[]> GetListFaceImage(out int totalFace)
        {
            totalFace = 0;
            List<byte[]> imgs = new List<byte[]>();
            // Add upload images
            foreach (var ctl in faceListContainerPanel.Controls)
            {
                if (ctl is UploadFaceButton)
                {
                    UploadFaceButton imgBtn = (UploadFaceButton)ctl;
                    if (imgBtn.FaceImage != null)
                    {
                        if (!Guid.TryParse(imgBtn.FaceImage.Split('_')[0], out Guid imageId))
                        {
                            imgs.Add(imgBtn.GetImage());
                        }
                    }

                    if (imgBtn.FaceImage != null)
                    {
                        totalFace++;
                    }
                }
            }
            return imgs;
        }

        /// <summary>
        /// Opens the history selector with the current local paths and the dialog's time value. The
        /// picked images are inserted before the picker, which is rebuilt at the end so it stays
        /// last. Removing the last control relies on the picker always being there, as
        /// InitializeUploadFace and this method keep it.
        /// </summary>
        private void HandleSelectFaceImage()
        {
            SelectFaceImageDataGridViewUserControl control = new SelectFaceImageDataGridViewUserControl(this.GetIgnoreFaceUrl(), _selectedItemUpdatedTime);
            DialogForm dialog = new DialogForm(control, "OK", true);
            dialog.ShowDialog();
            if (control.SelectedRows.Count > 0)
            {
                // Remove last control to add first
                faceListContainerPanel.Controls.RemoveAt(faceListContainerPanel.Controls.Count - 1);
                foreach (ImageProcessingHistoryEx face in control.SelectedRows)
                {
                    faceListContainerPanel.Controls.Add(new UploadFaceButton(face.ImageProcessingModel.FaceImg, HandleDeleteImage, HandleSelectFaceImage));
                }
                faceListContainerPanel.Controls.Add(new UploadFaceButton(HandleDeleteImage, HandleSelectFaceImage));
            }
            // Runs whether or not anything was picked, so the selector's images and the dialog are
            // released either way.
            control.DestroyImage();
            control.Dispose();
            dialog.Dispose();
        }

        /// <summary>
        /// Returns the non-GUID (local) paths in strip order. The picker and stored faces are
        /// skipped.
        /// </summary>
        private List<string> GetIgnoreFaceUrl()
        {
            List<string> ignoreUrls = new List<string>();
            // Add ignore url
            foreach (var ctl in faceListContainerPanel.Controls)
            {
                if (ctl is UploadFaceButton)
                {
                    UploadFaceButton imgBtn = (UploadFaceButton)ctl;
                    if (imgBtn.FaceImage != null && !Guid.TryParse(imgBtn.FaceImage.Split('_')[0], out Guid imageId))
                    {
                        ignoreUrls.Add(imgBtn.FaceImage);
                    }
                }
            }
            return ignoreUrls;
        }

        /// <summary>
        /// Clicks on empty areas move focus to the 1×1 focusControl, which takes it away from the
        /// autocomplete box. This happens only when autocomplete is active.
        /// </summary>
        private void mainTableLabel_MouseClick(object sender, EventArgs e)
        {
            if (FaceRecognitionService.Instance.BranozaServerApi.HasAPIUrl)
                focusControl.Focus();
        }

        private void customerFacesLabel_Click(object sender, EventArgs e)
        {
            if (FaceRecognitionService.Instance.BranozaServerApi.HasAPIUrl)
                focusControl.Focus();
        }

        private void customerNameLabel_Click(object sender, EventArgs e)
        {
            if (FaceRecognitionService.Instance.BranozaServerApi.HasAPIUrl)
                focusControl.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is a 4-column, 8-row table. Column 1 holds the captions and is resized by
        /// InitializeLabelColumnWidth; column 2 holds the inputs. Rows 1, 3 and 5 hold code, name
        /// and faces, and the face panel spans rows 5–6 so it can grow and scroll.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainTableLabel = new TableLayoutPanel();
            this.customerCodeLabel = new SettingSubGroupTitleLabel();
            this.customerNameLabel = new SettingSubGroupTitleLabel();
            this.customerFacesLabel = new SettingSubGroupTitleLabel();
            this.faceListContainerPanel = new FlowLayoutPanel();
            this.customerNameTextBox = new CustomTextBox();
            this.panel1 = new Panel();
            this.label1 = new CustomSearchIcon();
            this.customerCodeTextBox = new CustomAutoCompleteTextBox();
            this.focusControl = new NoFocusCueButton();
            this.mainTableLabel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTableLabel
            // 
            this.mainTableLabel.ColumnCount = 4;
            this.mainTableLabel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.mainTableLabel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300F));
            this.mainTableLabel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.mainTableLabel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.mainTableLabel.Controls.Add(this.customerCodeLabel, 1, 1);
            this.mainTableLabel.Controls.Add(this.customerNameLabel, 1, 3);
            this.mainTableLabel.Controls.Add(this.customerFacesLabel, 1, 5);
            this.mainTableLabel.Controls.Add(this.faceListContainerPanel, 2, 5);
            this.mainTableLabel.Controls.Add(this.customerNameTextBox, 2, 3);
            this.mainTableLabel.Controls.Add(this.panel1, 2, 1);
            this.mainTableLabel.Controls.Add(this.focusControl, 1, 6);
            this.mainTableLabel.Dock = DockStyle.Fill;
            this.mainTableLabel.Location = new Point(0, 0);
            this.mainTableLabel.Name = "mainTableLabel";
            this.mainTableLabel.RowCount = 8;
            this.mainTableLabel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.mainTableLabel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mainTableLabel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.mainTableLabel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mainTableLabel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.mainTableLabel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.mainTableLabel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.mainTableLabel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.mainTableLabel.Size = new Size(796, 615);
            this.mainTableLabel.TabIndex = 0;
            this.mainTableLabel.Click += new EventHandler(this.mainTableLabel_MouseClick);
            // 
            // customerCodeLabel
            // 
            this.customerCodeLabel.Dock = DockStyle.Fill;
            this.customerCodeLabel.ForeColor = Color.FromArgb(180, 180, 180);
            this.customerCodeLabel.Location = new Point(23, 20);
            this.customerCodeLabel.Name = "customerCodeLabel";
            this.customerCodeLabel.Padding = new Padding(0, 4, 0, 0);
            this.customerCodeLabel.Size = new Size(294, 32);
            this.customerCodeLabel.TabIndex = 0;
            this.customerCodeLabel.Text = "CUSTOMER_CODE";
            this.customerCodeLabel.Click += new EventHandler(this.mainTableLabel_MouseClick);
            // 
            // customerNameLabel
            // 
            this.customerNameLabel.Dock = DockStyle.Fill;
            this.customerNameLabel.ForeColor = Color.FromArgb(180, 180, 180);
            this.customerNameLabel.Location = new Point(23, 57);
            this.customerNameLabel.Name = "customerNameLabel";
            this.customerNameLabel.Padding = new Padding(0, 4, 0, 0);
            this.customerNameLabel.Size = new Size(294, 32);
            this.customerNameLabel.TabIndex = 0;
            this.customerNameLabel.Text = "CUSTOMER_NAME";
            this.customerNameLabel.Click += new EventHandler(this.customerNameLabel_Click);
            // 
            // customerFacesLabel
            // 
            this.customerFacesLabel.Dock = DockStyle.Fill;
            this.customerFacesLabel.ForeColor = Color.FromArgb(180, 180, 180);
            this.customerFacesLabel.Location = new Point(23, 94);
            this.customerFacesLabel.Name = "customerFacesLabel";
            this.customerFacesLabel.Padding = new Padding(0, 4, 0, 0);
            this.customerFacesLabel.Size = new Size(294, 32);
            this.customerFacesLabel.TabIndex = 0;
            this.customerFacesLabel.Text = "CUSTOMER_FACES";
            this.customerFacesLabel.Click += new EventHandler(this.customerFacesLabel_Click);
            // 
            // faceListContainerPanel
            // 
            this.faceListContainerPanel.AutoScroll = true;
            this.faceListContainerPanel.Dock = DockStyle.Fill;
            this.faceListContainerPanel.Location = new Point(320, 94);
            this.faceListContainerPanel.Margin = new Padding(0);
            this.faceListContainerPanel.Name = "faceListContainerPanel";
            this.mainTableLabel.SetRowSpan(this.faceListContainerPanel, 2);
            this.faceListContainerPanel.Size = new Size(456, 501);
            this.faceListContainerPanel.TabIndex = 3;
            this.faceListContainerPanel.Click += new EventHandler(this.mainTableLabel_MouseClick);
            // 
            // customerNameTextBox
            // 
            this.customerNameTextBox.BackColor = Color.FromArgb(32, 32, 32);
            this.customerNameTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.customerNameTextBox.Dock = DockStyle.Fill;
            this.customerNameTextBox.Enabled = false;
            this.customerNameTextBox.ForeColor = Color.FromArgb(210, 210, 210);
            this.customerNameTextBox.IsFloat = false;
            this.customerNameTextBox.IsNumeric = false;
            this.customerNameTextBox.Location = new Point(323, 60);
            this.customerNameTextBox.Name = "customerNameTextBox";
            this.customerNameTextBox.PlaceHolder = "";
            this.customerNameTextBox.Size = new Size(450, 22);
            this.customerNameTextBox.TabIndex = 2;
            this.customerNameTextBox.Click += new EventHandler(this.mainTableLabel_MouseClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.customerCodeTextBox);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(323, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(450, 26);
            this.panel1.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.Image = Resources.sidebar_search_icon;
            this.label1.IsLoading = false;
            this.label1.Location = new Point(432, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(16, 16);
            this.label1.TabIndex = 2;
            // 
            // customerCodeTextBox
            // 
            this.customerCodeTextBox.BackColor = Color.FromArgb(32, 32, 32);
            this.customerCodeTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.customerCodeTextBox.Dock = DockStyle.Fill;
            this.customerCodeTextBox.ForeColor = Color.Gray;
            this.customerCodeTextBox.IsFloat = false;
            this.customerCodeTextBox.IsNumeric = false;
            this.customerCodeTextBox.Location = new Point(0, 0);
            this.customerCodeTextBox.Margin = new Padding(3, 3, 3, 0);
            this.customerCodeTextBox.Name = "customerCodeTextBox";
            this.customerCodeTextBox.PlaceHolder = "SEARCH_CUSTOMER_CODE_PLACEHOLDER";
            this.customerCodeTextBox.SelectedIndex = -1;
            this.customerCodeTextBox.Size = new Size(450, 22);
            this.customerCodeTextBox.TabIndex = 1;
            this.customerCodeTextBox.Text = "SEARCH_CUSTOMER_CODE_PLACEHOLDER";
            // 
            // focusControl
            // 
            this.focusControl.FlatAppearance.BorderSize = 0;
            this.focusControl.FlatStyle = FlatStyle.Flat;
            this.focusControl.Location = new Point(23, 129);
            this.focusControl.Name = "focusControl";
            this.focusControl.Size = new Size(1, 1);
            this.focusControl.TabIndex = 4;
            this.focusControl.UseVisualStyleBackColor = true;
            // 
            // RegisterNewFaceUserControl
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainTableLabel);
            this.Name = "RegisterNewFaceUserControl";
            this.Size = new Size(796, 615);
            this.mainTableLabel.ResumeLayout(false);
            this.mainTableLabel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// An 80×92 tile in the face strip. A null path makes it the clickable picker with the
        /// upload icon. A GUID-prefixed path gets a dark green frame and a local path a dark red
        /// one, and both show a delete icon.
        /// </summary>
        private class UploadFaceButton : Panel
        {
            #region Properties

            private string _faceImgPath;
            public string FaceImage
            {
                get { return _faceImgPath; }
            }
            public Action<UploadFaceButton> OnDelete { get; set; }
            public Action OnSelectFaceImage { get; set; }

            PictureBox _deleteButton;
            Panel _bgPanel;
            #endregion Properties

            #region Constructors

            public UploadFaceButton(Action<UploadFaceButton> onDelete, Action onSelectFaceImage)
            {
                this.OnDelete = onDelete;
                this.OnSelectFaceImage = onSelectFaceImage;
                InitializeAll();
            }

            public UploadFaceButton(string faceImgPath, Action<UploadFaceButton> onDelete, Action onSelectFaceImage)
            {
                _faceImgPath = faceImgPath;
                this.OnDelete = onDelete;
                this.OnSelectFaceImage = onSelectFaceImage;
                InitializeAll();
            }

            #endregion Constructors

            #region Methods

            private void InitializeAll()
            {
                InitializeImage();
                InitializeStyles();
                InitializeButtons();
                AssignEventHandle();
            }

            /// <summary>
            /// async void: _bgPanel is created before the await, so InitializeStyles and
            /// InitializeButtons can use it straight away. The image is assigned and the panel
            /// attached only once the load completes.
            /// </summary>
            private async void InitializeImage()
            {
                _bgPanel = new Panel();
                _bgPanel.Dock = DockStyle.Fill;
                _bgPanel.BackgroundImage = await LoadImage();
                // Center keeps the small upload icon at its own size; Zoom fits a face photo into
                // the tile.
                _bgPanel.BackgroundImageLayout = string.IsNullOrEmpty(_faceImgPath) ? ImageLayout.Center : ImageLayout.Zoom;
                this.Controls.Add(_bgPanel);
            }

            private void InitializeButtons()
            {
                if (string.IsNullOrEmpty(_faceImgPath)) return;
                _deleteButton = new PictureBox();
                _deleteButton.Image = Resources.bin_icon;
                // Top-right corner of the 80 px tile, inside the 1 px padding.
                _deleteButton.Location = new Point(66, 2);
                _deleteButton.Width = 10;
                _deleteButton.Height = 10;
                _deleteButton.BackColor = Color.Transparent;
                _deleteButton.SizeMode = PictureBoxSizeMode.CenterImage;
                _deleteButton.Cursor = Cursors.Hand;

                _deleteButton.Click += _deleteButton_Click;
                _bgPanel.Controls.Add(_deleteButton);
            }

            private void _deleteButton_Click(object sender, EventArgs e)
            {
                if (this.OnDelete != null)
                {
                    this.OnDelete(this);
                }
            }

            /// <summary>
            /// Picks the source from the same GUID prefix test used across the control: stored
            /// faces come from the face recognition service and local paths through the web-server
            /// helper. The document id from the local load is not used.
            /// </summary>
            private Task<Image> LoadImage()
            {
                return Task.Factory.StartNew(() =>
                {
                    if (_faceImgPath == null)
                    {
                        return Resources.upload_image_icon;
                    }

                    if (Guid.TryParse(_faceImgPath.Split('_')[0], out Guid imageId))
                    {
                        return FaceRecognitionService.Instance.LoadFaceImage(_faceImgPath);
                    }
                    else
                    {
                        return WebServerHelper.LoadLocalImageFromRelativePath(_faceImgPath, out string documentId);
                    }
                });
            }

            /// <summary>
            /// Re-encodes the loaded image in its original format. BackgroundImage stays null until
            /// LoadImage completes.
            /// </summary>
            public byte[] GetImage()
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    _bgPanel.BackgroundImage.Save(ms, _bgPanel.BackgroundImage.RawFormat);
                    return ms.ToArray();
                }
            }

            /// <summary>
            /// Returns an independent copy so the caller can keep it after this tile disposes its
            /// own image.
            /// </summary>
            public Image CloneImage()
            {
                return (Image)_bgPanel.BackgroundImage.Clone();
            }

            private void AssignEventHandle()
            {
                // Only the picker tile responds to hover and click. Face tiles react only through
                // their delete icon.
                if (string.IsNullOrEmpty(_faceImgPath))
                {
                    _bgPanel.MouseEnter += UploadFaceButton_MouseEnter;
                    _bgPanel.MouseLeave += UploadFaceButton_MouseLeave;
                    _bgPanel.Click += UploadFaceButton_Click;
                }
            }

            private void UploadFaceButton_Click(object sender, EventArgs e)
            {
                if (this.OnSelectFaceImage != null)
                {
                    this.OnSelectFaceImage();
                }
            }

            private void UploadFaceButton_MouseLeave(object sender, EventArgs e)
            {
                _bgPanel.BackColor = Color.FromArgb(30, 30, 30);
            }

            private void UploadFaceButton_MouseEnter(object sender, EventArgs e)
            {
                _bgPanel.BackColor = Color.FromArgb(66, 66, 66);
            }

            private void InitializeStyles()
            {
                this.Width = 80;
                this.Height = 92;
                this.Padding = new Padding(1);

                if (string.IsNullOrEmpty(_faceImgPath))
                {
                    this.BackColor = Color.FromArgb(120, 120, 120);
                    _bgPanel.BackColor = Color.FromArgb(30, 30, 30);
                }
                else
                {
                    if (Guid.TryParse(_faceImgPath.Split('_')[0], out Guid imageId))
                    {
                        this.BackColor = Color.DarkGreen;
                    }
                    else
                    {
                        this.BackColor = Color.DarkRed;
                    }
                }
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Frees loaded face images. The picker's icon is skipped. A tile disposed
                    // before its load finished has no image yet.
                    if (!string.IsNullOrEmpty(_faceImgPath) && _bgPanel.BackgroundImage != null)
                    {
                        _bgPanel.BackgroundImage.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            #endregion Methods
        }
    }
}
