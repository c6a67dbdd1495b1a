/*
 * Lets the user pick a camera and one of its shapes to copy from, for the shape passed in as
 * selected. The constructor only stores the owning camera's id, its shape list and the selected
 * shape. FormOpening fills the camera list, hooks camera changes to rebuild the area list, and
 * retitles the dialog, so Dialog must be set before it runs. SaveClicked resolves the chosen entry
 * back to a VAShape and puts it in CopyVAShape, and IsCancel clears that property.
 */
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.ImageProcessing
{
    public partial class CopyVAShapeSettingUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Camera that owns _vaShapes; when it is chosen, that passed-in list is used instead of
        /// the camera model's shapes.
        /// </summary>
        private readonly int _cameraId;
        private readonly List<VAShape> _vaShapes;
        /// <summary>
        /// Its ShapeType filters the candidates and its Id excludes it from them.
        /// </summary>
        private readonly VAShape _selectedVaShape;
        private IDialog _dialog;

        /// <summary>
        /// Holds the VAShape object found in the source list, not a new copy; it stays null until a
        /// successful save.
        /// </summary>
        public VAShape CopyVAShape { get; private set; }
        public CopyVAShapeSettingUserControl(int cameraId, List<VAShape> vaShapes, VAShape selectedVaShape)
        {
            Dock = DockStyle.Fill;

            _cameraId = cameraId;
            _vaShapes = vaShapes;
            _selectedVaShape = selectedVaShape;

            // Builds the controls only; data is loaded later in FormOpening.
            InitializeComponent();
        }

        private void InitializeAll()
        {
            // The initial camera selection is set before the handler is attached, so the area list
            // is built explicitly afterwards.
            InitializeComboboxs();
            AssignEventHandle();
            UpdateAreaListWhenCameraChanged();
        }
        private void InitializeComboboxs()
        {
            List<ComboboxItem<int>> cameraItems = CameraSettingViewModel.Instance.GetCameraIdComboboxItems();
            // Placeholder at index 0 with value -1; later checks treat index 0 or less as no
            // camera.
            cameraItems.Insert(0, new ComboboxItem<int>(-1, "NONE"));
            cameraCombobox.DataSource = cameraItems;

            // An id at position 2 of the view model list lands at index 3 after the insert; an id
            // not in the list gives -1.
            cameraCombobox.SelectedIndex = FindComboboxIndexFromCameraId(_cameraId);
        }
        private void AssignEventHandle()
        {
            cameraCombobox.SelectedIndexChanged += CameraCombobox_SelectedIndexChanged;
        }

        private void CameraCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateAreaListWhenCameraChanged();
        }
        private int FindComboboxIndexFromCameraId(int camId)
        {
            // FindIndex returns -1 when no item has that value.
            return (cameraCombobox.DataSource as List<ComboboxItem<int>>).FindIndex(x => x.Value == camId);
        }

        private void UpdateAreaListWhenCameraChanged()
        {
            areaCombobox.DataSource = GetAreaList();
            // Resets to the "NONE" entry, which GetAreaList always puts at index 0.
            areaCombobox.SelectedIndex = 0;
        }
        private List<ComboboxItem<long>> GetAreaList()
        {
            List<ComboboxItem<long>> result = new List<ComboboxItem<long>>();
            // Placeholder with value 0; SaveClicked rejects index 0, so it never resolves to a
            // shape.
            result.Add(new ComboboxItem<long>(0, "NONE"));

            int camIndex = cameraCombobox.SelectedIndex;
            // Index 0 ("NONE") or -1 (nothing selected) yields only the placeholder.
            if (camIndex <= 0) { return result; }

            int selectedCamId = (cameraCombobox.DataSource as List<ComboboxItem<int>>)[camIndex].Value;
            // Uses the passed list for the owning camera and the camera model otherwise;
            // SaveClicked makes the same choice, so the ids in this list can be found there again.
            if (selectedCamId == _cameraId)
            {
                foreach (VAShape vaShape in _vaShapes)
                {
                    // Only shapes of the same type, and never the selected shape itself.
                    if (vaShape.ShapeType == _selectedVaShape.ShapeType && vaShape.Id != _selectedVaShape.Id)
                    {
                        if (vaShape.Behaviors != null && vaShape.Behaviors.Count > 0)
                        {
                            // Only the first behavior is shown: a shape named "Gate" whose first
                            // behavior has text "X" is listed as "Gate (X)".
                            result.Add(new ComboboxItem<long>(vaShape.Id, vaShape.Name + " (" + ImageProcessingViewModel.Instance.GetBehaviorText((int)vaShape.Behaviors[0]) + ")"));
                        }
                        else
                        {
                            result.Add(new ComboboxItem<long>(vaShape.Id, vaShape.Name));
                        }
                    }
                }
            }
            else
            {
                Camera cam = CameraSettingViewModel.Instance.FindCameraById(selectedCamId);
                // A missing camera, setting or shape list leaves only the placeholder.
                if (cam == null || cam.VASetting == null || cam.VASetting.VaShapes == null || cam.VASetting.VaShapes.Count == 0)
                {
                    return result;
                }

                foreach (VAShape vaShape in cam.VASetting.VaShapes)
                {
                    if (vaShape.ShapeType == _selectedVaShape.ShapeType && vaShape.Id != _selectedVaShape.Id)
                    {
                        if (vaShape.Behaviors != null && vaShape.Behaviors.Count > 0)
                        {
                            result.Add(new ComboboxItem<long>(vaShape.Id, vaShape.Name + " (" + ImageProcessingViewModel.Instance.GetBehaviorText((int)vaShape.Behaviors[0]) + ")"));
                        }
                        else
                        {
                            result.Add(new ComboboxItem<long>(vaShape.Id, vaShape.Name));
                        }
                    }
                }
            }

            return result;
        }

        #region dialog interface
        /// <summary>
        /// FormOpening appends the selected shape's name to this text when setting the dialog
        /// title.
        /// </summary>
        public string DialogTitle { get { return ObdeNix.Common.Internationalization.StringResources.Find("COPY_IMAGE_PROESSING_SETTING"); } }

        public int DialogWidth { get { return 350; } }

        public int DialogHeight { get { return 170; } }
        public IDialog Dialog
        {
            get
            {
                return _dialog;
            }
            set
            {
                _dialog = value;
            }
        }

        /// <summary>
        /// These dialog hooks do nothing here; the result is set only in SaveClicked and IsCancel.
        /// </summary>
        public void ApplyButtonClicked()
        {
        }

        public void CancelClicked()
        {
        }

        public void CloseClicked()
        {
        }

        public void FormClosing()
        {
        }

        public void FormOpening()
        {
            InitializeAll();
            // Needs Dialog to be set already.
            _dialog.UpdateTitle(DialogTitle + " " + _selectedVaShape.Name, false);
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool IsCancel()
        {
            // Cancelling always clears the result and allows the dialog to close.
            this.CopyVAShape = null;
            return true;
        }

        public bool SaveClicked()
        {
            try
            {
                // Each check that fails returns false and leaves CopyVAShape as it was.
                if(cameraCombobox.SelectedIndex <= 0 || cameraCombobox.SelectedItem == null)
                {
                    return false;
                }

                Camera selectedCam = CameraSettingViewModel.Instance.FindCameraById((cameraCombobox.SelectedItem as ComboboxItem<int>).Value);
                if(selectedCam == null)
                {
                    return false;
                }

                if(areaCombobox.SelectedIndex <= 0 || areaCombobox.SelectedItem == null)
                {
                    return false;
                }

                // Picks the same source list as GetAreaList did for this camera.
                List<VAShape> vaShapes = selectedCam.Id == _cameraId ? _vaShapes : selectedCam.VASetting.VaShapes;
                if(vaShapes == null || vaShapes.Count == 0)
                {
                    return false;
                }

                long vaShapeId = (areaCombobox.SelectedItem as ComboboxItem<long>).Value;
                // Matches by Id; null if no shape in the list has that Id.
                VAShape vaShape = vaShapes.Find(x => x.Id == vaShapeId);
                if(vaShape == null)
                {
                    return false;
                }

                CopyVAShape = vaShape;
                return true;
            }
            catch(Exception ex)
            {
                // Any exception is shown to the user and the save reports failure.
                CustomMessageBox.Error(ex, null);
                return false;
            }
        }
        #endregion dialog interface
    }
}
