/*
 * Dialog page for placing a camera on a drawn road: the user drags a camera icon sideways, tilts
 * it with the mouse wheel, and ticks a priority-entering checkbox. The constructor only stores the
 * starting values. FormOpening builds the nested preview label and sets the checkbox from them.
 * SaveClicked copies the label's position and tilt and the checkbox state back into the public
 * properties and sets IsSaveClick. Inside the preview, the mouse handlers share the icon rectangle
 * and the selected and hover flags, and the paint handler reads all three.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public partial class SettingDirectionUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        #region declare variables

        private IDialog _dialog;
        private PreviewLabel _previewLabel;

        #endregion

        #region properties

        public bool IsSaveClick { get; private set; }
        public short Steep { get; private set; }
        public short CameraPosition { get; private set; } = -1;
        public bool PriorityEnter { get; private set; } = true;

        #endregion

        #region constructor

        /// <summary>
        /// The preview is not created here, so _previewLabel stays null until FormOpening runs;
        /// SaveClicked must only be called after that.
        /// </summary>
        public SettingDirectionUserControl(short camPosition, short steep, bool priorityEnter)
        {
            CameraPosition = camPosition;
            Steep = steep;
            PriorityEnter = priorityEnter;

            Dock = DockStyle.Fill;
            InitializeComponent();
        }

        #endregion

        #region methods

        private void InitializeAll()
        {
            priorityEnterCheckbox.Checked = PriorityEnter;
            InitializePreview();
        }

        private void InitializePreview()
        {
            // panel2 docks to fill the area below the checkbox and title rows, and the label docks
            // to fill panel2.
            _previewLabel = new PreviewLabel(CameraPosition, Steep);
            panel2.Controls.Add(_previewLabel);
        }

        #endregion

        private class PreviewLabel : Label
        {
            #region declare variables

            /// <summary>
            /// X is the camera position; Y is fixed at 302, just under the bottom dashed line at
            /// y=300, so the 32x32 icon only ever moves horizontally.
            /// </summary>
            private Rectangle? _cameraIconRect;

            /// <summary>
            /// True while the left button, pressed on the icon, is held; MouseMove then drags the
            /// icon.
            /// </summary>
            private bool _isSelected;
            /// <summary>
            /// True while the cursor is over the icon; it draws the hover border and enables wheel
            /// tilting.
            /// </summary>
            private bool _isMouseOver;

            #region properties

            public short CameraPos { get; private set; } = -1;
            public short Steep { get; set; }

            #endregion

            #endregion

            #region constructor

            public PreviewLabel(short cameraPos, short steep)
            {
                CameraPos = cameraPos;
                Steep = steep;
                _cameraIconRect = new Rectangle(CameraPos, 302, 32, 32);

                AutoSize = false;
                Dock = DockStyle.Fill;

                Paint += PreviewLabel_Paint;
                MouseDown += PreviewLabel_MouseDown;
                MouseUp += PreviewLabel_MouseUp;
                MouseMove += PreviewLabel_MouseMove;
                MouseWheel += PreviewLabel_MouseWheel;
            }

            #endregion

            #region methods

            /// <summary>
            /// Only the sign of Delta counts, so each event moves the tilt by 5 and clamps it to
            /// -30..30; for example, 28 plus one notch up gives 33, which becomes 30. A constructor
            /// value outside that range is kept until the wheel changes it.
            /// </summary>
            private void PreviewLabel_MouseWheel(object sender, MouseEventArgs e)
            {
                if (_isMouseOver)
                {
                    if (e.Delta > 0)
                    {
                        Steep = (short) (Steep + 5);
                        if (Steep > 30)
                            Steep = 30;
                    }
                    else
                    {
                        Steep = (short) (Steep - 5);
                        if (Steep < -30)
                            Steep = -30;
                    }

                    Invalidate();
                }
            }

            /// <summary>
            /// Dragging centres the 32-pixel icon on the cursor: cursor X 100 gives position 84.
            /// Cursor X below 15 or above 338 is ignored, so X 15 gives -1, which is clamped to 0,
            /// and the largest position is 322.
            /// </summary>
            private void PreviewLabel_MouseMove(object sender, MouseEventArgs e)
            {
                if (_isSelected)
                {
                    if (e.Location.X < 15 || e.Location.X + 32 > 370)
                        return;

                    CameraPos = (short) (e.Location.X - 16);
                    if (CameraPos < 0)
                        CameraPos = 0;

                    _cameraIconRect = new Rectangle(CameraPos, 302, 32, 32);

                    Invalidate();
                    return;
                }

                // The hover flag and repaint change only when the cursor crosses the icon edge,
                // not on every move inside or outside it.
                if (!_isMouseOver)
                    if (_cameraIconRect != null)
                        if (_cameraIconRect.Value.Contains(e.Location))
                        {
                            _isMouseOver = true;

                            Invalidate();
                        }

                if (_isMouseOver)
                    if (_cameraIconRect != null)
                        if (!_cameraIconRect.Value.Contains(e.Location))
                        {
                            _isMouseOver = false;

                            Invalidate();
                        }
            }

            /// <summary>
            /// Any button release ends a drag, not only the left one.
            /// </summary>
            private void PreviewLabel_MouseUp(object sender, MouseEventArgs e)
            {
                if (_isSelected)
                {
                    _isSelected = false;
                    Invalidate();
                }
            }

            /// <summary>
            /// A left press on the icon starts a drag. A left press elsewhere only clears a
            /// leftover selection.
            /// </summary>
            private void PreviewLabel_MouseDown(object sender, MouseEventArgs e)
            {
                if (e.Button != MouseButtons.Left)
                    return;

                if (_cameraIconRect != null)
                    if (_cameraIconRect.Value.Contains(e.Location))
                    {
                        _isSelected = true;
                        Invalidate();
                        return;
                    }

                if (_isSelected)
                {
                    _isSelected = false;
                    Invalidate();
                }
            }

            /// <summary>
            /// Draws the road as a trapezoid: dashed top edge from 90 to 250 at y=17, dashed bottom
            /// edge from 20 to 330 at y=300, slanted sides joining them, and a broken centre line
            /// at x=172. The selection or hover border, the tilt marker and the icon come after it,
            /// so the icon is drawn on top.
            /// </summary>
            private void PreviewLabel_Paint(object sender, PaintEventArgs e)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                using (var pen = new Pen(StyleManager.CurrentStyle.ControlForeColor, 2))
                {
                    for (short i = 90; i < 250; i = (short) (i + 5))
                        e.Graphics.DrawLine(pen, i, 17, i + 2, 17);

                    for (short i = 20; i < 330; i = (short) (i + 5))
                        e.Graphics.DrawLine(pen, i, 300, i + 2, 300);

                    e.Graphics.DrawLine(pen, 90, 15, 20, 300);
                    e.Graphics.DrawLine(pen, 250, 15, 330, 300);

                    e.Graphics.DrawLine(pen, 172, 15, 172, 30);
                    e.Graphics.DrawLine(pen, 172, 50, 172, 85);
                    e.Graphics.DrawLine(pen, 172, 120, 172, 170);
                    e.Graphics.DrawLine(pen, 172, 220, 172, 300);
                }

                if (_isSelected)
                {
                    using (var pen = new Pen(Color.LightCoral))
                        e.Graphics.DrawRectangle(pen, _cameraIconRect.Value);
                }
                else if (_isMouseOver)
                {
                    using (var pen = new Pen(StyleManager.CurrentStyle.ControlDisabledForeColor))
                        e.Graphics.DrawRectangle(pen, _cameraIconRect.Value);
                }

                if (Steep != 0)
                {
                    // The marker runs from 7 px left of the icon to 3 px inside it at its vertical
                    // centre (y=318), with the left end raised by Steep/2 using integer division.
                    // For example, Steep 20 puts the left end at y=308, and Steep -5 puts it at
                    // y=320.
                    e.Graphics.DrawLine(Pens.AliceBlue,
                        _cameraIconRect.Value.X - 7,
                        _cameraIconRect.Value.Y + _cameraIconRect.Value.Height / 2 - (Steep != 0 ? Steep / 2 : 0),
                        _cameraIconRect.Value.X + 3,
                        _cameraIconRect.Value.Y + _cameraIconRect.Value.Height / 2);

                    // The tilt text, such as "20°", ends 5 px left of the icon and is vertically
                    // centred on it.
                    var sizeSteep = e.Graphics.MeasureString(Steep + "°", Font);
                    e.Graphics.DrawString(Steep + "°", Font, Brushes.Gray,
                        _cameraIconRect.Value.X - (sizeSteep.Width + 5),
                        _cameraIconRect.Value.Y - sizeSteep.Height/2 + _cameraIconRect.Value.Height/2);
                }

                e.Graphics.DrawImage(Properties.Resources.camera_64_icon, _cameraIconRect.Value);

                e.Graphics.SmoothingMode = SmoothingMode.None;
            }

            #endregion
        }

        #region interface methods

        public string DialogTitle
        {
            get { return StringResources.Find("DIRECTION_SETTING"); }
        }

        public int DialogWidth
        {
            // Matches the 370-pixel right limit used by the drag check in MouseMove.
            get { return 370; }
        }

        public int DialogHeight
        {
            get { return 485; }
        }

        public IDialog Dialog
        {
            get { return _dialog; }
            set { _dialog = value; }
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

        public void FormClosing()
        {
        }

        public void FormOpening()
        {
            InitializeAll();
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool IsCancel()
        {
            // Returns true unconditionally.
            return true;
        }

        public bool SaveClicked()
        {
            // A position of 0, reached by dragging to the left edge, is stored as 1, so the saved
            // position is at least 1.
            CameraPosition = (short) (_previewLabel.CameraPos < 1 ? 1 : _previewLabel.CameraPos);
            Steep = _previewLabel.Steep;
            // The checkbox is read only here; toggling it does nothing until save.
            PriorityEnter = priorityEnterCheckbox.Checked;
            IsSaveClick = true;

            return true;
        }

        #endregion
    }
}
