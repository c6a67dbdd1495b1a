/*
 * A selectable image tile. Setting ImagePath loads an image through WebServerHelper, hides the
 * tile when the path is blank, and clears its selection. Clicking the panel or the picture
 * activates the tile and deactivates every sibling SlideBox in the same parent Panel. Activation
 * paints the frame red and raises SlideSelected with the current image. The container color, click
 * handlers and first style are applied only once the Load event fires.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Styles;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public partial class SlideBox : UserControl
    {
        private string _imagePath;
        public Image Image
        {
            get
            {
                return pic.Image;
            }
            set { pic.Image = value; }
        }

        public string ImagePath
        {
            get
            {
                return _imagePath;
            }
            set
            {
                SetImagePath(value);
            }
        }

        private string _absoluteImagePath;
        public string AbsoluteImagePath
        {
            get
            {
                return _absoluteImagePath;
            }
        }

        public event EventHandler<Image> SlideSelected;

        private bool _actived = false;
        public bool Actived
        {
            get
            {
                return _actived;
            }
            set
            {
                SetActived(value);
            }
        }

        public SlideBox()
        {
            InitializeComponent();
            Load += SlideBox_Load;
        }

        private void SlideBox_Load(object sender, EventArgs e)
        {
            containerPanel.BackColor = StyleManager.CurrentStyle.DialogContentColor;
            containerPanel.MouseClick += ContainerPanel_MouseClick;
            pic.MouseClick += ContainerPanel_MouseClick;

            SetStyle();
        }

        /// <summary>
        /// Clicking a tile that is already active does nothing, so SlideSelected is raised once per
        /// activation. Siblings are cleared only when the parent is a Panel; under any other
        /// parent, other tiles keep their state.
        /// </summary>
        private void ContainerPanel_MouseClick(object sender, MouseEventArgs e)
        {
            if (Actived)
            {
                return;
            }
            Panel panel = this.Parent as Panel;
            if (panel != null)
            {
                foreach (var item in panel.Controls)
                {
                    if (item is SlideBox)
                    {
                        ((SlideBox)item).Actived = false;
                    }
                }
            }
            Actived = true;
        }

        private void SetStyle()
        {
            if (Actived)
            {
                BackColor = Color.Red;
            }
            else
            {
                BackColor = StyleManager.CurrentStyle.DialogBorderColor;
            }
        }

        /// <summary>
        /// Returns early when the value is unchanged, so the sibling loop does not repaint or
        /// notify tiles that are already inactive. Only a false-to-true change raises
        /// SlideSelected, passing the Image as it is at that moment.
        /// </summary>
        private void SetActived(bool value)
        {
            if (_actived == value)
            {
                return;
            }
            _actived = value;
            SetStyle();
            if (_actived)
            {
                if (SlideSelected != null)
                {
                    SlideSelected(this, Image);
                }
            }
        }

        private void SetImagePath(string value)
        {
            // The absolute path and selection are cleared before loading. A null, empty or
            // whitespace path therefore leaves the tile hidden with no absolute path, while its
            // previous Image is kept.
            _absoluteImagePath = null;
            Actived = false;
            _imagePath = value;
            Visible = !string.IsNullOrWhiteSpace(value);
            if (Visible)
            {
                Image = WebServer.Helpers.WebServerHelper.LoadLocalImageFromRelativePath(value, out _absoluteImagePath);
            }
        }
    }
}
