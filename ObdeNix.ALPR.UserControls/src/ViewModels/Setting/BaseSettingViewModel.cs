/*
 * Keeps one settings object of type T loaded from a named configuration file, optionally
 * encrypted, and writes it back through the local configuration helper. Construction loads the
 * file at once; if that load throws, the Setting property retries it on every read until one
 * succeeds, handing out a fresh T meanwhile. Every save path refuses to write while no load has
 * succeeded, logs and shows any error, and returns false instead of throwing. Only SaveSetting
 * compares old and new values and calls the SettingChanged hook that subclasses override.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Forms;
using ConfigurationHelper = ObdeNix.ALPR.UserControls.Helpers.LocalConfigurationHelper;
using GlobalUlti;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Models.Setting;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNix.Common.Internationalization;
using System;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    public class BaseSettingViewModel<T> where T : new()
    {
        /// <summary>
        /// Shared in-memory copy. SaveSetting updates it in place with CopyFrom, so callers holding
        /// this reference see the new values without reading Setting again.
        /// </summary>
        protected T _setting;
        private string _configFileName;
        private bool _isEncrypt;
        /// <summary>
        /// True only after LoadConfigurationData returned without throwing. It gates the Setting
        /// getter and all save methods.
        /// </summary>
        private bool _isLoadSetting = false;

        public T Setting
        {
            get
            {
                if (!_isLoadSetting)
                {
                    return LoadSettingConfig();
                }
                return _setting;
            }
        }

        public BaseSettingViewModel(string configFileName)
        {
            _configFileName = configFileName;
            LoadSettingConfig();
        }

        public BaseSettingViewModel(string configFileName, bool isEncrypt)
        {
            _configFileName = configFileName;
            _isEncrypt = isEncrypt;
            LoadSettingConfig();
        }

        /// <summary>
        /// Runs after a changed setting has been written. It receives a detached snapshot of the
        /// values from before the change, while _setting already holds the new ones. Does nothing
        /// here.
        /// </summary>
        protected virtual void SettingChanged(T oldSetting)
        {
        }

        /// <summary>
        /// Returns a usable T in every case. A null or default load result becomes new T() but
        /// still counts as loaded. A thrown exception is logged, leaves the flag false and also
        /// yields new T().
        /// </summary>
        private T LoadSettingConfig()
        {
            try
            {
                _setting = ConfigurationHelper.LoadConfigurationData<T>(_configFileName, _isEncrypt);
                _isLoadSetting = true;
                if (EqualityComparer<T>.Default.Equals(_setting, default(T)))
                {
                    _setting = new T();
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
            finally
            {
                // Covers the exception path. Without it, _setting could stay null or keep a stale
                // value after a failed reload.
                if (!_isLoadSetting)
                {
                    _setting = new T();
                }
            }
            return _setting;
        }

        /// <summary>
        /// Returns true only when IsChanged reports a difference and the write completes. An
        /// unchanged value, or a T that does not implement IBaseSettingModel, returns false and
        /// nothing is saved.
        /// </summary>
        public bool SaveSetting(T newSetting)
        {
            try
            {
                if (!_isLoadSetting)
                    throw new Exception("Load setting fail, please restart app");
                if (!(_setting is IBaseSettingModel))
                    return false;

                if (((IBaseSettingModel)_setting).IsChanged(newSetting))
                {
                    // Snapshot copied into a separate instance before _setting is overwritten, so
                    // the hook can compare old against new.
                    var oldSetting = new T();

                    ((IBaseSettingModel)oldSetting).CopyFrom(_setting);

                    ((IBaseSettingModel)_setting).CopyFrom(newSetting);

                    ConfigurationHelper.SaveConfigurationData(_setting, _configFileName, _isEncrypt);
                    SettingChanged(oldSetting);

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);

                Notification.ErrorInvoke(ex);
                return false;
            }
        }
        /// <summary>
        /// Writes the current in-memory object as it is, with no change check and no SettingChanged
        /// call. Meant for use after callers edit Setting directly.
        /// </summary>
        public bool SaveSettingForce()
        {
            try
            {
                if (!_isLoadSetting)
                    throw new Exception("Load setting fail, please restart app");

                if (!(_setting is IBaseSettingModel))
                    return false;

                ConfigurationHelper.SaveConfigurationData(_setting, _configFileName, _isEncrypt);

                return true;
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);

                Notification.ErrorInvoke(ex);
                return false;
            }
        }

        /// <summary>
        /// Same as SaveSettingForce() except that it also writes a T that does not implement
        /// IBaseSettingModel.
        /// </summary>
        public bool UpdateSetting()
        {
            try
            {
                if (!_isLoadSetting)
                    throw new Exception("Load setting fail, please restart app");

                ConfigurationHelper.SaveConfigurationData(_setting, _configFileName, _isEncrypt);

                return true;
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);

                Notification.ErrorInvoke(ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the given object to the file but leaves _setting untouched, so Setting keeps
        /// returning the previous in-memory values.
        /// </summary>
        public bool SaveSettingForce(T setting)
        {
            try
            {
                if (!_isLoadSetting)
                    throw new Exception("Load setting fail, please restart app");

                if (!(setting is IBaseSettingModel))
                    return false;

                ConfigurationHelper.SaveConfigurationData(setting, _configFileName, _isEncrypt);

                return true;
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);

                Notification.ErrorInvoke(ex);
                return false;
            }
        }
    }
}
