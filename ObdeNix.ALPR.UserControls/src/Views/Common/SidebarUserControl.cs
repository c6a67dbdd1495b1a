/*
 * Builds a scrollable sidebar of stacked sections, each made of a title bar over a hosted
 * ISideBarUserControl. Items are first kept in a list, then turned into panels once after Load, or
 * right away if the sidebar is already loaded. Two separate states drive layout. Collapse, from a
 * title bar's SizeStateChanged, shrinks a section to its title strip. Visibility, from the public
 * show and hide methods, removes the whole section. Every height change goes through
 * UpdateScrollBarMinSize, which resets the scroll extent and then queues a repaint of the visible
 * sections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.BufferControls;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Properties;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public partial class SidebarUserControl : UserControl
    {
        /// <summary>
        /// Set only inside the deferred Load callback, after every queued item is built; until
        /// then, added items just wait in the list.
        /// </summary>
        private bool _isLoaded;

        public bool IsLoaded
        {
            get { return _isLoaded; }
        }

        /// <summary>
        /// Pairs a hosted control with the panels built for it; TitleBox and ItemContainerPanel
        /// stay null until AddSiteBarItemProc runs for the item.
        /// </summary>
        public class SideBarControlItem
        {
            public ISideBarUserControl SideBarUserControl { get; set; }
            public TitleBoxLabel TitleBox { get; set; }
            public BufferPanel ItemContainerPanel { get; set; }
            /// <summary>
            /// Whether the whole section is shown, separate from the title bar's collapse state.
            /// </summary>
            public bool IsVisible { get; set; } = true;

            public SideBarControlItem(ISideBarUserControl sideBarUserControl, bool isVisible)
            {
                SideBarUserControl = sideBarUserControl;
                IsVisible = isVisible;
            }
        }

        /// <summary>
        /// Newest item first, since AddSideBarItem inserts at index 0; lookups compare the hosted
        /// control by reference.
        /// </summary>
        private List<SideBarControlItem> _sideBarControls = new List<SideBarControlItem>();
        private BufferPanel _containerPanel;
        private const int TitleBoxLabelHeight = 30;

        /// <summary>
        /// InitializeComponent must run first, because both later steps use scrollBarPanel, which
        /// it creates.
        /// </summary>
        public SidebarUserControl()
        {
            InitializeComponent();
            InitalizeContainerPanel();
            AssignEventHandler();

        }

        private void InitalizeContainerPanel()
        {
            _containerPanel = new BufferPanel();
            _containerPanel.Dock = DockStyle.Fill;
            _containerPanel.Margin = new Padding(0);
            scrollBarPanel.Controls.Add(_containerPanel);
        }

        private void AssignEventHandler()
        {
            Load += SidebarUserControl_Load;
            Resize += SidebarUserControl_Resize;
            scrollBarPanel.Scroll += ScrollBarPanel_Scroll;
            scrollBarPanel.MouseWheel += ScrollBarPanel_MouseWheel;
        }

        /// <summary>
        /// Makes the Load handler build items only once, even if Load fires again.
        /// </summary>
        private bool _initialized;

        private void SidebarUserControl_Load(object sender, EventArgs e)
        {
            if (_initialized == false)
            {
                _initialized = true;
                // The build and the IsLoaded flag are handed to Global.AsyncThread with the
                // argument 1000, so IsLoaded stays false until that callback finishes.
                Global.AsyncThread(() =>
                {
                    InitalizeSideBarItems();
                    _isLoaded = true;
                }, 1000);
            }
        }

        /// <param name="isVisible">if false will not show this sidebar at the initial, you can call ShowSideBarItem to show the side bar manually.</param>
        public void AddSideBarItem(ISideBarUserControl sideBarUserControl, bool isVisible = true)
        {
            if (sideBarUserControl == null)
                return;

            var sideBarControlItem = new SideBarControlItem(sideBarUserControl, isVisible);
            _sideBarControls.Insert(0, sideBarControlItem); //always show the added controls at the first.
            if (_isLoaded == true)
                AddSiteBarItemProc(sideBarControlItem);
        }

        /// <summary>
        /// Skips an item whose control already sits in any section, so a control is never hosted
        /// twice.
        /// </summary>
        private void AddSiteBarItemProc(SideBarControlItem sideBarControlItem)
        {
            foreach (var control in _containerPanel.Controls)
            {
                foreach (var sideBarItem in ((Control)control).Controls)
                {
                    if (sideBarItem == sideBarControlItem.SideBarUserControl.GetThis())
                        return;
                }
            }

            // Each section panel is docked Top inside the container, so sections stack one after
            // another.
            sideBarControlItem.ItemContainerPanel = new BufferPanel();
            sideBarControlItem.ItemContainerPanel.Dock = DockStyle.Top;

            // Content height changes reported by the hosted control resize its section through
            // SideBarUserControl_ContentChanged.
            sideBarControlItem.SideBarUserControl.ContentChanged += SideBarUserControl_ContentChanged;
            sideBarControlItem.SideBarUserControl.GetThis().Dock = DockStyle.Fill;
            sideBarControlItem.ItemContainerPanel.Controls.Add(sideBarControlItem.SideBarUserControl.GetThis());

            var titleBoxLabel = new TitleBoxLabel();
            titleBoxLabel.Text = sideBarControlItem.SideBarUserControl.Title;
            titleBoxLabel.Icon = sideBarControlItem.SideBarUserControl.Icon;
            titleBoxLabel.CollapseIcon = Resources.up_arrow_icon;
            titleBoxLabel.ExpandIcon = Resources.down_arrow_icon;
            titleBoxLabel.Height = TitleBoxLabelHeight;
            titleBoxLabel.Dock = DockStyle.Top;
            titleBoxLabel.Padding = new Padding(10, 5, 10, 5);
            titleBoxLabel.SizeStateChanged += TitleBoxLabel_SizeStateChanged;
            // The title bar starts in the hosted control's own collapse state.
            titleBoxLabel.IsCollapse = sideBarControlItem.SideBarUserControl.IsCollapse;

            sideBarControlItem.TitleBox = titleBoxLabel;
            sideBarControlItem.ItemContainerPanel.Controls.Add(sideBarControlItem.TitleBox);

            if (sideBarControlItem.IsVisible == true)
            {
                // A section's height is the title strip plus the content height, or zero content
                // if collapsed. For example, content 200 gives 230, and collapsed gives 30.
                sideBarControlItem.ItemContainerPanel.Height = (sideBarControlItem.SideBarUserControl.IsCollapse ? 0 : sideBarControlItem.SideBarUserControl.GetContentHeight()) + sideBarControlItem.TitleBox.Height;
            }
            else
            {
                // A hidden item gets the same height and is made invisible.
                // ShowSideBarItem(ISideBarUserControl) later just flips Visible back.
                sideBarControlItem.ItemContainerPanel.Height = (sideBarControlItem.SideBarUserControl.IsCollapse ? 0 : sideBarControlItem.SideBarUserControl.GetContentHeight()) + sideBarControlItem.TitleBox.Height;
                sideBarControlItem.ItemContainerPanel.Visible = false;
            }

            _containerPanel.Controls.Add(sideBarControlItem.ItemContainerPanel);
        }

        /// <summary>
        /// Returns the first item hosting this exact control, or null if none does.
        /// </summary>
        public SideBarControlItem GetSideBarItem(ISideBarUserControl sideBarUserControl)
        {
            foreach (var sideBarControlItem in _sideBarControls)
            {
                if (sideBarControlItem.SideBarUserControl == sideBarUserControl)
                    return sideBarControlItem;
            }
            return null;
        }

        /// <summary>
        /// The bool is the collapse flag, with true meaning collapse. Hidden sections are ignored,
        /// and only the first item with this title bar is acted on.
        /// </summary>
        private void TitleBoxLabel_SizeStateChanged(object sender, bool e)
        {
            var titleBox = sender as TitleBoxLabel;
            if (titleBox == null)
                return;

            foreach (var sideBarControlItem in _sideBarControls)
            {
                if (sideBarControlItem.IsVisible == false)
                    continue;

                if (sideBarControlItem.TitleBox == titleBox)
                {
                    if (e == true)
                    {
                        HideSideBarItem(sideBarControlItem);
                    }
                    else
                    {
                        ShowSideBarItem(sideBarControlItem);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The int argument is the new content height. The sender is matched against the children
        /// of each built, visible section.
        /// </summary>
        private void SideBarUserControl_ContentChanged(object sender, int e)
        {
            var control = sender as Control;

            foreach (var sideBarControlItem in _sideBarControls)
            {
                if (sideBarControlItem.IsVisible == false || sideBarControlItem.ItemContainerPanel == null)
                    continue;

                foreach (var item in sideBarControlItem.ItemContainerPanel.Controls)
                {
                    if ((Control)item == control)
                    {
                        // While a section is collapsed its height stays at the title strip, so the
                        // new content height is ignored until it expands again.
                        if (sideBarControlItem.TitleBox.IsCollapse == false)
                            UpdateTableRowHeight(sideBarControlItem.ItemContainerPanel, e);
                        return;
                    }
                }
            }
        }

        private void InitalizeSideBarItems()
        {
            foreach (var sideBarControltem in _sideBarControls)
            {
                AddSiteBarItemProc(sideBarControltem);
            }
        }

        /// <summary>
        /// Adds the fixed 30 pixel title height. For example, content 120 gives a 150 pixel
        /// section, which matches the TitleBox height set when the section was built.
        /// </summary>
        private void UpdateTableRowHeight(BufferPanel contentControl, int height)
        {
            contentControl.Height = height + TitleBoxLabelHeight;
            UpdateScrollBarMinSize();
        }

        /// <summary>
        /// Collapses the section. It hides the content and keeps only the title strip, but leaves
        /// IsVisible and the section panel itself unchanged.
        /// </summary>
        private void HideSideBarItem(SideBarControlItem sideBarControlItem)
        {
            sideBarControlItem.SideBarUserControl.GetThis().Visible = false;
            sideBarControlItem.ItemContainerPanel.Height = sideBarControlItem.TitleBox.Height;
            UpdateScrollBarMinSize();
        }

        /// <summary>
        /// Expands the section and reads the content height fresh, so any change made while it was
        /// collapsed is applied.
        /// </summary>
        private void ShowSideBarItem(SideBarControlItem sideBarControlItem)
        {
            sideBarControlItem.SideBarUserControl.GetThis().Visible = true;
            sideBarControlItem.ItemContainerPanel.Height = sideBarControlItem.TitleBox.Height + sideBarControlItem.SideBarUserControl.GetContentHeight();
            UpdateScrollBarMinSize();
        }

        /// <summary>
        /// Works for unbuilt items too; IsVisible is saved and read once the item is built.
        /// </summary>
        public void HideAllSideBarItems()
        {
            foreach (var sideBarControlItem in _sideBarControls)
            {
                sideBarControlItem.IsVisible = false;
                if (sideBarControlItem.ItemContainerPanel != null)
                    sideBarControlItem.ItemContainerPanel.Visible = false;
            }
            UpdateScrollBarMinSize();
        }

        public void ShowAllSideBarItems()
        {
            foreach (var sideBarControlItem in _sideBarControls)
            {
                sideBarControlItem.IsVisible = true;
                if (sideBarControlItem.ItemContainerPanel != null)
                    sideBarControlItem.ItemContainerPanel.Visible = true;
            }
            UpdateScrollBarMinSize();
        }

        /// <summary>
        /// Changes every item hosting this control, not just the first, and does not alter its
        /// collapse state.
        /// </summary>
        public void ShowSideBarItem(ISideBarUserControl sideBarUserControl)
        {
            foreach (var sideBarControlItem in _sideBarControls)
            {
                if (sideBarControlItem.SideBarUserControl == sideBarUserControl)
                {
                    sideBarControlItem.IsVisible = true;
                    if (sideBarControlItem.ItemContainerPanel != null)
                        sideBarControlItem.ItemContainerPanel.Visible = true;
                }
            }
            UpdateScrollBarMinSize();
        }

        /// <summary>
        /// Hides the whole section, title included, unlike the private overload, which only
        /// collapses it.
        /// </summary>
        public void HideSideBarItem(ISideBarUserControl sideBarUserControl)
        {
            foreach (var sideBarControlItem in _sideBarControls)
            {
                if (sideBarControlItem.SideBarUserControl == sideBarUserControl)
                {
                    sideBarControlItem.IsVisible = false;
                    if (sideBarControlItem.ItemContainerPanel != null)
                        sideBarControlItem.ItemContainerPanel.Visible = false;
                }
            }
            UpdateScrollBarMinSize();
        }

        public void UpdateSideBarTitle(ISideBarUserControl sideBarUserControl, string title)
        {
            foreach (var sideBarControlItem in _sideBarControls)
            {
                if (sideBarControlItem.SideBarUserControl == sideBarUserControl)
                {
                    // Before the item is built, TitleBox is null and the title is taken from the control when built.
                    if (sideBarControlItem.TitleBox != null)
                        sideBarControlItem.TitleBox.Text = title;
                    break;
                }
            }
        }

        private void ScrollBarPanel_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                ReReader();
            }
        }

        private void ScrollBarPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            ReReader();
        }

        /// <summary>
        /// Queues a repaint of the content and title of each built, visible item. Any exception
        /// from queuing, such as when the control's handle doesn't exist yet, is ignored.
        /// </summary>
        private void ReReader()
        {
            try
            {
                BeginInvoke(new Action(() =>
                {
                    foreach (var sideBarControlItem in _sideBarControls)
                    {
                        if (sideBarControlItem.IsVisible == true)
                        {
                            if (sideBarControlItem.TitleBox != null)
                            {
                                sideBarControlItem.SideBarUserControl.GetThis().Invalidate();
                                sideBarControlItem.TitleBox.Invalidate();
                            }
                        }
                    }
                }));
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Adds up the heights of the visible section panels, plus a 10 pixel margin, and uses the
        /// total as the scroll extent. For example, sections of 230 and 30 give 270.
        /// </summary>
        private void UpdateScrollBarMinSize()
        {
            float height = 0;
            foreach (Control control in _containerPanel.Controls)
            {
                if (control.Visible == false)
                    continue;

                // The flag ends as the Visible state of the last child enumerated, and a section
                // with no children is skipped.
                bool visible = false;
                foreach (Control childControl in control.Controls)
                {
                    if (childControl.Visible == true)
                    {
                        visible = true;
                    }
                    else
                    {
                        visible = false;
                    }
                }
                if (visible == false)
                    continue;

                height += control.Height;
            }
            scrollBarPanel.AutoScrollMinSize = new System.Drawing.Size(0, (int) (height) + 10);
            ReReader();
        }

        /// <summary>
        /// Before loading there are no sections to measure, so resizes are ignored until then.
        /// </summary>
        private void SidebarUserControl_Resize(object sender, EventArgs e)
        {
            if (_isLoaded == false)
                return;
            UpdateScrollBarMinSize();
        }
    }
}
