/*
 * Generic base for the setting view models: it holds one settings object of type T, loaded from a
 * named config file that may be encrypted, and writes it back on save. SaveSetting copies a new
 * value into the held object only when IBaseSettingModel reports a change. It then persists the
 * object and calls the SettingChanged hook with a copy of the previous values, which subclasses
 * override to restart services or reload pages. SaveSettingForce and UpdateSetting write the
 * current object without comparing values or raising the hook.
 */
using System;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    /// <summary>
    /// BaseSettingViewModel
    /// </summary>
    public class BaseSettingViewModel<T> where T : new()
    {
        #region Private fields
        private string _configFileName;        
        private bool _isEncrypt;
        /// <summary>
        /// Subclasses compare against this field in SettingChanged; after loading it is not left
        /// null, because LoadSettingConfig falls back to a new T.
        /// </summary>
        protected T _setting = default(T);
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Public properties
        public T Setting
        {
            get
            {
                // Reloads from the file when the field is null, so callers never receive null from
                // this property.
                if (_setting == null)
                {
                    return LoadSettingConfig();
                }
                return _setting;
            }
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Constructors
        public BaseSettingViewModel(string configFileName)
        {
            // The one-argument constructor leaves encryption off.
            _configFileName = configFileName;
            LoadSettingConfig();
        }

        public BaseSettingViewModel(string configFileName, bool isEncrypt)
        {
            _configFileName = configFileName;
            _isEncrypt = isEncrypt;
            LoadSettingConfig();
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Protected methods
        protected virtual void SettingChanged(T oldSetting)
        {
            
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Settings
        private T LoadSettingConfig()
        {
            try
            {
                // A load failure is shown to the user rather than thrown, and the finally block
                // substitutes a default T, so construction ends with a default settings object
                // instead of failing.
                _setting = LocalConfigurationHelper.LoadConfigurationData<T>(_configFileName, _isEncrypt);
            }
            catch (Exception ex)
            {
                Notification.ErrorInvoke(ex);
            }
            finally
            {
                if (_setting == null)
                {
                    _setting = new T();
                }
            }
            return _setting;
        }

        public bool SaveSetting(T newSetting)
        {
            try
            {
                // Settings types that do not implement IBaseSettingModel cannot be saved through
                // this path, and false is returned.
                if (!(_setting is IBaseSettingModel))
                {
                    return false;
                }

                if (((IBaseSettingModel)_setting).IsChanged(newSetting))
                {
                    // oldSetting is a fresh T filled from the current values before _setting is
                    // overwritten in place. The held object is never replaced, so references to
                    // Setting kept elsewhere see the new values while the hook still receives the
                    // old ones.
                    T oldSetting = new T();

                    ((IBaseSettingModel)oldSetting).CopyFrom(_setting);
                    ((IBaseSettingModel)_setting).CopyFrom(newSetting);

                    // The file is written before SettingChanged runs, so an exception in the hook
                    // is caught below and returns false even though the new values are already
                    // saved.
                    LocalConfigurationHelper.SaveConfigurationData(_setting, _configFileName, _isEncrypt);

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

        public bool SaveSettingForce()
        {
            try
            {
                if (!(_setting is IBaseSettingModel))
                {
                    return false;
                }

                // Writes without a change check and without raising SettingChanged, which suits
                // values set directly on Setting, as GetClientId does.
                LocalConfigurationHelper.SaveConfigurationData(_setting, _configFileName, _isEncrypt);

                return true;
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);

                Notification.ErrorInvoke(ex);
                return false;
            }
        }

        public bool UpdateSetting()
        {
            try
            {
                // Works like SaveSettingForce but skips the IBaseSettingModel check.
                LocalConfigurationHelper.SaveConfigurationData(_setting, _configFileName, _isEncrypt);

                return true;
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);

                Notification.ErrorInvoke(ex);
                return false;
            }
        }
        #endregion
    }
}
