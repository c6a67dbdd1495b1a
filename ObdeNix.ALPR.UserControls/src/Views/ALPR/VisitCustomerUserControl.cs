/*
 * Shows recent visiting-customer recognitions as a stack of items in a sidebar panel, keeping at
 * most five on screen. The public add, update and clear calls each hand their work to
 * Global.AsyncThread with this control and a delay value; the private add and find methods do the
 * actual work. Every add or clear reports a running count to the title callback given at
 * construction. ContentChanged carries the summed child height, so the sidebar can resize.
 */
#pragma warning disable

using System;
using System.Windows.Forms;
using System.Drawing;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    /// <summary>
    /// 방문고객 정보 사이드바
    /// </summary>
    public partial class VisitCustomerUserControl : UserControl, ISideBarUserControl
    {
        /// <summary>
        /// Display cap: once this many child controls exist, each new add removes the first one so
        /// the count stays at five.
        /// </summary>
        private const int numOfItemsDisplay = 5;
        /// <summary>
        /// Counts every item added since the last ClearAll, including items already removed, so
        /// after seven adds the title shows 7 while only five items are visible.
        /// </summary>
        private int _numOfCustomerVisit = 0;
        private Action<ISideBarUserControl, string> _updateSideBarTitle;

        /// <summary>
        /// Resource key passed to StringResources.Find together with the visit count to build the
        /// sidebar title.
        /// </summary>
        protected virtual string TitleResources { get; set; } = "CUSTOMER_VISIT_LIST";
        public virtual string Title{ get; set; } = StringResources.Find("CUSTOMER_VISIT_LIST", 0);
        public virtual Image Icon { get; set; } = Resources.visit_customer_side_bar_icon;
        public virtual bool IsCollapse { get; set; }

        #region Contructor
        public VisitCustomerUserControl(Action<ISideBarUserControl, string> updateSideBarTitle)
        {
            _updateSideBarTitle = updateSideBarTitle;
            InitializeComponent();
        }
        #endregion
        #region Event
        public event EventHandler<int> ContentChanged;
        public void OnContentChanged()
        {
            ContentChanged?.Invoke(this, GetContentHeight());
        }
        /// <summary>
        /// Sums the Height of every child control; with no children the result is 0.
        /// </summary>
        public int GetContentHeight()
        {
            var height = 0;
            foreach (var control in Controls)
            {
                height += ((Control)control).Height;
            }
            return height;
        }
        public Control GetThis() => this;
        #endregion

        #region Method
        public void AddVisitCustomerToSidebarAsync(LicensePlateRecognitionResult recognitionResult, VisitCustomerModel visitCustInfo, Image fullImg, Image plateImg)
        {
            Global.AsyncThread
            (
                this,
                () => AddVisitCustItemToSideBar(recognitionResult, visitCustInfo, fullImg, plateImg),
                500
            );
        }
        private void AddVisitCustItemToSideBar(LicensePlateRecognitionResult recognitionResult, VisitCustomerModel visitCustInfo, Image fullImg, Image plateImg)
        {
            // Decided before the add: with five items present, the first is cleared and disposed,
            // and disposing a WinForms control detaches it from this Controls collection.
            var canRemove = (Controls.Count >= numOfItemsDisplay);
            if (canRemove)
            {
                //Remove the first item
                ((VisitCustomerItem)Controls[0]).Clear();
                Controls[0].Dispose();
            }
            var customerInfo = new VisitCustomerItem(recognitionResult, visitCustInfo);
            customerInfo.Dock = DockStyle.Top;
            customerInfo.DisplayImage(fullImg, plateImg);
            Controls.Add(customerInfo);
            // Pre-increment, so the first add after construction or ClearAll reports 1.
            _updateSideBarTitle.Invoke(this, StringResources.Find(TitleResources, ++_numOfCustomerVisit));

            // A replacement leaves the number of items unchanged, so no event is raised; for
            // example the fourth and fifth adds raise ContentChanged, but the sixth does not.
            if (!canRemove)
            {
                OnContentChanged();
            }
        }
        public void UpdateVisitCustomerFromSideBar(string transactionId, LicensePlateRecognitionResult recognitionResult, VisitCustomerModel visitCustomer, Image fullImage, Image plateImage)
        {
            // A null customer returns at once without queuing any work.
            if (visitCustomer == null) return;

            Global.AsyncThread
            (
                this,
                () =>
                {
                    // If the transaction is not on screen, whether never added or already pushed
                    // out of the five, the item is added as new instead.
                    var item = FindVisitCustomerItemByTransactionId(transactionId);
                    if (item != null)
                    {
                        item.UpdateInfo(recognitionResult, visitCustomer);
                        item.DisplayImage(fullImage, plateImage);
                    }
                    else
                    {
                        AddVisitCustItemToSideBar(recognitionResult, visitCustomer, fullImage, plateImage);
                    }
                },
                1000
            );
        }
        public void ClearAll()
        {
            Global.AsyncThread
            (
                this,
                () =>
                {
                    Controls.Clear();
                    // Resetting the count makes the title show zero now and the next add report 1.
                    _numOfCustomerVisit = 0;
                    _updateSideBarTitle.Invoke(this, StringResources.Find(TitleResources, _numOfCustomerVisit));
                    OnContentChanged();
                },
                500
            );
        }
        private VisitCustomerItem FindVisitCustomerItemByTransactionId(string transactionId)
        {
            foreach (Control each in Controls)
            {
                if (each is VisitCustomerItem)
                {
                    var item = each as VisitCustomerItem;
                    // Items without customer data are skipped; the first match in collection order
                    // is returned.
                    if (item.VisitCust != null && item.VisitCust.TransactionId == transactionId)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
