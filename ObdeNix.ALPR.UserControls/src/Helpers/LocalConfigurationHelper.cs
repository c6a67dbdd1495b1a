/*
 * Stores configuration objects as JSON text in named files under a Configurations folder in the
 * application's base directory. Before storing, it can pass the text through Crypt.Encrypt, and
 * Crypt.Decrypt on loading. GetConfiguarationFile resolves the path and creates the folder and an
 * empty file when they are missing. It logs and returns null if either cannot be created. Saving
 * replaces the whole file. Loading an empty file, such as one just created, returns default(T).
 * Encryption is not detected on load, so a file must be loaded with the same isEncrypt flag it was
 * saved with.
 */
using GlobalUlti;
using Newtonsoft.Json;
using ObdeNix.ALPR.UserControls.Base;
using System;
using System.IO;

namespace ObdeNix.ALPR.UserControls.Helpers
{
    public class LocalConfigurationHelper
    {
        /// <summary>
        /// These names are relative to the Configurations folder and are passed as configFileName
        /// to the save and load methods.
        /// </summary>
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
        public static readonly string SmartControlFileName = "smart_control.cfg";
        public static readonly string ParkingConfigFileName = "parking.cfg";


        /// <summary>
        /// Returns the full file path, creating the folder and file as side effects. Each creation
        /// failure is logged with its own code, 0 or 1, and yields null.
        /// </summary>
        private static string GetConfiguarationFile(string configFileName)
        {
            string configFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Configurations");
            if (!Directory.Exists(configFolder))
            {
                try
                {
                    Directory.CreateDirectory(configFolder);
                }
                catch (Exception ex)
                {
                    UltiFunctions.WriteLiveViewLog2(ex.Message, "LocalConfigurationHelper", 0);
                    return null;
                }
            }

            // From here the variable holds the file path, not the folder.
            configFolder = Path.Combine(configFolder, configFileName);

            if (!File.Exists(configFolder))
            {
                try
                {
                    // File.Create returns an open stream. Closing it releases the handle so the
                    // StreamWriter or ReadAllText below can open the file.
                    File.Create(configFolder).Close();
                }
                catch (Exception ex)
                {
                    UltiFunctions.WriteLiveViewLog2(ex.Message, "LocalConfigurationHelper", 1);
                    return null;
                }
            }

            return configFolder;
        }

        public static void SaveConfigurationData(Object data, String configFileName, Boolean isEncrypt)
        {
            try
            {
                string path = GetConfiguarationFile(configFileName);

                // A path that cannot be created makes the save quietly do nothing, whereas
                // LoadConfigurationData throws in the same case.
                if (path == null) return;

                // StreamWriter(path) overwrites any existing content rather than appending.
                using (StreamWriter swr = new StreamWriter(path))
                {
                    // Write data
                    if (isEncrypt)
                    {
                        swr.Write(Common.Base.Crypt.Encrypt(Common.Base.JsonConvert2.SerializeObject(data)));
                    }
                    else
                    {
                        swr.Write(Common.Base.JsonConvert2.SerializeObject(data));
                    }
                }
            }
            catch (Exception ex)
            {
                UltiFunctions.WriteLiveViewLog2(ex.Message, "LocalConfigurationHelper", 2);
                // Logged with code 2, then rethrown so the caller sees the failure.
                throw ex;
            }
        }

        /// <summary>
        /// Saves the data as plain JSON; LoadConfigurationData without isEncrypt reads it back.
        /// </summary>
        public static void SaveConfigurationData<T>(T data, String configFileName)
        {
            SaveConfigurationData(data, configFileName, false);
        }

        public static T LoadConfigurationData<T>(String configFileName, Boolean isEncrypt = false)
        {
            var path = GetConfiguarationFile(configFileName);

            // The message reports, in Vietnamese, that the config path for the named file could
            // not be obtained.
            if (path == null) throw new Exception($"Không thể lấy được config path {configFileName}");

            string val = File.ReadAllText(path);

            // A newly created or emptied file gives null for reference types and zero values for
            // value types.
            if (string.IsNullOrEmpty(val))
            {
                return default(T);
            }
            else
            {
                // Decrypts the stored text back to JSON before deserializing it.
                if (isEncrypt)
                {
                    val = Common.Base.Crypt.Decrypt(val);
                }
                return Common.Base.JsonConvert2.DeserializeObject<T>(val);
            }
        }
    }
}
