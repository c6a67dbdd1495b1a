/*
 * Extends a stored image processing history entry with a selection flag and a face picture, which
 * is loaded during construction from the entry's relative FaceImg path.
 */
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.WebServer.Helpers;
using ObdeNix.ALPR.WebServer.Models;

namespace ObdeNix.ALPR.UserControls.Models.ImageProcessing
{
    public class ImageProcessingHistoryEx : ImageProcessingHistory
    {
        public System.Drawing.Image FaceImage { get; set; }
        public bool Selected { get; set; }
        public ImageProcessingHistoryEx(ImageProcessingHistoryModel imageProcessingModel, bool selected) : base(imageProcessingModel)
        {
            // Any failure loading the face image is ignored and leaves FaceImage null; errMsg is
            // unused.
            try
            {
                // Selected is assigned before the load, so it holds even when loading throws.
                Selected = selected;
                FaceImage = WebServerHelper.LoadLocalImageFromRelativePath(imageProcessingModel.FaceImg, out string errMsg);
            }
            catch { }
        }
    }
}
