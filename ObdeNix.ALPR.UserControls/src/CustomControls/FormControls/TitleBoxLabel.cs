/*
 * Owner-drawn label used as a title bar. It paints its text, an optional left icon, border lines,
 * a collapse or expand icon on the right and an optional search icon to that icon's left. A left
 * click either toggles the search state and reports it through SearchIconClick, or flips
 * IsCollapse, which raises SizeStateChanged. The search icon's hit rectangle is only computed
 * during painting, so hover and click tests use the rectangle from the last paint.
 */
using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class TitleBoxLabel : Label
    {
        private Image _icon;
        private Image _collapseIcon;
        private Image _expandIcon;
        private Image _searchIcon;
        private bool _isCollapse;
        private bool _actived;
        /// <summary>
        /// Computed only in SetIcon from IconSize and Padding as they are at that moment; changing
        /// either later does not move the text until Icon is set again.
        /// </summary>
        private PointF textPos;
        private bool _borderTop = true;
        /// <summary>
        /// Set by MouseEnter and cleared by MouseLeave; while true, the paint handler uses the
        /// style's hover colour instead of BackColor.
        /// </summary>
        private bool isMouseOver;

        /// <summary>
        /// Static, so every instance shares this pen for its top and bottom border lines.
        /// </summary>
        public static Pen borderColor = new Pen(Color.FromArgb(80, 80, 80));
        /// <summary>
        /// Written by the paint handler and read by the mouse handlers; it stays empty until the
        /// control has been painted with a search icon.
        /// </summary>
        public Rectangle _searchIconRect;

        public bool BorderTop
        {
            get => _borderTop;
            set
            {
                _borderTop = value;
                this.Invalidate();
            }
        }

        [Description("Icon"), Category("Appearance")]
        public Image Icon
        {
            get => _icon;
            set { SetIcon(value); }
        }

        [Description("Collapse Icon"), Category("Appearance")]
        public Image CollapseIcon
        {
            get => _collapseIcon;
            set
            {
                _collapseIcon = value;
                this.Invalidate();
            }
        }

        [Description("Expand Icon"), Category("Appearance")]
        public Image ExpandIcon
        {
            get => _expandIcon;
            set
            {
                _expandIcon = value;
                this.Invalidate();
            }
        }

        [Description("Search Icon"), Category("Appearance")]
        public Image SearchIcon
        {
            get => _searchIcon;
            set
            {
                _searchIcon = value;
                this.Invalidate();
                // Search-icon hover tracking is only wired up while an icon is set.
                if (_searchIcon != null)
                {
                    this.MouseMove += TitleBoxLabel_MouseMove;
                }
                else
                {
                    this.MouseMove -= TitleBoxLabel_MouseMove;
                }
            }
        }

        public int IconSize { get; set; } = 16;
        public bool AllowCollapse { get; set; } = true;
        /// <summary>
        /// SizeStateChanged fires only on a real change and carries the new value; the control does
        /// not resize itself, so listeners must do it.
        /// </summary>
        public bool IsCollapse
        {
            get => _isCollapse;
            set
            {
                if (_isCollapse != value)
                {
                    _isCollapse = value;
                    this.Invalidate();
                    SizeStateChanged?.Invoke(this, IsCollapse);
                }
            }
        }

        public event EventHandler<bool> SizeStateChanged;
        /// <summary>
        /// A plain delegate field rather than an event. When it is null, a click on the search icon
        /// is treated like any other click and toggles collapse.
        /// </summary>
        public Action<TitleBoxLabel, bool> SearchIconClick;

        /// <summary>
        /// Turning this off sets a fixed dark colour, not the style's SideBarTitleNormalBgColor
        /// used in the constructor. While it is on, MouseEnter does not apply the hover colour.
        /// </summary>
        public bool Actived
        {
            get => _actived;
            set
            {
                if (_actived != value)
                {
                    _actived = value;
                    if (!_actived)
                    {
                        BackColor = Color.FromArgb(29, 39, 46);
                    }
                    else
                    {
                        BackColor = Color.Orange;
                    }
                    this.Invalidate();
                }
            }
        }

        

        public TitleBoxLabel()
        {
            BackColor = StyleManager.CurrentStyle.SideBarTitleNormalBgColor;
            // The paint handler starts by clearing the whole surface, so its drawing replaces what
            // the label would normally render.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.Font = this.Font = new Font(this.Font.FontFamily, 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // _icon is still null here, so this only puts the text position at the padding origin.
            SetIcon(_icon);
            this.Paint += TitleBoxLabel_Paint;
            this.MouseEnter += TitleBoxLabel_MouseEnter;
            this.MouseLeave += TitleBoxLabel_MouseLeave;
            this.MouseClick += TitleBoxLabel_MouseClick;
        }

        private bool isOverSearchIcon;
        private void TitleBoxLabel_MouseMove(object sender, MouseEventArgs e)
        {
            if (SearchIcon != null && _searchIconRect.Contains(e.Location))
            {
                if (!isOverSearchIcon)
                {
                    isOverSearchIcon = true;
                    this.Invalidate();
                }
            }
            else
            {
                if (isOverSearchIcon)
                {
                    isOverSearchIcon = false;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Whether the search feature is shown; toggled by clicks on the search icon and reset by
        /// UnActiveSearchButton. It also keeps the icon highlighted.
        /// </summary>
        private bool visibleSearch;
        private void TitleBoxLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A search click returns early unless it just opened search while the title is
                // collapsed. In that case it falls through to the collapse toggle, so a collapsed
                // panel expands to show the search. Closing search, or opening it while expanded,
                // leaves the collapse state alone.
                if (SearchIcon != null && _searchIconRect.Contains(e.Location) && SearchIconClick != null)
                {
                    visibleSearch = !visibleSearch;
                    SearchIconClick.Invoke(this, visibleSearch);
                    this.Invalidate();

                    if (!visibleSearch || !IsCollapse)
                    {
                        return;
                    }
                }

                if (!AllowCollapse)
                {
                    return;
                }

                IsCollapse = !IsCollapse;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Clears the search highlight without invoking SearchIconClick, for callers that hide the
        /// search UI themselves.
        /// </summary>
        public void UnActiveSearchButton()
        {
            if (!visibleSearch)
            {
                return;
            }

            visibleSearch = false;
            this.Invalidate();
        }

        private void TitleBoxLabel_MouseLeave(object sender, EventArgs e)
        {
            isMouseOver = false;
            this.Invalidate();
        }

        private void TitleBoxLabel_MouseEnter(object sender, EventArgs e)
        {
            if (Actived)
            {
                return;
            }

            isMouseOver = true;
            this.Invalidate();
        }

        private void SetIcon(Image value)
        {
            _icon = value;
            if (_icon != null)
            {
                // Example: IconSize 16 and Padding.Left 3 put the text at x = 39. The icon is
                // drawn at x = 3, which leaves a 20 px gap after it.
                textPos = new Point(IconSize + this.Padding.Left + 20, this.Padding.Top);
            }
            else
            {
                textPos = new Point(this.Padding.Left, this.Padding.Top);
            }
            this.Invalidate();
        }

        private void TitleBoxLabel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (isMouseOver)
                {
                    e.Graphics.Clear(StyleManager.CurrentStyle.SideBarTitleHoverBgColor);
                }
                else
                {
                    e.Graphics.Clear(this.BackColor);
                }


                StringFormat text_sf = new StringFormat();
                // Text is always centred vertically. It is centred horizontally only for
                // MiddleCenter; every other TextAlign value draws it left-aligned.
                text_sf.LineAlignment = StringAlignment.Center;//TextAlign
                if (TextAlign == ContentAlignment.MiddleCenter)
                {
                    text_sf.Alignment = StringAlignment.Center;
                }

                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(this.Text, this.Font, brush, new RectangleF(textPos.X, textPos.Y, this.Width - textPos.X, this.Height), text_sf);
                }

                if (_icon != null)
                {
                    // Vertically centred: with Height 30 and IconSize 16 the icon starts at y = 15
                    // - 8 = 7.
                    e.Graphics.DrawImage(_icon, new Rectangle(this.Padding.Left, this.Height / 2 - IconSize / 2, IconSize, IconSize));
                }

                if (_borderTop)
                {
                    e.Graphics.DrawLine(borderColor, 0, 0, this.Width, 0);
                }
                // The bottom line is drawn at Height - 1 so it falls inside the client area.
                e.Graphics.DrawLine(borderColor, 0, this.Height - 1, this.Width, this.Height - 1);

                // When expanded the collapse icon is shown. When collapsed the expand icon is
                // shown, falling back to the collapse icon if no expand icon is set.
                if (!IsCollapse)
                {
                    if (_collapseIcon != null)
                    {
                        e.Graphics.DrawImage(_collapseIcon, new Rectangle(this.Width - this.Padding.Right - IconSize, this.Height / 2 - IconSize / 2, IconSize, IconSize));
                    }
                }
                else
                {
                    if (_expandIcon != null)
                    {
                        e.Graphics.DrawImage(_expandIcon, new Rectangle(this.Width - this.Padding.Right - IconSize, this.Height / 2 - IconSize / 2, IconSize, IconSize));
                    }
                    else
                    {
                        if (_collapseIcon != null)
                        {
                            e.Graphics.DrawImage(_collapseIcon, new Rectangle(this.Width - this.Padding.Right - IconSize, this.Height / 2 - IconSize / 2, IconSize, IconSize));
                        }
                    }
                }

                if (SearchIcon != null)
                {
                    // Sits one icon width plus 5 px left of the collapse icon. With Width 200,
                    // Padding.Right 0 and IconSize 16, the collapse icon is at x = 184 and the
                    // search icon at x = 163.
                    _searchIconRect = new Rectangle(this.Width - this.Padding.Right - IconSize * 2 - 5, this.Height / 2 - IconSize / 2, IconSize, IconSize);
                    // The grey backing marks the icon while it is hovered or while search is open.
                    if (isOverSearchIcon || visibleSearch)
                    {
                        using(SolidBrush brush = new SolidBrush(Color.DimGray))
                        {
                            e.Graphics.FillRectangle(brush, _searchIconRect);
                        }
                    }
                    e.Graphics.DrawImage(SearchIcon, _searchIconRect);
                }

                text_sf.Dispose();
            }
            catch
            {

            }
        }
    }
}
