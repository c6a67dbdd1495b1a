/*
 * Wraps a history repository behind a lazily created shared instance, turning stored records into
 * display models for paged search and recording recognition events. Save is the main path: it
 * derives a track key, looks up an existing record by that key, and either updates that record in
 * place or builds a new one from the recognition result and the camera settings. UpdateByTrackId
 * rewrites customer fields on the records of one track, while the remaining methods forward to the
 * repository or build fixed, localized combo box lists.
 */
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.Repository.Repositories;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing
{
    public class ImageProcessingHistoryViewModel
    {
        /// <summary>
        /// Each view model instance creates its own repository, so callers going through Instance
        /// share this one.
        /// </summary>
        private readonly ImageProcessingHistoryRepository _imageProcessingHistoryRepository = new ImageProcessingHistoryRepository();

        private static ImageProcessingHistoryViewModel _instance;
        /// <summary>
        /// Created on the first get and reused on every later access.
        /// </summary>
        public static ImageProcessingHistoryViewModel Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ImageProcessingHistoryViewModel();
                return _instance;
            }
        }

        /// <summary>
        /// Wraps each stored record in the display model and keeps the repository's TotalItems, so
        /// paging reflects the full match count rather than the size of this page.
        /// </summary>
        public PaginationData<Models.ImageProcessing.ImageProcessingHistory> Search(SearchImageProcessingHistoryParams searchParams, int offset, int limit)
        {
            var result = new List<Models.ImageProcessing.ImageProcessingHistory>();
            var originResult = _imageProcessingHistoryRepository.Search(searchParams, offset, limit);
            foreach (var item in originResult.Items)
            {
                var imageProcessingHistory = new Models.ImageProcessing.ImageProcessingHistory(item);
                result.Add(imageProcessingHistory);
            }
            return new PaginationData<Models.ImageProcessing.ImageProcessingHistory>(result, originResult.TotalItems);
        }
        public int SearchIndexByFaceUrl(DateTime updatedTime)
        {
            return _imageProcessingHistoryRepository.SearchIndexByFaceUrl(updatedTime);
        }
        /// <summary>
        /// Save each person who passed in the area
        /// </summary>
        /// <param name="recognitionFaceResult">Recognition result</param>
        /// <param name="faceImgPath">Saved image path of face</param>
        public ImageProcessingHistoryModel Save(ImageProcessingResult recognitionFaceResult, string faceImgPath, string fullImgPath)
        {
            
            // By default the result's TrackId is the key that ties repeated detections to one
            // stored record.
            string trackId = recognitionFaceResult.TrackId;

            ImageProcessingHistoryModel lastRecord;
            // A fresh GUID for parked vehicles means each such event starts its own record instead
            // of merging into an earlier one on the same track.
            if (recognitionFaceResult.Behavior == BEHAVIOR_ENUM.PARKED_VEHICLE)
            {
                Guid guid = Guid.NewGuid();
                trackId = guid.ToString();
            }
            // A null track key yields null here, so such results always fall through to creating a
            // new record.
            lastRecord = SearchByTrackId(trackId);

            if (lastRecord != null)
            {
                // Customer fields are replaced only when the new score beats the stored one: conf
                // 0.87 becomes 87, which overwrites a stored 72 but not a stored 90. Inside this
                // branch Subject is non-null, so the name always comes from CustomerInfo.
                if (recognitionFaceResult.Subject != null && recognitionFaceResult.Subject.conf * 100 > lastRecord.Confidence)
                {
                    lastRecord.CustomerCode = recognitionFaceResult.CustomerInfo.T310_F001_CODE;
                    lastRecord.CustomerName = recognitionFaceResult.Subject != null ? recognitionFaceResult.CustomerInfo.T310_F002_NAME : StringResources.Find("NO_NAME");
                    lastRecord.Confidence = recognitionFaceResult.Subject != null ? recognitionFaceResult.Subject.conf * 100 : 0;
                }
                
                // A DetectTime with year 1 is the default DateTime, meaning no detection time was
                // set, so the current time is used instead.
                lastRecord.RecognitionTime = recognitionFaceResult.DetectTime.Year > 1 ? recognitionFaceResult.DetectTime : DateTime.Now;
                lastRecord.UpdatedTime = DateTime.Now;
                // Face paths accumulate as a comma-terminated list, for example "a.jpg," and then
                // "a.jpg,b.jpg,".
                if (!string.IsNullOrEmpty(faceImgPath))
                {
                    if (lastRecord.FaceImages == null)
                        lastRecord.FaceImages = "";
                    lastRecord.FaceImages += faceImgPath + ",";
                }
                       

                // The caller gets the updated record only when the repository reports success,
                // otherwise null.
                var updateResult = _imageProcessingHistoryRepository.Save(lastRecord);
                return updateResult
                    ? lastRecord
                    : null;
            }

            var name = recognitionFaceResult.AreaName;
            // Parked-vehicle entries carry their direction in the area name, for example "[ENTER]
            // Gate A" or "[LEAVE] Gate A".
            if (recognitionFaceResult.Behavior == BEHAVIOR_ENUM.PARKED_VEHICLE)
            {
                name = (recognitionFaceResult.IsObjEnter ? "[ENTER] " : "[LEAVE] ") + name;
            }
            // CameraName falls back to an empty string when no camera matches CameraId, and the
            // customer name falls back to the localized NO_NAME text when there is no Subject.
            var imageProcessingHistory = new ImageProcessingHistoryModel
            {
                Id = 0,
                TrackId = trackId,
                AreaName = name,
                CameraName = Setting.CameraSettingViewModel.Instance.FindCameraById(recognitionFaceResult.CameraId)?.CameraName ?? "",
                CustomerCode = recognitionFaceResult.CustomerInfo.T310_F001_CODE,
                CustomerName = recognitionFaceResult.Subject != null ? recognitionFaceResult.CustomerInfo.T310_F002_NAME : StringResources.Find("NO_NAME"),
                CustomerNameSearch = StringHelper.ToSearchText(recognitionFaceResult.Subject != null ? recognitionFaceResult.CustomerInfo.T310_F002_NAME : StringResources.Find("NO_NAME"), true),
                CustomerPhone = recognitionFaceResult.CustomerInfo.T310_F008_PHONE ?? "",
                Confidence = recognitionFaceResult.Subject != null ? recognitionFaceResult.Subject.conf * 100 : 0,
                RecognitionTime = recognitionFaceResult.DetectTime.Year > 1 ? recognitionFaceResult.DetectTime : DateTime.Now,
                BehaviorType = (int)recognitionFaceResult.Behavior,
                UpdatedTime = DateTime.Now,
                FaceImg = faceImgPath,
                FullImg = fullImgPath
            };

            // As with the update path, the new record is returned only if the save succeeds.
            return _imageProcessingHistoryRepository.Save(imageProcessingHistory)
                ? imageProcessingHistory
                : null;
        }
        /// <summary>
        /// Guards the repository call so that a null key simply means "no record".
        /// </summary>
        public ImageProcessingHistoryModel SearchByTrackId(string trackId)
        {
            if (trackId == null)
                return null;

            return _imageProcessingHistoryRepository.SearchByTrackId(trackId);
        }
        /// <summary>
        /// A null trackId reports success without touching anything.
        /// </summary>
        public bool UpdateByTrackId(string trackId, string customerCode, string customerName)
        {
            if (trackId == null)
                return true;

            var searchParams = new SearchImageProcessingHistoryParams();
            searchParams.TrackId = trackId;
            // Reads at most 1000 records sharing this track.
            var recognitionList = _imageProcessingHistoryRepository.Search(searchParams, 0, 1000);
            if (recognitionList != null && recognitionList.Items != null && recognitionList.Items.Count > 0)
            {
                var lstRecognition = new List<ImageProcessingHistoryModel>();
                foreach (var item in recognitionList.Items)
                {
                    // Only records whose customer code differs are changed, so calling again with
                    // the same customer writes nothing and still returns true.
                    if (item.CustomerCode != customerCode)
                    {
                        item.CustomerCode = customerCode;
                        item.CustomerName = customerName;
                        item.CustomerNameSearch = StringHelper.ToSearchText(item.CustomerName, true);
                        // A customer assigned this way gets confidence 100, which is the maximum
                        // of the conf times 100 scale used in Save.
                        item.Confidence = 100;
                        item.UpdatedTime = DateTime.Now;
                        lstRecognition.Add(item);
                    }
                }
                if (lstRecognition.Count == 0)
                    return true;
                _imageProcessingHistoryRepository.UpdateMany(lstRecognition);
                return true;
            }
            // False means no records exist for the track.
            return false;
        }

        /// <summary>
        /// Forwards directly, so null handling for trackId is left to the repository.
        /// </summary>
        public bool UpdateRecordFileByTrackId(string trackId, string recordFile)
        {
            return _imageProcessingHistoryRepository.UpdateRecordFileByTrackId(trackId, recordFile);
        }

        /// <summary>
        /// Answers whether the customer has a record at or after minDateTime, as decided by the
        /// repository.
        /// </summary>
        public bool IsArrivedToDay(string customerCode, DateTime minDateTime)
        {
            return _imageProcessingHistoryRepository.IsArrivedToDay(customerCode, minDateTime);
        }

        /// <summary>
        /// Values are the enum's integer codes, matching the BehaviorType that Save stores; labels
        /// are localized, and list order is the display order.
        /// </summary>
        public List<ComboboxItem<int>> GetBehaviorList()
        {
            return new List<ComboboxItem<int>>
            {
                new ComboboxItem<int>((int)BEHAVIOR_ENUM.ENTER_AREA,StringResources.Find("ENTER_AREA")),
                new ComboboxItem<int>((int)BEHAVIOR_ENUM.LEAVE_AREA,StringResources.Find("LEAVE_AREA")),
                new ComboboxItem<int>((int)BEHAVIOR_ENUM.PASSING_AREA,StringResources.Find("PASSING_AREA")),
                new ComboboxItem<int>((int)BEHAVIOR_ENUM.STAND_IN_AREA,StringResources.Find("STAND_IN_AREA")),
                new ComboboxItem<int>((int)BEHAVIOR_ENUM.CROWD,StringResources.Find("CROWD")),
                new ComboboxItem<int>((int)BEHAVIOR_ENUM.FACE_DETECTOR,StringResources.Find("FACE_DETECTOR")),
                new ComboboxItem<int>((int)BEHAVIOR_ENUM.PARKING_LOT,StringResources.Find("PARKING_LOT")),
            };
        }

        #region Report About Detected Face
        /// <summary>
        /// ALL comes first so it can serve as the unfiltered choice.
        /// </summary>
        public List<ComboboxItem<DETECTED_RESULT_ENUM>> GetDetectedResults()
        {
            return new List<ComboboxItem<DETECTED_RESULT_ENUM>>
            {
                new ComboboxItem<DETECTED_RESULT_ENUM>(DETECTED_RESULT_ENUM.ALL, StringResources.Find("ALL")),
                new ComboboxItem<DETECTED_RESULT_ENUM>(DETECTED_RESULT_ENUM.HAVE_FACE, StringResources.Find("FOUND_FACE")),
                new ComboboxItem<DETECTED_RESULT_ENUM>(DETECTED_RESULT_ENUM.HAVE_NPO_FACE, StringResources.Find("NOT_FOUND_FACE")),
            };
        }

        #endregion
    }
}
