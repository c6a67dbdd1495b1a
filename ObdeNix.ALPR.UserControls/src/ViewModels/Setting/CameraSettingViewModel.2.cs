/*
 * Holds the camera list and the camera group list behind the camera settings page. Both lists are
 * loaded lazily from local configuration files the first time they are read, and are written back
 * after each change. Inserting or updating a camera first resolves its stream URL: ONVIF and Axis
 * PTZ cameras go through ONVIF profile discovery, and other types build the URL from the address.
 * It then assigns a free VA slot when plate detection is on and pushes the VA and record settings
 * to GlobalProvider.cameraProvider. Finally it saves and asks ALPRServiceView to refresh. Adding
 * and removing list entries happens under the one lock object exposed as LockCS. Views also get
 * combo box item lists and small queries over the cameras.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.Onvif;
using ONVIF.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ObdeNix.Common.Defines;
#pragma warning disable CS4014

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    public class CameraSettingViewModel
    {
        /// <summary>
        /// Stays null until first loaded. After LoadCamerasConfig it is never null, because a
        /// failed load leaves an empty list.
        /// </summary>
        private List<Camera> _cameras;
        /// <summary>
        /// Stays null until GetCameraGroups loads it. After that it is never null, for the same
        /// reason as _cameras.
        /// </summary>
        private List<CameraGroup> _cameraGroups;
        /// <summary>
        /// Built on the first Open and reused by later calls. Clear drops it so the next Open
        /// builds a fresh control. CopyCameras reloads it if it exists.
        /// </summary>
        private CameraSettingUserControl _cameraSettingUserControl;
        private static CameraSettingViewModel _instance;
        /// <summary>
        /// One lock guards both lists and the stream URL writes. It is public so outside code can
        /// take the same lock around the live lists.
        /// </summary>
        private object _lockCS = new object(); public object LockCS
        {
            get { return _lockCS; }
        }

        /// <summary>
        /// Each read goes through GetCameras. It returns the shared list itself, not a copy, so
        /// callers see later inserts and removals.
        /// </summary>
        public List<Camera> Cameras
        {
            get
            {
                return GetCameras();
            }
        }

        /// <summary>
        /// Each read goes through GetCameraGroups. It returns the shared group list, not a copy.
        /// </summary>
        public List<CameraGroup> CameraGroups
        {
            get
            {
                return GetCameraGroups();
            }
        }

        /// <summary>
        /// Reuses the control built on an earlier call, so reopening the page does not rebuild it.
        /// </summary>
        public void Open(IMainContentUserControl mainContentUserControl)
        {
            if (_cameraSettingUserControl == null)
            {
                _cameraSettingUserControl = new CameraSettingUserControl();
            }

            mainContentUserControl.MainContent = _cameraSettingUserControl;
        }

        public void Clear()
        {
            _cameraSettingUserControl = null;
        }

        /// <summary>
        /// The cached list is returned without locking. Only a null list triggers a load under the
        /// lock. LoadCamerasConfig takes the same lock again, which works because C# locks are
        /// re-entrant on the same thread.
        /// </summary>
        private List<Camera> GetCameras()
        {
            if (_cameras != null)
            {
                return _cameras;
            }

            lock (_lockCS)
            {
                LoadCamerasConfig();
                return _cameras;
            }
        }

        /// <summary>
        /// Returns the first camera with this id, or null. Reading Cameras loads the list if
        /// needed.
        /// </summary>
        public Camera FindCameraById(int cameraId)
        {
            return Cameras.Find(x => x.Id == cameraId);
        }

        public Camera FindCameraByFTPUserName(string ftpUserName)
        {
            return Cameras.Find(x => x.VASetting.CameraVAFTPUserName == ftpUserName);
        }

        /// <summary>
        /// Both the IP/domain text and the ONVIF port must match exactly. The first match wins and
        /// null means none.
        /// </summary>
        public Camera FindCameraByAddress(string ipAddress, int onvifPort)
        {
            return Cameras.Find(x => x.IpDomain == ipAddress && x.OnvifPort == onvifPort);
        }

        /// <summary>
        /// Normalises the key and each camera's name and address with the same
        /// StringHelper.ToSearchText call, then tests for a substring. A camera is added once even
        /// when both fields match.
        /// </summary>
        public List<Camera> FindCameraByKey(string searchKey)
        {
            string seaarchKeyLower = StringHelper.ToSearchText(searchKey, true);
            var rs = new List<Camera>();

            foreach (var cam in Cameras)
            {
                if (StringHelper.ToSearchText(cam.CameraName, true).Contains(seaarchKeyLower)
                    || StringHelper.ToSearchText(cam.IpDomain, true).Contains(seaarchKeyLower))
                {
                    rs.Add(cam);
                }
            }

            return rs;
        }

        /// <summary>
        /// The results follow the order of Cameras, not of cameraIds. Ids with no camera are
        /// skipped, and a repeated id does not add a camera twice.
        /// </summary>
        public List<Camera> FindCamerasById(List<int> cameraIds)
        {
            var rs = new List<Camera>();
            foreach (var cam in Cameras)
            {
                if (cameraIds.Contains(cam.Id))
                {
                    rs.Add(cam);
                }
            }

            return rs;
        }

        /// <summary>
        /// Fills cam.MainStreamUrl according to the camera type. Returns false when ONVIF discovery
        /// fails or the URL ends up empty or whitespace. For a type not listed here, any
        /// MainStreamUrl the camera already has decides the result.
        /// </summary>
        private bool GetCamStreamUrl(Camera cam)
        {
            if (cam.CameraType == (int)CAMERA_TYPE_ENUM.ONVIF || cam.CameraType == (int)CAMERA_TYPE_ENUM.AXIS_PTZ)
            {
                // Blocks on the async lookup through Result. An exception thrown inside
                // GetOnvifProfile, such as an ONVIF error text, reaches the caller wrapped in an
                // AggregateException.
                if(!GetOnvifProfile(cam).Result)
                {
                    return false;
                }
            }
            else if(cam.CameraType == (int)CAMERA_TYPE_ENUM.RTSP)
            {
                lock (_lockCS)
                {
                    // For RTSP the address field already holds the full stream URL and is used as
                    // it is.
                    cam.MainStreamUrl = cam.IpDomain;
                }
            }
            else if(cam.CameraType == (int)CAMERA_TYPE_ENUM.FILE)
            {
                lock (_lockCS)
                {
                    // For FILE the address field is likewise used directly as the stream source.
                    cam.MainStreamUrl = cam.IpDomain;
                }
            }
            else if (cam.CameraType == (int)CAMERA_TYPE_ENUM.AXIS_URL)
            {
                lock (_lockCS)
                {
                    // For AXIS_URL a fixed RTSP URL is built around the host.
                    cam.MainStreamUrl = GetDefaultAxisUrlStreamUrl(cam.IpDomain);
                }
            }

            // Also catches an ONVIF connection that succeeded but returned no profiles, since no
            // URL is set in that case.
            if (string.IsNullOrWhiteSpace(cam.MainStreamUrl))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The stream URL is resolved before taking the lock, because it may wait up to 5 seconds
        /// on the TCP check plus the ONVIF connect. If any step throws, the list stays unchanged.
        /// </summary>
        public void InsertCamera(Camera cam)
        {
            if(!GetCamStreamUrl(cam))
            {
                throw new Exception(StringResources.Find("ERR_GET_ONVIF_PROFILE"));
            }

            lock (_lockCS)
            {
                // The new id is one more than the highest existing id. It is computed before the
                // limit checks, but is only applied if both checks pass.
                int newId = CreateNewCameraId();

                // The license limit counts the new camera. For example, with NumOfCameraSupport 4
                // and four cameras, 5 > 4 throws.
                if (_cameras.Count + 1 > Global.LicenseKeyInfo.LicenseKeyInfo.NumOfCameraSupport)
                {
                    throw new Exception(StringResources.Find("ERR_MAX_SUPPORT_CAMERA", Global.LicenseKeyInfo.LicenseKeyInfo.NumOfCameraSupport));
                }

                // This can assign cam.VASetting.VAIndex before the camera joins the list. A
                // failure here leaves VAIndex at -1.
                if (!SetCameraVAIndex(cam))
                {
                    throw new Exception(StringResources.Find("ERR_MAX_VA_SUPPORT_CAMERA", COMMON_COST.maxCameraVASupport));
                }

                cam.Id = newId;
                // Index is the 1-based position at insert time. For example, with two cameras the
                // new one gets 3. DeleteCamera leaves the Index values of the remaining cameras as
                // they are.
                cam.Index = _cameras.Count + 1;

                _cameras.Add(cam);

                // The provider keeps settings by camera id, so the id must be set before these
                // calls.
                GlobalProvider.cameraProvider.SetVASetting(cam.Id, cam.VASetting);
                GlobalProvider.cameraProvider.SetRecordSetting(cam.Id, cam.RecordSetting);

                // A failed save is logged and shown inside SaveCamerasConfig. Its return value is
                // not used here.
                SaveCamerasConfig();
            }

            // The refresh runs after the lock is released.
            ALPRServiceView.Instance.RefreshCameras(1000);
        }

        /// <summary>
        /// Returns the save result when the camera changed or isForceUpdate is set. Returns false
        /// when nothing changed and no force was asked. Throws when the id is unknown.
        /// </summary>
        public bool UpdateCamera(Camera cam, bool isForceUpdate)
        {
            Camera findCam = FindCameraById(cam.Id);
            if (findCam == null)
            {
                throw new Exception(StringResources.Find("ERR_NOT_FOUND_CAMERA", cam.CameraName));
            }

            if (findCam.IsChange(cam))
            {
                lock (_lockCS)
                {
                    // These three flags compare the stored camera with the incoming one. They are
                    // read before CopyInfoFrom overwrites the stored camera.
                    bool isChangeConnection = findCam.IsChangeConnection(cam);
                    bool isChangeVASetting = findCam.IsChangeVASetting(cam);
                    bool isChangeRecordSetting = findCam.IsChangeRecordSetting(cam);

                    // The stream URL is only re-resolved when connection data changed. This
                    // happens inside the lock, so the network wait holds it.
                    if (isChangeConnection && !GetCamStreamUrl(cam))
                    {
                        throw new Exception(StringResources.Find("ERR_GET_ONVIF_PROFILE"));
                    }

                    // The VA slot is decided on the incoming camera, so the slot is carried over
                    // by CopyInfoFrom.
                    if (!SetCameraVAIndex(cam))
                    {
                        throw new Exception(StringResources.Find("ERR_MAX_VA_SUPPORT_CAMERA", COMMON_COST.maxCameraVASupport));
                    }

                    findCam.CopyInfoFrom(cam);

                    // The stored camera's settings are pushed after the copy, so the provider
                    // matches what gets saved.
                    GlobalProvider.cameraProvider.SetVASetting(cam.Id, findCam.VASetting);
                    GlobalProvider.cameraProvider.SetRecordSetting(cam.Id, findCam.RecordSetting);

                    // A connection change triggers UpdateConnectionInfo alone. Otherwise a VA or
                    // record change triggers UpdateVASetting. With no such change, no
                    // CameraService call is made.
                    if (isChangeConnection)
                    {
                        CameraService.UpdateConnectionInfo(cam.Id);
                    }
                    else
                    {
                        if (isChangeVASetting || isChangeRecordSetting)
                        {
                            CameraService.UpdateVASetting(cam.Id);
                        }
                    }

                    // Unlike InsertCamera and DeleteCamera, this refresh is requested while the
                    // lock is still held.
                    ALPRServiceView.Instance.RefreshCameras(1000);

                    return SaveCamerasConfig();
                }
            }
            else
            {
                // The forced path re-resolves the URL and copies and saves the camera. It does not
                // update the provider or CameraService and does not refresh the view.
                if (isForceUpdate)
                {
                    if (!GetCamStreamUrl(cam))
                    {
                        throw new Exception(StringResources.Find("ERR_GET_ONVIF_PROFILE"));
                    }

                    lock (_lockCS)
                    {
                        findCam.CopyInfoFrom(cam);
                    }

                    return SaveCamerasConfig();
                }
            }

            return false;
        }

        /// <summary>
        /// An unknown id is ignored without error.
        /// </summary>
        public void DeleteCamera(int cameraId)
        {
            Camera cam = FindCameraById(cameraId);
            if (cam == null)
            {
                return;
            }

            lock (_lockCS)
            {
                _cameras.Remove(cam);

                // CameraService.Delete is called under the lock, between the list removal and the
                // save.
                CameraService.Delete(cameraId);

                SaveCamerasConfig();
            }

            ALPRServiceView.Instance.RefreshCameras(1000);
        }

        /// <summary>
        /// Three cases. With LPR supported, detection on and no slot, the camera gets the lowest
        /// free slot and the method fails only if none is left. With LPR unsupported, or detection
        /// off while a slot is held, the slot is cleared to -1. With detection on and a slot
        /// already held, the slot is kept. For example, detection turned off on a camera holding
        /// slot 2 sets it to -1.
        /// </summary>
        public bool SetCameraVAIndex(Camera camera)
        {
            if (GlobalProvider.IsSupportLPR
                && camera.VASetting.EnablePlateDetect
                && camera.VASetting.VAIndex == -1)
            {                
                camera.VASetting.VAIndex = GetFreeCameraVAIndex();
                if (camera.VASetting.VAIndex == -1)
                {
                    return false;
                }
            }
            else if (!GlobalProvider.IsSupportLPR || (!camera.VASetting.EnablePlateDetect && camera.VASetting.VAIndex != -1))
            {
                camera.VASetting.VAIndex = -1;
            }

            return true;
        }


        /// <summary>
        /// Returns the lowest slot from 0 up to maxCameraVASupport - 1 that no listed camera uses.
        /// For example, with slots 0 and 2 taken it returns 1. Returns -1 when all are taken. A
        /// camera not yet in _cameras is not counted.
        /// </summary>
        private int GetFreeCameraVAIndex()
        {
            for (int i = 0; i < COMMON_COST.maxCameraVASupport; i++)
            {
                Camera freeCamera = _cameras.Find(x => x.VASetting.VAIndex == i);
                if (freeCamera == null)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// A null list means the cameras were never loaded. The method then reports success and
        /// writes nothing, so an unloaded state never replaces the file.
        /// </summary>
        public bool SaveCamerasConfig()
        {
            try
            {
                lock (_lockCS)
                {
                    if (_cameras == null)
                    {
                        return true;
                    }

                    // The whole list is written to the camera configuration file in one call.
                    LocalConfigurationHelper.SaveConfigurationData(
                        _cameras,
                        LocalConfigurationHelper.CameraConfigFileName);

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user, then returned as false instead of
                // thrown.
                Global.WriteLog(ex);
                Notification.ErrorInvoke(ex);
                return false;
            }
        }

        /// <summary>
        /// A missing or unreadable file is logged and notified, and the finally block still leaves
        /// an empty list. Each loaded camera then gets its VA slot normalised and its settings
        /// pushed to the provider. Cameras are handled in file order, so earlier ones claim free
        /// slots first.
        /// </summary>
        private void LoadCamerasConfig()
        {
            lock (_lockCS)
            {
                try
                {
                    _cameras = LocalConfigurationHelper.LoadConfigurationData<List<Camera>>(LocalConfigurationHelper.CameraConfigFileName);
                }
                catch (Exception ex)
                {
                    GlobalUlti.UltiFunctions.WriteLiveViewLog2(ex.Message, "CameraSettingViewModel", 6);
                    Notification.ErrorInvoke(ex);
                }
                finally
                {
                    if (_cameras == null)
                    {
                        _cameras = new List<Camera>();
                    }
                }
                foreach (Camera camera in _cameras)
                {
                    // The result is not checked. A camera that finds no free slot keeps VAIndex -1
                    // and is left out of GetCamerasEnablePlate.
                    SetCameraVAIndex(camera);
                    GlobalProvider.cameraProvider.SetVASetting(camera.Id, camera.VASetting);
                    GlobalProvider.cameraProvider.SetRecordSetting(camera.Id, camera.RecordSetting);
                }
            }
        }

        /// <summary>
        /// Checks that the ONVIF port accepts a TCP connection, then connects and picks the main
        /// and sub stream profiles. Returns false when the port is unreachable or the connect fails
        /// without an error text. Throws when ONVIF reports an error text. A successful connect
        /// with no profiles returns true but sets no URL.
        /// </summary>
        public async Task<bool> GetOnvifProfile(Camera camera)
        {
            OnvifUtils onvifUtils = new OnvifUtils();
            OnvifParam param = new OnvifParam();
            param.IpDomain = camera.IpDomain;
            param.OnvifPort = camera.OnvifPort;
            param.UserName = camera.UserName;
            param.Password = camera.PassWord;

            // This check runs synchronously before the first await, so the caller can be held for
            // up to 5 seconds here.
            if(!PingHost(camera.IpDomain, camera.OnvifPort))
            {
                return false;
            }

            bool result = await onvifUtils.ProcessConnect(param);
            if (result && param.ProfileList != null && param.ProfileList.Count > 0)
            {
                if (param.ProfileList != null && param.ProfileList.Count >= 1)
                {
                    // The main stream is chosen first and the sub stream second. The sub stream
                    // choice does not change the PTZ flag.
                    GetMainStreamProfileInfo(camera, param.ProfileList);

                    GetSubStreamProfileInfo(camera, param.ProfileList);
                }
            }
            else
            {
                if (param.Error != null)
                {
                    throw new Exception(param.Error);
                }
            }
            
            return result;
        }

        private bool PingHost(string hostUri, int port)
        {
            if (hostUri == null)
            {
                return false;
            }

            try
            {
                using (TcpClient cl = new TcpClient())
                {
                    return cl.ConnectAsync(hostUri, port).Wait(5000);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Three passes in list order, taking the first match in each. Pass one wants H.264 with
        /// width 1280 to 1980 and ratio 1.65 to 1.85. Pass two wants H.264 wider than 1700 with
        /// ratio 1.7 to 1.8. Otherwise the first profile is used. For example, 1920x1080 (ratio
        /// 1.78) wins pass one. 2560x1440 fails pass one on width and wins pass two. 1280x1024
        /// (ratio 1.25) falls through to profiles[0].
        /// </summary>
        private void GetMainStreamProfileInfo(Camera camera, List<Profile> profiles)
        {
            bool isGet = false;

            foreach (Profile pf in profiles)
            {
                int cWidth;
                int cHeight;
                ParseCameraResolution(pf.VideoEncoderConfig.Resolution, out cWidth, out cHeight);
                // If the height parses as 0, the float division gives Infinity or NaN. Both fail
                // every ratio comparison.
                float ratio = (float)cWidth / (float)cHeight;

                if (cWidth <= 1980 && cWidth >= 1280
                    && ratio >= 1.65 && ratio <= 1.85
                    && pf.VideoEncoderConfig.Encoding.ToLower() == "h264")
                {
                    isGet = true;
                    // For Axis PTZ cameras the profile URL is rewritten through
                    // GetDefaultAxisPTZStreamUrl. Other types keep the profile URL.
                    camera.MainStreamUrl = camera.CameraType == (int)CAMERA_TYPE_ENUM.AXIS_PTZ ? GetDefaultAxisPTZStreamUrl(pf.Url) : pf.Url; ;
                    camera.MainProfileInfo = new CameraProfileInfo();
                    camera.MainProfileInfo.Width = cWidth;
                    camera.MainProfileInfo.Height = cHeight;
                    camera.MainProfileInfo.Encoding = pf.VideoEncoderConfig.Encoding;
                    // PTZ support comes from the chosen profile only. It needs a PTZ configuration
                    // with a non-empty name and token.
                    camera.IsSupportPTZ = (pf.PtzConfig != null && !string.IsNullOrEmpty(pf.PtzConfig.Name) && !string.IsNullOrEmpty(pf.PtzConfig.Token));
                    break;
                }
            }

            if (!isGet)
            {
                foreach (Profile pf in profiles)
                {
                    int cWidth;
                    int cHeight;
                    ParseCameraResolution(pf.VideoEncoderConfig.Resolution, out cWidth, out cHeight);
                    float ratio = (float)cWidth / (float)cHeight;

                    if (cWidth > 1700
                        && ratio >= 1.7 && ratio <= 1.8
                        && pf.VideoEncoderConfig.Encoding.ToLower() == "h264")
                    {
                        isGet = true;
                        camera.MainStreamUrl = camera.CameraType == (int)CAMERA_TYPE_ENUM.AXIS_PTZ ? GetDefaultAxisPTZStreamUrl(pf.Url) : pf.Url; ;
                        camera.MainProfileInfo = new CameraProfileInfo();
                        camera.MainProfileInfo.Width = cWidth;
                        camera.MainProfileInfo.Height = cHeight;
                        camera.MainProfileInfo.Encoding = pf.VideoEncoderConfig.Encoding;
                        camera.IsSupportPTZ = (pf.PtzConfig != null && !string.IsNullOrEmpty(pf.PtzConfig.Name) && !string.IsNullOrEmpty(pf.PtzConfig.Token));
                        break;
                    }
                }
            }

            if (!isGet)
            {
                // profiles[0] is safe here because GetOnvifProfile only calls this with at least
                // one profile.
                Profile pf = profiles[0];

                int cWidth;
                int cHeight;
                ParseCameraResolution(pf.VideoEncoderConfig.Resolution, out cWidth, out cHeight);
                camera.MainStreamUrl = camera.CameraType == (int)CAMERA_TYPE_ENUM.AXIS_PTZ ? GetDefaultAxisPTZStreamUrl(pf.Url) : pf.Url; ;
                camera.MainProfileInfo = new CameraProfileInfo();
                camera.MainProfileInfo.Width = cWidth;
                camera.MainProfileInfo.Height = cHeight;
                camera.MainProfileInfo.Encoding = pf.VideoEncoderConfig.Encoding;
                camera.IsSupportPTZ = (pf.PtzConfig != null && !string.IsNullOrEmpty(pf.PtzConfig.Name) && !string.IsNullOrEmpty(pf.PtzConfig.Token));
            }
        }

        /// <summary>
        /// Four H.264 passes in list order, in this sequence: width up to 720 with ratio 1.65 to
        /// 1.85, width up to 1280 with the same ratio, width up to 1480 with ratio 1.7 to 1.8, and
        /// width up to 1280 with any ratio. For example, from 1920x1080 and 640x360 the 640x360
        /// profile wins pass one. 704x576 (ratio 1.22) is only taken by pass four. With no match
        /// SubStreamUrl keeps its old value.
        /// </summary>
        private void GetSubStreamProfileInfo(Camera camera, List<Profile> profiles)
        {
            bool isGet = false;

            foreach (Profile pf in profiles)
            {
                int cWidth;
                int cHeight;
                ParseCameraResolution(pf.VideoEncoderConfig.Resolution, out cWidth, out cHeight);
                float ratio = (float)cWidth / (float)cHeight;

                if (cWidth <= 720
                    && ratio >= 1.65 && ratio <= 1.85
                    && pf.VideoEncoderConfig.Encoding.ToLower() == "h264")
                {
                    isGet = true;
                    camera.SubStreamUrl = camera.CameraType == (int)CAMERA_TYPE_ENUM.AXIS_PTZ ? GetDefaultAxisPTZStreamUrl(pf.Url) : pf.Url; ;
                    break;
                }
            }

            if (!isGet)
            {
                foreach (Profile pf in profiles)
                {
                    int cWidth;
                    int cHeight;
                    ParseCameraResolution(pf.VideoEncoderConfig.Resolution, out cWidth, out cHeight);
                    float ratio = (float)cWidth / (float)cHeight;

                    if (cWidth <= 1280
                        && ratio >= 1.65 && ratio <= 1.85
                        && pf.VideoEncoderConfig.Encoding.ToLower() == "h264")
                    {
                        isGet = true;
                        camera.SubStreamUrl = camera.CameraType == (int)CAMERA_TYPE_ENUM.AXIS_PTZ ? GetDefaultAxisPTZStreamUrl(pf.Url) : pf.Url; ;
                        break;
                    }
                }
            }

            if (!isGet)
            {
                foreach (Profile pf in profiles)
                {
                    int cWidth;
                    int cHeight;
                    ParseCameraResolution(pf.VideoEncoderConfig.Resolution, out cWidth, out cHeight);
                    float ratio = (float)cWidth / (float)cHeight;

                    if (cWidth <= 1480
                        && ratio >= 1.7 && ratio <= 1.8
                        && pf.VideoEncoderConfig.Encoding.ToLower() == "h264")
                    {
                        isGet = true;
                        camera.SubStreamUrl = camera.CameraType == (int)CAMERA_TYPE_ENUM.AXIS_PTZ ? GetDefaultAxisPTZStreamUrl(pf.Url) : pf.Url; ;
                        break;
                    }
                }
            }

            if (!isGet)
            {
                foreach (Profile pf in profiles)
                {
                    int cWidth;
                    int cHeight;
                    // In this pass an unparseable resolution gives width 0, which passes the width
                    // test, so such an H.264 profile can be picked.
                    ParseCameraResolution(pf.VideoEncoderConfig.Resolution, out cWidth, out cHeight);

                    if (cWidth <= 1280
                        && pf.VideoEncoderConfig.Encoding.ToLower() == "h264")
                    {
                        isGet = true;
                        camera.SubStreamUrl = camera.CameraType == (int)CAMERA_TYPE_ENUM.AXIS_PTZ ? GetDefaultAxisPTZStreamUrl(pf.Url) : pf.Url; ;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every occurrence of that fragment. A URL without it comes back unchanged.
        /// </summary>
        private string GetDefaultAxisPTZStreamUrl(string url)
        {
            return url.Replace("profile_1_h264", "Quality");
        }

        /// <summary>
        /// The host text is inserted as given, so a port written in the address stays part of it.
        /// </summary>
        private string GetDefaultAxisUrlStreamUrl(string ipAddress)
        {
            return $"rtsp://{ipAddress}/onvif-media/media.amp?profile=Quality&sessiontimeout=60&streamtype=unicast";
        }

        /// <summary>
        /// Expects "WIDTHxHEIGHT" with a lowercase x. "1920x1080" gives 1920 and 1080. "1920X1080"
        /// splits into one part and gives 0 and 0. "abcx1080" gives 0 and 1080.
        /// </summary>
        private void ParseCameraResolution(string resolutionStr, out int width, out int height)
        {
            width = 0;
            height = 0;

            string[] sWidthHeight = resolutionStr.Split('x');
            if (sWidthHeight == null || sWidthHeight.Length != 2)
            {
                return;
            }

            if (!int.TryParse(sWidthHeight[0], out width))
            {
                width = 0;
            }

            if (!int.TryParse(sWidthHeight[1], out height))
            {
                height = 0;
            }
        }

        /// <summary>
        /// One more than the highest id in the list, and 1 for an empty list. For example, ids 1, 2
        /// and 5 give 6. After the camera with the highest id is deleted, that id can be handed out
        /// again.
        /// </summary>
        private int CreateNewCameraId()
        {
            int id = 0;

            foreach (var c in _cameras)
            {
                if(c.Id > id)
                {
                    id = c.Id;
                }
            }

            return id + 1;
        }

        /// <summary>
        /// Same lazy pattern as GetCameras. The cached list is returned unlocked and only a null
        /// list is loaded under the lock.
        /// </summary>
        private List<CameraGroup> GetCameraGroups()
        {
            if (_cameraGroups != null)
            {
                return _cameraGroups;
            }

            lock (_lockCS)
            {
                LoadCameraGroupsConfig();
                return _cameraGroups;
            }
        }

        /// <summary>
        /// A missing or unreadable file leaves an empty group list. LoadCameras runs on each group
        /// only after the whole list is in place.
        /// </summary>
        private void LoadCameraGroupsConfig()
        {
            lock (_lockCS)
            {
                try
                {
                    _cameraGroups = LocalConfigurationHelper.LoadConfigurationData<List<CameraGroup>>(LocalConfigurationHelper.CameraGroupConfigFileName);
                }
                catch (Exception ex)
                {
                    GlobalUlti.UltiFunctions.WriteLiveViewLog2(ex.Message, "CameraSettingViewModel - LoadCameraGroupsConfig", 6);
                    Notification.ErrorInvoke(ex);
                }
                finally
                {
                    if (_cameraGroups == null)
                    {
                        _cameraGroups = new List<CameraGroup>();
                    }
                }

                foreach (CameraGroup camGrp in _cameraGroups)
                {
                    camGrp.LoadCameras();
                }
            }
        }

        /// <summary>
        /// Mirrors SaveCamerasConfig. An unloaded group list writes nothing and reports success,
        /// and errors are logged, shown and returned as false.
        /// </summary>
        public bool SaveCameraGroupsConfig()
        {
            try
            {
                lock (_lockCS)
                {
                    if (_cameraGroups == null)
                    {
                        return true;
                    }

                    LocalConfigurationHelper.SaveConfigurationData(
                        _cameraGroups,
                        LocalConfigurationHelper.CameraGroupConfigFileName);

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
        /// Reads _cameraGroups directly, so the groups must already be loaded through CameraGroups.
        /// Returns null when no group has the id.
        /// </summary>
        public CameraGroup FindCameraGroupById(Guid id)
        {
            lock (_lockCS)
            {
                return _cameraGroups.Find(x => x.Id == id);
            }
        }

        /// <summary>
        /// Any Id the caller set is replaced by a new Guid, and Index is reset to 0. Like
        /// FindCameraGroupById, this needs the group list to be loaded.
        /// </summary>
        public void AddCameraGroup(CameraGroup cameraGroup)
        {
            lock (_lockCS)
            {
                cameraGroup.Id = Guid.NewGuid();
                cameraGroup.Index = 0;
                _cameraGroups.Add(cameraGroup);
            }

            SaveCameraGroupsConfig();
        }

        public void UpdateCameraGroup(CameraGroup cameraGroup)
        {
            CameraGroup findCameraGroup = FindCameraGroupById(cameraGroup.Id);
            if (findCameraGroup == null)
            {
                return;
            }

            // The copy happens outside the lock. An unknown id returns earlier without saving.
            findCameraGroup.CopyFrom(cameraGroup);

            SaveCameraGroupsConfig();
        }

        public void DeleteCameraGroup(Guid id)
        {
            CameraGroup findCameraGroup = FindCameraGroupById(id);
            if (findCameraGroup == null)
            {
                return;
            }

            lock (_lockCS)
            {
                // The group is saved away after the lock is released.
                _cameraGroups.Remove(findCameraGroup);
            }

            SaveCameraGroupsConfig();
        }

        /// <summary>
        /// Yields 5, 10, 15 and 20, labelled "5s" through "20s".
        /// </summary>
        public List<ComboboxItem<int>> GetMotionRecordTimes()
        {
            var items = new List<ComboboxItem<int>>();
            for (int i = 5; i <= 20; i += 5)
            {
                items.Add(new ComboboxItem<int>(i, i.ToString() + "s"));
            }

            return items;
        }

        /// <summary>
        /// Yields 25 items from 0 to 24, labelled "00:00" through "24:00".
        /// </summary>
        public List<ComboboxItem<int>> GetRecordTimes()
        {
            var items = new List<ComboboxItem<int>>();
            for (int i = 0; i <= 24; i++)
            {
                items.Add(new ComboboxItem<int>(i, i.ToString().PadLeft(2, '0') + ":00"));
            }

            return items;
        }

        /// <summary>
        /// Returns the item's position, for example 15 gives 2. An unlisted value such as 7 also
        /// returns 0, the same as 5.
        /// </summary>
        public int FindMotionRecordTimeIndex(int motionRecordTime)
        {
            var items = GetMotionRecordTimes();

            int tmp = 0;
            foreach (var item in items)
            {
                if (item.Value == motionRecordTime)
                {
                    return tmp;
                }

                tmp++;
            }

            return 0;
        }

        /// <summary>
        /// The list order sets the combo box positions, with ONVIF at 0 and Axis PTZ at 4.
        /// </summary>
        public List<ComboboxItem<CAMERA_TYPE_ENUM>> GetCameraTypes()
        {
            var items = new List<ComboboxItem<CAMERA_TYPE_ENUM>>
            {
                new ComboboxItem<CAMERA_TYPE_ENUM>(CAMERA_TYPE_ENUM.ONVIF, "Onvif"),
                new ComboboxItem<CAMERA_TYPE_ENUM>(CAMERA_TYPE_ENUM.RTSP, "RTSP"),
                new ComboboxItem<CAMERA_TYPE_ENUM>(CAMERA_TYPE_ENUM.FILE, "File"),
                new ComboboxItem<CAMERA_TYPE_ENUM>(CAMERA_TYPE_ENUM.AXIS_URL, "Axis"),
                new ComboboxItem<CAMERA_TYPE_ENUM>(CAMERA_TYPE_ENUM.AXIS_PTZ, "Axis PTZ"),
            };

            return items;
        }

        /// <summary>
        /// The labels come from string resources, so they follow the current language.
        /// </summary>
        public List<ComboboxItem<MOTION_DIRECTION_ENUM>> GetMotionDerections()
        {
            var items = new List<ComboboxItem<MOTION_DIRECTION_ENUM>>
            {
                new ComboboxItem<MOTION_DIRECTION_ENUM>(MOTION_DIRECTION_ENUM.UP_DOWN, StringResources.Find("UP_DOWN")),
                new ComboboxItem<MOTION_DIRECTION_ENUM>(MOTION_DIRECTION_ENUM.DOWN_UP, StringResources.Find("DOWN_UP"))
            };

            return items;
        }

        /// <summary>
        /// UP_DOWN maps to 0 and DOWN_UP to 1. An unlisted value falls back to 0.
        /// </summary>
        public int FindMotionDirectionIndex(MOTION_DIRECTION_ENUM motionDirection)
        {
            var items = GetMotionDerections();

            int tmp = 0;
            foreach (var item in items)
            {
                if (item.Value == motionDirection)
                {
                    return tmp;
                }

                tmp++;
            }

            return 0;
        }

        /// <summary>
        /// Because the items run 0 to 24 in steps of 1, a time in that range returns itself.
        /// Anything else returns 0.
        /// </summary>
        public int FindRecordCameraTime(int time)
        {

            var items = GetRecordTimes();

            int tmp = 0;
            foreach (var item in items)
            {
                if (item.Value == time)
                {
                    return tmp;
                }

                tmp++;
            }

            return 0;
        }

        /// <summary>
        /// Both the value and the label are the camera name.
        /// </summary>
        public List<ComboboxItem<string>> GetCameraComboboxItems()
        {
            var rs = new List<ComboboxItem<string>>();

            foreach (var cam in Cameras)
            {
                rs.Add(new ComboboxItem<string>(cam.CameraName, cam.CameraName));
            }

            return rs;
        }

        /// <summary>
        /// Syncs the stored list to newCameras by Id. Matches are updated in place, cameras missing
        /// from newCameras are removed, and new ids are added as the same objects, not copies. It
        /// does not save, notify CameraService or update the provider. The cameras must already be
        /// loaded.
        /// </summary>
        public void CopyCameras(List<Camera> newCameras)
        {
            lock (_lockCS)
            {
                //delete cameras
                var deleteCameras = new List<Camera>();
                // Removals are collected first and applied after the loop, because removing from a
                // List while enumerating it throws InvalidOperationException.
                foreach (var camera in _cameras)
                {
                    var newCam = newCameras.Find(x => x.Id == camera.Id);
                    if (newCam != null)
                    {
                        camera.CopyInfoFrom(newCam);
                    }
                    else
                    {
                        deleteCameras.Add(camera);
                    }
                }

                foreach (var camera in deleteCameras)
                {
                    _cameras.Remove(camera);
                }

                //insert cameras
                foreach (var newCam in newCameras)
                {
                    if (_cameras.Find(x => x.Id == newCam.Id) == null)
                    {
                        _cameras.Add(newCam);
                    }
                }
            }

            // The page reload runs after the lock is released.
            if(_cameraSettingUserControl != null)
            {
                _cameraSettingUserControl.ReloadPage();
            }
        }

        /// <summary>
        /// A value other than NONE comes back only when the camera exists, detection by another
        /// server is on and a server address is set. The stored integer is cast straight to the
        /// enum.
        /// </summary>
        public HTTP_CONTENT_ENCODING GetCameraHttpContentEncoding(int camId)
        {
            Camera cam = FindCameraById(camId);
            if (cam == null)
            {
                return HTTP_CONTENT_ENCODING.NONE;
            }

            if (cam.VASetting.anotherServerVASetting.DetectPlateByAnotherServer && !string.IsNullOrEmpty(cam.VASetting.anotherServerVASetting.ServerAddress))
            {
                return (HTTP_CONTENT_ENCODING)cam.VASetting.anotherServerVASetting.HttpContentEncoding;
            }

            return HTTP_CONTENT_ENCODING.NONE;
        }

        public bool IsCameraSupportPTZ(int camId)
        {
            Camera cam = FindCameraById(camId);
            if (cam == null)
            {
                return false;
            }

            return cam.IsSupportPTZ;
        }

        /// <summary>
        /// Delegates to RecordCameraViewModel, which decides from its own record time rules.
        /// </summary>
        public bool IsEnableRecordCamera(int camId)
        {
            return RecordCameraViewModel.Instance.InRecordTime(camId);
        }

        public bool IsEnableRecordCamera(Camera cam)
        {
            return RecordCameraViewModel.Instance.InRecordTime(cam);
        }

        // Check enable PlateDetect for System
        public bool IsEnableDetectPlate(int camId)
        {
            // Reads the settings last pushed to GlobalProvider.cameraProvider, not the camera
            // list. An unknown id with no stored settings returns false.
            if (!GlobalProvider.IsSupportLPR)
            {
                return false;
            }

            VASetting vaSetting = GlobalProvider.cameraProvider.GetVASetting(camId);
            if (vaSetting == null)
            {
                return false;
            }

            return vaSetting.EnablePlateDetect;
        }

        public bool HasPTZCamera()
        {
            // Null entries in the list are skipped rather than dereferenced.
            foreach (var cam in Cameras)
            {
                if (cam == null)
                {
                    continue;
                }

                if (cam.IsSupportPTZ)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null, not an empty list, when no camera is in its record time or the cameras are
        /// not loaded. It uses InRecordTime2 rather than InRecordTime.
        /// </summary>
        public List<Camera> GetRecordCameras()
        {
            lock (_lockCS)
            {
                if (_cameras == null)
                {
                    return null;
                }

                List<Camera> list = null;
                foreach (var cam in _cameras)
                {
                    if (RecordCameraViewModel.Instance.InRecordTime2(cam))
                    {
                        if (list == null)
                        {
                            list = new List<Camera>();
                        }

                        list.Add(cam);
                    }
                }

                return list;
            }
        }

        public int GetTotalCameraEnableRecord()
        {
            // GetRecordCameras may return null, which is counted as 0.
            var sc = GetRecordCameras();
            if (sc != null)
            {
                return sc.Count;
            }

            return 0;
        }

        /// <summary>
        /// The maximum view width is set to the same width as the view. Any exception is only
        /// logged, so the cameras may not resume.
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
                ALPRServiceView.Instance.ResumeAllCameras();
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
        }

        /// <summary>
        /// Counts cameras with plate detection on, whatever their VAIndex or LPR support. Fewer
        /// than 4 give 0. 4 through 8 give 250 plus 50 per extra camera, so 6 gives 350. 9 or more
        /// give 500.
        /// </summary>
        public int GetMinVAProcessingTime()
        {
            lock (_lockCS)
            {
                if (_cameras == null)
                {
                    return 0;
                }

                int iEnableCams = 0;
                foreach (var cam in _cameras)
                {
                    if (cam.VASetting != null && cam.VASetting.EnablePlateDetect)
                    {
                        iEnableCams++;
                    }
                }

                if (iEnableCams < 4)
                {
                    return 0;
                }

                if (iEnableCams == 4)
                {
                    return 250;
                }
                else if (iEnableCams == 5)
                {
                    return 300;
                }
                else if (iEnableCams == 6)
                {
                    return 350;
                }
                else if (iEnableCams == 7)
                {
                    return 400;
                }
                else if (iEnableCams == 8)
                {
                    return 450;
                }

                return 500;
            }
        }

        /// <summary>
        /// Needs both plate detection on and an assigned VA slot. A camera left without a free slot
        /// is excluded.
        /// </summary>
        public List<Camera> GetCamerasEnablePlate()
        {
            if (!GlobalProvider.IsSupportLPR)
            {
                return new List<Camera>();
            }

            lock (_lockCS)
            {
                if (_cameras == null)
                {
                    return new List<Camera>();
                }

                List<Camera> list = new List<Camera>();
                foreach (var cam in _cameras)
                {
                    if (cam.VASetting != null && cam.VASetting.EnablePlateDetect && cam.VASetting.VAIndex != -1)
                    {
                        list.Add(cam);
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Unlike GetCamerasEnablePlate, this ignores VAIndex, so a camera with detection on but no
        /// slot still counts.
        /// </summary>
        public bool HasCamerasEnablePlateDetect()
        {
            if (!GlobalProvider.IsSupportLPR)
            {
                return false;
            }

            lock (_lockCS)
            {
                if (_cameras == null)
                {
                    return false;
                }

                foreach (var cam in _cameras)
                {
                    if (cam.VASetting != null && cam.VASetting.EnablePlateDetect)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Reading both properties loads both lists if needed. The response carries the live lists,
        /// not copies.
        /// </summary>
        public APIResponse GetApiCameras(string obj)
        {
            return new APIResponse()
            {
                success = true,
                message = new KeyValuePair<List<Camera>, List<CameraGroup>>(Cameras, CameraGroups)
            };
        }

        /// <summary>
        /// Created on the first read without a lock, then the same instance is returned.
        /// </summary>
        public static CameraSettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CameraSettingViewModel();
                }

                return _instance;
            }
        }
    }
}
