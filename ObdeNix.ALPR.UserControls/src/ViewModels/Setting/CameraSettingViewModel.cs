/*
 * Keeps the application's camera list and camera-group list in memory. Both lists load lazily from
 * local configuration files and are written back after every change. Adding or changing a camera
 * first resolves its stream address: ONVIF and Axis PTZ cameras are probed over the network and a
 * profile is chosen, while the other types build the address directly. It then claims a free
 * video-analytics slot, pushes VA and record settings into GlobalProvider.cameraProvider, saves,
 * and asks the live-view service to refresh. Edits to the shared lists and camera fields run under
 * the one _lockCS monitor. The class also builds combobox data for the settings screens, answers
 * per-camera feature queries, and returns copies of cameras with credentials removed for the API.
 */
using GlobalUlti;
using Newtonsoft.Json;
using ObdeNix.ALPR.Onvif;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using ObdeNix.LicenseKey.Core.Model;
using ONVIF.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    /// <summary>
    /// One object is shared through the static Instance property. Other view models and services
    /// call it for camera lookups and feature checks.
    /// </summary>
    public class CameraSettingViewModel
    {
        /// <summary>
        /// Stays null until the first read of Cameras loads it from the camera configuration file.
        /// After that, the same list instance is mutated in place by insert, delete and
        /// CopyCameras.
        /// </summary>
        private List<Camera> _cameras;
        /// <summary>
        /// Stays null until the first read of CameraGroups. LoadCameraGroupsConfig fills it, and
        /// the add, update and delete group methods change it in place.
        /// </summary>
        private List<CameraGroup> _cameraGroups;
        /// <summary>
        /// Built on the first Open and reused by later calls. Clear drops it so the next Open
        /// builds a new one. CopyCameras reloads it only while it exists.
        /// </summary>
        private CameraSettingUserControl _cameraSettingUserControl;
        /// <summary>
        /// Built the first time the image-processing dialog is shown and reused after that. After
        /// the modal dialog closes, the caller reads the edited shape and the delete flag back from
        /// this control.
        /// </summary>
        private ImageProcessingSettingUserControl _imageProcessingSettingUserControl;
        /// <summary>
        /// Backing field for Instance. It is assigned on first access and never reset.
        /// </summary>
        private static CameraSettingViewModel _instance;
        /// <summary>
        /// A single monitor guards both lists and the camera fields changed here. C# lock is
        /// re-entrant, so methods that already hold it can call SaveCamerasConfig or
        /// LoadCamerasConfig, which take it again.
        /// </summary>
        private object _lockCS = new object();

        /// <summary>
        /// Exposes the same monitor so outside code can hold it while enumerating Cameras or making
        /// several calls in a row. That keeps inserts and deletes from changing the list underneath
        /// that code.
        /// </summary>
        public object LockCS
        {
            get
            {
                return _lockCS;
            }
        }

        /// <summary>
        /// The first read triggers a file load. Every read returns the live list rather than a
        /// copy, so callers see later inserts and deletes.
        /// </summary>
        public List<Camera> Cameras
        {
            get
            {
                return this.GetCameras();
            }
        }

        /// <summary>
        /// Works the same way as Cameras: the first read loads groups from file and calls
        /// LoadCameras on each one. Later reads return the same live list.
        /// </summary>
        public List<CameraGroup> CameraGroups
        {
            get
            {
                return this.GetCameraGroups();
            }
        }

        /// <summary>
        /// Stays null until ShowImageProcessingSettingDialog has run at least once.
        /// </summary>
        public ImageProcessingSettingUserControl ImgProcessingSettingUserControl
        {
            get
            {
                return _imageProcessingSettingUserControl;
            }
        }


        /// <summary>
        /// Puts the camera settings page into the given main-content host. The page is created only
        /// once, so earlier edits survive switching away and back until Clear is called.
        /// </summary>
        public void Open(IMainContentUserControl mainContentUserControl)
        {
            if (this._cameraSettingUserControl == null)
            {
                this._cameraSettingUserControl = new CameraSettingUserControl();
            }
            mainContentUserControl.MainContent = this._cameraSettingUserControl;
        }

        /// <summary>
        /// Drops the page reference, so the next Open builds a fresh page and CopyCameras skips the
        /// reload call.
        /// </summary>
        public void Clear()
        {
            this._cameraSettingUserControl = null;
        }

        /// <summary>
        /// Once the list is loaded, it is returned without taking the lock. On the first call,
        /// LoadCamerasConfig runs under the lock, and the list it leaves behind is never null
        /// because its finally block substitutes an empty list.
        /// </summary>
        private List<Camera> GetCameras()
        {
            if (this._cameras != null)
                return this._cameras;
            lock (this._lockCS)
            {
                this.LoadCamerasConfig();
                return this._cameras;
            }
        }

        /// <summary>
        /// Linear search in list order that returns the first camera with a matching id, or null.
        /// Like every lookup that goes through Cameras, it loads the configuration if nothing is
        /// loaded yet.
        /// </summary>
        public Camera FindCameraById(int cameraId)
        {
            return this.Cameras.Find(x => x.Id == cameraId);
        }

        /// <summary>
        /// Matches the FTP user name stored in each camera's VASetting with ordinal string equality
        /// and returns the first hit or null. Each camera's VASetting is read without a null check.
        /// </summary>
        public Camera FindCameraByFTPUserName(string ftpUserName)
        {
            return this.Cameras.Find(x => x.VASetting.CameraVAFTPUserName == ftpUserName);
        }

        /// <summary>
        /// A camera matches only when both the address string and the ONVIF port are equal. The
        /// same host with a different port counts as a different camera.
        /// </summary>
        public Camera FindCameraByAddress(string ipAddress, int onvifPort)
        {
            return this.Cameras.Find(x =>
            {
                if (!(x.IpDomain == ipAddress))
                    return false;
                return x.OnvifPort == onvifPort;
            });
        }

        /// <summary>
        /// Both the key and each camera's name and address pass through the same ToSearchText(true)
        /// normalisation, and a camera is kept when either field contains the key as a substring.
        /// Results keep camera-list order, and each camera appears at most once even if both fields
        /// match.
        /// </summary>
        public List<Camera> FindCameraByKey(string searchKey)
        {
            string searchText = searchKey.ToSearchText(true);
            List<Camera> cameraList = new List<Camera>();
            foreach (Camera camera in this.Cameras)
            {
                if (camera.CameraName.ToSearchText(true).Contains(searchText) || camera.IpDomain.ToSearchText(true).Contains(searchText))
                    cameraList.Add(camera);
            }
            return cameraList;
        }

        /// <summary>
        /// Results follow camera-list order, not the order of cameraIds. Repeated ids in the input
        /// do not repeat cameras, and ids with no camera are simply skipped.
        /// </summary>
        public List<Camera> FindCamerasById(List<int> cameraIds)
        {
            List<Camera> cameraList = new List<Camera>();
            foreach (Camera camera in this.Cameras)
            {
                if (cameraIds.Contains(camera.Id))
                    cameraList.Add(camera);
            }
            return cameraList;
        }

        /// <summary>
        /// Fills cam.MainStreamUrl according to the camera type and reports whether a non-blank URL
        /// resulted. Types not handled here keep whatever URL the object already carried.
        /// </summary>
        private bool GetCamStreamUrl(Camera cam)
        {
            // .Result blocks the calling thread until discovery ends: the TCP probe waits up to 5
            // s, then the device is queried. Exceptions thrown inside GetOnvifProfile reach the
            // caller wrapped in an AggregateException.
            if (cam.CameraType == CAMERA_TYPE_ENUM.ONVIF || cam.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ)
            {
                if (!this.GetOnvifProfile(cam).Result)
                    return false;
            }
            else
            {
                // For RTSP, the address field already holds the full stream URL, so it is copied
                // as-is.
                if (cam.CameraType == CAMERA_TYPE_ENUM.RTSP)
                {
                    lock (this._lockCS)
                        cam.MainStreamUrl = cam.IpDomain;
                }
                else if (cam.CameraType == CAMERA_TYPE_ENUM.FILE)
                {
                    // For FILE, the address field holds the media path or URL, copied unchanged.
                    lock (this._lockCS)
                        cam.MainStreamUrl = cam.IpDomain;
                }
                else if (cam.CameraType == CAMERA_TYPE_ENUM.AXIS_URL)
                {
                    // For Axis cameras without ONVIF, the URL comes from a fixed RTSP template
                    // filled with the address field.
                    lock (this._lockCS)
                        cam.MainStreamUrl = this.GetDefaultAxisUrlStreamUrl(cam.IpDomain);
                }
            }
            // For ONVIF types, a reachable device can still leave the URL blank, for example when
            // it returned no profiles. The blank check turns that case into false.
            return !string.IsNullOrWhiteSpace(cam.MainStreamUrl);
        }

        /// <summary>
        /// Adds a new camera and persists it. The network lookup runs before the lock is taken, so
        /// a slow device does not hold up other lock users. Id and slot assignment, the license
        /// check and the save all happen under one lock, so two inserts cannot take the same id or
        /// slot.
        /// </summary>
        public void InsertCamera(Camera cam)
        {
            if (!this.GetCamStreamUrl(cam))
                throw new Exception(StringResources.Find("ERR_GET_ONVIF_PROFILE"));
            lock (this._lockCS)
            {
                // Clearing the slot first makes SetCameraVAIndex treat the camera as unassigned
                // and pick the lowest free slot. A slot index copied in from another camera
                // therefore cannot be kept.
                cam.VASetting.VAIndex = -1;
                int camId = this.CreateNewCameraId();
                // Two license limits apply: the camera count and the id range. Example with
                // NumOfCameraSupport = 4 and ids {0,1,2}: the new id is 3, the count becomes 4,
                // and the insert is allowed. With four cameras already present, 4 + 1 > 4, so the
                // insert throws.
                if (this._cameras.Count + 1 > Global.LicenseKeyInfo.LicenseKeyInfo.NumOfCameraSupport || camId >= Global.LicenseKeyInfo.LicenseKeyInfo.NumOfCameraSupport)
                    throw new Exception(StringResources.Find("ERR_MAX_SUPPORT_CAMERA", Global.LicenseKeyInfo.LicenseKeyInfo.NumOfCameraSupport));
                // This fails only when plate detection is on, LPR is supported, and all
                // COMMON_COST.maxCameraVASupport slots are taken. The camera is not added in that
                // case.
                if (!this.SetCameraVAIndex(cam))
                    throw new Exception(StringResources.Find("ERR_MAX_VA_SUPPORT_CAMERA", COMMON_COST.maxCameraVASupport));
                cam.Id = camId;
                // Index is the 1-based position at insert time. Later deletes do not renumber
                // existing cameras.
                cam.Index = this._cameras.Count + 1;
                this._cameras.Add(cam);
                // The provider must get the settings before the refresh below, so that the refresh
                // picks up this camera's VA and record configuration.
                GlobalProvider.cameraProvider.SetVASetting(cam.Id, cam.VASetting);
                GlobalProvider.cameraProvider.SetRecordSetting(cam.Id, cam.RecordSetting);
                // The boolean result is not checked here. A failed save has already been logged
                // and shown to the user inside SaveCamerasConfig, while the camera stays in
                // memory.
                this.SaveCamerasConfig();
            }
            // Runs after the lock is released and passes 1000 to the live-view service's refresh.
            ObdeNix.ALPR.UserControls.Services.ALPRServiceView.Instance.RefreshCameras(1000);
        }

        /// <summary>
        /// Merges the edited cam into the stored camera with the same id. Returns the save result
        /// when something changed or when isForceUpdate is set. Returns false when nothing changed
        /// and the update is not forced. Throws when the id is unknown, the stream cannot be
        /// resolved, or no VA slot is free.
        /// </summary>
        public bool UpdateCamera(Camera cam, bool isForceUpdate)
        {
            Camera camera = this.FindCameraById(cam.Id);
            if (camera == null)
                throw new Exception(StringResources.Find("ERR_NOT_FOUND_CAMERA", cam.CameraName));
            // IsChange compares the stored camera with the edited copy. When it reports no
            // difference, only a forced update goes on to re-probe the device.
            if (camera.IsChange(cam))
            {
                lock (this._lockCS)
                {
                    // All three change flags must be read before CopyInfoFrom. Once the edit is
                    // copied in, the stored camera matches the edit and every comparison would
                    // report no change.
                    bool changeConnection = camera.IsChangeConnection(cam);
                    bool changeVaSetting = camera.IsChangeVASetting(cam);
                    bool changeRecordSetting = camera.IsChangeRecordSetting(cam);
                    // The device is re-queried only when connection fields changed, and this runs
                    // while holding the lock. Other callers that need LockCS wait for the probe
                    // and the ONVIF exchange to finish.
                    if (changeConnection && !this.GetCamStreamUrl(cam))
                        throw new Exception(StringResources.Find("ERR_GET_ONVIF_PROFILE"));
                    // The slot is decided on the edited object while the stored camera still holds
                    // its old slot in _cameras. A newly enabled camera therefore cannot be handed
                    // a slot another camera is using. Turning plate detection off releases the
                    // slot by setting it to -1.
                    if (!this.SetCameraVAIndex(cam))
                        throw new Exception(StringResources.Find("ERR_MAX_VA_SUPPORT_CAMERA", COMMON_COST.maxCameraVASupport));
                    camera.CopyInfoFrom(cam);
                    GlobalProvider.cameraProvider.SetVASetting(cam.Id, camera.VASetting);
                    GlobalProvider.cameraProvider.SetRecordSetting(cam.Id, camera.RecordSetting);
                    // A connection change takes priority and reconnects the stream. Otherwise a VA
                    // or record change only pushes new analytics settings. A change to other
                    // fields, such as the name, triggers neither.
                    if (changeConnection)
                        CameraService.UpdateConnectionInfo(cam.Id);
                    else if (changeVaSetting | changeRecordSetting)
                        CameraService.UpdateVASetting(cam.Id);
                    // This refresh happens inside the lock, unlike the one in InsertCamera.
                    ObdeNix.ALPR.UserControls.Services.ALPRServiceView.Instance.RefreshCameras(1000);
                    return this.SaveCamerasConfig();
                }
            }
            // Nothing differed. Unless forced, no work is done and false tells the caller nothing
            // was saved.
            if (!isForceUpdate)
                return false;
            // A forced update re-probes the device even without a connection change, so profile or
            // resolution changes on the device itself are picked up.
            if (!this.GetCamStreamUrl(cam))
                throw new Exception(StringResources.Find("ERR_GET_ONVIF_PROFILE"));
            lock (this._lockCS)
            {
                camera.CopyInfoFrom(cam);
                // CopyInfoFrom keeps the old stream fields when no connection field changed; the
                // profiles and streams just re-read from the device replace them.
                if (cam.OnvifProfiles != null && cam.OnvifProfiles.Count > 0)
                {
                    // Copying these four fields together keeps the profile list, chosen main
                    // stream, its size and codec, and the sub stream consistent with each other.
                    camera.OnvifProfiles = cam.OnvifProfiles;
                    camera.MainStreamUrl = cam.MainStreamUrl;
                    camera.MainProfileInfo = cam.MainProfileInfo;
                    camera.SubStreamUrl = cam.SubStreamUrl;
                }
            }
            return this.SaveCamerasConfig();
        }

        /// <summary>
        /// Unknown ids are ignored silently. Removal, the service-side delete and the save happen
        /// under one lock. The live-view refresh and the ALPR channel cleanup run afterwards,
        /// outside it.
        /// </summary>
        public void DeleteCamera(int cameraId)
        {
            Camera camera = this.FindCameraById(cameraId);
            if (camera == null)
                return;
            lock (this._lockCS)
            {
                this._cameras.Remove(camera);
                CameraService.Delete(cameraId);
                this.SaveCamerasConfig();
            }
            ObdeNix.ALPR.UserControls.Services.ALPRServiceView.Instance.RefreshCameras(1000);
            ALPRViewModel.Instance.UpdateChannelWhenCameraDeleted(cameraId);
        }

        /// <summary>
        /// Normalises a camera's VA slot and returns false only when a slot was needed but none was
        /// free. Because &amp;&amp; binds tighter than ||, the else branch fires when LPR is
        /// unsupported, or when plate detection is off while a slot is held; both cases release the
        /// slot to -1. A camera that already holds a slot with detection on keeps it.
        /// </summary>
        private bool SetCameraVAIndex(Camera camera)
        {
            if (GlobalProvider.IsSupportLPR && camera.VASetting.EnablePlateDetect && camera.VASetting.VAIndex == -1)
            {
                camera.VASetting.VAIndex = this.GetFreeCameraVAIndex();
                // The log line is written before the failure check, so a failed allocation is
                // logged with vaIndex = -1.
                Global.WriteLog("Start camera " + camera.CameraName + " at vaIndex = " + camera.VASetting.VAIndex.ToString());
                if (camera.VASetting.VAIndex == -1)
                    return false;
            }
            else if (!GlobalProvider.IsSupportLPR || !camera.VASetting.EnablePlateDetect && camera.VASetting.VAIndex != -1)
                camera.VASetting.VAIndex = -1;
            return true;
        }

        /// <summary>
        /// Returns the lowest slot from 0 to maxCameraVASupport - 1 that no camera in _cameras
        /// holds, or -1 when all are taken. Example: with slots {0, 2} used and a limit of 4, the
        /// result is 1. A camera waiting for a slot holds -1, so it never blocks itself.
        /// </summary>
        private int GetFreeCameraVAIndex()
        {
            int index = 0;
            while (index < COMMON_COST.maxCameraVASupport)
            {
                if (this._cameras.Find(x => x.VASetting.VAIndex == index) == null)
                    return index;
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Writes the in-memory list to the camera configuration file. If nothing has been loaded
        /// yet, it returns true without touching the file, so a save before the first load cannot
        /// overwrite stored cameras with nothing. Any exception is logged, shown through
        /// Notification, and reported as false.
        /// </summary>
        public bool SaveCamerasConfig()
        {
            try
            {
                lock (this._lockCS)
                {
                    if (this._cameras == null)
                        return true;
                    LocalConfigurationHelper.SaveConfigurationData<List<Camera>>(this._cameras, LocalConfigurationHelper.CameraConfigFileName);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                Notification.ErrorInvoke(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the given list to the same camera file without replacing _cameras. The file and
        /// memory differ until the next parameterless save or a reload.
        /// </summary>
        public bool SaveCamerasConfig(List<Camera> cameraList)
        {
            try
            {
                lock (this._lockCS)
                {
                    if (cameraList == null)
                        return true;
                    LocalConfigurationHelper.SaveConfigurationData<List<Camera>>(cameraList, LocalConfigurationHelper.CameraConfigFileName);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                Notification.ErrorInvoke(ex);
                return false;
            }
        }

        /// <summary>
        /// Loads cameras from file under the lock. Any exception leaves _cameras null, and the
        /// finally block replaces null with an empty list, so callers never get null after a failed
        /// read. Each loaded camera then gets its slot normalised and its settings pushed to the
        /// provider.
        /// </summary>
        private void LoadCamerasConfig()
        {
            lock (this._lockCS)
            {
                try
                {
                    this._cameras = LocalConfigurationHelper.LoadConfigurationData<List<Camera>>(LocalConfigurationHelper.CameraConfigFileName);
                }
                catch (Exception ex)
                {
                    UltiFunctions.WriteLiveViewLog2(ex.Message, "CameraSettingViewModel");
                    Notification.ErrorInvoke(ex);
                }
                finally
                {
                    if (this._cameras == null)
                        this._cameras = new List<Camera>();
                }
                // Cameras saved with a slot keep it here, even when two share the same slot.
                // Duplicates are resolved by the call that follows.
                foreach (Camera camera in this._cameras)
                {
                    this.SetCameraVAIndex(camera);
                    GlobalProvider.cameraProvider.SetVASetting(camera.Id, camera.VASetting);
                    GlobalProvider.cameraProvider.SetRecordSetting(camera.Id, camera.RecordSetting);
                }
            }
            // Runs after the lock is released. FixDuplicateVAIndex takes the lock itself.
            this.FixDuplicateVAIndex();
        }

        /// <summary>
        /// Finds cameras whose VA slot is shared with another camera and moves each to a fresh one.
        /// Example with A=1, B=1, C=0 in list order: at A, B shares slot 1, so A is reset. Slot 0
        /// is held by C and slot 1 by B, so A gets 2. At B, no other camera holds 1 any more, so B
        /// keeps it.
        /// </summary>
        public void FixDuplicateVAIndex()
        {
            lock (this._lockCS)
            {
                foreach (Camera cam in this._cameras)
                {
                    if (cam.VASetting.VAIndex != -1 && this._cameras.Find(x =>
                    {
                        if (x.Id != cam.Id)
                            return x.VASetting.VAIndex == cam.VASetting.VAIndex;
                        return false;
                    }) != null)
                    {
                        // Resetting to -1 first lets SetCameraVAIndex allocate; a camera that is
                        // already assigned would otherwise keep its index. If no slot is free, or
                        // plate detection is off, the camera ends at -1.
                        cam.VASetting.VAIndex = -1;
                        this.SetCameraVAIndex(cam);
                        GlobalProvider.cameraProvider.SetVASetting(cam.Id, cam.VASetting);
                        GlobalProvider.cameraProvider.SetRecordSetting(cam.Id, cam.RecordSetting);
                        // A running camera is restarted only when it received a usable slot, so
                        // analytics can restart on the new index.
                        if (cam.VASetting.VAIndex != -1 && GlobalProvider.cameraProvider.GetIsConnected(cam.Id))
                            CameraService.Restart(cam.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Probes the device and, on success, refreshes camera.OnvifProfiles, the main stream and
        /// the sub stream. Returns false without contacting ONVIF when the TCP probe fails. Throws
        /// with the device's message when the connection fails or yields no profiles and an error
        /// text is set. A successful connection with an empty profile list returns true but changes
        /// nothing.
        /// </summary>
        public async Task<bool> GetOnvifProfile(Camera camera)
        {
            OnvifUtils onvifUtils = new OnvifUtils();
            OnvifParam onvifParamInfo = new OnvifParam();
            onvifParamInfo.IpDomain = camera.IpDomain;
            onvifParamInfo.OnvifPort = camera.OnvifPort;
            onvifParamInfo.UserName = camera.UserName;
            onvifParamInfo.Password = camera.PassWord;
            // The probe uses the ONVIF port, not the stream port. Connection errors such as an
            // unresolvable host can throw from here instead of returning false.
            if (!this.PingHost(camera.IpDomain, camera.OnvifPort))
                return false;
            bool result = await onvifUtils.ProcessConnect(onvifParamInfo);
            if (result && onvifParamInfo.ProfileList != null && onvifParamInfo.ProfileList.Count > 0)
            {
                Global.WriteLog(JsonConvert2.SerializeObject2(onvifParamInfo.ProfileList));
                if (onvifParamInfo.ProfileList != null && onvifParamInfo.ProfileList.Count >= 1)
                {
                    // The profile list is replaced before the main stream is chosen. This matters
                    // because a custom resolution value refers to an index in this freshly fetched
                    // list.
                    camera.OnvifProfiles = this.ConvertProfileListToOnvifProfileList(onvifParamInfo.ProfileList);
                    this.GetMainStreamProfileInfo(camera, onvifParamInfo.ProfileList);
                    this.GetSubStreamProfileInfo(camera, onvifParamInfo.ProfileList);
                }
            }
            else if (onvifParamInfo.Error != null)
                throw new Exception(onvifParamInfo.Error);
            return result;
        }

        /// <summary>
        /// Copies only the fields the settings screen needs. When a profile has no encoder
        /// configuration, its codec and resolution become empty strings. Order is preserved, so
        /// profile i matches custom resolution value 9 + i.
        /// </summary>
        private List<OnvifProfile> ConvertProfileListToOnvifProfileList(List<Profile> profiles)
        {
            List<OnvifProfile> onvifProfileList = new List<OnvifProfile>();
            foreach (Profile profile in profiles)
            {
                OnvifProfile onvifProfile = new OnvifProfile();
                onvifProfile.Name = profile.Name;
                onvifProfile.Url = profile.Url;
                onvifProfile.Encoding = profile.VideoEncoderConfig != null ? profile.VideoEncoderConfig.Encoding : "";
                onvifProfile.Resolution = profile.VideoEncoderConfig != null ? profile.VideoEncoderConfig.Resolution : "";
                onvifProfileList.Add(onvifProfile);
            }
            return onvifProfileList;
        }

        /// <summary>
        /// Returns true only if a TCP connection to host:port completes within 5000 ms, and false
        /// on timeout or a null host. Task.Wait throws AggregateException when the connect itself
        /// fails, for example when the connection is refused, and the catch passes that on.
        /// Disposing the client closes the probe connection again.
        /// </summary>
        private bool PingHost(string hostUri, int port)
        {
            if (hostUri == null)
                return false;
            try
            {
                using (TcpClient tcpClient = new TcpClient())
                    return tcpClient.ConnectAsync(hostUri, port).Wait(5000);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Picks the main stream profile and records its URL, width, height, codec and PTZ support
        /// on the camera. Aspect ratio is width divided by height. An unparsable resolution becomes
        /// 1x1, giving a ratio of 1, which fails every ratio test below.
        /// </summary>
        private void GetMainStreamProfileInfo(Camera camera, List<Profile> profiles)
        {
            bool found = false;
            // AUTO tries three progressively looser passes, and the first profile to pass wins.
            if (camera.CameraResolution == CAMERA_RESOLUTION_ENUM.AUTO)
            {
                foreach (Profile profile in profiles)
                {
                    int width;
                    int height;
                    this.ParseCameraResolution(profile.VideoEncoderConfig.Resolution, out width, out height);
                    float aspectRatio = (float)width / height;
                    // Pass one looks for widths from 1280 to 1980 with a ratio between 1.65 and
                    // 1.85 and a supported codec. Example: 1920x1080 (ratio about 1.778) and
                    // 1280x720 both pass, while 2560x1440 is too wide.
                    if (width <= 1980 && width >= 1280 && (aspectRatio >= 1.65 && aspectRatio <= 1.85) && this.VideoEncodingSupport(profile))
                    {
                        found = true;
                        camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                        camera.MainProfileInfo = new CameraProfileInfo();
                        camera.MainProfileInfo.Width = width;
                        camera.MainProfileInfo.Height = height;
                        camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                        // PTZ support is inferred from the chosen profile only. Its PTZ
                        // configuration needs both a non-empty name and a non-empty token.
                        camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                        break;
                    }
                }
                if (!found)
                {
                    foreach (Profile profile in profiles)
                    {
                        int width;
                        int height;
                        this.ParseCameraResolution(profile.VideoEncoderConfig.Resolution, out width, out height);
                        float aspectRatio = (float)width / height;
                        // Pass two accepts anything wider than 1700 with a ratio from 1.7 to 1.8.
                        // Example: 2560x1440 (about 1.778) or 3840x2160 now qualify.
                        if (width > 1700 && aspectRatio >= 1.7 && (aspectRatio <= 1.8 && this.VideoEncodingSupport(profile)))
                        {
                            found = true;
                            camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                            camera.MainProfileInfo = new CameraProfileInfo();
                            camera.MainProfileInfo.Width = width;
                            camera.MainProfileInfo.Height = height;
                            camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                            camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                            break;
                        }
                    }
                }
                if (!found)
                {
                    // The last resort is the first profile with a supported codec. If none has
                    // one, profiles[0] is used regardless of codec. This needs at least one
                    // profile, which GetOnvifProfile guarantees before calling.
                    Profile fallbackProfile = null;
                    foreach (Profile profile in profiles)
                    {
                        if (this.VideoEncodingSupport(profile))
                        {
                            fallbackProfile = profile;
                            break;
                        }
                    }
                    if (fallbackProfile == null)
                        fallbackProfile = profiles[0];
                    int width;
                    int height;
                    this.ParseCameraResolution(fallbackProfile.VideoEncoderConfig.Resolution, out width, out height);
                    camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(fallbackProfile.Url) : fallbackProfile.Url;
                    camera.MainProfileInfo = new ObdeNix.ALPR.UserControls.Models.CameraProfileInfo();
                    camera.MainProfileInfo.Width = width;
                    camera.MainProfileInfo.Height = height;
                    camera.MainProfileInfo.Encoding = fallbackProfile.VideoEncoderConfig.Encoding;
                    camera.IsSupportPTZ = fallbackProfile.PtzConfig != null && !string.IsNullOrEmpty(fallbackProfile.PtzConfig.Name) && !string.IsNullOrEmpty(fallbackProfile.PtzConfig.Token);
                }
            }
            else
            {
                // For a fixed resolution, each profile is tested against the strict ratio band and
                // then the relaxed band before moving to the next profile. An earlier profile that
                // passes only the relaxed test therefore beats a later one that passes the strict
                // test.
                foreach (Profile profile in profiles)
                {
                    int width;
                    int height;
                    this.ParseCameraResolution(profile.VideoEncoderConfig.Resolution, out width, out height);
                    float aspectRatio = (float)width / height;
                    // Example for FULL_HD with profiles [2048x1080, 1920x1080]: the first has
                    // ratio about 1.896, failing the strict 1.7–1.8 band but passing the relaxed
                    // 1.5–2.0 band, so it is chosen before 1920x1080 is examined.
                    switch (camera.CameraResolution)
                    {
                        case CAMERA_RESOLUTION_ENUM.R_240:
                            if (height == 240 && aspectRatio >= 1.65 && (aspectRatio <= 1.85 && this.VideoEncodingSupport(profile)))
                            {
                                found = true;
                                camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                camera.MainProfileInfo = new CameraProfileInfo();
                                camera.MainProfileInfo.Width = width;
                                camera.MainProfileInfo.Height = height;
                                camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                break;
                            }
                            break;
                        case CAMERA_RESOLUTION_ENUM.R_360:
                            if (height == 360 && aspectRatio >= 1.65 && (aspectRatio <= 1.85 && this.VideoEncodingSupport(profile)))
                            {
                                found = true;
                                camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                camera.MainProfileInfo = new CameraProfileInfo();
                                camera.MainProfileInfo.Width = width;
                                camera.MainProfileInfo.Height = height;
                                camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                break;
                            }
                            break;
                        case CAMERA_RESOLUTION_ENUM.R_480:
                            if (height == 480 && aspectRatio >= 1.65 && (aspectRatio <= 1.85 && this.VideoEncodingSupport(profile)))
                            {
                                found = true;
                                camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                camera.MainProfileInfo = new CameraProfileInfo();
                                camera.MainProfileInfo.Width = width;
                                camera.MainProfileInfo.Height = height;
                                camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                break;
                            }
                            break;
                        case CAMERA_RESOLUTION_ENUM.HD:
                            if (height == 720 && aspectRatio >= 1.7 && (aspectRatio <= 1.8 && this.VideoEncodingSupport(profile)))
                            {
                                found = true;
                                camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                camera.MainProfileInfo = new CameraProfileInfo();
                                camera.MainProfileInfo.Width = width;
                                camera.MainProfileInfo.Height = height;
                                camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                break;
                            }
                            break;
                        case CAMERA_RESOLUTION_ENUM.FULL_HD:
                            if (height == 1080 && aspectRatio >= 1.7 && (aspectRatio <= 1.8 && this.VideoEncodingSupport(profile)))
                            {
                                found = true;
                                camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                camera.MainProfileInfo = new CameraProfileInfo();
                                camera.MainProfileInfo.Width = width;
                                camera.MainProfileInfo.Height = height;
                                camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                break;
                            }
                            break;
                        case CAMERA_RESOLUTION_ENUM.R_2K:
                            if (height == 1440 && aspectRatio >= 1.7 && (aspectRatio <= 1.8 && this.VideoEncodingSupport(profile)))
                            {
                                found = true;
                                camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                camera.MainProfileInfo = new CameraProfileInfo();
                                camera.MainProfileInfo.Width = width;
                                camera.MainProfileInfo.Height = height;
                                camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                break;
                            }
                            break;
                        case CAMERA_RESOLUTION_ENUM.R_4K:
                            // The strict 4K band is 1.8 to 1.9. So 4096x2160 (about 1.896) passes
                            // it, while 3840x2160 (about 1.778) only passes the relaxed 1.5–1.9
                            // check further down.
                            if (height == 2160 && aspectRatio >= 1.8 && (aspectRatio <= 1.9 && this.VideoEncodingSupport(profile)))
                            {
                                found = true;
                                camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                camera.MainProfileInfo = new CameraProfileInfo();
                                camera.MainProfileInfo.Width = width;
                                camera.MainProfileInfo.Height = height;
                                camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                break;
                            }
                            break;
                        case CAMERA_RESOLUTION_ENUM.R_8K:
                            if (height == 4320 && aspectRatio >= 1.7 && (aspectRatio <= 1.8 && this.VideoEncodingSupport(profile)))
                            {
                                found = true;
                                camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                camera.MainProfileInfo = new CameraProfileInfo();
                                camera.MainProfileInfo.Width = width;
                                camera.MainProfileInfo.Height = height;
                                camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                break;
                            }
                            break;
                        default:
                            // Values from 9 upward name a specific device profile. Subtracting 9
                            // gives its position in camera.OnvifProfiles. Example: value 11
                            // selects the profile whose name equals the third entry.
                            int profileIndex = (int)camera.CameraResolution - 9;
                            // Up to 15 custom entries (indexes 0 to 14) are accepted. They match
                            // by profile name alone, with no resolution or codec check. The
                            // relaxed switch below has no case for them.
                            if (profileIndex >= 0 && profileIndex <= 14 && profileIndex < camera.OnvifProfiles.Count && profile.Name == camera.OnvifProfiles[profileIndex].Name)
                            {
                                found = true;
                                camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                camera.MainProfileInfo = new CameraProfileInfo();
                                camera.MainProfileInfo.Width = width;
                                camera.MainProfileInfo.Height = height;
                                camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                break;
                            }
                            break;
                    }
                    // The relaxed checks widen the ratio band for the same height, mostly to
                    // 1.5–2.0. Example: a 720x480 profile (ratio 1.5) fails the strict R_480 band
                    // but passes here.
                    if (!found)
                    {
                        switch (camera.CameraResolution)
                        {
                            case CAMERA_RESOLUTION_ENUM.R_240:
                                if (height == 240 && aspectRatio >= 1.5 && (aspectRatio <= 2.0 && this.VideoEncodingSupport(profile)))
                                {
                                    found = true;
                                    camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                    camera.MainProfileInfo = new CameraProfileInfo();
                                    camera.MainProfileInfo.Width = width;
                                    camera.MainProfileInfo.Height = height;
                                    camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                    camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                    break;
                                }
                                break;
                            case CAMERA_RESOLUTION_ENUM.R_360:
                                if (height == 360 && aspectRatio >= 1.5 && (aspectRatio <= 2.0 && this.VideoEncodingSupport(profile)))
                                {
                                    found = true;
                                    camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                    camera.MainProfileInfo = new CameraProfileInfo();
                                    camera.MainProfileInfo.Width = width;
                                    camera.MainProfileInfo.Height = height;
                                    camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                    camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                    break;
                                }
                                break;
                            case CAMERA_RESOLUTION_ENUM.R_480:
                                if (height == 480 && aspectRatio >= 1.5 && (aspectRatio <= 2.0 && this.VideoEncodingSupport(profile)))
                                {
                                    found = true;
                                    camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                    camera.MainProfileInfo = new CameraProfileInfo();
                                    camera.MainProfileInfo.Width = width;
                                    camera.MainProfileInfo.Height = height;
                                    camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                    camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                    break;
                                }
                                break;
                            case CAMERA_RESOLUTION_ENUM.HD:
                                if (height == 720 && aspectRatio >= 1.5 && (aspectRatio <= 2.0 && this.VideoEncodingSupport(profile)))
                                {
                                    found = true;
                                    camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                    camera.MainProfileInfo = new CameraProfileInfo();
                                    camera.MainProfileInfo.Width = width;
                                    camera.MainProfileInfo.Height = height;
                                    camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                    camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                    break;
                                }
                                break;
                            case CAMERA_RESOLUTION_ENUM.FULL_HD:
                                if (height == 1080 && aspectRatio >= 1.5 && (aspectRatio <= 2.0 && this.VideoEncodingSupport(profile)))
                                {
                                    found = true;
                                    camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                    camera.MainProfileInfo = new CameraProfileInfo();
                                    camera.MainProfileInfo.Width = width;
                                    camera.MainProfileInfo.Height = height;
                                    camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                    camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                    break;
                                }
                                break;
                            case CAMERA_RESOLUTION_ENUM.R_2K:
                                if (height == 1440 && aspectRatio >= 1.5 && (aspectRatio <= 2.0 && this.VideoEncodingSupport(profile)))
                                {
                                    found = true;
                                    camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                    camera.MainProfileInfo = new CameraProfileInfo();
                                    camera.MainProfileInfo.Width = width;
                                    camera.MainProfileInfo.Height = height;
                                    camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                    camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                    break;
                                }
                                break;
                            case CAMERA_RESOLUTION_ENUM.R_4K:
                                if (height == 2160 && aspectRatio >= 1.5 && (aspectRatio <= 1.9 && this.VideoEncodingSupport(profile)))
                                {
                                    found = true;
                                    camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                    camera.MainProfileInfo = new CameraProfileInfo();
                                    camera.MainProfileInfo.Width = width;
                                    camera.MainProfileInfo.Height = height;
                                    camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                    camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                    break;
                                }
                                break;
                            case CAMERA_RESOLUTION_ENUM.R_8K:
                                // The relaxed 8K band is 1.5 to 1.8, so 7680x4320 (about 1.778)
                                // passes here even if it failed the strict check.
                                if (height == 4320 && aspectRatio >= 1.5 && (aspectRatio <= 1.8 && this.VideoEncodingSupport(profile)))
                                {
                                    found = true;
                                    camera.MainStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                                    camera.MainProfileInfo = new CameraProfileInfo();
                                    camera.MainProfileInfo.Width = width;
                                    camera.MainProfileInfo.Height = height;
                                    camera.MainProfileInfo.Encoding = profile.VideoEncoderConfig.Encoding;
                                    camera.IsSupportPTZ = profile.PtzConfig != null && !string.IsNullOrEmpty(profile.PtzConfig.Name) && !string.IsNullOrEmpty(profile.PtzConfig.Token);
                                    break;
                                }
                                break;
                        }
                    }
                    // The inner break statements only leave the switch, so this check is what
                    // stops the scan at the first matching profile.
                    if (found)
                        break;
                }
                // The exception names the requested resolution using the same label the combobox
                // shows. The camera keeps its previous stream fields, but its profile list has
                // already been replaced.
                if (!found)
                    throw new Exception(StringResources.Find("ERR_NOT_FOUND_CAMERA_RESOLUTION", this.GetCameraResolutionName(camera.CameraResolution, camera.OnvifProfiles)));
            }
        }

        /// <summary>
        /// Chooses the sub stream from H.264 profiles only, comparing the codec name
        /// case-insensitively. Four passes run in order and the first match wins. If none match,
        /// SubStreamUrl keeps its earlier value.
        /// </summary>
        private void GetSubStreamProfileInfo(Camera camera, List<Profile> profiles)
        {
            bool found = false;
            foreach (Profile profile in profiles)
            {
                int width;
                int height;
                this.ParseCameraResolution(profile.VideoEncoderConfig.Resolution, out width, out height);
                float aspectRatio = (float)width / height;
                // Pass one takes a width of at most 720 with a ratio from 1.65 to 1.85. Example:
                // for profiles [1920x1080, 1280x720, 640x360], all H.264, it picks 640x360.
                if (width <= 720 && aspectRatio >= 1.65 && (aspectRatio <= 1.85 && profile.VideoEncoderConfig.Encoding != null) && profile.VideoEncoderConfig.Encoding.ToLower() == "h264")
                {
                    found = true;
                    camera.SubStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                    break;
                }
            }
            if (!found)
            {
                foreach (Profile profile in profiles)
                {
                    int width;
                    int height;
                    this.ParseCameraResolution(profile.VideoEncoderConfig.Resolution, out width, out height);
                    float aspectRatio = (float)width / height;
                    // Pass two allows widths up to 1280 with the same ratio band, so a 1280x720
                    // profile qualifies when no small stream exists.
                    if (width <= 1280 && aspectRatio >= 1.65 && (aspectRatio <= 1.85 && profile.VideoEncoderConfig.Encoding != null) && profile.VideoEncoderConfig.Encoding.ToLower() == "h264")
                    {
                        found = true;
                        camera.SubStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                        break;
                    }
                }
            }
            if (!found)
            {
                foreach (Profile profile in profiles)
                {
                    int width;
                    int height;
                    this.ParseCameraResolution(profile.VideoEncoderConfig.Resolution, out width, out height);
                    float aspectRatio = (float)width / height;
                    // Pass three allows widths up to 1480 but narrows the ratio band to 1.7–1.8.
                    if (width <= 1480 && aspectRatio >= 1.7 && (aspectRatio <= 1.8 && profile.VideoEncoderConfig.Encoding != null) && profile.VideoEncoderConfig.Encoding.ToLower() == "h264")
                    {
                        found = true;
                        camera.SubStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                        break;
                    }
                }
            }
            if (found)
                return;
            foreach (Profile profile in profiles)
            {
                int width;
                int height;
                this.ParseCameraResolution(profile.VideoEncoderConfig.Resolution, out width, out height);
                // The final pass drops the ratio test entirely. Example: a 720x576 H.264 profile
                // (ratio 1.25) fails passes one to three but is taken here.
                if (width <= 1280 && profile.VideoEncoderConfig.Encoding != null && profile.VideoEncoderConfig.Encoding.ToLower() == "h264")
                {
                    found = true;
                    camera.SubStreamUrl = camera.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ ? this.GetDefaultAxisPTZStreamUrl(profile.Url) : profile.Url;
                    break;
                }
            }
        }

        /// <summary>
        /// Accepts h264, h265 and h265+ in any letter case. A null codec or anything else, such as
        /// JPEG, returns false.
        /// </summary>
        private bool VideoEncodingSupport(Profile profile)
        {
            if (profile.VideoEncoderConfig.Encoding == null)
                return false;
            string lower = profile.VideoEncoderConfig.Encoding.ToLower();
            if (!(lower == "h264") && !(lower == "h265"))
                return lower == "h265+";
            return true;
        }

        /// <summary>
        /// Looks up the display text through the same list the resolution combobox is built from.
        /// Custom values are therefore named after the matching profile.
        /// </summary>
        private string GetCameraResolutionName(
          CAMERA_RESOLUTION_ENUM cameraResolution,
          List<OnvifProfile> onvifProfiles)
        {
            return this.GetCameraResolutions(onvifProfiles).Find(x => x.Value == cameraResolution).Text;
        }

        /// <summary>
        /// Rewrites the ONVIF-provided URL for Axis PTZ cameras by replacing that profile token.
        /// URLs without the token pass through unchanged.
        /// </summary>
        private string GetDefaultAxisPTZStreamUrl(string url)
        {
            return url.Replace("profile_1_h264", "Quality");
        }

        /// <summary>
        /// The address field is inserted verbatim, so a host written with a port keeps that port in
        /// the URL.
        /// </summary>
        private string GetDefaultAxisUrlStreamUrl(string ipAddress)
        {
            return string.Format("rtsp://{0}/onvif-media/media.amp?profile=Quality&sessiontimeout=60&streamtype=unicast", (object)ipAddress);
        }

        /// <summary>
        /// Parses the "WIDTHxHEIGHT" form with a lower-case x, and falls back to 1 for any part
        /// that is missing or not a number. Examples: "1920x1080" gives 1920 and 1080; "1920X1080"
        /// splits into one part and gives 1x1; "abcx720" gives 1 and 720, because a failed TryParse
        /// leaves 0 and that is reset to 1.
        /// </summary>
        private void ParseCameraResolution(string resolutionStr, out int width, out int height)
        {
            width = 1;
            height = 1;
            if (resolutionStr == null)
                return;
            string[] parts = resolutionStr.Split('x');
            if (parts.Length != 2)
                return;
            if (!int.TryParse(parts[0], out width))
                width = 1;
            if (int.TryParse(parts[1], out height))
                return;
            height = 1;
        }

        /// <summary>
        /// Normally returns one more than the highest id in use. When that would reach the license
        /// limit, it returns the lowest unused id below the limit. Example with limit 4 and ids {0,
        /// 3}: 3 + 1 &gt;= 4, so the scan returns 1. An empty list yields 1 unless the limit is 1
        /// or less, in which case the scan returns 0.
        /// </summary>
        private int CreateNewCameraId()
        {
            int maxId = 0;
            foreach (Camera camera in this._cameras)
            {
                if (camera.Id > maxId)
                    maxId = camera.Id;
            }
            if (maxId + 1 >= Global.LicenseKeyInfo.LicenseKeyInfo.NumOfCameraSupport)
            {
                for (int id = 0; id < Global.LicenseKeyInfo.LicenseKeyInfo.NumOfCameraSupport; ++id)
                {
                    if (this.FindCameraById(id) == null)
                        return id;
                }
            }
            // Also reached when every id below the limit is taken. The result then equals or
            // exceeds the limit, and InsertCamera rejects it.
            return maxId + 1;
        }

        /// <summary>
        /// Same lazy pattern as GetCameras: no lock once loaded, and a locked file load on the
        /// first call.
        /// </summary>
        private List<CameraGroup> GetCameraGroups()
        {
            if (this._cameraGroups != null)
                return this._cameraGroups;
            lock (this._lockCS)
            {
                this.LoadCameraGroupsConfig();
                return this._cameraGroups;
            }
        }

        /// <summary>
        /// A read failure is logged and shown, and the finally block leaves an empty group list
        /// instead of null. Each group's LoadCameras runs afterwards, still under the lock.
        /// </summary>
        private void LoadCameraGroupsConfig()
        {
            lock (this._lockCS)
            {
                try
                {
                    this._cameraGroups = LocalConfigurationHelper.LoadConfigurationData<List<CameraGroup>>(LocalConfigurationHelper.CameraGroupConfigFileName);
                }
                catch (Exception ex)
                {
                    UltiFunctions.WriteLiveViewLog2(ex.Message, "CameraSettingViewModel - LoadCameraGroupsConfig");
                    Notification.ErrorInvoke(ex);
                }
                finally
                {
                    if (this._cameraGroups == null)
                        this._cameraGroups = new List<CameraGroup>();
                }
                foreach (CameraGroup cameraGroup in this._cameraGroups)
                    cameraGroup.LoadCameras();
            }
        }

        /// <summary>
        /// Writes the in-memory groups to the group file. Returns true without writing when groups
        /// were never loaded, and false after logging and notifying on an exception.
        /// </summary>
        public bool SaveCameraGroupsConfig()
        {
            try
            {
                lock (this._lockCS)
                {
                    if (this._cameraGroups == null)
                        return true;
                    LocalConfigurationHelper.SaveConfigurationData<List<CameraGroup>>(this._cameraGroups, LocalConfigurationHelper.CameraGroupConfigFileName);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                Notification.ErrorInvoke(ex);
                return false;
            }
        }

        /// <summary>
        /// Saves the given list to the group file without replacing _cameraGroups in memory.
        /// </summary>
        public bool SaveCameraGroupsConfig(List<CameraGroup> cameraGroupList)
        {
            try
            {
                lock (this._lockCS)
                {
                    if (cameraGroupList == null)
                        return true;
                    LocalConfigurationHelper.SaveConfigurationData<List<CameraGroup>>(cameraGroupList, LocalConfigurationHelper.CameraGroupConfigFileName);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                Notification.ErrorInvoke(ex);
                return false;
            }
        }

        /// <summary>
        /// Compares Guids by value under the lock and returns null when no group matches.
        /// </summary>
        public CameraGroup FindCameraGroupById(Guid id)
        {
            lock (this._lockCS)
                return this._cameraGroups.Find(x => x.Id == id);
        }

        /// <summary>
        /// Any id on the incoming group is replaced with a new Guid, and Index is set to 0. The
        /// save runs after the lock is released because it takes the lock itself.
        /// </summary>
        public void AddCameraGroup(CameraGroup cameraGroup)
        {
            lock (this._lockCS)
            {
                cameraGroup.Id = Guid.NewGuid();
                cameraGroup.Index = 0;
                this._cameraGroups.Add(cameraGroup);
            }
            this.SaveCameraGroupsConfig();
        }

        /// <summary>
        /// Copies into the stored group instance, so references held elsewhere see the change.
        /// Unknown ids are ignored without saving.
        /// </summary>
        public void UpdateCameraGroup(CameraGroup cameraGroup)
        {
            CameraGroup existingGroup = this.FindCameraGroupById(cameraGroup.Id);
            if (existingGroup == null)
                return;
            existingGroup.CopyFrom(cameraGroup);
            this.SaveCameraGroupsConfig();
        }

        /// <summary>
        /// Unknown ids are ignored. Otherwise the group is removed under the lock and the file is
        /// rewritten.
        /// </summary>
        public void DeleteCameraGroup(Guid id)
        {
            CameraGroup cameraGroup = this.FindCameraGroupById(id);
            if (cameraGroup == null)
                return;
            lock (this._lockCS)
                this._cameraGroups.Remove(cameraGroup);
            this.SaveCameraGroupsConfig();
        }

        /// <summary>
        /// Yields 5, 10, 15 and 20 seconds, labelled "5s" to "20s". FindMotionRecordTimeIndex
        /// relies on this order.
        /// </summary>
        public List<ComboboxItem<int>> GetMotionRecordTimes()
        {
            List<ComboboxItem<int>> list = new List<ComboboxItem<int>>();
            for (int seconds = 5; seconds <= 20; seconds += 5)
                list.Add(new ComboboxItem<int>(seconds, seconds.ToString() + "s"));
            return list;
        }

        /// <summary>
        /// Yields 25 entries, hours 0 to 24, labelled "00:00" to "24:00". Including 24 lets an
        /// interval run to the end of the day.
        /// </summary>
        public List<ComboboxItem<int>> GetRecordTimes()
        {
            List<ComboboxItem<int>> list = new List<ComboboxItem<int>>();
            for (int hour = 0; hour <= 24; ++hour)
                list.Add(new ComboboxItem<int>(hour, hour.ToString().PadLeft(2, '0') + ":00"));
            return list;
        }

        /// <summary>
        /// Returns the combobox position of a motion record time. Example: 15 is at index 2. Any
        /// value not in the list falls back to index 0, which is 5 seconds.
        /// </summary>
        public int FindMotionRecordTimeIndex(int motionRecordTime)
        {
            int index = 0;
            foreach (ComboboxItem<int> item in this.GetMotionRecordTimes())
            {
                if (item.Value == motionRecordTime)
                    return index;
                ++index;
            }
            return 0;
        }

        /// <summary>
        /// The list order fixes the combobox positions, and the labels here are not localised.
        /// </summary>
        public List<ComboboxItem<CAMERA_TYPE_ENUM>> GetCameraTypes()
        {
            return new List<ComboboxItem<CAMERA_TYPE_ENUM>>()
      {
        new ComboboxItem<CAMERA_TYPE_ENUM>(CAMERA_TYPE_ENUM.ONVIF, "Onvif"),
        new ComboboxItem<CAMERA_TYPE_ENUM>(CAMERA_TYPE_ENUM.RTSP, "RTSP"),
        new ComboboxItem<CAMERA_TYPE_ENUM>(CAMERA_TYPE_ENUM.FILE, "File"),
        new ComboboxItem<CAMERA_TYPE_ENUM>(CAMERA_TYPE_ENUM.AXIS_URL, "Axis"),
        new ComboboxItem<CAMERA_TYPE_ENUM>(CAMERA_TYPE_ENUM.AXIS_PTZ, "Axis PTZ")
      };
        }

        /// <summary>
        /// The nine fixed entries come first, then one entry per device profile with values 9, 10
        /// and so on, up to 23. Example: three profiles add values 9, 10 and 11, each labelled with
        /// its profile name. Profiles past the fifteenth are not offered, which matches the 0–14
        /// index limit in GetMainStreamProfileInfo.
        /// </summary>
        public List<ComboboxItem<CAMERA_RESOLUTION_ENUM>> GetCameraResolutions(
          List<OnvifProfile> onvifProfiles)
        {
            List<ComboboxItem<CAMERA_RESOLUTION_ENUM>> list = new List<ComboboxItem<CAMERA_RESOLUTION_ENUM>>();
            list.Add(new ComboboxItem<CAMERA_RESOLUTION_ENUM>(CAMERA_RESOLUTION_ENUM.AUTO, StringResources.Find("AUTO")));
            list.Add(new ComboboxItem<CAMERA_RESOLUTION_ENUM>(CAMERA_RESOLUTION_ENUM.R_240, "240p"));
            list.Add(new ComboboxItem<CAMERA_RESOLUTION_ENUM>(CAMERA_RESOLUTION_ENUM.R_360, "360p"));
            list.Add(new ComboboxItem<CAMERA_RESOLUTION_ENUM>(CAMERA_RESOLUTION_ENUM.R_480, "480p"));
            list.Add(new ComboboxItem<CAMERA_RESOLUTION_ENUM>(CAMERA_RESOLUTION_ENUM.HD, "HD (720p)"));
            list.Add(new ComboboxItem<CAMERA_RESOLUTION_ENUM>(CAMERA_RESOLUTION_ENUM.FULL_HD, "FULL HD (1080p)"));
            list.Add(new ComboboxItem<CAMERA_RESOLUTION_ENUM>(CAMERA_RESOLUTION_ENUM.R_2K, "2K (1440p)"));
            list.Add(new ComboboxItem<CAMERA_RESOLUTION_ENUM>(CAMERA_RESOLUTION_ENUM.R_4K, "4K (2160p)"));
            list.Add(new ComboboxItem<CAMERA_RESOLUTION_ENUM>(CAMERA_RESOLUTION_ENUM.R_8K, "8K (4320p)"));
            if (onvifProfiles != null && onvifProfiles.Count > 0)
            {
                int profileIndex = 0;
                for (int resolutionValue = 9; resolutionValue <= 23 && profileIndex < onvifProfiles.Count; ++resolutionValue)
                {
                    list.Add(new ComboboxItem<CAMERA_RESOLUTION_ENUM>((CAMERA_RESOLUTION_ENUM)resolutionValue, onvifProfiles[profileIndex].Name));
                    ++profileIndex;
                }
            }
            return list;
        }

        /// <summary>
        /// IN comes first and OUT second. FindMotionDirectionIndex depends on this order.
        /// </summary>
        public List<ComboboxItem<MOTION_DIRECTION_ENUM>> GetMotionDerections()
        {
            return new List<ComboboxItem<MOTION_DIRECTION_ENUM>>()
      {
        new ComboboxItem<MOTION_DIRECTION_ENUM>(MOTION_DIRECTION_ENUM.IN, StringResources.Find("IN_DIRECTION")),
        new ComboboxItem<MOTION_DIRECTION_ENUM>(MOTION_DIRECTION_ENUM.OUT, StringResources.Find("OUT_DIRECTION"))
      };
        }

        /// <summary>
        /// Maps true to IN at position 0 and false to OUT at position 1, matching the order of
        /// GetMotionDerections.
        /// </summary>
        public int FindMotionDirectionIndex(bool InMotionDirection)
        {
            if (InMotionDirection)
                return 0;
            return 1;
        }

        /// <summary>
        /// The list holds hour h at position h, so any time from 0 to 24 returns itself. Other
        /// values fall back to position 0, which is "00:00".
        /// </summary>
        public int FindRecordCameraTime(int time)
        {
            int index = 0;
            foreach (ComboboxItem<int> recordTime in this.GetRecordTimes())
            {
                if (recordTime.Value == time)
                    return index;
                ++index;
            }
            return 0;
        }

        /// <summary>
        /// The camera name serves as both value and text. Cameras with the same name produce items
        /// that cannot be told apart.
        /// </summary>
        public List<ComboboxItem<string>> GetCameraComboboxItems()
        {
            List<ComboboxItem<string>> list = new List<ComboboxItem<string>>();
            foreach (Camera camera in this.Cameras)
                list.Add(new ComboboxItem<string>(camera.CameraName, camera.CameraName));
            return list;
        }

        /// <summary>
        /// Uses the camera id as the value and the name as the text, so cameras sharing a name
        /// still select distinct ids.
        /// </summary>
        public List<ComboboxItem<int>> GetCameraIdComboboxItems()
        {
            List<ComboboxItem<int>> list = new List<ComboboxItem<int>>();
            foreach (Camera camera in this.Cameras)
                list.Add(new ComboboxItem<int>(camera.Id, camera.CameraName));
            return list;
        }

        /// <summary>
        /// Merges an externally supplied list into the live one without replacing existing
        /// instances. Matching ids are copied into the stored camera, ids missing from newCameras
        /// are removed, and new ids are appended. Nothing is saved to file and VA slots are not
        /// reallocated. Only VA settings are pushed to the provider.
        /// </summary>
        public void CopyCameras(List<Camera> newCameras)
        {
            lock (this._lockCS)
            {
                List<Camera> cameraList = new List<Camera>();
                foreach (Camera camera in this._cameras)
                {
                    Camera newCamera = newCameras.Find(x => x.Id == camera.Id);
                    if (newCamera != null)
                        camera.CopyInfoFrom(newCamera);
                    else
                        cameraList.Add(camera);
                }
                // Removals are collected first and applied after the loop, because removing from a
                // List<T> during foreach throws InvalidOperationException.
                foreach (Camera cam in cameraList)
                    this._cameras.Remove(cam);
                foreach (Camera newCam in newCameras)
                {
                    // The incoming camera object itself is added, not a copy. Later edits to it by
                    // the caller show up in the live list.
                    if (this._cameras.Find(x => x.Id == newCam.Id) == null)
                        this._cameras.Add(newCam);
                }
                this.ResetVASettings();
            }
            // The page reload runs outside the lock, and only if the page has been created.
            if (this._cameraSettingUserControl == null)
                return;
            this._cameraSettingUserControl.ReloadPage();
        }

        /// <summary>
        /// Pushes only VA settings. Record settings in the provider keep whatever was last set by
        /// insert, update or load.
        /// </summary>
        private void ResetVASettings()
        {
            foreach (Camera camera in this._cameras)
                GlobalProvider.cameraProvider.SetVASetting(camera.Id, camera.VASetting);
        }

        /// <summary>
        /// Returns SOAP unless the camera sends plates to another server and has a non-empty server
        /// address. In that case, the stored numeric setting is cast to the enum.
        /// </summary>
        public HTTP_CONTENT_ENCODING GetCameraHttpContentEncoding(int camId)
        {
            Camera cameraById = this.FindCameraById(camId);
            if (cameraById == null)
                return HTTP_CONTENT_ENCODING.SOAP;
            if (cameraById.VASetting.anotherServerVASetting.DetectPlateByAnotherServer && !string.IsNullOrEmpty(cameraById.VASetting.anotherServerVASetting.ServerAddress))
                return (HTTP_CONTENT_ENCODING)cameraById.VASetting.anotherServerVASetting.HttpContentEncoding;
            return HTTP_CONTENT_ENCODING.SOAP;
        }

        /// <summary>
        /// Requires both the global PTZ feature and the camera's own flag. That flag is set from
        /// the chosen profile's PTZ configuration during main-stream selection.
        /// </summary>
        public bool IsCameraSupportPTZ(int camId)
        {
            Camera cameraById = this.FindCameraById(camId);
            if (cameraById == null || !Global.IsSupportPTZ)
                return false;
            return cameraById.IsSupportPTZ;
        }

        /// <summary>
        /// Returns false whenever recording is not supported. Otherwise it asks the record view
        /// model whether the camera id is inside its recording time.
        /// </summary>
        public bool IsEnableRecordCamera(int camId)
        {
            if (GlobalProvider.IsSupportRecord)
                return RecordCameraViewModel.Instance.InRecordTime(camId);
            return false;
        }

        /// <summary>
        /// Same check as the id overload, but takes the camera object, which is handed directly to
        /// the record view model.
        /// </summary>
        public bool IsEnableRecordCamera(Camera cam)
        {
            if (GlobalProvider.IsSupportRecord)
                return RecordCameraViewModel.Instance.InRecordTime(cam);
            return false;
        }

        /// <summary>
        /// Reads the VA setting held by the provider, not the camera list. Parking mode or a
        /// missing LPR feature turns detection off regardless of the camera's own setting.
        /// </summary>
        public bool IsEnableDetectPlate(int camId)
        {
            if (!GlobalProvider.IsSupportLPR || Global.IsParking)
                return false;
            VASetting vaSetting = GlobalProvider.cameraProvider.GetVASetting(camId);
            if (vaSetting == null)
                return false;
            return vaSetting.EnablePlateDetect;
        }

        /// <summary>
        /// Audio is never enabled in NONE or HISTORY mode. Otherwise the camera shown in that
        /// view's control decides.
        /// </summary>
        public bool IsEnableAudio(int camId, VIEW_MODE_ENUM viewMode)
        {
            if (viewMode == VIEW_MODE_ENUM.NONE || viewMode == VIEW_MODE_ENUM.HISTORY)
                return false;
            Camera viewUserControlCamera = Global.GetViewUserControlCamera(camId, viewMode);
            if (viewUserControlCamera == null)
                return false;
            return viewUserControlCamera.EnableAudio;
        }

        /// <summary>
        /// Needs the global image-processing feature and a VA setting in the provider. The
        /// per-camera decision is left to VASetting.IsEnableImageProcessing.
        /// </summary>
        public bool IsEnableImageProcessing(int camId)
        {
            if (!GlobalProvider.IsSupportImageProcessing)
                return false;
            VASetting vaSetting = GlobalProvider.cameraProvider.GetVASetting(camId);
            if (vaSetting == null)
                return false;
            return vaSetting.IsEnableImageProcessing();
        }

        /// <summary>
        /// True only when LPR is supported, remote detection is switched on, and a server address
        /// is filled in.
        /// </summary>
        public bool IsEnableDetectOtherServerVA(int camId)
        {
            if (!GlobalProvider.IsSupportLPR)
                return false;
            VASetting vaSetting = GlobalProvider.cameraProvider.GetVASetting(camId);
            if (vaSetting == null)
                return false;
            if (vaSetting.anotherServerVASetting.DetectPlateByAnotherServer)
                return !string.IsNullOrEmpty(vaSetting.anotherServerVASetting.ServerAddress);
            return false;
        }

        /// <summary>
        /// Returns true at the first camera flagged for PTZ. Null entries are skipped.
        /// </summary>
        public bool HasPTZCamera()
        {
            if (!Global.IsSupportPTZ)
                return false;
            foreach (Camera camera in this.Cameras)
            {
                if (camera != null && camera.IsSupportPTZ)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null both when nothing is loaded and when no camera is inside its recording
        /// time, never an empty list. The list is created only when the first match is found.
        /// </summary>
        public List<Camera> GetRecordCameras()
        {
            lock (this._lockCS)
            {
                if (this._cameras == null)
                    return null;
                List<Camera> cameraList = null;
                foreach (Camera camera in this._cameras)
                {
                    if (RecordCameraViewModel.Instance.InRecordTime2(camera))
                    {
                        if (cameraList == null)
                            cameraList = new List<Camera>();
                        cameraList.Add(camera);
                    }
                }
                return cameraList;
            }
        }

        /// <summary>
        /// MaxCameraViewWidth is set to the new width as well, then both views resume their cameras
        /// at the new size. An exception is only logged, and the new sizes stay in place.
        /// </summary>
        public void UpdateCameraViewSize(int width, int height)
        {
            try
            {
                GlobalProvider.CameraViewWidth = width;
                GlobalProvider.CameraViewHeight = height;
                GlobalProvider.MaxCameraViewWidth = width;
                Global.WriteLog("UpdateCameraViewSize = " + width.ToString() + "x" + height.ToString());
                ALPRViewModel.Instance.ResumeAllCameras();
                ObdeNix.ALPR.UserControls.Services.ALPRServiceView.Instance.ResumeAllCameras();
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
        }

        /// <summary>
        /// Filters through HasCameraEnablePlateDetect, which also returns false while
        /// CameraService.IsSlaveEntered is set. In that state the result is empty even when cameras
        /// have detection on.
        /// </summary>
        public List<Camera> GetCamerasEnablePlate()
        {
            if (!GlobalProvider.IsSupportLPR || Global.IsParking)
                return new List<Camera>();
            lock (this._lockCS)
            {
                if (this._cameras == null)
                    return new List<Camera>();
                List<Camera> cameraList = new List<Camera>();
                foreach (Camera camera in this._cameras)
                {
                    if (this.HasCameraEnablePlateDetect(camera))
                        cameraList.Add(camera);
                }
                return cameraList;
            }
        }

        /// <summary>
        /// Unlike GetCamerasEnablePlate, this check ignores CameraService.IsSlaveEntered, and skips
        /// cameras whose VASetting is null.
        /// </summary>
        public bool HasCamerasEnablePlateDetect()
        {
            if (!GlobalProvider.IsSupportLPR || Global.IsParking)
                return false;
            lock (this._lockCS)
            {
                if (this._cameras == null)
                    return false;
                foreach (Camera camera in this._cameras)
                {
                    if (camera.VASetting != null && camera.VASetting.EnablePlateDetect)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True only for a non-null camera with a VASetting, LPR supported, not in parking mode,
        /// not in slave state, and plate detection enabled.
        /// </summary>
        public bool HasCameraEnablePlateDetect(Camera camera)
        {
            if (camera != null && camera.VASetting != null && (GlobalProvider.IsSupportLPR && !Global.IsParking) && !CameraService.IsSlaveEntered)
                return camera.VASetting.EnablePlateDetect;
            return false;
        }

        /// <summary>
        /// This overload skips the null checks and the slave-state check that the Camera overload
        /// applies.
        /// </summary>
        public bool HasCameraEnablePlateDetect(VASetting vASetting)
        {
            if (!GlobalProvider.IsSupportLPR || Global.IsParking)
                return false;
            return vASetting.EnablePlateDetect;
        }

        /// <summary>
        /// A missing id becomes a null camera, which the Camera overload turns into false.
        /// </summary>
        public bool HasCameraEnablePlateDetect(int cameraId)
        {
            return this.HasCameraEnablePlateDetect(this.FindCameraById(cameraId));
        }

        /// <summary>
        /// Scans channel ids from 0 to maxChannelSupport - 1 rather than the camera list. A camera
        /// whose id is outside that range never counts.
        /// </summary>
        public bool HasCamerasEnableRecord()
        {
            if (!GlobalProvider.IsSupportRecord)
                return false;
            for (int camId = 0; camId < COMMON_COST.maxChannelSupport; ++camId)
            {
                if (this.IsEnableRecordCamera(camId))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true at the first camera whose VASetting reports face detection. Returns false
        /// if nothing is loaded or image processing is unsupported.
        /// </summary>
        public bool HasCamerasEnableFaceRecognition()
        {
            if (!GlobalProvider.IsSupportImageProcessing)
                return false;
            lock (this._lockCS)
            {
                if (this._cameras == null)
                    return false;
                foreach (Camera camera in this._cameras)
                {
                    if (camera.VASetting != null && camera.VASetting.IsEnableFaceDetection())
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Builds the API response from cleaned copies of all cameras plus the camera groups. On an
        /// exception, success is never set to true and message becomes a plain error string instead
        /// of the pair.
        /// </summary>
        public APIResponse GetApiCameras(string obj)
        {
            APIResponse apiResponse = new APIResponse();
            try
            {
                List<Camera> cameraList = new List<Camera>();
                foreach (Camera camera in this.Cameras)
                    cameraList.Add(this.CreateApiCamera(camera));
                apiResponse.success = true;
                // The group list is the live one, passed unchanged. Only the cameras are cleaned.
                apiResponse.message = new KeyValuePair<List<Camera>, List<CameraGroup>>(cameraList, this.CameraGroups);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                apiResponse.message = "Get cameras fail";
            }
            return apiResponse;
        }

        private Camera CreateApiCamera(Camera cam)
        {
            // A JSON round trip produces a separate Camera, so blanking fields below leaves the
            // live camera untouched.
            Camera camera = JsonConvert2.DeserializeObject<Camera>(JsonConvert2.SerializeObject(cam));
            // Clears everything that could expose access: device credentials, stream URLs, profile
            // list, FTP user, remote-VA server and credentials, and API endpoints with proxy
            // details.
            camera.UserName = string.Empty;
            camera.PassWord = string.Empty;
            camera.MainStreamUrl = string.Empty;
            camera.SubStreamUrl = string.Empty;
            if (camera.OnvifProfiles != null)
                camera.OnvifProfiles.Clear();
            camera.VASetting.CameraVAFTPUserName = string.Empty;
            if (camera.VASetting.anotherServerVASetting != null)
            {
                camera.VASetting.anotherServerVASetting.ServerAddress = string.Empty;
                camera.VASetting.anotherServerVASetting.Username = string.Empty;
                camera.VASetting.anotherServerVASetting.Password = string.Empty;
            }
            if (camera.ApiSetting != null)
            {
                camera.ApiSetting.CheckInAPIs = string.Empty;
                camera.ApiSetting.CheckOutAPIs = string.Empty;
                camera.ApiSetting.GetCustInfoAPIs = string.Empty;
                camera.ApiSetting.ProxyAddress = null;
                camera.ApiSetting.ProxyUsername = null;
                camera.ApiSetting.ProxyPassword = null;
            }
            return camera;
        }

        /// <summary>
        /// Expects exactly three colon-separated parts and ignores the seconds. A blank or
        /// differently shaped value gives 19:00 for a start time and 06:00 for an end time.
        /// Example: "07:30:00" gives 7:30, "7:30" gives the default, and "x:15:00" keeps minute 15
        /// with the default hour.
        /// </summary>
        public OtherServerVAService.MyTime ParseTime(string value, bool fromTime)
        {
            if (string.IsNullOrWhiteSpace(value))
                return new OtherServerVAService.MyTime(fromTime ? (short)19 : (short)6);
            string[] parts = value.Split(':');
            if (parts.Length != 3)
                return new OtherServerVAService.MyTime(fromTime ? (short)19 : (short)6);
            int hour = fromTime ? 19 : 6;
            int minute = 0;
            if (!int.TryParse(parts[0], out hour))
                hour = fromTime ? 19 : 6;
            if (!int.TryParse(parts[1], out minute))
                minute = 0;
            return new OtherServerVAService.MyTime((short)hour, (short)minute);
        }

        /// <summary>
        /// Same rules as ParseTime but keeps the seconds and returns a TimeSpan. The TimeSpan
        /// constructor normalises large values; for example, "25:00:00" becomes one day and one
        /// hour.
        /// </summary>
        public TimeSpan ParseFullTime(string value, bool fromTime)
        {
            if (string.IsNullOrWhiteSpace(value))
                return new TimeSpan(fromTime ? 19 : 6, 0, 0);
            string[] parts = value.Split(':');
            if (parts.Length != 3)
                return new TimeSpan(fromTime ? 19 : 6, 0, 0);
            int hour = fromTime ? 19 : 6;
            int minute = 0;
            int second = 0;
            if (!int.TryParse(parts[0], out hour))
                hour = fromTime ? 19 : 6;
            if (!int.TryParse(parts[1], out minute))
                minute = 0;
            if (!int.TryParse(parts[2], out second))
                second = 0;
            return new TimeSpan((short)hour, (short)minute, second);
        }

        /// <summary>
        /// Reuses one control, loads the shape into it, and shows a modal dialog with Save and an
        /// extra Delete button. A shape picker sits in the left footer. After ShowDialog returns,
        /// the result is read back from the control, so it reflects whichever shape was last
        /// selected in the picker.
        /// </summary>
        public VAShape ShowImageProcessingSettingDialog(
          int cameraId,
          VAShape vaShape,
          List<VAShape> vaShapes,
          out bool isNeedDelete)
        {
            isNeedDelete = false;
            if (this._imageProcessingSettingUserControl == null)
                this._imageProcessingSettingUserControl = new ImageProcessingSettingUserControl();
            this._imageProcessingSettingUserControl.SetInfo(cameraId, vaShape);
            DialogForm dialogForm = new DialogForm(this._imageProcessingSettingUserControl, "SAVE", true, false);
            dialogForm.SetVisibleOtherButton(true, StringResources.Find("DELETE"));
            this.UpdateExtImageProcessingSettingUserControl(dialogForm, vaShape, vaShapes);
            dialogForm.ShowDialog();
            isNeedDelete = this._imageProcessingSettingUserControl.IsNeedDelete;
            return this._imageProcessingSettingUserControl.VaShape;
        }

        /// <summary>
        /// Lists every shape by id and name and preselects the current one. FindIndex gives -1 when
        /// the shape is not in the list. The shape list rides in Tag so the change handler can
        /// resolve ids back to shapes.
        /// </summary>
        private void UpdateExtImageProcessingSettingUserControl(
          DialogForm dialog,
          VAShape vaShape,
          List<VAShape> vaShapes)
        {
            List<ComboboxItem<long>> comboboxItemList = new List<ComboboxItem<long>>();
            foreach (VAShape shape in vaShapes)
                comboboxItemList.Add(new ComboboxItem<long>(shape.Id, shape.Name));
            int selectedIndex = comboboxItemList.FindIndex(x => x.Value == vaShape.Id);
            CustomCombobox customCombobox = new CustomCombobox();
            customCombobox.Width = 150;
            customCombobox.Location = new Point(8, 6);
            customCombobox.Height = 23;
            customCombobox.DataSource = comboboxItemList;
            customCombobox.SelectedIndex = selectedIndex;
            customCombobox.Tag = vaShapes;
            dialog.AddControlToLeftFooter(customCombobox);
            // The handler is attached after SelectedIndex is set, so the initial selection does
            // not reload the control a second time.
            customCombobox.SelectedIndexChanged += new EventHandler(this.HandleVAShapeCombobox_SelectedIndexChanged);
        }

        /// <summary>
        /// Turns the selected item's id back into its VAShape through the list stored in Tag, and
        /// reloads the shared control with it. Missing data source, Tag, or a negative index leave
        /// the control unchanged.
        /// </summary>
        private void HandleVAShapeCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomCombobox customCombobox = sender as CustomCombobox;
            if (customCombobox == null)
                return;
            List<ComboboxItem<long>> dataSource = customCombobox.DataSource as List<ComboboxItem<long>>;
            if (dataSource == null || customCombobox.SelectedIndex < 0)
                return;
            List<VAShape> vaShapes = customCombobox.Tag as List<VAShape>;
            if (vaShapes == null)
                return;
            long vaShapeId = dataSource[customCombobox.SelectedIndex].Value;
            VAShape vaShape = vaShapes.Find(x => x.Id == vaShapeId);
            this._imageProcessingSettingUserControl.SetInfo(vaShape);
        }

        /// <summary>
        /// Collects every non-image-selection shape from each camera's VA setting in the provider.
        /// The value is the shape name and the text is "name (camera)". Shapes with the same name
        /// on different cameras therefore share a value.
        /// </summary>
        public List<ComboboxItem<string>> GetAllAreas()
        {
            List<ComboboxItem<string>> comboboxItemList = new List<ComboboxItem<string>>();
            lock (this._lockCS)
            {
                if (this._cameras == null)
                    return comboboxItemList;
                foreach (Camera camera in this._cameras)
                {
                    VASetting vaSetting = GlobalProvider.cameraProvider.GetVASetting(camera.Id);
                    if (vaSetting != null && vaSetting.VaShapes != null)
                    {
                        foreach (VAShape vaShape in vaSetting.VaShapes)
                        {
                            if (vaShape.ShapeType != VA_SHAPE_TYPE_ENUM.IMAGE_SELECTION)
                                comboboxItemList.Add(new ComboboxItem<string>(vaShape.Name, vaShape.Name + " (" + camera.CameraName + ")"));
                        }
                    }
                }
                return comboboxItemList;
            }
        }

        /// <summary>
        /// Falls back to the global API settings unless this camera has its own API sending
        /// enabled, a setting object, and a non-blank endpoint for the requested direction.
        /// Example: check-in with empty CheckInAPIs uses the global settings even if CheckOutAPIs
        /// is filled.
        /// </summary>
        public APIAndServerSetting GetCameraApiSetting(int cameraId, bool inDirection)
        {
            Camera cameraById = this.FindCameraById(cameraId);
            if (cameraById == null)
                return APIAndServerSettingViewModel.Instance.Setting;
            if (!cameraById.IsEnableSendCameraApi || cameraById.ApiSetting == null)
                return APIAndServerSettingViewModel.Instance.Setting;
            if (inDirection && string.IsNullOrWhiteSpace(cameraById.ApiSetting.CheckInAPIs))
                return APIAndServerSettingViewModel.Instance.Setting;
            if (!inDirection && string.IsNullOrWhiteSpace(cameraById.ApiSetting.CheckOutAPIs))
                return APIAndServerSettingViewModel.Instance.Setting;
            return cameraById.ApiSetting;
        }

        /// <summary>
        /// Unknown ids are ignored. Otherwise the whole camera list is rewritten to file.
        /// </summary>
        public void UpdateEnableAudio(int cameraId, bool enableAudio)
        {
            Camera cameraById = this.FindCameraById(cameraId);
            if (cameraById == null)
                return;
            cameraById.EnableAudio = enableAudio;
            SaveCamerasConfig();
        }

        /// <summary>
        /// When no slot is free, plate detection is switched off on this camera in memory only,
        /// without saving. The camera is restarted in every case.
        /// </summary>
        public void UpdateCameraVAIndex(int cameraId)
        {
            Camera cameraById = this.FindCameraById(cameraId);
            if (cameraById == null)
                return;
            if (!this.SetCameraVAIndex(cameraById))
                cameraById.VASetting.EnablePlateDetect = false;
            GlobalProvider.cameraProvider.SetVASetting(cameraById.Id, cameraById.VASetting);
            CameraService.Restart(cameraById.Id);
        }

        /// <summary>
        /// Created on first access and returned on every later access.
        /// </summary>
        public static CameraSettingViewModel Instance
        {
            get
            {
                if (CameraSettingViewModel._instance == null)
                    CameraSettingViewModel._instance = new CameraSettingViewModel();
                return CameraSettingViewModel._instance;
            }
        }
    }
}
