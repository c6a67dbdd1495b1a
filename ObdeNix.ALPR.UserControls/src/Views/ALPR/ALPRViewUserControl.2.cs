/*
 * Builds the license-plate-recognition screen as a split container: the left panel holds a sidebar
 * of tool boxes (favorite views, camera list, network drives, PTZ box, visit-customer list and
 * not-recognized list), and the right panel hosts a ViewUserControl of channels. Setup runs once,
 * on the first Load, in a fixed order: the boxes are created first, then the sidebar that holds
 * them, then the steps that show or hide sidebar items. After setup, view events drive PTZ camera
 * selection, camera status and the division shown by the main form. Recognition results from
 * CSWrapperClass.CatchEvent are handled one at a time under a lock and either update an earlier
 * visit transaction or create a new visit record, save images, send to the API and add an entry to
 * one of the two lists. A set of transaction ids remembers which list received each new visit, so
 * later updates go to the same list.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Models.Setting;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public partial class ALPRViewUserControl : UserControl, IView, ISearchView
    {
        #region Fields
        /// <summary>
        /// Created only when Global.IsVMS is true, so it stays null otherwise and callers must
        /// check for null.
        /// </summary>
        private FavoriteViewUserControl _favoriteViewUserControl;
        private CameraListUserControl _cameraListUserControl;
        /// <summary>
        /// This list and the not-recognized list below are created only when
        /// GlobalProvider.IsSupportLPR is true.
        /// </summary>
        private VisitCustomerUserControl _customerVisitUserControl;
        private NotRecognizeUserControl _notRecognizedUserControl;
        private GeneralPTZBoxUSerControl _generalPTZBoxUSerControl;
        private NetworkDriveUserControl _networkDriveUserControl;
        /// <summary>
        /// True while a recognition result is being processed; WaitLeaveLock polls it, and it is
        /// only written inside a lock on _lockCS.
        /// </summary>
        private bool _isLocking;
        private SidebarUserControl _sidebarUserControl;
        #endregion

        #region Properties
        /// <summary>
        /// Assigned in InitializeView during the first Load, so it is null until then; handlers
        /// that use it are subscribed only after it exists.
        /// </summary>
        public ViewUserControl ViewUserControl { get; private set; }

        /// <summary>
        /// Returns null when the application is not in VMS mode, because the control is never
        /// created then.
        /// </summary>
        public FavoriteViewUserControl FavoriteUserControl
        {
            get
            {
                return _favoriteViewUserControl;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Dock is set before the designer code runs, and all other setup is deferred to the Load
        /// event.
        /// </summary>
        public ALPRViewUserControl()
        {
            this.Dock = DockStyle.Fill;
            InitializeComponent();
            this.Load += ALPRViewUserControl_Load;
        }

        /// <summary>
        /// Detaching the handler after the first run keeps InitializeAll from running a second time
        /// if Load is raised again.
        /// </summary>
        private void ALPRViewUserControl_Load(object sender, EventArgs e)
        {
            InitializeAll();
            this.Load -= ALPRViewUserControl_Load;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Order matters. The boxes must exist before InitializeSideBar adds them. The sidebar must
        /// exist before the title-bar, PTZ and network-drive steps use it. ViewUserControl must
        /// exist before AssignEventHandler subscribes to its ViewEvent.
        /// </summary>
        private void InitializeAll()
        {
            InitializeMainContent();
            InitializeFavoriteView();
            InitializeCameraListUserControl();
            InitializePTZBox();
            InitializeNetworkDriveBox();
            InitializeVisitCustomerSideBar();
            InitializeSideBar();
            InitializeTitleBarExtIcon();
            InitializeView();
            UpdateGeneralPTZBoxVisible();
            UpdateNetworkDriveBox();
            AssignEventHandler();
            UpdateALPRServiceView();
            ShowFavoriteViewsAtScreen();
        }

        /// <summary>
        /// Hands work to Global.AsyncThread together with a condition that stays true while the
        /// sidebar is not loaded, and a value of 500. The work looks up the sidebar items that host
        /// the camera list and the network drive box and passes them to InitializeSearchCameraBox
        /// and InitializeRefreshButton.
        /// </summary>
        private void InitializeTitleBarExtIcon()
        {
            if (_sidebarUserControl == null)
            {
                return;
            }

            Global.AsyncThread(this, () =>
            {
                var cameraListTitleBarItem = _sidebarUserControl.GetSideBarItem(_cameraListUserControl);
                _cameraListUserControl.InitializeSearchCameraBox(cameraListTitleBarItem);

                var networkDriveTitleBarItem = _sidebarUserControl.GetSideBarItem(_networkDriveUserControl);
                _networkDriveUserControl.InitializeRefreshButton(networkDriveTitleBarItem);
            }, () =>
            {
                return !_sidebarUserControl.IsLoaded;
            }, 500);
        }

        /// <summary>
        /// In VMS mode only, this goes through every favorite view whose screen name matches one of
        /// the connected screens and opens it on that screen. Views with an empty name, or a name
        /// that matches no screen, are skipped. The same sidebar-loaded condition is used as above,
        /// with a value of 1500.
        /// </summary>
        private void ShowFavoriteViewsAtScreen()
        {
            if (!Global.IsVMS || _sidebarUserControl == null)
            {
                return;
            }

            Global.AsyncThread(this, () =>
            {
                var screens = Screen.AllScreens;
                foreach (var favoriteView in FavoriteViewViewModel.Instance.FavoriteViews)
                {
                    // The first FindScreenByName call only filters; the match is looked up again
                    // below for use.
                    if (string.IsNullOrEmpty(favoriteView.ScreenName) ||
                    FavoriteViewViewModel.Instance.FindScreenByName(screens, favoriteView.ScreenName) == null)
                    {
                        continue;
                    }

                    var screen = FavoriteViewViewModel.Instance.FindScreenByName(screens, favoriteView.ScreenName);

                    MultiScreenViewUserControl.ShowAtScreen(favoriteView, screen);
                }
            }, () =>
            {
                return !_sidebarUserControl.IsLoaded;
            }, 1500);
        }

        private void UpdateALPRServiceView()
        {
            ALPRServiceView.Instance.Initialize();
        }

        /// <summary>
        /// Three subscriptions: relayout on sidebar panel resize, view events from the channel
        /// grid, and recognition results from CSWrapperClass.
        /// </summary>
        private void AssignEventHandler()
        {
            this.mainContentSplit.Panel1.SizeChanged += Panel1_SizeChanged;
            ViewUserControl.ViewEvent += ViewUserControl_ViewEvent;
            CSWrapperClass.CatchEvent += CSWrapperClass_CatchEvent;
        }

        /// <summary>
        /// A null channel means no channel is active and is stored as camera id -1, which is passed
        /// to the PTZ box like any other id.
        /// </summary>
        private void UpdateGeneralPTZControlWhenChannelActivedChanged(Channel channel)
        {
            if (channel == null)
            {
                _curGeneralPTZCameraId = -1;
            }
            else
            {
                _curGeneralPTZCameraId = channel.CameraId;
            }
            _generalPTZBoxUSerControl.SetCamera(_curGeneralPTZCameraId);
        }

        /// <summary>
        /// Public and null-guarded because it can be called before Load has created the camera
        /// list.
        /// </summary>
        public void UpdateCameraStatus(int cameraId, bool isConnected)
        {
            if (_cameraListUserControl == null)
            {
                return;
            }

            _cameraListUserControl.UpdateCameraStatus(cameraId, isConnected);
        }

        /// <summary>
        /// Events are acted on only while the global view mode equals this view's mode, so events
        /// raised while another mode is current change nothing here.
        /// </summary>
        private void ViewUserControl_ViewEvent(object sender, VIEW_EVENT_TYPE_ENUM e)
        {
            if (Global.ViewMode != ViewUserControl.ViewMode)
            {
                return;
            }

            if (e == VIEW_EVENT_TYPE_ENUM.CHANNEL_ACTIVED)
            {
                UpdateGeneralPTZControlWhenChannelActivedChanged(sender as Channel);
            }
            else if (e == VIEW_EVENT_TYPE_ENUM.CHANNEL_UNACTIVED)
            {
                UpdateGeneralPTZControlWhenChannelActivedChanged(null);
            }
            else if (e == VIEW_EVENT_TYPE_ENUM.CAMERA_CONNECTED)
            {
                // For connect and lost-connection events, the sender's string form must be the
                // numeric camera id; int.Parse throws on anything else.
                UpdateCameraStatus(int.Parse(sender.ToString()), true);
            }
            else if (e == VIEW_EVENT_TYPE_ENUM.CAMERA_LOST_CONNECT)
            {
                UpdateCameraStatus(int.Parse(sender.ToString()), false);
            }
            else if (e == VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION)
            {
                UpdateALPRDivision();
            }
            else if (e == VIEW_EVENT_TYPE_ENUM.ADD_CAMERA)
            {
                if (_favoriteViewUserControl != null)
                {
                    // The sender is cast with 'as', so a sender of another type reaches
                    // UpdateCamera as null; true marks an added camera and false a removed one.
                    _favoriteViewUserControl.UpdateCamera(sender as ChannelCameraEventArgs, true);
                }
            }
            else if (e == VIEW_EVENT_TYPE_ENUM.REMOVE_CAMERA)
            {
                if (_favoriteViewUserControl != null)
                {
                    _favoriteViewUserControl.UpdateCamera(sender as ChannelCameraEventArgs, false);
                }
            }
        }

        /// <summary>
        /// Serializes recognition handling and guards _isLocking.
        /// </summary>
        private object _lockCS = new object();
        /// <summary>
        /// Holds, as strings, the transaction ids of visits added to the not-recognized list;
        /// UpdatePrevVisitCustomer reads it to route updates to that list.
        /// </summary>
        private readonly HashSet<string> _notRecognizedTransactionIds = new HashSet<string>();
        /// <summary>
        /// -1 stands for no active channel camera.
        /// </summary>
        private int _curGeneralPTZCameraId = -1;
        /// <summary>
        /// Only LICENSE_PLATE_RECOGNITION_RESULT messages whose first parameter is a
        /// LicensePlateRecognitionResult are handled; all others return at once.
        /// </summary>
        private void CSWrapperClass_CatchEvent(object sender, WrapperEventArgs e)
        {
            if (e._msg == CS_MSG_ENUM.LICENSE_PLATE_RECOGNITION_RESULT)
            {
                var recognitionResult = e._param1 as LicensePlateRecognitionResult;
                if (recognitionResult == null)
                {
                    return;
                }

                // Polls the flag before entering the lock. The finally block clears the flag even
                // when NewVisitCustomer throws. Exceptions are logged and not rethrown, so the
                // raising code never sees them.
                WaitLeaveLock();
                try
                {
                    lock (_lockCS)
                    {
                        _isLocking = true;
                        NewVisitCustomer(recognitionResult);
                    }
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }
                finally
                {
                    lock (_lockCS)
                    {
                        _isLocking = false;
                    }
                }
            }
        }

        /// <summary>
        /// The steps run in this order: record the camera event, copy the detection result, rewrite
        /// the plate prefix, test for a stand-still vehicle, compute direction, and adjust the
        /// plate from the previous result. GetSamePrevRecognitionResult then decides the outcome:
        /// false stops here, true with a null transaction creates a new visit, and true with a
        /// transaction updates it. The prefix rewrite comes first, so every later step sees the
        /// rewritten plate.
        /// </summary>
        private void NewVisitCustomer(LicensePlateRecognitionResult recognitionResult)
        {
            RecordCameraViewModel.Instance.SaveRecordCameraEventRecord(recognitionResult.cameraId, recognitionResult.time, recognitionResult.notFoundPlate, recognitionResult.confidence);
            OtherServerVAService.Instance.CopyJPDetectionResult(recognitionResult);
            // Run before the stand-still and direction checks so those checks use the rewritten
            // plate.
            ReplaceL02LD(recognitionResult);

            var isStandStill = VisitCustomerViewModel.Instance.IsStandStill(recognitionResult);
            if (isStandStill)
            {
                Global.WriteLog($"{recognitionResult.licensePlateNumber}, dung yen mot cho");
            }

            VisitCustomerViewModel.Instance.CalcMovingDirection(recognitionResult);
            VisitCustomerViewModel.Instance.UpdateLicensePlateByPrevRecognitionResult(recognitionResult);
            PrevRecognitionResultInfo prevVisitTransaction;
            if (!VisitCustomerViewModel.Instance.GetSamePrevRecognitionResult(recognitionResult, out prevVisitTransaction))
            {
                return;
            }

            if (prevVisitTransaction != null)
            {
                UpdatePrevVisitCustomer(recognitionResult, prevVisitTransaction, isStandStill);
            }
            else
            {
                CreateNewVisitCustomer(recognitionResult, isStandStill);
            }
        }

        /// <summary>
        /// Merges a new result into an existing visit transaction. A stand-still result is only
        /// stored against the old transaction, keeping its API flags, with the stand-still argument
        /// set to true. Any other result may have its direction corrected, gets images saved and is
        /// possibly resent to the API. It then updates the stored visit and its list entry and is
        /// stored with the new flags.
        /// </summary>
        private void UpdatePrevVisitCustomer(LicensePlateRecognitionResult recognitionResult, PrevRecognitionResultInfo prevVisitTransaction, bool isStandStill)
        {
            if (isStandStill)
            {
                VisitCustomerViewModel.Instance.StorageRecognitionResult(recognitionResult, null, prevVisitTransaction.TransactionId,
                    prevVisitTransaction.IsSendCheckInToAPI, prevVisitTransaction.IsSendCheckOutToAPI, true);
                Global.WriteLog($"Bo qua xe {recognitionResult.licensePlateNumber}, xe dung yen mot cho");
                return;
            }

            // With check-out history updates allowed, a direction that disagrees with a previous
            // non-stand-still direction is overruled when the new result is farther behind on
            // distanceY or has more than 3 fewer candidates. For example, previous 10 candidates
            // and new 6 gives 6+3=9<10, so the previous direction wins; new 7 gives 10, which is
            // not below 10, so the new direction stays.
            if (Global.AllowUpdateCheckOutHistory)
            {
                if (!prevVisitTransaction.IsStandStill)
                {
                    if (recognitionResult.hasDirection)
                    {
                        if (prevVisitTransaction.InDirection.HasValue)
                        {
                            if (recognitionResult.inDirection != prevVisitTransaction.InDirection.Value)
                            {
                                if (recognitionResult.distanceY < prevVisitTransaction.DistanceY || recognitionResult.numOfCandidateResult + 3 < prevVisitTransaction.NumOfCandidateResult)
                                {
                                    recognitionResult.inDirection = prevVisitTransaction.InDirection.Value;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Otherwise an "out" result with distanceY under 100 is turned into "in". Because
                // && binds tighter than ||, either condition is enough: the previous result was a
                // non-stand-still "in" with DistanceY above 5, or HasPrevRecognitionResultCheckIn
                // finds an earlier check-in.
                if (recognitionResult.hasDirection && !recognitionResult.inDirection && (recognitionResult.distanceY < 100))
                {
                    if (!prevVisitTransaction.IsStandStill && (prevVisitTransaction.InDirection.HasValue && (prevVisitTransaction.InDirection.Value && prevVisitTransaction.DistanceY > 5))
                        || VisitCustomerViewModel.Instance.HasPrevRecognitionResultCheckIn(recognitionResult))
                    {
                        recognitionResult.inDirection = true;
                    }
                }
            }

            Console.WriteLine($"Xoa transaction id {prevVisitTransaction.TransactionId}, bien so {recognitionResult.licensePlateNumber}, ti le {recognitionResult.confidence}");

            Global.WriteDebugLog("Cap nhat transaction {0}, bien so {1}, ti le {2}, huong {3}, id {4}",
                           prevVisitTransaction.TransactionId,
                           recognitionResult.licensePlateNumber,
                           recognitionResult.confidence,
                           recognitionResult.inDirection.ToString(),
                           recognitionResult.detectedSessionId);

            if (!recognitionResult.notFoundPlate)
            {
                // Strictly more than 7 seconds after the transaction's time records motion, for
                // example 8 seconds; a gap of exactly 7 does not.
                if ((DateTime.Now - prevVisitTransaction.Time).TotalSeconds > 7)
                {
                    // vì mất nhiều thời gian xác nhận hướng xe nên nhiều khi đã ghi nhân liề sự kiện chụp ảnh thì mới xác định đc hướng xe
                    // vì vậy hàm UpdatePrevVisitCustomer đc chạy sau CreateNewVisitCustomer
                    // nếu xe mới đi qua có bién số biết rõ (vd: null, ti le nhận diện cao) thì mình nên kiểm tra ghi lại sự kiện chụp ảnh 
                    VisitCustomerViewModel.Instance.MotionRecord(recognitionResult.cameraId, recognitionResult.licensePlateNumber,
                        recognitionResult.timeSeconds, prevVisitTransaction.TransactionId, recognitionResult.notFoundPlate, recognitionResult.confidence);
                }
            }

            // The transaction id gets a "u" suffix here, while creation passes the bare id. Item3
            // and Item4 are the full and plate image paths, Item5 goes to the API, and Item1 and
            // Item2 go to the list entry.
            var imgs = StorageRecordSettingViewModel.Instance.SaveImage(recognitionResult, prevVisitTransaction.TransactionId + "u");
            recognitionResult.fullImgPath = imgs.Item3;
            recognitionResult.plateImgPath = imgs.Item4;
            // Keep the previous API flags unless one of the SendToAPI calls below overwrites them
            // through its out parameters.
            var isSendCheckInToAPI = prevVisitTransaction.IsSendCheckInToAPI;
            var isSendCheckOutToAPI = prevVisitTransaction.IsSendCheckOutToAPI;
            var searchLicensePlate = StringHelper.GetSearchLicensePlate(recognitionResult.licensePlateNumber);
            // Resend when the normalized plate changed and the new confidence is not lower. A
            // longer plate also qualifies if its confidence is within 0.05 below: a stored
            // 7-character plate at 0.90 and a new 8-character plate at 0.87 qualifies, because
            // 0.87 > 0.85.
            if (prevVisitTransaction.LicensePlate != searchLicensePlate &&
                (recognitionResult.confidence >= prevVisitTransaction.Confidence || // Đề phòng trường hợp tỷ lệ nhận dạng interphone thấp hơn ocs
                    (searchLicensePlate.Length > prevVisitTransaction.LicensePlate.Length && recognitionResult.confidence > prevVisitTransaction.Confidence - 0.05))) // Bắt trường hợp ocs read sai dấu . khảng cách
            {
                // Nếu biển số thay đổi thì reset lại cờ api
                VisitCustomerViewModel.Instance.SendToAPI(prevVisitTransaction.TransactionId, recognitionResult.fullImgPath, imgs.Item5, recognitionResult, out isSendCheckInToAPI, out isSendCheckOutToAPI);
            }
            else
            {
                // Nếu không gửi theo biển số mới thì tiếp tục gửi lại API khi tỷ lệ thấp hơn ngưỡng hoặc chưa gửi thành công
                if (prevVisitTransaction.InDirection.HasValue)
                {
                    // Confidence is a fraction and the settings are percentages, hence the factor
                    // of 100: a stored 0.72 gives 72, which is below a setting of 80, so the
                    // result is resent even if the earlier send succeeded.
                    if (prevVisitTransaction.InDirection.Value)
                    {
                        if (((prevVisitTransaction.Confidence * 100) < APIAndServerSettingViewModel.Instance.Setting.MinConfidenceCheckInAPI) || (!prevVisitTransaction.IsSendCheckInToAPI))
                        {
                            VisitCustomerViewModel.Instance.SendToAPI(prevVisitTransaction.TransactionId, recognitionResult.fullImgPath, imgs.Item5, recognitionResult, out isSendCheckInToAPI, out isSendCheckOutToAPI);
                        }
                    }
                    else
                    {
                        if (((prevVisitTransaction.Confidence * 100) < APIAndServerSettingViewModel.Instance.Setting.MinConfidenceCheckOutAPI) || (!prevVisitTransaction.IsSendCheckOutToAPI))
                        {
                            VisitCustomerViewModel.Instance.SendToAPI(prevVisitTransaction.TransactionId, recognitionResult.fullImgPath, imgs.Item5, recognitionResult, out isSendCheckInToAPI, out isSendCheckOutToAPI);
                        }
                    }
                }
                else
                {
                    // With no known direction, only the check-in threshold is tested, and the send
                    // flags are not consulted.
                    if ((prevVisitTransaction.Confidence * 100) < APIAndServerSettingViewModel.Instance.Setting.MinConfidenceCheckInAPI)
                    {
                        VisitCustomerViewModel.Instance.SendToAPI(prevVisitTransaction.TransactionId, recognitionResult.fullImgPath, imgs.Item5, recognitionResult, out isSendCheckInToAPI, out isSendCheckOutToAPI);
                    }
                }
            }

            var visitCustomerModel = VisitCustomerViewModel.Instance
                .UpdateVisitCustomerByTransactionId(prevVisitTransaction.TransactionId, recognitionResult);

            // The tab chosen when the visit was created is remembered, so the update reaches
            // the list that holds the entry.
            if (_notRecognizedTransactionIds.Contains(prevVisitTransaction.TransactionId.ToString()))
            {
                _notRecognizedUserControl.UpdateVisitCustomerFromSideBar(prevVisitTransaction.TransactionId, recognitionResult, visitCustomerModel,
                imgs.Item1, imgs.Item2);
            }
            else
            {
                _customerVisitUserControl.UpdateVisitCustomerFromSideBar(prevVisitTransaction.TransactionId, recognitionResult, visitCustomerModel,
                    imgs.Item1, imgs.Item2);
            }

            // The last argument is false here; only the stand-still branch above stores with true.
            VisitCustomerViewModel.Instance.StorageRecognitionResult(recognitionResult, null, prevVisitTransaction.TransactionId, isSendCheckInToAPI, isSendCheckOutToAPI, false);
        }

        /// <summary>
        /// A stand-still vehicle is kept only if its plate was found with confidence at or above
        /// the direction's API minimum, and only if it has not already arrived today. Every other
        /// result is saved, sent to the API and added to a list.
        /// </summary>
        private void CreateNewVisitCustomer(LicensePlateRecognitionResult recognitionResult, bool isStandStill)
        {
            if (isStandStill)
            {
                if (recognitionResult.notFoundPlate ||
                    recognitionResult.confidence < APIAndServerSettingViewModel.Instance.GetMinConfidenceSendToApi(recognitionResult.inDirection))
                {
                    Global.WriteLog($"Bo qua xe {recognitionResult.licensePlateNumber}, xe dung yen mot cho, ti le {recognitionResult.confidence}");
                    return;
                }
            }

            var hasArrived = VisitCustomerViewModel.Instance.IsArrivedToDay(recognitionResult.licensePlateNumber);
            if (isStandStill && hasArrived)
            {
                Global.WriteLog($"Bo qua xe {recognitionResult.licensePlateNumber}, xe dung yen mot cho");
                return;
            }

            Repository.Models.VisitCustomerModel visitCustInfo;
            Tuple<Image, Image, string, string, string, string> imgs;
            var isSaved = SaveVisitCustomerToDb(recognitionResult, out visitCustInfo, out imgs);
            // Motion is recorded only when the database save succeeded.
            if (isSaved)
            {
                VisitCustomerViewModel.Instance.MotionRecord(recognitionResult.cameraId, recognitionResult.licensePlateNumber,
                        recognitionResult.timeSeconds, visitCustInfo.TransactionId, recognitionResult.notFoundPlate, recognitionResult.confidence);
            }

            // Stops only when GetVisitCustInfo returned nothing; if only the database save failed,
            // both out values are still set and processing continues.
            if (visitCustInfo == null || imgs == null)
            {
                return;
            }

            bool isSendCheckInToAPI, isSendCheckOutToAPI;
            VisitCustomerViewModel.Instance.SendToAPI(visitCustInfo.TransactionId, recognitionResult.fullImgPath, imgs.Item5, recognitionResult, out isSendCheckInToAPI, out isSendCheckOutToAPI);

            // DoAction runs only when GetCustomerInfo returns false.
            var isCheckOutToday = VisitCustomerViewModel.Instance.GetCustomerInfo(visitCustInfo, imgs.Item6, recognitionResult);
            if (!isCheckOutToday)
            {
                VisitCustomerViewModel.Instance.DoAction(visitCustInfo, imgs.Item6, true, recognitionResult.cameraId, recognitionResult.confidence);
            }

            // The id is remembered here so that a later UpdatePrevVisitCustomer sends its update
            // to this same list.
            if (IsAddToNotRecognizedTab(recognitionResult))
            {
                _notRecognizedTransactionIds.Add(visitCustInfo.TransactionId.ToString());
                _notRecognizedUserControl.AddVisitCustomerToSidebarAsync(recognitionResult, visitCustInfo, imgs.Item1, imgs.Item2);
            }
            else
            {
                _customerVisitUserControl.AddVisitCustomerToSidebarAsync(recognitionResult, visitCustInfo, imgs.Item1, imgs.Item2);
            }

            if (visitCustInfo != null)
            {
                // Uses the stored in time when the visit already has an in, otherwise the time of
                // this recognition.
                DateTime? inVisitTime = visitCustInfo.HasIn ? visitCustInfo.InTime : recognitionResult.time;
                VisitCustomerViewModel.Instance.StorageRecognitionResult(recognitionResult, inVisitTime, visitCustInfo.TransactionId, isSendCheckInToAPI, isSendCheckOutToAPI, false);
            }
        }

        /// <summary>
        /// Both out values are cleared first so that every return path assigns them. Image paths go
        /// into the In or Out fields according to inDirection, and the result of SaveVisitCust is
        /// returned.
        /// </summary>
        private bool SaveVisitCustomerToDb(LicensePlateRecognitionResult recognitionResult, out Repository.Models.VisitCustomerModel visitCustInfo, out Tuple<Image, Image, string, string, string, string> imgs)
        {
            visitCustInfo = null;
            imgs = null;

            visitCustInfo = VisitCustomerViewModel.Instance.GetVisitCustInfo(recognitionResult);
            if (visitCustInfo == null)
            {
                return false;
            }

            imgs = StorageRecordSettingViewModel.Instance.SaveImage(recognitionResult, visitCustInfo.TransactionId);
            recognitionResult.fullImgPath = imgs.Item3;
            recognitionResult.plateImgPath = imgs.Item4;
            
            if (recognitionResult.inDirection)
            {
                visitCustInfo.InFullImgPath = recognitionResult.fullImgPath;
                visitCustInfo.InPlateNumberImgPath = recognitionResult.plateImgPath;
            }
            else
            {
                visitCustInfo.OutFullImgPath = recognitionResult.fullImgPath;
                visitCustInfo.OutPlateNumberImgPath = recognitionResult.plateImgPath;
            }

            // Save to database
            if (VisitCustomerViewModel.Instance.SaveVisitCust(visitCustInfo))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A missing plate always goes to the not-recognized list. Otherwise the confidence is
        /// compared with the direction's threshold converted to a fraction: a check-in setting of
        /// 80 becomes 0.8, so an "in" result at 0.75 goes to the not-recognized list.
        /// </summary>
        private bool IsAddToNotRecognizedTab(LicensePlateRecognitionResult recognitionResult)
        {
            if (recognitionResult.notFoundPlate)
            {
                return true;
            }

            float percent = 0;
            if (recognitionResult.inDirection)
            {
                percent = APIAndServerSettingViewModel.Instance.Setting.MinConfidenceCheckInAPI / 100f;
            }
            else
            {
                percent = APIAndServerSettingViewModel.Instance.Setting.MinConfidenceCheckOutAPI / 100f;
            }

            return recognitionResult.confidence < percent;
        }

        /// <summary>
        /// Acts only when a plate was found and Global.ReplaceL02LD is non-empty. If the normalized
        /// upper-case plate starts with that prefix followed by "L0", every occurrence of
        /// prefix+"L0" becomes prefix+"LD". With prefix "XX", "XXL01234" becomes "XXLD1234". The
        /// number and the search field both receive the normalized form.
        /// </summary>
        private void ReplaceL02LD(LicensePlateRecognitionResult recognitionResult)
        {
            if (recognitionResult.notFoundPlate || string.IsNullOrEmpty(Global.ReplaceL02LD))
            {
                return;
            }

            var searchLicensePlateUpper = StringHelper.GetSearchLicensePlate(recognitionResult.licensePlateNumber).ToUpper();
            var ld = Global.ReplaceL02LD + "L0";
            if (!searchLicensePlateUpper.StartsWith(ld))
            {
                return;
            }

            recognitionResult.licensePlateNumber = searchLicensePlateUpper.Replace(ld, Global.ReplaceL02LD + "LD");
            recognitionResult.licensePlateNumberSearch = recognitionResult.licensePlateNumber;
        }

        private void InitializeMainContent()
        {
            // Panel1 keeps its 350-pixel width when the control is resized, so only the view area
            // grows or shrinks.
            this.mainContentSplit.FixedPanel = FixedPanel.Panel1;
            this.mainContentSplit.SplitterDistance = 350;
        }

        private void InitializeCameraListUserControl()
        {
            _cameraListUserControl = new CameraListUserControl() { Dock = DockStyle.Fill, Margin = new Padding(0) };
        }

        private void InitializePTZBox()
        {
            _generalPTZBoxUSerControl = new GeneralPTZBoxUSerControl(mainContentSplit);
        }

        /// <summary>
        /// The PTZ box is shown only while at least one PTZ camera is configured.
        /// </summary>
        private void UpdateGeneralPTZBoxVisible()
        {
            if (CameraSettingViewModel.Instance.HasPTZCamera())
            {
                _sidebarUserControl.ShowSideBarItem(_generalPTZBoxUSerControl);
            }
            else
            {
                _sidebarUserControl.HideSideBarItem(_generalPTZBoxUSerControl);
            }
        }

        private void InitializeNetworkDriveBox()
        {
            // The network drive box gets the parameterless UpdateNetworkDriveBoxVisible as a
            // callback, which shows it again only if drives exist.
            _networkDriveUserControl = new NetworkDriveUserControl(UpdateNetworkDriveBoxVisible);
        }

        /// <summary>
        /// At startup the box is always hidden; it appears later through the callback, a settings
        /// change or leaving full screen.
        /// </summary>
        private void UpdateNetworkDriveBox()
        {
            UpdateNetworkDriveBoxVisible(false);
        }

        private void UpdateNetworkDriveBoxVisible()
        {
            UpdateNetworkDriveBoxVisible(true);
        }

        /// <summary>
        /// True shows the box only when a network drive exists and hides it otherwise; false always
        /// hides it.
        /// </summary>
        private void UpdateNetworkDriveBoxVisible(bool isVisible)
        {
            if (isVisible)
            {
                if (StorageRecordSettingViewModel.Instance.HasNetworkDrive())
                {
                    _sidebarUserControl.ShowSideBarItem(_networkDriveUserControl);
                    return;
                }
            }

            _sidebarUserControl.HideSideBarItem(_networkDriveUserControl);
        }

        private void InitializeSideBar()
        {
            // The sidebar is placed in Panel1, the fixed-width panel, and receives all six boxes.
            // Some of them are null when VMS or LPR support is off.
            _sidebarUserControl = new SidebarUserControl() { Dock = DockStyle.Fill, Margin = new Padding(0) };
            _sidebarUserControl.BackColor = StyleManager.CurrentStyle.HierarchyBgColor;

            _sidebarUserControl.AddSideBarItem(_favoriteViewUserControl, true);
            _sidebarUserControl.AddSideBarItem(_cameraListUserControl, true);
            _sidebarUserControl.AddSideBarItem(_networkDriveUserControl, true);
            _sidebarUserControl.AddSideBarItem(_generalPTZBoxUSerControl, true);
            _sidebarUserControl.AddSideBarItem(_customerVisitUserControl, true);
            _sidebarUserControl.AddSideBarItem(_notRecognizedUserControl, true);

            this.mainContentSplit.Panel1.Controls.Add(_sidebarUserControl);
        }

        private void InitializeFavoriteView()
        {
            if (!Global.IsVMS)
            {
                return;
            }

            _favoriteViewUserControl = new FavoriteViewUserControl();
        }

        /// <summary>
        /// Follows the same VMS check as InitializeFavoriteView, so the control it loads has been
        /// created.
        /// </summary>
        private void LoadFavoriteView()
        {
            if (!Global.IsVMS)
            {
                return;
            }

            _favoriteViewUserControl.InitializeAll();
        }

        /// <summary>
        /// Not null-guarded; OpenView must come after Load has created the network drive box.
        /// </summary>
        private void LoadNetworkDrives()
        {
            _networkDriveUserControl.LoadNetworkDrives();
        }

        private void InitializeVisitCustomerSideBar()
        {
            if (!GlobalProvider.IsSupportLPR)
            {
                return;
            }

            // Both lists receive UpdateSizeBarTitle so they can change their own sidebar titles.
            this._customerVisitUserControl = new VisitCustomerUserControl(UpdateSizeBarTitle);
            this._notRecognizedUserControl = new NotRecognizeUserControl(UpdateSizeBarTitle);
        }

        private void InitializeView()
        {
            // The view starts with the saved ALPR division, and the main form is told that
            // division right away.
            ViewUserControl = new ViewUserControl(AppSettingViewModel.Instance.Setting.ALPRDivision, VIEW_MODE_ENUM.ALPR);
            ViewUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            viewContainerPanel.Controls.Add(ViewUserControl);
            Global.mainForm.SetDivision(ViewUserControl.Division, ViewUserControl.DivisionText);
            AssignCameraToChannel();
        }

        /// <summary>
        /// Outside VMS mode, this places each stored channel/camera pair for ALPR mode into its
        /// channel.
        /// </summary>
        private void AssignCameraToChannel()
        {
            if (Global.IsVMS)
            {
                return;
            }

            var channelCameraIds = ChannelSettingViewModel.Instance.GetChannelCameraIdsByViewMode(VIEW_MODE_ENUM.ALPR);
            foreach (var item in channelCameraIds)
            {
                ViewUserControl.AddCamera(item.ChannelIndex, item.CameraId);
            }
        }

        /// <summary>
        /// Before the view exists, this falls back to the saved division with no text.
        /// </summary>
        private void UpdateALPRDivision()
        {
            if (ViewUserControl != null)
            {
                Global.mainForm.SetDivision(ViewUserControl.Division, ViewUserControl.DivisionText);
            }
            else
            {
                Global.mainForm.SetDivision(AppSettingViewModel.Instance.Setting.ALPRDivision, null);
            }
        }

        private void UpdateSizeBarTitle(ISideBarUserControl sideBarUserControl, string title)
        {
            _sidebarUserControl.UpdateSideBarTitle(sideBarUserControl, title);
        }

        /// <summary>
        /// Also reached before Load has run, which is why UpdateALPRDivision handles a missing
        /// view; the two loads, however, need Load to have run.
        /// </summary>
        public void OpenView()
        {
            UpdateALPRDivision();
            LoadFavoriteView();
            LoadNetworkDrives();
        }

        public void CloseView()
        {
        }

        /// <summary>
        /// Never blocks the application from exiting.
        /// </summary>
        public bool ExitApp()
        {
            return true;
        }

        /// <summary>
        /// Uses the parameterless variant, so the network drive box reappears if drives now exist.
        /// </summary>
        public void UpdateWhenSettingChanged()
        {
            UpdateGeneralPTZBoxVisible();
            UpdateNetworkDriveBoxVisible();
            if (_cameraListUserControl != null)
            {
                _cameraListUserControl.ShowCameraHierarchy();
            }
        }

        /// <summary>
        /// Entering full screen without LPR support collapses the whole sidebar. With LPR support,
        /// only the camera list, network drive and PTZ boxes are hidden, so the visit lists stay
        /// visible. Leaving full screen restores them, and PTZ and network drives again depend on
        /// their conditions.
        /// </summary>
        public void UpdateWhenFullScreenModeChanged(bool fullScreenMode)
        {
            if (fullScreenMode)
            {
                if (!GlobalProvider.IsSupportLPR)
                {
                    SetVisibleSideBar(false);
                }
                else
                {
                    _sidebarUserControl.HideSideBarItem(_cameraListUserControl);
                    _sidebarUserControl.HideSideBarItem(_networkDriveUserControl);
                    _sidebarUserControl.HideSideBarItem(_generalPTZBoxUSerControl);
                }
            }
            else
            {
                if (!GlobalProvider.IsSupportLPR)
                {
                    SetVisibleSideBar(true);
                }
                else
                {
                    _sidebarUserControl.ShowSideBarItem(_cameraListUserControl);
                    UpdateGeneralPTZBoxVisible();
                    UpdateNetworkDriveBoxVisible();
                }
            }
        }

        /// <summary>
        /// Sets both the split's collapsed state and the panel's visibility, in the same direction.
        /// </summary>
        private void SetVisibleSideBar(bool isVisible)
        {
            if (isVisible)
            {
                mainContentSplit.Panel1Collapsed = false;
                mainContentSplit.Panel1.Show();
            }
            else
            {
                mainContentSplit.Panel1Collapsed = true;
                mainContentSplit.Panel1.Hide();
            }
        }

        /// <summary>
        /// Returns at once when no result is in progress; otherwise it polls every 10 ms.
        /// </summary>
        private void WaitLeaveLock()
        {
            // Làm như thế này để ko block cái hàm CS trả về event gây ra tình trạng chập chờn
            while (_isLocking)
            {
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The first SizeChanged event is ignored; only later ones relayout the channels.
        /// </summary>
        private bool isTheFirstRaiseSizeChangedEvent = true;
        private void Panel1_SizeChanged(object sender, EventArgs e)
        {
            if (isTheFirstRaiseSizeChangedEvent)
            {
                isTheFirstRaiseSizeChangedEvent = false;
                return;
            }
            ViewUserControl.UpdateChannelsWhenSizeChanged();
        }

        /// <summary>
        /// Always reports the key as not handled.
        /// </summary>
        public bool HandleProcessKeyDown(Keys keyData)
        {
            return false;
        }

        /// <summary>
        /// The dialog is modal and is disposed after it closes. A non-empty key then opens the
        /// matching cameras on the screen selected in the dialog.
        /// </summary>
        public void SearchCameraMainButtonClick()
        {
            var searchCameraUserControl = new SearchCameraUserControl(SearchCameraByKey, true);
            Forms.DialogForm dialog = new Forms.DialogForm(searchCameraUserControl, "SEARCH", true, false);
            dialog.ShowDialog();
            dialog.Dispose();
            if (!string.IsNullOrEmpty(searchCameraUserControl.SearchCameraKey))
            {
                MultiScreenViewUserControl.ShowAtScreen(
                    CameraSettingViewModel.Instance.FindCameraByKey(searchCameraUserControl.SearchCameraKey),
                    searchCameraUserControl.SelectedScreenName);
            }
        }

        /// <summary>
        /// Given to the search control as its check: true when at least one camera matches the key.
        /// </summary>
        private bool SearchCameraByKey(string searchKey)
        {
            return CameraSettingViewModel.Instance.FindCameraByKey(searchKey).Count > 0;
        }
        #endregion
    }
}
