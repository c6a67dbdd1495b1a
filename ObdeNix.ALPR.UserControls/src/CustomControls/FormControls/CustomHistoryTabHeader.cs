/*
 * Builds a two-tab header strip, with one tab for visit history and one for image processing, and
 * tracks the chosen tab in ActivateTabItem. Clicking an inactive tab's label switches the
 * Activated flags of both TabItem panels, updates ActivateTabItem and raises TabItemChanged;
 * clicking the active tab does nothing. Mouse up, down and move on the background strip are
 * re-raised as MouseUpEvent, MouseDownEvent and MouseMoveEvent with the header as sender. The
 * starting tab comes through the constructor, because InitializeTabs reads ActivateTabItem to set
 * the first Activated states.
 */
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CustomHistoryTabHeader : Panel
    {
        public enum TabItemEnum
        {
            VISIT_HISTORY,
            IMAGE_PROCESSING,
        }

        /// <summary>
        /// This is a public field, so writing it directly neither updates the tab visuals nor
        /// raises TabItemChanged; only the label clicks keep them in step.
        /// </summary>
        public TabItemEnum ActivateTabItem = TabItemEnum.IMAGE_PROCESSING;

        public event EventHandler<TabItemEnum> TabItemChanged;
        public event EventHandler<MouseEventArgs> MouseUpEvent;
        public event EventHandler<MouseEventArgs> MouseDownEvent;
        public event EventHandler<MouseEventArgs> MouseMoveEvent;
        private TabItem visitHistoryTabItem;
        private TabItem imageProcessingTabItem;
        private Panel contentContainer;

        public CustomHistoryTabHeader(TabItemEnum defaultTabItem)
        {
            ActivateTabItem = defaultTabItem;
            InitializeAll();
        }

        private void InitializeAll()
        {
            // Order matters: InitializeTabs creates contentContainer, which AssignEventHandler
            // then subscribes to.
            InitializeStyles();
            InitializeTabs();
            AssignEventHandler();
        }

        private void AssignEventHandler()
        {
            contentContainer.MouseUp += ContentContainer_MouseUp;
            contentContainer.MouseDown += ContentContainer_MouseDown;
            contentContainer.MouseMove += ContentContainer_MouseMove;
        }

        private void ContentContainer_MouseMove(object sender, MouseEventArgs e)
        {
            EventHandler<MouseEventArgs> eventHandler = MouseMoveEvent;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        private void ContentContainer_MouseDown(object sender, MouseEventArgs e)
        {
            EventHandler<MouseEventArgs> eventHandler = MouseDownEvent;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        private void ContentContainer_MouseUp(object sender, MouseEventArgs e)
        {
            EventHandler<MouseEventArgs> eventHandler = MouseUpEvent;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        private void InitializeStyles()
        {
            Location = new Point(6, 1);
            BackColor = StyleManager.CurrentStyle.DialogBorderThicknessColor;
            Margin = new Padding(0);
            Padding = new Padding(0, 0, 0, 1);
        }

        private void InitializeTabs()
        {
            contentContainer = new Panel();
            contentContainer.Dock = DockStyle.None;
            contentContainer.Location = new Point(0, 0);
            contentContainer.Height = 28;
            // A fixed 28-pixel strip that forms the header background beyond the tabs; its mouse
            // events are the ones re-raised above.
            contentContainer.Width = 1150;
            contentContainer.BackColor = StyleManager.CurrentStyle.DialogHeaderColor;
            contentContainer.Margin = new Padding(0);


            // Holds the two tabs at the top-left and is one pixel taller than contentContainer.
            Panel tabs = new Panel();
            tabs.Dock = DockStyle.None;
            tabs.Location = new Point(0, 0);
            tabs.Height = 29;
            tabs.Padding = new Padding(0, 4, 9, 0);
            tabs.Margin = new Padding(0);
            tabs.BackColor = StyleManager.CurrentStyle.DialogHeaderColor;


            visitHistoryTabItem = new TabItem();
            visitHistoryTabItem.Label.Text = Common.Internationalization.StringResources.Find("LPR_HISTORY");
            visitHistoryTabItem.Label.Click += visitHistoryTabItemLabel_Click;
            visitHistoryTabItem.Activated = (ActivateTabItem == TabItemEnum.VISIT_HISTORY);
            // Each tab is as wide as its localized caption plus 50 pixels, and the tabs panel is
            // later made exactly as wide as both together.
            visitHistoryTabItem.Width = TextRenderer.MeasureText(visitHistoryTabItem.Label.Text, visitHistoryTabItem.Label.Font).Width + 50;
            tabs.Controls.Add(visitHistoryTabItem);



            imageProcessingTabItem = new TabItem();
            imageProcessingTabItem.Label.Text = Common.Internationalization.StringResources.Find("IMAGE_PROCESSING_HISTORY");
            // faceRecognitionTabItemLabel_Click handles the image-processing tab.
            imageProcessingTabItem.Label.Click += faceRecognitionTabItemLabel_Click;
            imageProcessingTabItem.Activated = (ActivateTabItem == TabItemEnum.IMAGE_PROCESSING);
            imageProcessingTabItem.Width = TextRenderer.MeasureText(imageProcessingTabItem.Label.Text, imageProcessingTabItem.Label.Font).Width + 50;
            tabs.Controls.Add(imageProcessingTabItem);

            tabs.Width = visitHistoryTabItem.Width + imageProcessingTabItem.Width;

            // tabs is added first, which puts it in front of contentContainer in z-order, so the
            // tabs cover the left end of the background strip and clicks there reach the tab
            // labels.
            this.Controls.Add(tabs);
            this.Controls.Add(contentContainer);
        }

        /// <summary>
        /// The early return keeps a click on the already active tab from raising TabItemChanged
        /// again.
        /// </summary>
        private void faceRecognitionTabItemLabel_Click(object sender, EventArgs e)
        {
            if (ActivateTabItem == TabItemEnum.IMAGE_PROCESSING)
            {
                return;
            }
            imageProcessingTabItem.Activated = true;
            visitHistoryTabItem.Activated = false;
            ActivateTabItem = TabItemEnum.IMAGE_PROCESSING;
            EventHandler<TabItemEnum> eventHandler = TabItemChanged;
            if (eventHandler != null)
            {
                eventHandler(this, ActivateTabItem);
            }
        }

        private void visitHistoryTabItemLabel_Click(object sender, EventArgs e)
        {
            if (ActivateTabItem == TabItemEnum.VISIT_HISTORY)
            {
                return;
            }
            imageProcessingTabItem.Activated = false;
            visitHistoryTabItem.Activated = true;
            ActivateTabItem = TabItemEnum.VISIT_HISTORY;
            EventHandler<TabItemEnum> eventHandler = TabItemChanged;
            if (eventHandler != null)
            {
                eventHandler(this, ActivateTabItem);
            }
        }

        /// <summary>
        /// A bordered tab: the panel's border-colour background shows through its padding around
        /// the label that fills it.
        /// </summary>
        private class TabItem : Panel
        {
            private TabItemLabel _label = new TabItemLabel();
            public TabItemLabel Label
            {
                get { return _label; }
            }
            public bool Activated
            {
                get { return _label.Activated; }
                set
                {
                    _label.Activated = value;
                    UpdateWhenActivateChanged();
                }
            }

            public TabItem()
            {
                this.Margin = new Padding(0);
                this.Padding = new Padding(0, 0, 0, 1);
                this.Controls.Add(Label);
                this.BackColor = StyleManager.CurrentStyle.DialogBorderThicknessColor;
                this.Dock = DockStyle.Left;
            }

            /// <summary>
            /// An active tab gets 1 pixel of border on the left, top and right and none at the
            /// bottom; an inactive tab gets only a 1-pixel bottom line.
            /// </summary>
            private void UpdateWhenActivateChanged()
            {
                if (Activated)
                {
                    this.Padding = new Padding(1, 1, 1, 0);
                }
                else
                {
                    this.Padding = new Padding(0, 0, 0, 1);
                }
                this.BackColor = StyleManager.CurrentStyle.DialogBorderThicknessColor;
            }
        }

        /// <summary>
        /// Caption that fills a TabItem and holds the active state; its background shows that state
        /// and gives hover feedback on inactive tabs.
        /// </summary>
        private class TabItemLabel : Label
        {
            private bool _activated;

            public bool Activated
            {
                get { return _activated; }
                set
                {
                    UpdateActivated(value);
                }
            }

            public TabItemLabel()
            {
                this.AutoSize = false;
                this.Width = 120;
                this.Dock = DockStyle.Fill;
                this.TextAlign = ContentAlignment.MiddleCenter;
                this.ForeColor = StyleManager.CurrentStyle.DialogContentForeColor;
                this.BackColor = StyleManager.CurrentStyle.DialogHeaderColor;
                this.Padding = new Padding(0, 0, 0, 0);
                this.Cursor = Cursors.Hand;
                this.MouseEnter += TabItemLabel_MouseEnter;
                this.MouseLeave += TabItemLabel_MouseLeave;
            }

            /// <summary>
            /// Hover colours apply only to inactive tabs, so an active tab keeps DialogContentColor
            /// under the mouse.
            /// </summary>
            private void TabItemLabel_MouseLeave(object sender, EventArgs e)
            {
                if (!Activated)
                {
                    this.BackColor = StyleManager.CurrentStyle.DialogHeaderColor;
                }
            }


            private void TabItemLabel_MouseEnter(object sender, EventArgs e)
            {
                if (!Activated)
                {
                    this.BackColor = StyleManager.CurrentStyle.HeaderBgColor;
                }
            }

            private void UpdateActivated(bool newValue)
            {
                // An unchanged value returns early without touching BackColor.
                if (newValue == _activated)
                {
                    return;
                }
                _activated = newValue;
                if (_activated)
                {
                   
                    this.BackColor = StyleManager.CurrentStyle.DialogContentColor;
                }
                else
                {
                    this.BackColor = StyleManager.CurrentStyle.DialogHeaderColor;
                }
            }
        }
    }
}
