/*
 * Shows a rolling list of face recognition results in a sidebar section, where each result becomes
 * a fixed-height panel with an object image, a source image and a text summary. Adding goes
 * through Global.AsyncThread. Once five panels are shown, the oldest is dropped before each new
 * one is added. The section title is refreshed with a running count through the callback given to
 * the constructor. ContentChanged reports the new height only while the list is growing.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.FaceRecognition
{
    /// <summary>
    /// Sidebar panel with the latest face recognition results of the live screen, newest at the
    /// top, at most five; the title counts every result added.
    /// </summary>
    public partial class FaceRecognitionResultUserControl : UserControl, ISideBarUserControl
    {
        private const int numOfItemsDisplay = 5;
        private const int itemHeight = 70;
        /// <summary>
        /// This count grows by one per added result and is not capped, so it keeps rising after the
        /// list stops at five.
        /// </summary>
        private int _numOfResults = 0;
        private Action<ISideBarUserControl, string> _updateSideBarTitle;

        public string Title { get; set; } = StringResources.Find("FACE_RECOGNITION_LIST", 0);
        public Image Icon { get; set; } = Resources.face_recognition_sidebar_icon;
        public bool IsCollapse { get; set; }

        public FaceRecognitionResultUserControl(Action<ISideBarUserControl, string> updateSideBarTitle)
        {
            _updateSideBarTitle = updateSideBarTitle;
            InitializeComponent();
        }

        #region ISideBarUserControl
        public event EventHandler<int> ContentChanged;
        public void OnContentChanged()
        {
            ContentChanged?.Invoke(this, GetContentHeight());
        }

        public int GetContentHeight()
        {
            // Sums the heights of the child panels. With every item at 70 pixels, three items give
            // 210 and a full list gives 350.
            var height = 0;
            foreach (Control control in Controls)
            {
                height += control.Height;
            }
            return height;
        }

        public Control GetThis() => this;
        #endregion

        /// <summary>
        /// May be called from the engine's thread; the item is added on the UI thread.
        /// </summary>
        public void AddItemToSidebarAsync(ImageProcessingResult result, Image srcImage, Image objImage)
        {
            Global.AsyncThread(this, () => AddItemToSidebar(result, srcImage, objImage), 500);
        }

        private void AddItemToSidebar(ImageProcessingResult result, Image srcImage, Image objImage)
        {
            // The count is checked before adding. With four items nothing is removed and the count
            // becomes five; with five, the oldest is removed first, so the count stays at five.
            var canRemove = Controls.Count >= numOfItemsDisplay;
            if (canRemove)
            {
                // Items are only appended, so index 0 is the oldest; docked Top, it is the lowest.
                var oldest = Controls[0];
                Controls.Remove(oldest);
                // Removing a control from Controls does not dispose it, so this explicit Dispose
                // releases the dropped panel.
                oldest.Dispose();
            }

            Controls.Add(CreateItem(result, srcImage, objImage));
            // The increment is a prefix, so the first result shows a count of 1, after the title
            // started at 0.
            _updateSideBarTitle.Invoke(this, StringResources.Find("FACE_RECOGNITION_LIST", ++_numOfResults));

            // Replacing an item keeps the height at 350, so the event is raised only while the
            // list is still growing.
            if (!canRemove)
            {
                OnContentChanged();
            }
        }

        private Control CreateItem(ImageProcessingResult result, Image srcImage, Image objImage)
        {
            var item = new Panel
            {
                Dock = DockStyle.Top,
                Height = itemHeight,
                Padding = new Padding(5),
                BackColor = StyleManager.CurrentStyle.HierarchyBgColor,
            };

            // The item's 5-pixel padding leaves 60 pixels of height, so a 60-pixel width makes
            // this box square.
            var objPictureBox = new PictureBox
            {
                Dock = DockStyle.Left,
                Width = itemHeight - 10,
                SizeMode = PictureBoxSizeMode.Zoom,
                Image = objImage,
            };
            // The source box is 16:9 against the 60-pixel height: 60 * 16 / 9 = 106 with integer
            // division.
            var srcPictureBox = new PictureBox
            {
                Dock = DockStyle.Right,
                Width = (itemHeight - 10) * 16 / 9,
                SizeMode = PictureBoxSizeMode.Zoom,
                Image = srcImage,
            };
            var infoLabel = new Label
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(5, 0, 0, 0),
                ForeColor = StyleManager.CurrentStyle.ControlForeColor,
                Text = GetInfoText(result),
            };

            // WinForms docks the last-added control first, so the two picture boxes claim their
            // edges and the Fill label gets the space left between them.
            item.Controls.Add(infoLabel);
            item.Controls.Add(srcPictureBox);
            item.Controls.Add(objPictureBox);
            return item;
        }

        /// <summary>
        /// Name (customer, then registered subject, else not found), camera and area, and time.
        /// </summary>
        private string GetInfoText(ImageProcessingResult result)
        {
            string name;
            if (result.CustomerInfo != null && !string.IsNullOrEmpty(result.CustomerInfo.T310_F002_NAME))
            {
                name = result.CustomerInfo.T310_F002_NAME;
            }
            else if (result.Subject != null && !string.IsNullOrEmpty(result.Subject.name))
            {
                name = result.Subject.name;
            }
            else
            {
                name = StringResources.Find("NOT_FOUND_FACE");
            }
            return name + Environment.NewLine
                + result.CameraName + (string.IsNullOrEmpty(result.AreaName) ? string.Empty : " - " + result.AreaName) + Environment.NewLine
                + result.DetectTime.ToString(StringResources.Find("DISPLAY_DATETIME_FORMAT"));
        }
    }
}
