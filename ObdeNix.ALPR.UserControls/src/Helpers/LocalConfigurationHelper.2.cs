/*
 * Stores and loads application settings as JSON text files in a Configurations folder under the
 * application's base directory. Callers pick a file by one of the file-name constants.
 * GetConfiguarationFile makes sure the folder and file exist before any read or write. Saving and
 * loading can each apply encryption, so the same isEncrypt value must be used for both calls on a
 * given file.
 */
using ObdeNix.Common.Base;
using System;
using System.IO;

namespace ObdeNix.ALPR.UserControls.Helpers
{
    public class LocalConfigurationHelper
    {
        public static readonly string CameraConfigFileName = "camera.cfg";
        public static readonly string CameraGroupConfigFileName = "camera_group.cfg";
        public static readonly string ChannelConfigFileName = "channel.cfg";
        public static readonly string ALPRConfigFileName = "alpr.cfg";
        public static readonly string AppConfigFileName = "app.cfg";
        public static readonly string StorageRecordConfigFileName = "storage_record.cfg";
        public static readonly string APIWebServerConfigFileName = "api_webserver.cfg";
        public static readonly string UserSecurityConfigFileName = "user.cfg";
        public static readonly string ActionAndNotifyConfigFileName = "action_notify.cfg";
        public static readonly string FavoriteViewConfigFileName = "favorite_view.cfg";
        public static readonly string PlaybackServerConfigFileName = "pb_server.cfg";
        public static readonly string BookmarkConfigFileName = "bookmark.cfg";

        /// <summary>
        /// Creates the folder and an empty file when missing, so a first load finds an empty file
        /// rather than a missing one; returns null after logging, with code 0 for a folder failure
        /// and 1 for a file failure.
        /// </summary>
        private static string GetConfiguarationFile(string configFileName)
        {
            var configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configurations");
            if (!Directory.Exists(configPath))
            {
                try
                {
                    Directory.CreateDirectory(configPath);
                }
                catch (Exception ex)
                {
                    GlobalUlti.UltiFunctions.WriteLiveViewLog2(ex.Message, "LocalConfigurationHelper", 0);
                    return null;
                }
            }
            configPath = Path.Combine(configPath, configFileName);
            if (!File.Exists(configPath))
            {
                try
                {
                    // Closes the stream at once so the file is not held open for the later read or
                    // write.
                    File.Create(configPath).Close();
                }
                catch (Exception ex)
                {
                    GlobalUlti.UltiFunctions.WriteLiveViewLog2(ex.Message, "LocalConfigurationHelper", 1);
                    return null;
                }
            }
            return configPath;
        }

        /// <summary>
        /// Overwrites the whole file; a null path returns silently, while write or encryption
        /// errors are logged with code 2 and rethrown.
        /// </summary>
        public static void SaveConfigurationData(object data, string configFileName, bool isEncrypt)
        {
            try
            {
                var configPath = GetConfiguarationFile(configFileName);
                if (configPath == null)
                {
                    return;
                }

                if (isEncrypt)
                {
                    File.WriteAllText(configPath, Crypt.Encrypt(JsonConvert2.SerializeObject(data)));
                }
                else
                {
                    File.WriteAllText(configPath, JsonConvert2.SerializeObject(data));
                }
            }
            catch (Exception ex)
            {
                GlobalUlti.UltiFunctions.WriteLiveViewLog2(ex.Message, "LocalConfigurationHelper", 2);
                throw ex;
            }
        }

        /// <summary>
        /// Throws when the path cannot be resolved, and returns default(T) for an empty file, such
        /// as one just created by GetConfiguarationFile.
        /// </summary>
        public static T LoadConfigurationData<T>(string configFileName, bool isEncrypt)
        {
            var configPath = GetConfiguarationFile(configFileName);
            if (configPath == null)
            {
                throw new Exception("Không thể lấy được config path " + configFileName);
            }
            var data = File.ReadAllText(configPath);
            if (string.IsNullOrEmpty(data))
            { 
                return default(T);
            }
            if (isEncrypt)
            {
                // Decryption runs only after the empty check, so empty content never reaches
                // Crypt.Decrypt.
                data = Crypt.Decrypt(data);
            }
            return JsonConvert2.DeserializeObject<T>(data);
        }
    }
}
