/*
 * Draws a clickable section header that the owner uses to collapse or expand content and,
 * optionally, to toggle a search area. All drawing happens in TitleBoxLabel_Paint with UserPaint
 * on: background, text, a left icon, border lines, the collapse or expand icon at the right edge
 * and the search icon just left of it. A left click on the search icon flips visibleSearch and
 * reports it through the SearchIconClick delegate. Any other left click flips IsCollapse, which
 * raises SizeStateChanged. The search icon's hit rectangle is only computed during painting, so
 * mouse hit-tests use the position from the last paint. NoFocusCueButton is a button that cannot
 * take focus and never draws a focus rectangle.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ObdeNix.ALPR.UserControls.Styles;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class TitleBoxLabel : Label
    {
        Image _icon;
        Image _collapseIcon;
        Image _expandIcon;
        Image _searchIcon;
        /// <summary>
        /// Edge length in pixels of every icon drawn. It also sets the text offset and the
        /// positions of the right-hand icons.
        /// </summary>
        public int IconSize { get;set;}=16;
        private bool _isCollapse;
        private bool _actived;
        private bool _borderTop = true;
        /// <summary>
        /// Top-left corner of the text area. It is recomputed only in SetIcon, so changing IconSize
        /// or Padding later does not move the text until Icon is assigned again.
        /// </summary>
        PointF textPos;
        /// <summary>
        /// Fill used instead of BackColor while the pointer is over a control that is not active.
        /// </summary>
        public Color OverBackColor { get; set; } = Color.FromArgb(61, 66, 68);
        public bool BorderTop {
            get
            {
                return _borderTop;
            }
            set
            {
                _borderTop = value;
                Invalidate();
            }
        }

        [System.ComponentModel.Description("Icon")]
        [System.ComponentModel.Category("Appearance")]
        public Image Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                // Goes through SetIcon so the text shifts right to make room for the icon.
                SetIcon(value);
            }
        }
        [System.ComponentModel.Description("Collapse Icon")]
        [System.ComponentModel.Category("Appearance")]
        public Image CollapseIcon
        {
            get
            {
                return _collapseIcon;
            }
            set
            {
                _collapseIcon = value;
                Invalidate();
            }
        }
        [System.ComponentModel.Description("Expand Icon")]
        [System.ComponentModel.Category("Appearance")]
        public Image ExpandIcon
        {
            get
            {
                return _expandIcon;
            }
            set
            {
                _expandIcon = value;
                Invalidate();
            }
        }
        [System.ComponentModel.Description("Search Icon")]
        [System.ComponentModel.Category("Appearance")]
        public Image SearchIcon
        {
            get
            {
                return _searchIcon;
            }
            set
            {
                _searchIcon = value;
                Invalidate();
                // Hover tracking over the search icon is wired up only while a search icon exists.
                if(_searchIcon!=null)
                {
                    MouseMove += TitleBoxLabel_MouseMove;
                }
                else
                {
                    MouseMove -= TitleBoxLabel_MouseMove;
                }
            }
        }

        public bool IsCollapse
        {
            get
            {
                return _isCollapse;
            }
            set
            {
                // Only a real change repaints and raises SizeStateChanged, which carries the new
                // collapsed state.
                if(_isCollapse!=value)
                {
                    _isCollapse = value;
                    Invalidate();
                    var handle = SizeStateChanged;
                    if(handle!=null)
                    {
                        handle(this, IsCollapse);
                    }
                }
            }
        }

        public bool Actived
        {
            get
            {
                return _actived;
            }
            set
            {
                if(_actived!=value)
                {
                    _actived = value;
                    // The inactive color is the same as the constructor default; the active state
                    // is shown in orange.
                    if (_actived==false)
                    {
                        BackColor = Color.FromArgb(29, 39, 46);
                    }
                    else
                    {
                        BackColor = Color.Orange;

                    }
                    Invalidate();
                }
            }
        }

        public event EventHandler<bool> SizeStateChanged;


        public TitleBoxLabel()
        {
            BackColor = Color.FromArgb(29, 39, 46);
            SetStyle(ControlStyles.UserPaint, true);
            // Keeps the current font family but forces 9.75 pt regular.
            Font = Font = new Font(Font.FontFamily,9.75f,FontStyle.Regular, GraphicsUnit.Point,0);
            // _icon is still null here, so the text starts at the left and top padding.
            SetIcon(_icon);
            this.Paint += TitleBoxLabel_Paint;
            this.MouseEnter += TitleBoxLabel_MouseEnter;
            this.MouseLeave += TitleBoxLabel_MouseLeave;
            this.MouseClick += TitleBoxLabel_MouseClick;
        }

        /// <summary>
        /// Repaints only when the pointer crosses into or out of the search icon, not on every
        /// move.
        /// </summary>
        private void TitleBoxLabel_MouseMove(object sender, MouseEventArgs e)
        {
            if(SearchIcon!=null&&_searchIconRect.Contains(e.Location))
            {
                if(!isOverSearchIcon)
                {
                    isOverSearchIcon = true;
                    Invalidate();
                }
            }
            else
            {
                if(isOverSearchIcon)
                {
                    isOverSearchIcon = false;
                    Invalidate();
                }

            }


        }

        /// <summary>
        /// A hit on the search icon only counts when SearchIconClick is set; otherwise the click
        /// falls through and toggles collapse.
        /// </summary>
        private void TitleBoxLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if(e.Button==MouseButtons.Left)
            {

                if(SearchIcon!=null&&_searchIconRect.Contains(e.Location))
                {
                    if(SearchIconClick!=null)
                    {
                        visibleSearch = !visibleSearch;
                        SearchIconClick(this,visibleSearch);
                        Invalidate();
                        // The click stops here unless it just turned search on while collapsed.
                        // Example: collapsed, search off, click the icon: visibleSearch becomes
                        // true, there is no return, and IsCollapse becomes false, so the section
                        // opens to show the search area.
                        if(visibleSearch==false||!IsCollapse)
                        {
                            return;
                        }
                    }

                }


                IsCollapse = !IsCollapse;
                Invalidate();
            }
        }
        /// <summary>
        /// Clears the search highlight without calling SearchIconClick, so the owner can reset the
        /// button from its side.
        /// </summary>
        public void UnActiveSearchButton()
        {
            if(!visibleSearch)
            {
                return;
            }
            visibleSearch = false;
            Invalidate();
        }

        private void TitleBoxLabel_MouseLeave(object sender, EventArgs e)
        {
            isMouseOver = false;
            this.Invalidate();
        }

        private void TitleBoxLabel_MouseEnter(object sender, EventArgs e)
        {
            // An active header keeps its orange background and gets no hover fill.
            if (Actived)
            {
                return;
            }
            isMouseOver = true;
            Invalidate();
        }

        /// <summary>
        /// One static pen shared by all instances for the top and bottom border lines.
        /// </summary>
        public static Pen borderColor=new Pen(Color.FromArgb(80,80,80));


        void SetIcon(Image value)
        {
            _icon = value;
            if (_icon != null)
            {
                // Puts the text after the icon plus a 20-pixel gap. Example: IconSize 16 and
                // Padding.Left 3 put the text at x = 39.
                textPos = new Point(IconSize + this.Padding.Left+20, Padding.Top);

            }
            else
            {
                textPos = new Point(Padding.Left, Padding.Top);
            }
            this.Invalidate();
        }

        bool isMouseOver = false;
        /// <summary>
        /// Written by the paint handler and read by the mouse handlers, so it is empty until the
        /// first paint with a search icon.
        /// </summary>
        public Rectangle _searchIconRect;
        /// <summary>
        /// Receives the new search-visible state after each toggle.
        /// </summary>
        public Action<TitleBoxLabel, bool> SearchIconClick;
        bool isOverSearchIcon;
        bool visibleSearch = false;

        private void TitleBoxLabel_Paint(object sender, PaintEventArgs e)
        {
            // The hover fill replaces BackColor entirely for this paint.
            if(isMouseOver)
            {
                e.Graphics.Clear(OverBackColor);
            }
            else
            {
                e.Graphics.Clear(BackColor);
            }
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            // Text is always centered vertically, but only MiddleCenter centers it horizontally;
            // every other TextAlign value draws it from the left.
            if (TextAlign == ContentAlignment.MiddleCenter)
            {
                sf.Alignment = StringAlignment.Center;
            }
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            {
                // The text area runs from textPos to the right edge, so long text can run under
                // the right-hand icons.
                e.Graphics.DrawString(Text, Font, brush, new RectangleF(textPos.X, textPos.Y, Width - textPos.X, Height) ,sf);

            }
            if (_icon != null)
            {
                // The icon is centered vertically. Example: Height 30 and IconSize 16 give y = 7.
                e.Graphics.DrawImage(_icon, new Rectangle(Padding.Left, Height/2-IconSize/2, IconSize, IconSize));
            }
            if (_borderTop)
            {
                e.Graphics.DrawLine(borderColor, 0, 0, Width, 0);
            }
            // The bottom line is always drawn, one pixel above the bottom edge so it stays
            // visible.
            e.Graphics.DrawLine(borderColor, 0, Height-1, Width,Height-1);
            if (IsCollapse == false)
            {
                if (_collapseIcon != null)
                {
                    e.Graphics.DrawImage(_collapseIcon, new Rectangle(Width - Padding.Right - IconSize, Height / 2 - IconSize / 2, IconSize, IconSize));

                }
            }
            else
            {
                // When the control is collapsed and has no expand icon, the collapse icon is drawn
                // in its place.
                if (_expandIcon != null)
                {
                    e.Graphics.DrawImage(_expandIcon, new Rectangle(Width - Padding.Right - IconSize, Height / 2 - IconSize / 2, IconSize, IconSize));

                }
                else if (_collapseIcon != null)
                {
                    e.Graphics.DrawImage(_collapseIcon, new Rectangle(Width-Padding.Right-IconSize, Height / 2 - IconSize / 2, IconSize, IconSize));

                }
            }
            if(SearchIcon!=null)
            {
                // Sits one icon width plus 5 pixels left of the collapse icon. Example: Width 200,
                // Padding.Right 4, IconSize 16 put the collapse icon at x = 180 and the search
                // icon at x = 159.
                _searchIconRect = new Rectangle(Width - Padding.Right - IconSize*2 - 5, Height / 2 - IconSize / 2, IconSize, IconSize);
                // A gray backing marks the icon both while hovered and while search is on.
                if(isOverSearchIcon ||visibleSearch)
                {
                    using (SolidBrush brush = new SolidBrush(Color.DimGray))
                    {
                        e.Graphics.FillRectangle(brush, _searchIconRect);
                    }
                }

                e.Graphics.DrawImage(SearchIcon, _searchIconRect);
            }
            sf.Dispose();
        }
    }
    /// <summary>
    /// Turning off Selectable keeps the button from taking focus by click or Tab, and ShowFocusCues
    /// returning false suppresses the focus rectangle.
    /// </summary>
    public class NoFocusCueButton : System.Windows.Forms.Button
    {
        public NoFocusCueButton()
        {
            SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
        }
        protected override bool ShowFocusCues
        {
            get { return false; }
        } 
    }
}
