/*
 * Holds one detection event from image processing: object and full-frame images as Base64 strings,
 * camera and area details, detection time, tick count, matched customer and subject. The only
 * constructor sets Behavior from its argument, and IsObjEnter starts as true.
 */
using ObdeNix.ALPR.UserControls.Base;
using System;

namespace ObdeNix.ALPR.UserControls.Models.ImageProcessing
{
    public class ImageProcessingResult
    {
        public string Id { get; set; }
        public string TrackId { get; set; }
        public BEHAVIOR_ENUM Behavior { get; set; } = BEHAVIOR_ENUM.DETECT;
        public string ObjectImgBase64 { get; set; }
        public string FullImgBase64 { get; set; }
        public int CameraId { get; set; }
        public string CameraName { get; set; }
        public long AreaId { get; set; }
        public string AreaName { get; set; }
        public bool IsObjEnter { get; set; } = true;
        public DateTime DetectTime { get; set; }
        public BranozaCustomerInfoModel CustomerInfo { get; set; }
        public ulong TickCount { get; set; }
        public SubjectModel Subject { get; set; }
        public ImageProcessingResult(BEHAVIOR_ENUM behavior)
        {
            Behavior = behavior;
        }
    }
}
