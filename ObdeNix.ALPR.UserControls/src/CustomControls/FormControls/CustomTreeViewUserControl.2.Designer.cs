using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CustomTreeViewUserControl : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public HierarchyControl TreeView2;
        #region private fields
        private string _title;
        private string _title2;
        private int _activedIndex;
        private Rectangle? _titleRect;
        private Rectangle? _title2Rect;
        private bool _isHoverTitle;
        private bool _isHoverTitle2;
        private bool _initialized;
        #endregion


        #region public evnets
        public event EventHandler AddNewButtonClicked;

        public event EventHandler DeleteButtonClicked;

        public event EventHandler<bool> TitleTabClick;
        #endregion

        #region public properties
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value.Find();
                titleLabel.Invalidate();
            }
        }

        public string Title2
        {
            get { return _title2; }
            set { UpdateWhenTitle2Changed(value); }
        }
        public int ActivedIndex
        {
            get { return _activedIndex; }
            set
            {
                _activedIndex = value;
                titleLabel.Invalidate();
            }
        }

        public Button RemoveButton
        {
            get { return removeButton; }
        }

        public Button AddButton
        {
            get { return addNewButton; }
        }
        #endregion
        public HierarchyControl TreeView = new HierarchyControl();


        public CustomTreeViewUserControl()
        {
            InitializeComponent();
            Load += CustomTreeViewUserControl_Load;
        }

        public void UpdateHeight()
        {
            var height = 0;
            if (ActivedIndex == 0)
            {
                height = TreeView.GetHeight();
            }
            else
            {
                height = TreeView2.GetHeight();
            }
            //KT nếu height ko thay đổi thì return phát.
            if (height == mainContentPanel.AutoScrollMinSize.Height)
            { return; }

            mainContentPanel.AutoScrollMinSize = new Size(0, height);
        }

        private void CustomTreeViewUserControl_Load(object sender, EventArgs e)
        {
            if (!_initialized)
            {
                _initialized = true;
                InitializeAll();
            }
        }

        #region private methods
        private void InitializeAll()
        {
            InitializeTreeView();
            InitializeStyles();
            InitializeFooterControl();
            AssignEventHandler();
        }

        private void InitializeTreeView()
        {
            if (TreeView2 != null)
                mainContentPanel.Controls.Add(TreeView2);
            TreeView.Padding = new Padding(10, 0, 10, 0);
            TreeView.Margin = new Padding(0);
            TreeView.Dock = DockStyle.Fill;
            mainContentPanel.Controls.Add(TreeView);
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
            titleLabel.Paint += TitleLabel_Paint;
        }

        private void UpdateWhenTitle2Changed(string value)
        {
            if (_title2 == value)
                return;
            _title2 = value == null ? null : value.Find();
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
                if (_initialized && TreeView2 != null)
                    mainContentPanel.Controls.Remove(TreeView2);
                InitTreeView2();
                if (_initialized)
                {
                    mainContentPanel.Controls.Add(TreeView2);
                    if (_activedIndex == 1)
                        TreeView2.BringToFront();
                }
            }
        }

        private void InitTreeView2()
        {
            TreeView2 = new HierarchyControl
            {
                Padding = new Padding(5, 0, 10, 0),
                Margin = new Padding(0),
                Dock = DockStyle.Fill
            };
        }

        private void HandleTitleClick(bool isTitle1)
        {
            var handler = TitleTabClick;
            if (handler != null)
            {
                handler(this, isTitle1);
            }
            UpdateHeight();
        }
        #endregion

        #region event functions
        private void TitleLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if (_activedIndex != 0 && _titleRect != null && _titleRect.Value.Contains(e.Location))
            {
                _isHoverTitle = false;
                _isHoverTitle2 = false;
                ActivedIndex = 0;
                TreeView.BringToFront();
                HandleTitleClick(true);
            }
            else if (_activedIndex != 1 && _title2Rect != null && _title2Rect.Value.Contains(e.Location))
            {
                _isHoverTitle = false;
                _isHoverTitle2 = false;
                ActivedIndex = 1;
                TreeView2.BringToFront();
                HandleTitleClick(false);
            }
        }

        private void TitleLabel_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isHoverTitle && _titleRect != null && _titleRect.Value.Contains(e.Location))
            {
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
            }
            else if (!_isHoverTitle2 && _title2Rect != null && _title2Rect.Value.Contains(e.Location))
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

        private void TitleLabel_MouseLeave(object sender, EventArgs e)
        {
            _isHoverTitle = false;
            _isHoverTitle2 = false;
            titleLabel.Invalidate();
        }

        private void RemoveButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DeleteButtonClicked?.Invoke(removeButton, e);
            }
        }

        private void AddNewButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                AddNewButtonClicked?.Invoke(addNewButton, e);
            }
        }

        private void TitleLabel_Paint(object sender, PaintEventArgs e)
        {
            if (Title == null)
                return;
            if (Title2 == null)
            {
                //CenterVertical
                using (Brush brush = new SolidBrush(titleLabel.ForeColor))
                {
                    var size = TextRenderer.MeasureText(Title, titleLabel.Font);
                    e.Graphics.DrawString(Title, titleLabel.Font, brush, titleLabel.Padding.Left, titleLabel.Padding.Top + titleLabel.Height / 2 - size.Height / 2);
                }
            }
            else
            {
                using (Brush brush = new SolidBrush(ActivedIndex == 0 ? titleLabel.ForeColor : Color.DarkGray))
                using (Brush brush2 = new SolidBrush(ActivedIndex == 1 ? titleLabel.ForeColor : Color.DarkGray))
                using (Font font = new Font(titleLabel.Font, FontStyle.Regular))
                {
                    var size = TextRenderer.MeasureText(Title, font);
                    var size2 = TextRenderer.MeasureText(Title2, font);
                    using (Brush brush3 = new SolidBrush(Color.FromArgb(100, 0, 0, 0)))
                    {
                        if (ActivedIndex == 0)
                        {
                            e.Graphics.FillRectangle(brush3, new Rectangle(0, 0, size.Width + titleLabel.Padding.Left + 2, titleLabel.Height));
                        }
                        else if (ActivedIndex == 1)
                        {
                            e.Graphics.FillRectangle(brush3, new Rectangle(size.Width + titleLabel.Padding.Left, 0, size2.Width + titleLabel.Padding.Left + 2, titleLabel.Height));
                        }
                    }
                    if (_isHoverTitle)
                    {
                        using (Brush brush3 = new SolidBrush(Color.FromArgb(50, 0, 0, 0)))
                        {
                            e.Graphics.FillRectangle(brush3, new Rectangle(0, 0, size.Width + titleLabel.Padding.Left + 2, titleLabel.Height));
                        }
                    }
                    if (_isHoverTitle2)
                    {
                        using (Brush brush3 = new SolidBrush(Color.FromArgb(50, 0, 0, 0)))
                        {
                            e.Graphics.FillRectangle(brush3, new Rectangle(size.Width + titleLabel.Padding.Left, 0, size2.Width + titleLabel.Padding.Left + 2, titleLabel.Height));
                        }
                    }
                    var top = titleLabel.Padding.Top + titleLabel.Height / 2 - size.Height / 2;
                    e.Graphics.DrawString(Title, font, brush, titleLabel.Padding.Left, top);
                    e.Graphics.DrawString(Title2, font, brush2, size.Width + titleLabel.Padding.Left * 2, top);

                    if (_titleRect == null)
                        _titleRect = new Rectangle(0, 0, size.Width, titleLabel.Height);
                    if (_title2Rect == null)
                        _title2Rect = new Rectangle(size.Width + titleLabel.Padding.Left, 0, size2.Width, titleLabel.Height);
                }
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerPanel = new System.Windows.Forms.Panel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.mainContentPanel = new System.Windows.Forms.Panel();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.removeButton = new IconTextButton();
            this.addNewButton = new IconTextButton();
            this.headerPanel.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.titleLabel);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(236, 23);
            this.headerPanel.TabIndex = 0;
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.titleLabel.Size = new System.Drawing.Size(236, 23);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mainContentPanel
            // 
            this.mainContentPanel.AutoScroll = true;
            this.mainContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainContentPanel.Location = new System.Drawing.Point(0, 23);
            this.mainContentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainContentPanel.Name = "mainContentPanel";
            this.mainContentPanel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.mainContentPanel.Size = new System.Drawing.Size(236, 375);
            this.mainContentPanel.TabIndex = 1;
            // 
            // footerPanel
            // 
            this.footerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.footerPanel.Controls.Add(this.removeButton);
            this.footerPanel.Controls.Add(this.addNewButton);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.Location = new System.Drawing.Point(0, 398);
            this.footerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(236, 23);
            this.footerPanel.TabIndex = 0;
            // 
            // removeButton
            // 
            this.removeButton.AutoSize = true;
            this.removeButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.removeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.removeButton.IconMarginRight = 3;
            this.removeButton.Location = new System.Drawing.Point(14, 0);
            this.removeButton.Margin = new System.Windows.Forms.Padding(0);
            this.removeButton.Name = "removeButton";
            this.removeButton.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.removeButton.Size = new System.Drawing.Size(14, 21);
            this.removeButton.TabIndex = 1;
            this.removeButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.removeButton.UseVisualStyleBackColor = true;
            // 
            // addNewButton
            // 
            this.addNewButton.AutoSize = true;
            this.addNewButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.addNewButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addNewButton.IconMarginRight = 3;
            this.addNewButton.Location = new System.Drawing.Point(0, 0);
            this.addNewButton.Margin = new System.Windows.Forms.Padding(0);
            this.addNewButton.Name = "addNewButton";
            this.addNewButton.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.addNewButton.Size = new System.Drawing.Size(14, 21);
            this.addNewButton.TabIndex = 1;
            this.addNewButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addNewButton.UseVisualStyleBackColor = true;
            // 
            // CustomTreeViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainContentPanel);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.headerPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CustomTreeViewUserControl";
            this.Size = new System.Drawing.Size(236, 421);
            this.headerPanel.ResumeLayout(false);
            this.footerPanel.ResumeLayout(false);
            this.footerPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Panel mainContentPanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Panel footerPanel;
        private IconTextButton addNewButton;
        private IconTextButton removeButton;
    }
}
