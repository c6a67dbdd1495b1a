/*
 * Builds a panel with a header, a scrolling content area and a footer holding add and delete
 * buttons, and hosts one HierarchyControl, or two when Title2 is set. With a second title the
 * header is painted as two tabs; clicking the inactive tab brings its tree to the front, raises
 * TitleTabClick and resizes the scroll range through UpdateHeight. Trees, styles, footer icons and
 * handlers are set up once, on the first Load, from StyleManager.CurrentStyle. Both titles are
 * stored as the result of StringResources.Find, not as the value passed in.
 */
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public partial class CustomTreeViewUserControl : UserControl
    {    
      
        private string _title;
        private string _title2;
        /// <summary>
        /// 0 means TreeView is the active tab and 1 means TreeView2; other values highlight neither
        /// tab.
        /// </summary>
        private int _activedIndex;
        /// <summary>
        /// Tab hit-test rectangles, filled in lazily by TitleLabel_Paint and cleared when Title2
        /// changes; while null, clicks and hover on the header do nothing.
        /// </summary>
        private Rectangle? _titleRect;
        private Rectangle? _title2Rect;
        private bool _isHoverTitle;
        private bool _isHoverTitle2;

        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // The label's Text is never set; the title is drawn in TitleLabel_Paint, so a
                // repaint is needed for the new string to appear.
                _title = StringResources.Find(value);
                titleLabel.Invalidate();
            }
        }

        public string Title2
        {
            get
            {
                return _title2;
            }
            set
            {
                UpdateWhenTitle2Changed(value);
            }
        }

        public int ActivedIndex
        {
            get
            {
                return _activedIndex;
            }
            set
            {
                // Only repaints the header; the click handler brings the matching tree to the
                // front itself.
                _activedIndex = value;
                titleLabel.Invalidate();
            }
        }

        public event EventHandler AddNewButtonClicked;

        public event EventHandler DeleteButtonClicked;

        public event EventHandler<bool> TitleTabClick;

        /// <summary>
        /// Stays null until Title2 is set to a non-null value, and is replaced by a new instance on
        /// each such change.
        /// </summary>
        public HierarchyControl TreeView2;

        public Button RemoveButton
        {
            get
            {
                return removeButton;
            }
        }

        public Button AddButton
        {
            get
            {
                return addNewButton;
            }
        }

        public HierarchyControl TreeView = new HierarchyControl();

        public CustomTreeViewUserControl()
        {
            InitializeComponent();

            this.Load += CustomTreeViewUserControl_Load;
        }

        public void UpdateHeight()
        {
            int height = 0;
            // Reads the tree of the active tab, so it must run after ActivedIndex changes.
            if (ActivedIndex == 0)
            {
                height = TreeView.GetHeight();
            }
            else
            {
                height = TreeView2.GetHeight();
            }
            // Skipping an unchanged height avoids reassigning AutoScrollMinSize and triggering
            // another layout of the panel.
            if (height == mainContentPanel.AutoScrollMinSize.Height)
                return;
            // Width 0 adds no horizontal scroll; e.g. a tree height of 800 in the 462-pixel panel
            // gives 338 pixels of vertical scrolling.
            mainContentPanel.AutoScrollMinSize = new Size(0, height);
        }

        private bool _initialized = false;
        private void CustomTreeViewUserControl_Load(object sender, EventArgs e)
        {
            // The flag keeps setup to one run even if Load is raised again, and tells
            // UpdateWhenTitle2Changed whether the panel already holds the trees.
            if (!_initialized)
            {
                _initialized = true;
                InitializeAll();
            }
        }

        private void InitializeAll()
        {
            InitializeTreeView();
            InitializeStyles();
            InitializeFooterControl();

            AssignEventHandler();
        }

        private void InitializeTreeView()
        {
            // A TreeView2 created before Load is added here; after Load, UpdateWhenTitle2Changed
            // adds it instead.
            if (TreeView2 != null)
            {
                mainContentPanel.Controls.Add(TreeView2);
            }

            TreeView.Padding = new Padding(10, 0, 10, 0);
            TreeView.Margin = new Padding(0);
            TreeView.Dock = DockStyle.Fill;
            mainContentPanel.Controls.Add(TreeView);
            // Both trees fill the panel, so z-order decides which is visible; TreeView ends on top
            // here.
            TreeView.BringToFront();
        }   

        private void InitializeStyles()
        {
            mainContentPanel.BackColor = StyleManager.CurrentStyle.DialogContentColor;
            headerPanel.BackColor = StyleManager.CurrentStyle.TreeViewHeaderBgColor;
            footerPanel.BackColor = StyleManager.CurrentStyle.DialogContentColor;

            footerPanel.Font = new Font(StyleManager.CurrentStyle.FontFamily, 8.25f);
        }

        private void InitializeFooterControl()
        {
            addNewButton.BackgroundImage = StyleManager.CurrentStyle.TreeViewAddIcon;
            removeButton.BackgroundImage = StyleManager.CurrentStyle.TreeViewRemoveIcon;
            addNewButton.Text = "ADD_NEW";
            removeButton.Text = "DELETE";
        }

        private void AssignEventHandler()
        {
            addNewButton.MouseClick += AddNewButton_MouseClick;
            removeButton.MouseClick += RemoveButton_MouseClick;
            // Only Paint is hooked here; the header mouse handlers are hooked in
            // UpdateWhenTitle2Changed, and only while a second title exists.
            titleLabel.Paint += TitleLabel_Paint;
        }

        private void UpdateWhenTitle2Changed(string value)
        {
            // Compares the incoming value with the stored, already looked-up string.
            if (_title2 == value)
            {
                return;
            }
            _title2 = value == null ? null :  StringResources.Find(value);
            // Clearing both rectangles makes the next paint measure the titles again.
            _titleRect = null;
            _title2Rect = null;
            if (_title2 != null)
            {
                titleLabel.MouseMove += TitleLabel_MouseMove;
                titleLabel.MouseLeave += TitleLabel_MouseLeave;
                titleLabel.MouseClick += TitleLabel_MouseClick;
            }
            else
            {
                titleLabel.MouseMove -= TitleLabel_MouseMove;
                titleLabel.MouseLeave -= TitleLabel_MouseLeave;
                titleLabel.MouseClick -= TitleLabel_MouseClick;
            }
            titleLabel.Invalidate();

            if (_title2 != null)
            {
                // Each non-null Title2 makes a new TreeView2; once loaded, it replaces the old one
                // in the content panel.
                if (_initialized && TreeView2 != null)
                    mainContentPanel.Controls.Remove(TreeView2);
                // Before Load the new tree is only created; InitializeTreeView adds it to the
                // panel later.
                InitTreeView2();
                if (_initialized)
                {
                    mainContentPanel.Controls.Add(TreeView2);
                    // Keeps the second tree visible when it is the active tab at the time it is
                    // replaced.
                    if (_activedIndex == 1)
                        TreeView2.BringToFront();
                }
            }
        }

        private void InitTreeView2()
        {
            TreeView2 = new HierarchyControl();
            TreeView2.Padding = new Padding(5, 0, 10, 0);
            TreeView2.Margin = new Padding(0);
            TreeView2.Dock = DockStyle.Fill;
        }

        private void HandleTitleClick(bool isTitle1)
        {
            // True means the first tab was clicked; UpdateHeight runs after the event so the
            // scroll range matches the tree now active.
            EventHandler<bool> titleClick = TitleTabClick;
            if (titleClick != null)
                titleClick(this, isTitle1);

            UpdateHeight();
        }

        private void TitleLabel_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the inactive tab reacts; clicking the tab already active does nothing.
            if (_activedIndex != 0 && _titleRect != null)
            {                                
                if (_titleRect.Value.Contains(e.Location))
                {
                    // Hover flags are cleared so the newly active tab is not also drawn with the
                    // hover shade.
                    _isHoverTitle = false;
                    _isHoverTitle2 = false;
                    ActivedIndex = 0;
                    TreeView.BringToFront();
                    HandleTitleClick(true);
                    // Returning stops the second check from also switching tabs on the same click.
                    return;
                }
            }
            if (_activedIndex != 1 && _title2Rect != null)
            {
                if (_title2Rect.Value.Contains(e.Location))
                {
                    _isHoverTitle = false;
                    _isHoverTitle2 = false;
                    ActivedIndex = 1;
                    TreeView2.BringToFront();
                    HandleTitleClick(false);
                }
            }
        }

        private void TitleLabel_MouseMove(object sender, MouseEventArgs e)
        {
            // The hover flag guard avoids a repaint for every move while the pointer stays over
            // the same tab.
            if (!_isHoverTitle && _titleRect != null)
            {
                if (_titleRect.Value.Contains(e.Location))
                {
                    // The active tab never shows hover; moving the pointer onto it clears both
                    // flags.
                    if (ActivedIndex != 0)
                    {
                        _isHoverTitle = true;
                        _isHoverTitle2 = false;
                    }
                    else
                    {
                        _isHoverTitle = false;
                        _isHoverTitle2 = false;
                    }
                    titleLabel.Invalidate();
                    return;
                }                
            }
            // Moving from a tab onto empty header space changes no flag; only MouseLeave clears
            // them.
            if (!_isHoverTitle2 && _title2Rect != null)
            {
                if (_title2Rect.Value.Contains(e.Location))
                {
                    if (ActivedIndex != 1)
                    {
                        _isHoverTitle = false;
                        _isHoverTitle2 = true;
                    }
                    else
                    {
                        _isHoverTitle = false;
                        _isHoverTitle2 = false;
                    }
                    titleLabel.Invalidate();
                }                
            }
        }

        private void TitleLabel_MouseLeave(object sender, EventArgs e)
        {
            _isHoverTitle = false;
            _isHoverTitle2 = false;
            titleLabel.Invalidate();
        }

        private void RemoveButton_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button raises the event; the sender passed on is the button itself,
            // not this control.
            if (e.Button == MouseButtons.Left)
            {
                EventHandler deleteButtonClick = DeleteButtonClicked;
                if (deleteButtonClick != null)
                    deleteButtonClick(removeButton, e);                
            }
        }

        private void AddNewButton_MouseClick(object sender, MouseEventArgs e)
        {
            // Same rule as the delete button: left clicks only, with addNewButton as sender.
            if (e.Button == MouseButtons.Left)
            {
                EventHandler addNewButtonClick = AddNewButtonClicked;
                if (addNewButtonClick != null)
                    addNewButtonClick(addNewButton, e);
            }
        }

        private void TitleLabel_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (Title == null)
                {
                    return;
                }
                // With one title the text is centered vertically: height 28 and text height 15
                // give y = 0 + (14 - 7) = 7, with x at the left padding of 7.
                if (Title2 == null)
                {
                    using (Brush brush = new SolidBrush(titleLabel.ForeColor))
                    {
                        Size textSize = TextRenderer.MeasureText(Title, titleLabel.Font);
                        e.Graphics.DrawString(Title, titleLabel.Font, brush, titleLabel.Padding.Left, titleLabel.Padding.Top + (titleLabel.Height / 2 - textSize.Height / 2));
                    }
                    return;
                }
                // The active tab text uses the label's ForeColor and the other tab DarkGray.
                using (Brush titleBrush = new SolidBrush(ActivedIndex == 0 ? titleLabel.ForeColor : Color.DarkGray))
                {
                    using (Brush title2Brush = new SolidBrush(ActivedIndex == 1 ? titleLabel.ForeColor : Color.DarkGray))
                    {
                        using (Font font2 = new Font(titleLabel.Font, FontStyle.Regular))
                        {
                            Size title1Size = TextRenderer.MeasureText(Title, font2);
                            Size title2Size = TextRenderer.MeasureText(Title2, font2);
                            using (Brush titleBgBrush = new SolidBrush(Color.FromArgb(100, 0, 0, 0)))
                            {
                                if (ActivedIndex == 0)
                                {
                                    // The active tab gets a translucent black backdrop; with title
                                    // width 60 and padding 7, the first tab spans x 0 to 69.
                                    e.Graphics.FillRectangle(titleBgBrush, new Rectangle(0, 0, title1Size.Width + titleLabel.Padding.Left + 2, titleLabel.Height));
                                }
                                else if (ActivedIndex == 1)
                                {
                                    // The second tab starts at title1 width plus padding, so with
                                    // the same numbers it begins at 67 and overlaps the first
                                    // tab's backdrop by 2 pixels.
                                    e.Graphics.FillRectangle(titleBgBrush, new Rectangle(title1Size.Width + titleLabel.Padding.Left, 0, title2Size.Width + titleLabel.Padding.Left + 2, titleLabel.Height));
                                }
                            }
                           
                            if (_isHoverTitle)
                            {
                                // Hover uses half the alpha of the active backdrop, so it is
                                // lighter than the active tab.
                                using (Brush titleHoverBgBrush = new SolidBrush(Color.FromArgb(50,0,0,0)))
                                {
                                    e.Graphics.FillRectangle(titleHoverBgBrush, new Rectangle(0, 0, title1Size.Width + titleLabel.Padding.Left + 2, titleLabel.Height));
                                }
                            }
                            if (_isHoverTitle2)
                            {
                                using (Brush titleHoverBgBrush = new SolidBrush(Color.FromArgb(50, 0, 0, 0)))
                                {
                                    e.Graphics.FillRectangle(titleHoverBgBrush, new Rectangle(title1Size.Width + titleLabel.Padding.Left, 0, title2Size.Width + titleLabel.Padding.Left + 2, titleLabel.Height));
                                }
                            }

                            int rectTop = titleLabel.Padding.Top + (titleLabel.Height / 2 - title1Size.Height / 2);
                            e.Graphics.DrawString(Title, font2, titleBrush, titleLabel.Padding.Left, rectTop);
                            // The second title is drawn at title1 width plus twice the padding,
                            // e.g. 60 + 14 = 74.
                            e.Graphics.DrawString(Title2, font2, title2Brush, title1Size.Width + titleLabel.Padding.Left * 2, rectTop);

                            // Rectangles are computed from the first paint that has both titles
                            // and then kept until Title2 changes; the first tab's hit area covers
                            // only its text width, e.g. 0 to 60.
                            if (_titleRect == null)
                            {
                                _titleRect = new Rectangle(0, 0, title1Size.Width, titleLabel.Height);
                            }
                            if (_title2Rect == null)
                            {
                                _title2Rect = new Rectangle(title1Size.Width + titleLabel.Padding.Left, 0, title2Size.Width, titleLabel.Height);
                            }                          
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
