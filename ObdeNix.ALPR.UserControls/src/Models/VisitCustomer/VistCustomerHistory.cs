using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Models.VisitCustomer
{
    /// <summary>
    /// Grid row of the visit history. The text columns are read from the stored visit, two lines
    /// each; a side the vehicle has not passed shows "-".
    /// </summary>
    public class VistCustomerHistory
    {
        public VisitCustomerModel VisitCust { get; set; }

        public DataGridViewMultiLinkCell.ActionColumnValue Action { get; set; }

        /// <summary>Plate, then the in/out confidences in percent.</summary>
        public string LicensePlate
        {
            get
            {
                string inConf = VisitCust.HasIn ? (VisitCust.InConfidence * 100).ToString("0.#") + "%" : "-";
                string outConf = VisitCust.HasOut ? (VisitCust.OutConfidence * 100).ToString("0.#") + "%" : "-";
                return VisitCust.LicensePlate + "\n" + inConf + " / " + outConf;
            }
        }

        /// <summary>Customer name, then customer type.</summary>
        public string CustInfo
        {
            get
            {
                var customerType = VisitCustomerViewModel.Instance.GetCustomerTypes().Find(x => (int)x.Value == VisitCust.CustomerType);
                return VisitCust.CustomerName + "\n" + (customerType != null ? customerType.Text : "");
            }
        }

        /// <summary>Check-in time, then camera.</summary>
        public string InInfoText
        {
            get { return VisitCust.HasIn ? VisitCust.InTime.ToString(StringResources.Find("DISPLAY_DATETIME_FORMAT")) + "\n" + VisitCust.InCameraName : "-"; }
        }

        /// <summary>Check-out time, then camera.</summary>
        public string OutInfoText
        {
            get { return VisitCust.HasOut ? VisitCust.OutTime.ToString(StringResources.Find("DISPLAY_DATETIME_FORMAT")) + "\n" + VisitCust.OutCameraName : "-"; }
        }

        public VistCustomerHistory(VisitCustomerModel visitCust)
        {
            VisitCust = visitCust;
        }
    }
}
