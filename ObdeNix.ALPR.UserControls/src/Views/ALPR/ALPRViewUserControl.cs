/*
 * Builds the ALPR screen: a split container whose left panel holds a sidebar of tool panels and
 * whose right panel holds the channel grid. On the first Load it creates the sidebar children,
 * then the sidebar that hosts them, then the view, and only then wires the view, resize and
 * wrapper events. Plate and face recognition messages from CSWrapperClass.CatchEvent are handled
 * one at a time through a flag gate (_isLocking guarded by _lockCS). A plate result is normalized,
 * filtered against waiting results and turned into a new or updated visit customer, and the
 * outcome is pushed back to LPRV2ViewModel. _notRecognizedTransactionIds links a transaction to
 * the sidebar tab that first received it.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views.FaceRecognition;
using ObdeNix.Common.Helpers;
using ObdeNix.LicenseKey.Core;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.Repository.Models;
using System.Collections.Generic;
using static ObdeNix.ALPR.UserControls.ViewModels.ALPR.LPRV2ViewModel;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public partial class ALPRViewUserControl : UserControl, IALPRViewUserControl
    {
        /// <summary>
        /// Created only when Global.IsVMS is true; otherwise it stays null, and the
        /// favorite-related methods check for that.
        /// </summary>
        private IFavoriteUserControl _favoriteViewUserControl;

        private CameraListUserControl _cameraListUserControl;
        /// <summary>
        /// This field and the one below are created only when GlobalProvider.IsSupportLPR is true,
        /// so both stay null without LPR support.
        /// </summary>
        private VisitCustomerUserControl _customerVisitUserControl;
        private NotRecognizeUserControl _notRecognizedUserControl;
        private GeneralPTZBoxUSerControl _generalPTZBoxUSerControl;
        private NetworkDriveUserControl _networkDriveUserControl;
        /// <summary>
        /// Created only when GlobalProvider.IsSupportImageProcessing is true.
        /// </summary>
        private FaceRecognitionResultUserControl _faceRecognitionResultUserControl;
        /// <summary>
        /// Guards _isLocking; WaitLeaveLock and the finally blocks in CSWrapperClass_CatchEvent
        /// read and write the flag only while holding this object.
        /// </summary>
        private object _lockCS = new object();
        /// <summary>
        /// Holds the transaction ids whose visit entry went to the not-recognized tab;
        /// CreateNewVisitCustomer adds to it and UpdateVisitCustomer reads it to pick the list that
        /// gets the update.
        /// </summary>
        private readonly HashSet<string> _notRecognizedTransactionIds = new HashSet<string>();
        /// <summary>
        /// True while a recognition message is being processed; set by WaitLeaveLock and cleared in
        /// the handler's finally block.
        /// </summary>
        private bool _isLocking = false;

        /// <summary>
        /// Camera id of the active channel for the PTZ box, or -1 when no channel is active.
        /// </summary>
        private Int32 _curGeneralPTZCameraId = -1;

        private SidebarUserControl _sidebarUserControl;

        /// <summary>
        /// Assigned in InitializeView, so it is null until the first Load has run.
        /// </summary>
        public ViewUserControl ViewUserControl { get; set; }
        public IFavoriteUserControl FavoriteUserControl { get { return _favoriteViewUserControl; } }

        public ALPRViewUserControl()
        {
            this.Dock = DockStyle.Fill;
            // Only the designer controls are built here; the sidebar, view and event wiring wait
            // for Load.
            InitializeComponent();

            this.Load += ALPRViewUserControl_Load;
        }

        private void ALPRViewUserControl_Load(Object sender, EventArgs e)
        {
            InitializeAll();
            // Unsubscribing after the first run means a later Load does not build a second set of
            // controls or attach the event handlers twice.
            this.Load -= ALPRViewUserControl_Load;
        }

        /// <summary>
        /// The order matters. The sidebar children must exist before InitializeSideBar adds them.
        /// _sidebarUserControl must exist before the title bar icons and the Update*Visible calls
        /// use it. ViewUserControl must exist before AssignEventHandler subscribes to its
        /// ViewEvent.
        /// </summary>
        private void InitializeAll()
        {
            InitializeMainContent();

            InitializeFavoriteView();

            InitializeCameraListUserControl();

            InitializePTZBox();

            InitializeNetworkDriveBox();

            InitializeVisitCustomerSideBar();

            InitializeFaceRecognitionSideBar();

            InitializeSideBar();

            InitializeTitleBarExtIcon();

            InitializeView();

            UpdateGeneralPTZBoxVisible();

            UpdatePlateDetectBoxVisible();

            UpdateFaceRecognitionBoxVisible();

            UpdateNetworkDriveBox();

            AssignEventHandler();

            UpdateALPRServiceView();

            ShowFavoriteViewsAtScreen();
        }

        /// <summary>
        /// Hands the work to Global.AsyncThread together with a condition that stays true while the
        /// sidebar is not loaded, and a 500 value. The camera search box and the network drive
        /// refresh button are attached to the sidebar items that hold those controls.
        /// </summary>
        private void InitializeTitleBarExtIcon()
        {
            if (_sidebarUserControl == null)
            {
                return;
            }
            Global.AsyncThread(this, () =>
            {
                SidebarUserControl.SideBarControlItem cameraListSBCI = _sidebarUserControl.GetSideBarItem(_cameraListUserControl);
                _cameraListUserControl.InitializeSearchCameraBox(cameraListSBCI);

                SidebarUserControl.SideBarControlItem networkDriveSBCI = _sidebarUserControl.GetSideBarItem(_networkDriveUserControl);
                _networkDriveUserControl.InitializeRefreshButton(networkDriveSBCI);
            }, () => { return !_sidebarUserControl.IsLoaded; }, 500);
        }

        /// <summary>
        /// Only in VMS mode. Each favorite view that names a screen present in Screen.AllScreens is
        /// opened on that screen, with the same not-loaded condition given to Global.AsyncThread
        /// and a 1500 value.
        /// </summary>
        private void ShowFavoriteViewsAtScreen()
        {
            if (Global.IsVMS == false || _sidebarUserControl == null)
            {
                return;
            }
            Global.AsyncThread(this, () =>
            {
                Screen[] allScreens = Screen.AllScreens;
                foreach (var favoriteView in FavoriteViewViewModel.Instance.FavoriteViews)
                {
                    
                    // A favorite with no screen name, or whose screen is not connected, is
                    // skipped; the lookup runs once for the test and again to fetch the screen.
                    if (String.IsNullOrEmpty(favoriteView.ScreenName) == false && FavoriteViewViewModel.Instance.FindScreenByName(allScreens, favoriteView.ScreenName) != null)
                    {
                        Screen screen = FavoriteViewViewModel.Instance.FindScreenByName(allScreens, favoriteView.ScreenName);
                        MultiScreenViewUserControl.ShowAtScreen(favoriteView, screen);
                    }
                }
            }, () => { return !_sidebarUserControl.IsLoaded; }, 1500);
        }

        /// <summary>
        /// Runs after AssignEventHandler in InitializeAll, so the wrapper event subscription is
        /// already in place.
        /// </summary>
        private void UpdateALPRServiceView() => ALPRServiceView.Instance.Initialize();      

        /// <summary>
        /// Panel1 resizes relayout the channels, view events drive the PTZ box, camera status and
        /// favorites, and wrapper events bring in recognition results.
        /// </summary>
        private void AssignEventHandler()
        {
            mainContentSplit.Panel1.SizeChanged += Panel1_SizeChanged;
            ViewUserControl.ViewEvent += ViewUserControl_ViewEvent;
            CSWrapperClass.CatchEvent += CSWrapperClass_CatchEvent;
        }

        /// <summary>
        /// Points the PTZ box at the camera of the newly active channel, or at -1 when no channel
        /// is active; it does nothing when PTZ is not supported.
        /// </summary>
        private void UpdateGeneralPTZControlWhenChannelActivedChanged(Channel channel)
        {
            if (Global.IsSupportPTZ == false)
            {
                return;
            }

            if (channel == null)
            {
                _curGeneralPTZCameraId = -1;
            }
            else
            {
                _curGeneralPTZCameraId = channel.CameraId;
            }

            // _generalPTZBoxUSerControl is always created in InitializePTZBox, so it is not null
            // here once Load has run.
            _generalPTZBoxUSerControl.SetCamera(_curGeneralPTZCameraId);
        }

        public void UpdateCameraStatus(Int32 cameraId, Boolean isConnected)
        {
            if (_cameraListUserControl == null)
            {
                return;
            }
            _cameraListUserControl.UpdateCameraStatus(cameraId, isConnected);
        }

        /// <summary>
        /// Events are ignored unless the global view mode matches this view's mode. The sender
        /// carries a different payload for each event: a Channel for activation, an object whose
        /// ToString is the camera id for connection changes, and ChannelCameraEventArgs for adding
        /// or removing a camera.
        /// </summary>
        private void ViewUserControl_ViewEvent(Object sender, VIEW_EVENT_TYPE_ENUM e)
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
                // sender.ToString() must be an integer string, because Int32.Parse throws on
                // anything else; a sender of "12" marks camera 12 as connected.
                UpdateCameraStatus(Int32.Parse(sender.ToString()), true);
            }
            else if (e == VIEW_EVENT_TYPE_ENUM.CAMERA_LOST_CONNECT)
            {
                UpdateCameraStatus(Int32.Parse(sender.ToString()), false);
            }
            else if (e == VIEW_EVENT_TYPE_ENUM.CHANGE_DIVISION)
            {
                UpdateALPRDivision();
            }
            else if (e == VIEW_EVENT_TYPE_ENUM.UPDATE_CHANNEL_CAMERAS)
            {
                UpdateFavoriteCameras(ViewUserControl);
            }
            else if (e == VIEW_EVENT_TYPE_ENUM.ADD_CAMERA)
            {
                if (_favoriteViewUserControl != null)
                {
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
        /// Each message type takes the gate before any work and releases it in finally. Because of
        /// this, an exception thrown by the processing, which is logged, still frees the gate for
        /// the next message.
        /// </summary>
        private void CSWrapperClass_CatchEvent(object sender, WrapperEventArgs e)
        {
            CS_MSG_ENUM type = e._msg;

            if (type == CS_MSG_ENUM.MSG_ADD_VISIT_CUSTOMER)
            {
                // Any other payload type for this message is dropped without taking the gate.
                LicensePlateRecognitionResult recognitionResult = e._param1 as LicensePlateRecognitionResult;
                if (recognitionResult == null)
                {
                    return;
                }
                try
                {
                    WaitLeaveLock();
                    NewVisitCustomer(recognitionResult);
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }				
                finally
                {
                    // Clearing the flag under the same lock that WaitLeaveLock uses lets a waiting
                    // thread see the change on its next poll.
                    lock (_lockCS)
                    {
                        _isLocking = false;
                    }
                }
            }
            else if (type == CS_MSG_ENUM.MSG_ADD_FACE_RECOGNITION_RESULT)
            {
                // A payload that is not an ImageProcessingResult is dropped before the gate is
                // taken.
                if (!(e._param1 is ImageProcessingResult recognitionFaceResult))
                {
                    return;
                }

                // imgs is null when the second parameter is not this five-item tuple;
                // NewRecognitionFace then decodes the images from the result's base64 fields.
                Tuple<Image, Image, String, String, String> imgs = e._param2 as Tuple<Image, Image, String, String, String>;
                try
                {
                    WaitLeaveLock();
                    NewRecognitionFace(recognitionFaceResult, imgs);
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
        /// Runs the plate pipeline: normalize, check the wait-next state, record the camera event,
        /// optionally trigger a checkout, and then create or update the visit customer tied to the
        /// previous result. Every path that has an outcome ends in a PushResult call, which stores
        /// it for the next lookup.
        /// </summary>
        private void NewVisitCustomer(LicensePlateRecognitionResult recognitionResult)
        {
            //1) Validate recognition result
            recognitionResult.jpLP = OtherServerVAService.Instance.GetJPLiscensePlateResult(recognitionResult);
            // ReplaceL02LD and FormatVietnamsesPlate read licensePlateNumberSearch, so it has to
            // be filled before they run.
            if (string.IsNullOrEmpty(recognitionResult.licensePlateNumberSearch))
            {
                recognitionResult.licensePlateNumberSearch = StringHelper.GetSearchLicensePlate(recognitionResult.licensePlateNumber);
            }
            // The order matters: confidence is adjusted first, then the L0 to LD rewrite, then the
            // Vietnamese trailing-1 trim, then the Philippine character repair. The country checks
            // let at most one of the last two change the plate.
            ValidRecognitionResultConf(recognitionResult);
            ReplaceL02LD(recognitionResult);
            FormatVietnamsesPlate(recognitionResult);
            FormatPhilipinPlate(recognitionResult);

            //2) Validate plate is wait next
            LPRV2ViewModel.Instance.RemoveWaitNextResult(recognitionResult);
            // The earlier wait-next entry for this result is removed before the check; when the
            // check still returns true, the result is held back and nothing is recorded or saved.
            if (LPRV2ViewModel.Instance.WaitNextResult(recognitionResult))
            {
                return;
            }

            //3) Save camera record
            RecordCameraViewModel.Instance.SaveRecordCameraEventRecord(recognitionResult.cameraId, (DateTime)recognitionResult.time, recognitionResult.notFoundPlate, recognitionResult.confidence);

            //4) Auto checkout
            if (recognitionResult.notFoundPlate == false &&
                recognitionResult.standStillConf < 30 &&
                GlobalProvider.IsSupportImageProcessing)
            {
                //auto checkout
                ParkingLotService.Instance.TriggerCheckoutCameraEvent(recognitionResult.cameraId, recognitionResult.licensePlateNumberSearch);                
            }

            //5) Get prev result

            if (LPRV2ViewModel.Instance.GetPrevResult(recognitionResult, out LicensePlateRecognitionResultEx prevResult) == false)
            {
                // When no previous result can be fetched, processing stops after the camera record
                // and checkout steps.
                return;
            }

            // With no previous result to merge into, a new visit customer is created; a skipped or
            // failed creation returns null and nothing is pushed.
            if (prevResult == null)
            {
                var visitCust = CreateNewVisitCustomer(recognitionResult, out bool isSendToAPI);
                if (visitCust != null)
                {
                    // The single sent flag goes into the check-in slot for an inbound result and
                    // into the check-out slot otherwise; the image path stored with it also
                    // depends on the direction.
                    LPRV2ViewModel.Instance.PushResult(recognitionResult, visitCust.TransactionId, recognitionResult.inDirection ? isSendToAPI : false, recognitionResult.inDirection ? false : isSendToAPI, 
                        recognitionResult.inDirection ? visitCust.InFullImgPath : visitCust.OutFullImgPath);
                }
            }
            else
            {
                // Returns the visit only when this result has moved further than the previous one;
                // the out flags are filled on both paths.
                var visitCust = UpdateVisitCustomer(recognitionResult, prevResult, out bool isSendCheckInToAPI, out bool isSendCheckOutToAPI);
                if (visitCust != null)
                {
                    LPRV2ViewModel.Instance.PushResult(recognitionResult, visitCust.TransactionId, isSendCheckInToAPI, isSendCheckOutToAPI, 
                        recognitionResult.inDirection ? visitCust.InFullImgPath : visitCust.OutFullImgPath);
                }
                else
                {
                    // When nothing new came back, the previous result is pushed again with the
                    // refreshed API flags and this result's time, so its record stays current
                    // without a new transaction.
                    prevResult.SendCheckInToAPI = isSendCheckInToAPI;
                    prevResult.SendCheckOutToAPI = isSendCheckOutToAPI;
                    prevResult.Result.timeSeconds = recognitionResult.timeSeconds;
                    LPRV2ViewModel.Instance.PushResult(prevResult);
                }
            }
        }

        /// <summary>
        /// Returns null, with isSendToAPI false, when the vehicle is skipped or the save yields no
        /// visit or images. Otherwise it sends to the API, may run the summary action and adds the
        /// entry to one of the two sidebar tabs.
        /// </summary>
        private VisitCustomerModel CreateNewVisitCustomer(LicensePlateRecognitionResult recognitionResult, out bool isSendToAPI)
        {
            isSendToAPI = false;

            // A standStillConf of 80 or more marks a vehicle that has not moved; such a result is
            // dropped if it has no plate or its confidence is below the camera's minimum for
            // sending to the API in that direction.
            if (recognitionResult.standStillConf >= 80f)
            {
                //=> xe dung yen mot cho
                if (recognitionResult.notFoundPlate || recognitionResult.confidence < APIAndServerSettingViewModel.Instance.GetMinConfidenceSendToApi(recognitionResult.inDirection, recognitionResult.cameraId))
                {
                    // The skip is logged unless LogLevel is 2.
                    if (GlobalProvider.LogLevel != 2)
                    {
                        Global.WriteLog(String.Format("Bo qua xe {0}, xe dung yen mot cho, ti le {1}", recognitionResult.licensePlateNumber, recognitionResult.confidence));
                    }
                    return null;
                }
            }

            DetectAndLogVehicleAttributes(recognitionResult);

            // SaveVisitCustomerToDb can return false after filling both outs when the last
            // database save fails. In that case only the motion record is skipped and the steps
            // below still run.
            if (SaveVisitCustomerToDb(recognitionResult, out VisitCustomerModel visitCustInfo, out Tuple<Image, Image, String, String, String, String> imgs))
            {                
                VisitCustomerViewModel.Instance.MotionRecord(recognitionResult.cameraId, recognitionResult.licensePlateNumber, recognitionResult.timeSeconds, visitCustInfo.TransactionId, recognitionResult.notFoundPlate, recognitionResult.confidence);
            }

            // Both are null when GetVisitCustInfo found nothing.
            if (visitCustInfo == null || imgs == null)
            {
                return null;
            }

            // The images' fifth item goes to the API. The out flag reports whether the SQL summary
            // succeeded, and only then does DoAction run with the sixth item.
            isSendToAPI = VisitCustomerViewModel.Instance.SendToAPI(visitCustInfo.TransactionId, recognitionResult.fullImgPath, imgs.Item5, recognitionResult, out bool isSendSQLSummarySuccess);
            
            if (isSendSQLSummarySuccess)
            {
                VisitCustomerViewModel.Instance.DoAction(visitCustInfo, imgs.Item6, true, recognitionResult.cameraId, recognitionResult.confidence);
            }

            // The chosen tab's id is recorded so that later updates to this transaction go to the
            // same list.
            if (IsAddToNotRecognizedTab(recognitionResult))
            {
                _notRecognizedTransactionIds.Add(visitCustInfo.TransactionId);
                _notRecognizedUserControl.AddVisitCustomerToSidebarAsync(recognitionResult, visitCustInfo, imgs.Item1, imgs.Item2);
            }
            else
            {
                _customerVisitUserControl.AddVisitCustomerToSidebarAsync(recognitionResult, visitCustInfo, imgs.Item1, imgs.Item2);
            }             

            return visitCustInfo;
        }

        /// <summary>
        /// Starts from the previous result's API flags and either refreshes the stored visit or, if
        /// the transaction can no longer be found, creates a fresh one. It returns null when the
        /// previous result's numOfMove is at least this one's. For example, a previous 2 against a
        /// current 2 gives null, while a current 3 returns the visit.
        /// </summary>
        private VisitCustomerModel UpdateVisitCustomer(LicensePlateRecognitionResult recognitionResult, LicensePlateRecognitionResultEx prevResult, out bool isSendCheckInToAPI, out bool isSendCheckOutToAPI)
        {
            isSendCheckInToAPI = prevResult.SendCheckInToAPI;
            isSendCheckOutToAPI = prevResult.SendCheckOutToAPI;

            VisitCustomerModel visitCustInfo = VisitCustomerViewModel.Instance.FindVisitCustomerByTransactionId(prevResult.TransactionId);
            if (visitCustInfo == null)
            {
                // When the previous transaction is gone, the new creation decides the flag for
                // this result's direction, and the other flag keeps the previous value.
                var visitCust = CreateNewVisitCustomer(recognitionResult, out bool isSendToAPI);
                if (recognitionResult.inDirection)
                {
                    isSendCheckInToAPI = isSendToAPI;
                }
                else
                {
                    isSendCheckOutToAPI = isSendToAPI;
                }
                // A visit created here is still reported as null when the move count has not
                // grown, so the caller pushes the previous result instead.
                if (prevResult.Result.numOfMove >= recognitionResult.numOfMove) return null;
                return visitCust;
            }

            // Placeholders 0 to 4 take this result's fields and 5 to 8 the previous result's, so
            // each line shows the pairs transaction, plate, confidence, direction and session id
            // as new = old.
            Global.WriteDebugLog("Cap nhat transaction {0}, bien so {1} = {5}, ti le {2} = {6}, huong {3} = {7}, id {4} = {8}",
                prevResult.TransactionId, recognitionResult.licensePlateNumber, recognitionResult.confidence, recognitionResult.inDirection,
                recognitionResult.detectedSessionId, prevResult.Result.licensePlateNumber, prevResult.Result.confidence, prevResult.Result.inDirection,
                prevResult.Result.detectedSessionId);

            //save visit customer image

            DetectAndLogVehicleAttributes(recognitionResult);

            // Images are saved under the transaction id with a "u" suffix. Items 3 and 4 become
            // the result's full and plate image paths, and items 1 and 2 become the sidebar
            // pictures.
            var imgs = StorageRecordSettingViewModel.Instance.SaveImage(recognitionResult, prevResult.TransactionId + "u");
            recognitionResult.fullImgPath = imgs.Item3;
            recognitionResult.plateImgPath = imgs.Item4;

            // Each direction is sent to the API at most once per transaction. A flag turns true
            // only after a successful send, so a failed send is tried again on the next update.
            if (recognitionResult.inDirection &&
                isSendCheckInToAPI == false)
            {
                Global.WriteDebugLog($"Send update to API {recognitionResult.detectedSessionId} image {recognitionResult.fullImgPath}");
                if (VisitCustomerViewModel.Instance.SendToAPI(prevResult.TransactionId, recognitionResult.fullImgPath, imgs.Item5, recognitionResult))
                {
                    isSendCheckInToAPI = true;
                }
            }
            else if (!recognitionResult.inDirection &&
                isSendCheckOutToAPI == false)
            {
                Global.WriteDebugLog($"Send update to API {recognitionResult.detectedSessionId} image {recognitionResult.fullImgPath}");
                if (VisitCustomerViewModel.Instance.SendToAPI(prevResult.TransactionId, recognitionResult.fullImgPath, imgs.Item5, recognitionResult))
                {
                    isSendCheckOutToAPI = true;
                }
            }

            // Updates the stored visit before the sidebar so the sidebar gets the updated model.
            VisitCustomerViewModel.Instance.UpdateVisitCustomerByTransaction(visitCustInfo, recognitionResult);

            // The tab chosen when the visit was created is remembered, so the update reaches the
            // list that holds the entry.
            if (_notRecognizedTransactionIds.Contains(prevResult.TransactionId))
            {
                _notRecognizedUserControl.UpdateVisitCustomerFromSideBar(
                    prevResult.TransactionId, 
                    recognitionResult, 
                    visitCustInfo,
                    imgs.Item1,
                    imgs.Item2);
            }
            else
            {
                _customerVisitUserControl.UpdateVisitCustomerFromSideBar(
                    prevResult.TransactionId, 
                    recognitionResult, 
                    visitCustInfo, 
                    imgs.Item1, 
                    imgs.Item2);
            }

            // Same move-count rule as the fallback path above: an update that did not increase
            // numOfMove returns null.
            if (prevResult.Result.numOfMove >= recognitionResult.numOfMove) return null;
            return visitCustInfo;
        }

        /// <summary>
        /// Runs only when the result carries an attribute image path; the detection is started
        /// through an async service call and its outcome is not used here.
        /// </summary>
        private void DetectAndLogVehicleAttributes(LicensePlateRecognitionResult recognitionResult)
        {
            if (String.IsNullOrEmpty(recognitionResult.attrImgPath)) return;
            OtherServerVAService.Instance.DetectVehicleAttributesAsync(recognitionResult.cameraId, recognitionResult.detectedSessionId, recognitionResult.attrImgPath);
        }

        /// <summary>
        /// Returns true only when GetVisitCustInfo yields a visit and SaveVisitCust succeeds. The
        /// images are saved before the database write, and their paths go into the In or Out fields
        /// according to direction.
        /// </summary>
        private Boolean SaveVisitCustomerToDb(LicensePlateRecognitionResult recognitionResult, out VisitCustomerModel visitCustInfo, out Tuple<Image, Image, String, String, String, String> imgs)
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

            if (VisitCustomerViewModel.Instance.SaveVisitCust(visitCustInfo))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lowers confidence when any plate part's confidence is under 65 and the local hour is
        /// later than 16. On the first such part, 0.1 is subtracted from parts 0 to 3, and the
        /// overall value becomes their sum divided by 400. For example, parts 70, 60, 80 and 90 at
        /// 18:00 become 69.9, 59.9, 79.9 and 89.9, giving 299.6 / 400 = 0.749. Before 17:00,
        /// nothing changes.
        /// </summary>
        private void ValidRecognitionResultConf(LicensePlateRecognitionResult recognitionResult)
        {
            if (recognitionResult.jpLP == null) return;

            Boolean hasReduce = false;
            for (Int16 i = 0; i < recognitionResult.jpLP.liscensePlatePartConfs.Length; i++)
            {
                if (recognitionResult.jpLP.liscensePlatePartConfs[i] < 65f)
                {
                    // Indexes 0 to 3 are written directly, so this branch needs at least four part
                    // entries.
                    if (DateTime.Now.Hour > 16)
                    {
                        recognitionResult.jpLP.liscensePlatePartConfs[0] -= 0.1f;
                        recognitionResult.jpLP.liscensePlatePartConfs[1] -= 0.1f;
                        recognitionResult.jpLP.liscensePlatePartConfs[2] -= 0.1f;
                        recognitionResult.jpLP.liscensePlatePartConfs[3] -= 0.1f;
                        hasReduce = true;
                        Global.WriteLog("Giam ti le bien so " + recognitionResult.licensePlateNumber + " do vung " + i + " co ti le < 65");
                        break;
                    }
                }
            }

            // The overall confidence is recomputed only after a reduction; otherwise the existing
            // values stay.
            if (hasReduce)
            {
                float sumConf = 0;
                for (Int16 i = 0; i < recognitionResult.jpLP.liscensePlatePartConfs.Length; i++)
                {
                    sumConf += recognitionResult.jpLP.liscensePlatePartConfs[i];
                }
                recognitionResult.jpLP.conf = sumConf / 400;
                recognitionResult.confidence = recognitionResult.jpLP.conf;
            }
        }

        /// <summary>
        /// Skips results with no plate or from the other VA server, and does nothing unless
        /// Global.ReplaceL02LD is set. A motorbike result is forced to the out direction before the
        /// prefix check, so that change also applies to plates that are not rewritten.
        /// </summary>
        private void ReplaceL02LD(LicensePlateRecognitionResult recognitionResult)
        {
            if (recognitionResult.notFoundPlate) return;
            if (recognitionResult.useOtherServerVA) return;

            if (String.IsNullOrEmpty(Global.ReplaceL02LD)) return;

            if (LPRV2ViewModel.Instance.IsMotorbike(recognitionResult))
            {
                recognitionResult.inDirection = false;
            }

            // The upper-cased search form is both matched and used as the new text, so after a
            // rewrite both plate fields hold the search form.
            String licencePlate = recognitionResult.licensePlateNumberSearch.ToUpper();
            String searchKey = Global.ReplaceL02LD + "L0";

            if (licencePlate.StartsWith(searchKey) == false) return;

            // Replace changes every occurrence of the key, not just the leading one. For example,
            // with a setting of "51", "51L012345" becomes "51LD12345".
            recognitionResult.licensePlateNumber = licencePlate.Replace(searchKey, Global.ReplaceL02LD + "LD");
            recognitionResult.licensePlateNumberSearch = recognitionResult.licensePlateNumber;

            // A rewritten plate of 9 characters gets confidence 0.9, as in the example above.
            if (recognitionResult.licensePlateNumberSearch.Length == 9)
            {
                recognitionResult.confidence = 0.9f;
            }
            
            // The night rule is checked second, so a plate split by one dash into a 4-character
            // second part gets 0.4 at night, even if the 0.9 rule also matched.
            if (recognitionResult.licensePlateNumber.Split(new char[] { '-' }).Length == 2
                && recognitionResult.licensePlateNumber.Split(new char[] { '-' })[1].Length == 4
                && LPRV2ViewModel.Instance.IsNight())
            {
                recognitionResult.confidence = 0.4f;
            }
        }

        /// <summary>
        /// For Vietnam only: when the search form has at least 9 characters and ends in '1', and
        /// the display form has exactly one dash, the last character is dropped from both. For
        /// example, "51A-123451" and "51A123451" become "51A-12345" and "51A12345".
        /// </summary>
        private void FormatVietnamsesPlate(LicensePlateRecognitionResult recognitionResult)
        {
            if (recognitionResult.notFoundPlate) return;
            if (recognitionResult.useOtherServerVA) return;

            if (Global.LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode != ALPR_COUNTRY_ENUM.VIETNAM) return;

            string licensePlate = recognitionResult.licensePlateNumberSearch;

            if (licensePlate.Length < 9)
            {
                return;
            }

            if (licensePlate.EndsWith("1") &&
                recognitionResult.licensePlateNumber.Split(new char[] { '-' }).Length == 2)
            {
                recognitionResult.licensePlateNumber = recognitionResult.licensePlateNumber.Substring(0, recognitionResult.licensePlateNumber.Length - 1);
                recognitionResult.licensePlateNumberSearch = licensePlate.Substring(0, licensePlate.Length - 1);
            }
        }

        /// <summary>
        /// For the Philippines only: the text after the first space, if longer than 2 characters,
        /// has letters O, T and Z turned into 0, 1 and 2. In the last two places this happens only
        /// next to a digit. In third-from-last place it happens without that check, and only when
        /// the text is longer than 3. Any text after a second space is not rebuilt.
        /// </summary>
        private void FormatPhilipinPlate(LicensePlateRecognitionResult recognitionResult)
        {
            if (recognitionResult.notFoundPlate) return;
            if (recognitionResult.useOtherServerVA) return;

            if (Global.LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode != ALPR_COUNTRY_ENUM.PHILIPINES) return;

            string licensePlate = recognitionResult.licensePlateNumber;

            string[] splittedLP = licensePlate.Split(' ');
            if (splittedLP.Length > 1)
            {
                if (splittedLP[1].Length > 2)
                {
                    StringBuilder last2DigitPLSb = new StringBuilder(splittedLP[1]);

                    // The checks run in sequence, so "ABC O2Z" becomes "ABC O22": the 'Z' follows
                    // a digit, and the 'O' is left because a length of 3 does not reach the
                    // third-from-last rule.
                    if (last2DigitPLSb[last2DigitPLSb.Length - 1] == 'O' &&
                        Char.IsDigit(last2DigitPLSb[last2DigitPLSb.Length - 2]))
                    {
                        last2DigitPLSb[last2DigitPLSb.Length - 1] = '0';
                    }
                    if (last2DigitPLSb[last2DigitPLSb.Length - 1] == 'T' &&
                        Char.IsDigit(last2DigitPLSb[last2DigitPLSb.Length - 2]))
                    {
                        last2DigitPLSb[last2DigitPLSb.Length - 1] = '1';
                    }
                    if (last2DigitPLSb[last2DigitPLSb.Length - 1] == 'Z' &&
                        Char.IsDigit(last2DigitPLSb[last2DigitPLSb.Length - 2]))
                    {
                        last2DigitPLSb[last2DigitPLSb.Length - 1] = '2';
                    }

                    if (last2DigitPLSb[last2DigitPLSb.Length - 2] == 'O' &&
                       Char.IsDigit(last2DigitPLSb[last2DigitPLSb.Length - 1]))
                    {
                        last2DigitPLSb[last2DigitPLSb.Length - 2] = '0';
                    }
                    if (last2DigitPLSb[last2DigitPLSb.Length - 2] == 'T' &&
                        Char.IsDigit(last2DigitPLSb[last2DigitPLSb.Length - 1]))
                    {
                        last2DigitPLSb[last2DigitPLSb.Length - 2] = '1';
                    }
                    if (last2DigitPLSb[last2DigitPLSb.Length - 2] == 'Z' &&
                        Char.IsDigit(last2DigitPLSb[last2DigitPLSb.Length - 1]))
                    {
                        last2DigitPLSb[last2DigitPLSb.Length - 2] = '2';
                    }

                    if (splittedLP[1].Length > 3)
                    {
                        if (last2DigitPLSb[last2DigitPLSb.Length - 3] == 'O')
                        {
                            last2DigitPLSb[last2DigitPLSb.Length - 3] = '0';
                        }
                        if (last2DigitPLSb[last2DigitPLSb.Length - 3] == 'T')
                        {
                            last2DigitPLSb[last2DigitPLSb.Length - 3] = '1';
                        }
                        if (last2DigitPLSb[last2DigitPLSb.Length - 3] == 'Z')
                        {
                            last2DigitPLSb[last2DigitPLSb.Length - 3] = '2';
                        }
                    }

                    // Logged before the assignment, so the line shows the old and new plate.
                    Global.WriteLog(string.Format("Reformat license plate {0} = {1}", recognitionResult.licensePlateNumber, splittedLP[0] + " " + last2DigitPLSb.ToString()));

                    recognitionResult.licensePlateNumber = splittedLP[0] + " " + last2DigitPLSb.ToString();
                    // The search form is rebuilt from the corrected display form, so matching uses
                    // the repaired characters.
                    recognitionResult.licensePlateNumberSearch = StringHelper.GetSearchLicensePlate(recognitionResult.licensePlateNumber);
                }
            }
        }

        /// <summary>
        /// Results with no plate always go to the not-recognized tab. Otherwise the camera's
        /// check-in or check-out minimum, a percentage, is divided by 100 and compared. For
        /// example, a minimum of 70 gives 0.7, so an inbound confidence of 0.65 is routed to the
        /// not-recognized tab.
        /// </summary>
        private Boolean IsAddToNotRecognizedTab(LicensePlateRecognitionResult recognitionResult)
        {
            if (recognitionResult.notFoundPlate)
            {
                return true;
            }

            APIAndServerSetting apiAndServerSetting = CameraSettingViewModel.Instance.GetCameraApiSetting(recognitionResult.cameraId, recognitionResult.inDirection);

            float minConfidence = 0;
            if (recognitionResult.inDirection)
            {
                minConfidence = apiAndServerSetting.MinConfidenceCheckInAPI / 100.0f;
            }
            else
            {
                minConfidence = apiAndServerSetting.MinConfidenceCheckOutAPI/ 100.0f;
            }

            return recognitionResult.confidence < minConfidence;
        }

        /// <summary>
        /// Uses the images from the message when present; otherwise it decodes the full and object
        /// images from the result's base64 strings.
        /// </summary>
        private void NewRecognitionFace(ImageProcessingResult recognitionFaceResult, Tuple<Image, Image, String, String, String> imgs)
        {
            if (imgs != null)
            {
                _faceRecognitionResultUserControl.AddItemToSidebarAsync(recognitionFaceResult, imgs.Item1, imgs.Item2);
            }
            else
            {
                Image srcImage = Base64ToImage(recognitionFaceResult.FullImgBase64);
                Image objectImage = Base64ToImage(recognitionFaceResult.ObjectImgBase64);
                _faceRecognitionResultUserControl.AddItemToSidebarAsync(recognitionFaceResult, srcImage, objectImage);
            }
        }

        /// <summary>
        /// Convert.FromBase64String throws FormatException on invalid input, and the exception
        /// reaches the handler's catch block, which logs it.
        /// </summary>
        private Image Base64ToImage(string base64String)
        {
            // Convert Base64 String to byte[]
            byte[] imageBytes = Convert.FromBase64String(base64String);
            using (MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length))
            {
                // Convert byte[] to Image
                Image image = Image.FromStream(ms, true);
                return image;
            }
        }

        #region Main Content

        /// <summary>
        /// With Panel1 fixed, resizing the control changes only the view area; the sidebar starts
        /// 350 pixels wide.
        /// </summary>
        private void InitializeMainContent()
        {
            mainContentSplit.FixedPanel = FixedPanel.Panel1;
            mainContentSplit.SplitterDistance = 350;
        }

        //=> Camera List
        private void InitializeCameraListUserControl()
        {
            _cameraListUserControl = new CameraListUserControl();
            _cameraListUserControl.Dock = DockStyle.Fill;
            _cameraListUserControl.Margin = new Padding(0);
        }

        /// <summary>
        /// The PTZ box is given the split container.
        /// </summary>
        private void InitializePTZBox()
        {
            _generalPTZBoxUSerControl = new GeneralPTZBoxUSerControl(this.mainContentSplit);
        }       

        /// <summary>
        /// The PTZ item is shown only when at least one camera is configured for PTZ.
        /// </summary>
        private void UpdateGeneralPTZBoxVisible()
        {
            if(CameraSettingViewModel.Instance.HasPTZCamera())
            {
                _sidebarUserControl.ShowSideBarItem(_generalPTZBoxUSerControl);
            }
            else
            {
                _sidebarUserControl.HideSideBarItem(_generalPTZBoxUSerControl);
            }
        }

        /// <summary>
        /// The parameterless overload is passed as the callback, so the control can ask for its box
        /// to be shown when a network drive exists.
        /// </summary>
        private void InitializeNetworkDriveBox()
        {
            _networkDriveUserControl = new NetworkDriveUserControl(UpdateNetworkDriveBoxVisible);
        }

        /// <summary>
        /// Passing false always takes the hide branch, so the box starts hidden until the callback,
        /// a setting change or leaving full screen re-evaluates it.
        /// </summary>
        private void UpdateNetworkDriveBox()
        {
            UpdateNetworkDriveBoxVisible(false);
        }

        private void UpdateNetworkDriveBoxVisible()
        {
            UpdateNetworkDriveBoxVisible(true);
        }

        private void UpdateNetworkDriveBoxVisible(Boolean isVisible)
        {
            if (isVisible && StorageRecordSettingViewModel.Instance.HasNetworkDrive())
            {
                _sidebarUserControl.ShowSideBarItem(_networkDriveUserControl);
            }
            else
            {
                _sidebarUserControl.HideSideBarItem(_networkDriveUserControl);
            }
        }

        /// <summary>
        /// Items are added in this order. Depending on Global.IsVMS and the GlobalProvider flags,
        /// some of these fields are still null at this point and are passed as they are.
        /// </summary>
        private void InitializeSideBar()
        {
            _sidebarUserControl = new SidebarUserControl();
            _sidebarUserControl.Dock = DockStyle.Fill;
            _sidebarUserControl.Margin = new Padding(0);
            _sidebarUserControl.BackColor = StyleManager.CurrentStyle.HierarchyBgColor;

            _sidebarUserControl.AddSideBarItem(_favoriteViewUserControl, true);
            _sidebarUserControl.AddSideBarItem(_cameraListUserControl, true);
            _sidebarUserControl.AddSideBarItem(_networkDriveUserControl, true);
            _sidebarUserControl.AddSideBarItem(_generalPTZBoxUSerControl, true);
            _sidebarUserControl.AddSideBarItem(_faceRecognitionResultUserControl, true);
            _sidebarUserControl.AddSideBarItem(_customerVisitUserControl, true);
            _sidebarUserControl.AddSideBarItem(_notRecognizedUserControl, true);

            this.mainContentSplit.Panel1.Controls.Add(_sidebarUserControl);
        }

        private void InitializeFavoriteView()
        {
            if (Global.IsVMS == false)
            {
                return;
            }
            _favoriteViewUserControl = new FavoriteViewUserControl();
        }

        /// <summary>
        /// VMS only. InitializeAll is called with null each time the view opens.
        /// </summary>
        private void LoadFavoriteView()
        {
            if (Global.IsVMS == false)
            {
                return;
            }
            _favoriteViewUserControl.InitializeAll(null);
        }

        private void LoadNetworkDrives()
        {
            _networkDriveUserControl.LoadNetworkDrives();
        }

        /// <summary>
        /// Both tabs get UpdateSizeBarTitle, so each can change its own sidebar header text.
        /// </summary>
        private void InitializeVisitCustomerSideBar()
        {
            if (!GlobalProvider.IsSupportLPR)
            {
                return;
            }
            _customerVisitUserControl = new VisitCustomerUserControl(UpdateSizeBarTitle);
            _notRecognizedUserControl = new NotRecognizeUserControl(UpdateSizeBarTitle);
        }

        private void InitializeFaceRecognitionSideBar()
        {
            if (!GlobalProvider.IsSupportImageProcessing)
            {
                return;
            }
            _faceRecognitionResultUserControl = new FaceRecognitionResultUserControl(UpdateSizeBarTitle);
        }

        /// <summary>
        /// Places the panel 310 pixels left of and 90 pixels above the container's bottom-right
        /// corner, using the sizes at the time of the call, and brings it in front of the view.
        /// </summary>
        public void SetDownloadLibLabel(Panel _downloadLibPanel)
        {
            _downloadLibPanel.Location = new Point(this.viewContainerPanel.Width - 310, this.viewContainerPanel.Height - 90);
            this.viewContainerPanel.Controls.Add(_downloadLibPanel);
            _downloadLibPanel.BringToFront();
        }

        /// <summary>
        /// The view is created with the saved ALPR division in ALPR mode, and the main form is told
        /// its division before the cameras are assigned.
        /// </summary>
        private void InitializeView()
        {
            ViewUserControl = new ViewUserControl(
                AppSettingViewModel.Instance.Setting.ALPRDivision,
                VIEW_MODE_ENUM.ALPR);
            ViewUserControl.Dock = DockStyle.Fill;
            this.viewContainerPanel.Controls.Add(ViewUserControl);
            Global.mainForm.SetDivision(ViewUserControl.Division, ViewUserControl.DivisionText);

            AssignCameraToChannel();
        }

        /// <summary>
        /// Outside VMS mode, each saved ALPR channel gets its configured camera at its channel
        /// index.
        /// </summary>
        private void AssignCameraToChannel()
        {
            if (Global.IsVMS)
            {
                return;
            }

            List<ChannelLocalConfig> dtChannels = ChannelSettingViewModel.Instance.GetChannelCameraIdsByViewMode(VIEW_MODE_ENUM.ALPR);
            Int32 cameraId;
            foreach (var channel in dtChannels)
            {
                cameraId = channel.CameraId;
                ViewUserControl.AddCamera(channel.ChannelIndex, cameraId);
            }
        }

        /// <summary>
        /// Before the view exists, the saved division is sent with no text.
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

        /// <summary>
        /// The division is refreshed in every mode; the favorite view gets the view's
        /// channel-to-camera map only in VMS mode and only if it was created.
        /// </summary>
        private void UpdateFavoriteCameras(ViewUserControl viewUserControl)
        {
            UpdateALPRDivision();

            if (Global.IsVMS == false || _favoriteViewUserControl == null)
            {
                return;
            }

            Dictionary<Int32, Int32> favoriteCameras = viewUserControl.GetChannelCameraIds();

            _favoriteViewUserControl.UpdateChannelCameras(favoriteCameras);
        }

        private void UpdateSizeBarTitle(ISideBarUserControl sideBarUserControl, string title)
        {
            _sidebarUserControl.UpdateSideBarTitle(sideBarUserControl, title);
        }

        #endregion //...End Main Content

        #region IView

        /// <summary>
        /// Runs each time the view is opened: division label, favorites and network drive list.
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
        /// Always returns true, so this view never blocks an exit.
        /// </summary>
        public Boolean ExitApp()
        {
            return true;
        }

        /// <summary>
        /// Re-evaluates the visibility of every optional sidebar item from the current camera and
        /// storage settings, then rebuilds the camera hierarchy.
        /// </summary>
        public void UpdateWhenSettingChanged()
        {
            UpdateGeneralPTZBoxVisible();
            UpdateNetworkDriveBoxVisible();
            UpdateFaceRecognitionBoxVisible();
            UpdatePlateDetectBoxVisible();

            if (_cameraListUserControl != null)
            {
                _cameraListUserControl.ShowCameraHierarchy();
            }
        }

        /// <summary>
        /// Both plate tabs are shown or hidden together, only in VMS mode and only when both exist.
        /// When shown, they are notified that their content changed.
        /// </summary>
        private void UpdatePlateDetectBoxVisible()
        {
            if (_customerVisitUserControl == null || _notRecognizedUserControl == null || Global.IsVMS == false)
            {
                return;
            }

            if (CameraSettingViewModel.Instance.HasCamerasEnablePlateDetect())
            {
                _sidebarUserControl.ShowSideBarItem(_notRecognizedUserControl);
                _sidebarUserControl.ShowSideBarItem(_customerVisitUserControl);
                _customerVisitUserControl.OnContentChanged();
                _notRecognizedUserControl.OnContentChanged();
            }
            else
            {
                _sidebarUserControl.HideSideBarItem(_customerVisitUserControl);
                _sidebarUserControl.HideSideBarItem(_notRecognizedUserControl);
            }
        }

        /// <summary>
        /// Shown only when some camera has face recognition enabled.
        /// </summary>
        private void UpdateFaceRecognitionBoxVisible()
        {
            if (_faceRecognitionResultUserControl == null)
            {
                return;
            }

            if (CameraSettingViewModel.Instance.HasCamerasEnableFaceRecognition())
            {
                _sidebarUserControl.ShowSideBarItem(_faceRecognitionResultUserControl);
            }
            else
            {
                _sidebarUserControl.HideSideBarItem(_faceRecognitionResultUserControl);
            }
        }

        /// <summary>
        /// Entering full screen hides the navigation items and collapses the sidebar. Leaving it
        /// shows the sidebar, the camera list and favorites, then re-checks PTZ and network drives.
        /// The result tabs are not touched in either direction.
        /// </summary>
        public void UpdateWhenFullScreenModeChanged(bool fullScreenMode)
        {
            if (fullScreenMode)
            {
                // Without LPR or image processing, only the sidebar panel is toggled and the items
                // are left as they are.
                if (!GlobalProvider.IsSupportLPR && !GlobalProvider.IsSupportImageProcessing)
                {
                    SetVisibleSideBar(false);
                    return;
                }
                _sidebarUserControl.HideSideBarItem(_cameraListUserControl);
                _sidebarUserControl.HideSideBarItem(_networkDriveUserControl);
                _sidebarUserControl.HideSideBarItem(_generalPTZBoxUSerControl);
                _sidebarUserControl.HideSideBarItem(_favoriteViewUserControl);
                SetVisibleSideBar(false);
            }
            else
            {
                if (!GlobalProvider.IsSupportLPR && !GlobalProvider.IsSupportImageProcessing)
                {
                    SetVisibleSideBar(true);
                    return;
                }
                SetVisibleSideBar(true);
                _sidebarUserControl.ShowSideBarItem(_cameraListUserControl);
                _sidebarUserControl.ShowSideBarItem(_favoriteViewUserControl);

                UpdateGeneralPTZBoxVisible();
                UpdateNetworkDriveBoxVisible();
            }
        }

        /// <summary>
        /// Collapsing the panel and hiding it are done together, and showing it reverses both.
        /// </summary>
        private void SetVisibleSideBar(Boolean isVisible)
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
        /// A busy-wait gate: the flag is checked every 10 ms under _lockCS and taken when it is
        /// clear. The caller must clear it again, and a second call before that waits until it is
        /// cleared.
        /// </summary>
        private void WaitLeaveLock()
        {
            while (true)
            {
                lock (_lockCS)
                {
                    if (!_isLocking)
                    {
                        _isLocking = true;
                        return;
                    }
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Any exception from RemoveCamera is caught and ignored, so callers never see a failure
        /// here.
        /// </summary>
        public void UpdateChannelWhenCameraDeleted(Int32 cameraId)
        {
            try
            {
                ViewUserControl.RemoveCamera(cameraId);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears both plate result tabs when they exist; the face result list is not cleared here.
        /// </summary>
        public void ClearALPRHistory()
        {
            if (_customerVisitUserControl != null)
            {
                _customerVisitUserControl.ClearAll();
            }

            if (_notRecognizedUserControl != null)
            {
                _notRecognizedUserControl.ClearAll();
            }
        }
        #endregion

        #region RESIZE FIRST
        /// <summary>
        /// Skips the first SizeChanged event after subscription; each later one makes the view
        /// recompute its channel layout.
        /// </summary>
        private Boolean isTheFirstRaiseSizeChangedEvent = true;

        private void Panel1_SizeChanged(Object sender, EventArgs e)
        {
            if (isTheFirstRaiseSizeChangedEvent)
            {
                isTheFirstRaiseSizeChangedEvent = false;
            }
            else
            {
                ViewUserControl.UpdateChannelsWhenSizeChanged();
            }
        }
        #endregion

        /// <summary>
        /// Always returns false: this view handles no keys.
        /// </summary>
        public Boolean HandleProcessKeyDown(Keys keyData)
        {
            return false;
        }

        /// <summary>
        /// Opens the search dialog modally. After it closes, a non-empty key opens the matching
        /// cameras on the screen picked in the dialog.
        /// </summary>
        public void SearchCameraMainButtonClick()
        {
            SearchCameraUserControl searchCameraUserControl = new SearchCameraUserControl(SearchCameraByKey, true);
            DialogForm dialog = new DialogForm(searchCameraUserControl, "SEARCH", closeButtonVisible: true);
            dialog.ShowDialog();
            dialog.Dispose();

            if (String.IsNullOrEmpty(searchCameraUserControl.SearchCameraKey) == false)
            {
                MultiScreenViewUserControl.ShowAtScreen(
                    CameraSettingViewModel.Instance.FindCameraByKey(searchCameraUserControl.SearchCameraKey),
                    searchCameraUserControl.SelectedScreenName);
            }
        }
        /// <summary>
        /// Passed to the search control as its check; true when at least one camera matches the
        /// key.
        /// </summary>
        private Boolean SearchCameraByKey(String searchKey)
        {
            return CameraSettingViewModel.Instance.FindCameraByKey(searchKey).Count > 0;
        }

    }
}
