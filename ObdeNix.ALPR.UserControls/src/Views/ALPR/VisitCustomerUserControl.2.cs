/*
 * Keeps a side-bar list of at most five visit-customer items, evicting the oldest when a new one
 * arrives. Adds and updates are passed to Global.AsyncThread; an update fills the item with the
 * same transaction id or adds a new one. Each add bumps a running count shown in the side-bar
 * title, and ContentChanged reports the summed height of the items when the list grows.
 */
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.Common.Internationalization;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public partial class VisitCustomerUserControl : UserControl, ISideBarUserControl
    {
        const int numOfItemsDisplay = 5;

        /// <summary>
        /// Counts every item added, including ones later evicted, so after seven adds five items
        /// show but the title gets 7.
        /// </summary>
        private int _numOfCustomerVisit = 0;
        private Action<ISideBarUserControl, string> _updateSideBarTitle;

        protected virtual string TitleResources { get; set; } = "CUSTOMER_VISIT_LIST";
        public virtual string Title { get; set; } = StringResources.Find("CUSTOMER_VISIT_LIST", 0);
        public virtual Image Icon { get; set; } = ObdeNix.ALPR.UserControls.Properties.Resources.visit_customer_side_bar_icon;

        public VisitCustomerUserControl(Action<ISideBarUserControl, string> updateSideBarTitle) : base()
        {
            _updateSideBarTitle = updateSideBarTitle;
            InitializeComponent();
        }

        public void AddVisitCustomerToSidebarAsync(LicensePlateRecognitionResult recognitionResult, VisitCustomerModel visitCustInfo, Image fullImg, Image plateImg)
        {
            Global.AsyncThread(this, () =>
            {
                AddVisitCustItemToSideBar(recognitionResult, visitCustInfo, fullImg, plateImg);
            }, 500);
        }

        private void AddVisitCustItemToSideBar(LicensePlateRecognitionResult recognitionResult, VisitCustomerModel visitCustInfo, Image fullImg, Image plateImg)
        {
            // Index 0 is the earliest added child, since Controls.Add appends, so eviction is
            // oldest first.
            bool canExpand = this.Controls.Count < numOfItemsDisplay;

            if (!canExpand)
            {
                Control evictedItem = this.Controls[0];
                (evictedItem as VisitCustomerItem).Clear();
                this.Controls.RemoveAt(0);
                evictedItem.Dispose();
            }

            VisitCustomerItem visitCustomerItem = new VisitCustomerItem(recognitionResult, visitCustInfo);
            visitCustomerItem.Dock = DockStyle.Top;
            visitCustomerItem.DisplayImage(fullImg, plateImg);
            this.Controls.Add(visitCustomerItem);

            _updateSideBarTitle(this, StringResources.Find(TitleResources, ++_numOfCustomerVisit));

            // Once full, a new item replaces an evicted one and the count stays at five, so the
            // event is raised only while the list grows.
            if (canExpand)
            {
                OnContentChanged();
            }
        }

        public void UpdateVisitCustomerFromSideBar(string transactionId, LicensePlateRecognitionResult recognitionResult, VisitCustomerModel visitCustomer, Image fullImage, Image plateImage)
        {
            // A null customer returns before anything is scheduled.
            if (visitCustomer == null)
            {
                return;
            }
            Global.AsyncThread(this, () =>
            {
                // Only items still shown are searched, so an evicted transaction is added again as
                // a new item.
                VisitCustomerItem visitCustItem = FindVisitCustomerItemByTransactionId(transactionId);
                if (visitCustItem != null)
                {
                    visitCustItem.UpdateInfo(recognitionResult, visitCustomer);
                    visitCustItem.DisplayImage(fullImage, plateImage);
                }
                else
                {
                    AddVisitCustItemToSideBar(recognitionResult, visitCustomer, fullImage, plateImage);
                }
            }, 1000);
        }

        private VisitCustomerItem FindVisitCustomerItemByTransactionId(string transactionId)
        {
            foreach (Control control in this.Controls)
            {
                if (control is VisitCustomerItem)
                {
                    VisitCustomerItem visitCustItem = control as VisitCustomerItem;
                    // Items with no customer data are skipped; the first match wins.
                    if (visitCustItem.VisitCust != null && visitCustItem.VisitCust.TransactionId == transactionId)
                    {
                        return visitCustItem;
                    }
                }
            }
            return null;
        }

        public virtual bool IsCollapse { get; set; }

        public event EventHandler<int> ContentChanged;
        private void OnContentChanged()
        {
            ContentChanged?.Invoke(this, GetContentHeight());
        }

        /// <summary>
        /// Sum of every child's height, 0 when empty; this is the value ContentChanged carries.
        /// </summary>
        public int GetContentHeight()
        {
            int contentHeight = 0;
            foreach (Control control in this.Controls)
            {
                contentHeight += control.Height;
            }
            return contentHeight;
        }

        public Control GetThis()
        {
            return this;
        }
    }
}
