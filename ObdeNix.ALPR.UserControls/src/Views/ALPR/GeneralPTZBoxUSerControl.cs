/*
 * Hosts one PTZ box control in a sidebar panel, kept horizontally centred against the parent split
 * container's splitter distance and moved again on every resize. The box starts disabled.
 * SetCamera stores the camera id and, only while this panel is visible, disables the box and
 * passes the id to it when the camera setting view model reports PTZ support for that camera.
 * OnVisibleChanged replays SetCamera with the stored id, so a camera chosen while the panel was
 * hidden is applied once it is shown.
 */
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Internationalization;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public partial class GeneralPTZBoxUSerControl : UserControl, ISideBarUserControl
    {
        #region Fields
        PTZBoxControl _pTZBoxControl;
        SplitContainer _parentControl;
        /// <summary>
        /// Stays -1 until SetCamera is called, and OnVisibleChanged passes it on unchanged, so the
        /// PTZ support check can receive -1.
        /// </summary>
        int _camId = -1;
        #endregion

        #region Properties
        #endregion

        #region Constructor
        /// <summary>
        /// parentControl must be set before InitializeAll, because placing the box reads its
        /// SplitterDistance.
        /// </summary>
        public GeneralPTZBoxUSerControl(SplitContainer parentControl)
        {
            _parentControl = parentControl;
            InitializeComponent();
            InitializeAll();
        }
        #endregion

        #region Public Methods
        #endregion

        #region Private Methods
        void InitializeAll()
        {
            InitializePTZBox();
        }

        void InitializePTZBox()
        {
            _pTZBoxControl = new PTZBoxControl()
            {
                Enabled = false
            };
            Controls.Add(_pTZBoxControl);
            UpdatePTZBoxPos();
        }

        void UpdatePTZBoxPos()
        {
            // Example: a splitter distance of 400 and a box 200 wide give 200 - 100 = 100, which
            // is over 60 and becomes 73. A box wider than the splitter distance gives a negative
            // left.
            var left = (_parentControl.SplitterDistance / 2) - (_pTZBoxControl.Width / 2);

            if(left > 60)
                left -= 27;

            _pTZBoxControl.Location = new Point(left, 10);
        }

        public void SetCamera(int cameraId)
        {
            _camId = cameraId;

            // While hidden, only the id is stored; the box is updated when the panel becomes
            // visible.
            if (Visible)
            {
                _pTZBoxControl.Enabled = false;

                if (CameraSettingViewModel.Instance.IsCameraSupportPTZ(_camId))
                    _pTZBoxControl.SetCamera(_camId);
                    
            }
        }
        #endregion

        #region Implemented Events
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Visible)
            {
                SetCamera(_camId);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            UpdatePTZBoxPos();
        }
        #endregion


        #region Interfaces implement
        public string Title
        {
            get { return StringResources.Find("PTZ_CAMERA"); }
            set { }
        }
        public Image Icon
        {
            get { return Resources.ptz_camera_side_bar_icon; }
            set { }
        }
        public bool IsCollapse
        {
            // Always reports collapsed, and the setter ignores assignments.
            get { return true; }
            set { }
        }
        public event EventHandler<int> ContentChanged;

        public int GetContentHeight()
        {
            // Reports the box height minus 10 and does not depend on the panel's own size.
            return (_pTZBoxControl.Height - 10);
        }

        public Control GetThis()
        {
            return this;
        }
        #endregion

    }
}
