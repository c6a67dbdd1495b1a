using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Models.ImageProcessing
{
    /// <summary>
    /// Grid row of the image-processing history. The text columns are read from the stored
    /// record, two lines each.
    /// </summary>
    public class ImageProcessingHistory
    {
        public ImageProcessingHistoryModel ImageProcessingModel { get; set; }

        public DataGridViewMultiLinkCell.ActionColumnValue Action { get; set; }

        /// <summary>Customer name, then the confidence in percent.</summary>
        public string CustInfo
        {
            get { return ImageProcessingModel.CustomerName + "\n" + ImageProcessingModel.Confidence.ToString("0.##") + "%"; }
        }

        /// <summary>Customer code, then phone.</summary>
        public string CodeInfo
        {
            get { return ImageProcessingModel.CustomerCode + "\n" + ImageProcessingModel.CustomerPhone; }
        }

        /// <summary>Camera name, then area name.</summary>
        public string CameraInfo
        {
            get { return ImageProcessingModel.CameraName + "\n" + ImageProcessingModel.AreaName; }
        }

        /// <summary>The behaviour's name from the list the filter offers; empty for an unknown code.</summary>
        public string Behavior
        {
            get
            {
                var behavior = ImageProcessingHistoryViewModel.Instance.GetBehaviorList().Find(x => x.Value == ImageProcessingModel.BehaviorType);
                return behavior != null ? behavior.Text : "";
            }
        }

        public string Time
        {
            get { return ImageProcessingModel.RecognitionTime.ToString(StringResources.Find("DISPLAY_DATETIME_FORMAT")); }
        }

        public ImageProcessingHistory(ImageProcessingHistoryModel imageProcessingModel)
        {
            ImageProcessingModel = imageProcessingModel;
        }
    }
}
