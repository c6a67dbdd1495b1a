/*
 * Takes a snapshot of the camera, API, app and action-and-notify settings from their view-model
 * singletons through Load. The Is...Changed methods then compare that snapshot with the
 * singletons' current values. Load must be called first: before it every snapshot is null and each
 * check returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;

namespace ObdeNix.ALPR.UserControls.Models.Setting
{
    public class MasterSettingContainer
    {
        public List<Camera> Cameras
        {
            get; set;
        }
        public APIAndServerSetting APISetting
        {
            get; set;
        }
        public AppSetting AppSetting
        {
            get;set;
        }
        public ActionAndNotifySetting ActionAndNotifySetting
        {
            get;set;
        }

        public void Load()
        {
            // Each property stores whatever object the singleton returns at this moment.
            Cameras = CameraSettingViewModel.Instance.Cameras;
            APISetting = APIAndServerSettingViewModel.Instance.Setting;
            AppSetting = AppSettingViewModel.Instance.Setting;
            ActionAndNotifySetting = ActionAndNotifySettingViewModel.Instance.Setting;
        }


        public bool IsCameraSettingChanged()
        {
            if (Cameras == null)
            {
                return false;
            }
            // A different camera count returns true at once. Otherwise cameras are compared pair
            // by pair by index, so the order of the list matters.
            if (CameraSettingViewModel.Instance.Cameras.Count != Cameras.Count)
            {
                return true;
            }
            for(var i = 0; i < Cameras.Count; i ++)
            {
                if (Cameras[i].IsChange(CameraSettingViewModel.Instance.Cameras[i]))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsAPISettingChanged()
        {
            if (APISetting == null)
            {
                return false;
            }
            return APISetting.IsAPIChanged(APIAndServerSettingViewModel.Instance.Setting);
        }

        public bool IsAppSettingChanged()
        {
            if (AppSetting == null)
            {
                return false;
            }
            // Only the working time is compared here, through IsWorkingTimeChanged.
            return AppSetting.IsWorkingTimeChanged(AppSettingViewModel.Instance.Setting);
        }

        public bool IsActionAndNotifySettingChanged()
        {
            if (ActionAndNotifySetting == null)
            {
                return false;
            }
            return ActionAndNotifySetting.IsChanged(ActionAndNotifySettingViewModel.Instance.Setting);
        }
    }
}
