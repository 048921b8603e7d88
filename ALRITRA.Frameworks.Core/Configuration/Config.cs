using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web.Configuration;
using System.ServiceModel.Configuration;

using ALRITRA.Frameworks.Core;
using ALRITRA.Frameworks.Core.Cryptography;
using ALRITRA.Frameworks.Core.Logging;

namespace ALRITRA.Frameworks.Core.Configuration
{
    /// <summary>
    /// Base for typed settings lookups. Subclasses supply raw string access; the typed Get/Demand
    /// helpers here share one rule: Get returns null or the default and logs a warning on a bad
    /// value, Demand throws ApplicationException.
    /// </summary>
    public abstract class Config
    {
        public const string cEnglishLanguage = "en";

        private const string cPluginFileNameKey = "pluginFileName";
        
        private const string cServiceModelSectionGroupName = "system.serviceModel";
        private const string cServicesSectionName = "services";

        #region Abstract Interface

        /// <summary>
        /// Gets all keys.
        /// </summary>
        public abstract IEnumerable<string> Keys { get; }

        /// <summary>
        /// Check if the key exists within this configuration.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public abstract bool ContainsKey(string key);

        /// <summary>
        /// Gets a setting.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public abstract string GetString(string key);

        /// <summary>
        /// Gets a setting.  Returns defaultValue if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public abstract string GetString(string key, string defaultValue);

        /// <summary>
        /// Check if a key sequence exists.
        /// </summary>
        /// <param name="keyFormatStr">Key format string (ex. "Setting{0}" for keys "Setting", "Setting1", "Setting2", etc.)</param>
        /// <returns></returns>
        public abstract bool ContainsKeySequence(string keyFormatStr);

        /// <summary>
        /// Gets a sequence of keys based on a format string.
        /// </summary>
        /// <param name="keyFormatStr">Key format string (ex. "Setting{0}" for keys "Setting", "Setting1", "Setting2", etc.)</param>
        /// <returns></returns>
        public abstract string[] GetKeySequence(string keyFormatStr);

        /// <summary>
        /// Gets a sequence of settings based on a key format string.
        /// </summary>
        /// <param name="keyFormatStr">Key format string (ex. "Setting{0}" for keys "Setting", "Setting1", "Setting2", etc.)</param>
        /// <returns></returns>
        public abstract string[] GetStringSequence(string keyFormatStr);

        /// <summary>
        /// Create a temporary configuration appropriate for constructing a ChannelFactory<T> for a WCF client 
        /// based on any ServiceModelSection and EndpointAddress settings.  If such settings are not found, 
        /// returns null.
        /// </summary>
        /// <returns></returns>
        public abstract System.Configuration.Configuration GetConfigurationForWcfClient();

        /// <summary>
        /// Create a temporary configuration appropriate for constructing a ChannelFactory<T> for a WCF service.
        /// (I.e. import settings from any ServiceModelSection).  If such settings are not found,
        /// returns null.
        /// </summary>
        /// <returns></returns>
        public abstract System.Configuration.Configuration GetConfigurationForWcfService();

        /// <summary>
        /// Gets a configuration section as an object.
        /// </summary>
        /// <param name="sectionName"></param>
        /// <returns></returns>
        public abstract ConfigurationSection GetCustomConfigurationSection(string sectionName);
        
        #endregion

        #region Load Functions

        /// <summary>
        /// Loads current web configuration, with an optional extension configs.
        /// </summary>
        /// <param name="loadAdditionalConfig"></param>
        /// <returns></returns>
        public static Config LoadWebConfiguration(bool loadAdditionalConfig)
        {
            // "~" opens the configuration of the web application root.
            ConfigurationHolder webConfig = new ConfigurationHolder(WebConfigurationManager.OpenWebConfiguration("~"));

            if (loadAdditionalConfig)
            {
                // Without an app name no extension file is searched, and the plain web
                // configuration is returned.
                string appName = AppHelper.GetAppName(false);

                // Web Appliation Configuration in the form: <AssemblyName>.config file
                if (!string.IsNullOrEmpty(appName))
                {
                    // The application configuration is passed in, so missing extension files are
                    // tolerated and it stays last in lookup order.
                    return Get(webConfig, appName + ".config");
                }
            }

            return webConfig;
        }

        /// <summary>
        /// Loads current appliation configuration, with an optional extension configs.
        /// </summary>
        /// <param name="loadAdditionalConfig"></param>
        /// <returns></returns>
        public static Config LoadAppConfiguration(bool loadAdditionalConfig)
        {
            // ConfigurationUserLevel.None opens only the machine and exe configuration, not
            // per-user settings.
            ConfigurationHolder appConfig = new ConfigurationHolder(
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));

            if (loadAdditionalConfig)
            {
                string appName = AppHelper.GetAppName(false);
                // Read through AppHelper.AppConfig, not appConfig, so the plugin name comes from
                // whatever that property resolves to.
                string pluginFileName = AppHelper.AppConfig.GetString(cPluginFileNameKey);

                // Application Configuration in the form: <AssemblyName>.config file merged with <AssemblyName>.config file, where <AssemblyName> is the name of the plugin dll.
                if (!string.IsNullOrEmpty(appName))
                {
                    if (!string.IsNullOrEmpty(pluginFileName))
                    {
                        // Both file names are searched in every config directory; directory order
                        // comes first, then the order of the names.
                        return Get(appConfig, appName + ".config", pluginFileName + ".config");
                    }
                    else
                    {
                        return Get(appConfig, appName + ".config");
                    }
                }
            }

            // Also reached when the app name is empty, even if extension loading was requested.
            return appConfig;
        }

        /// <summary>
        /// Gets an unmanaged config loaded from the configured directories.
        /// </summary>
        /// <param name="fileNames"></param>
        /// <returns></returns>
        public static Config Get(params string[] fileNames)
        {
            // A null application configuration makes at least one file mandatory: DemandFilePaths
            // throws if none are found.
            return Get(null, fileNames);
        }
        #endregion

        #region 



        /// <summary>
        /// Gets a config backed by the given files and an optional application configuration.
        /// </summary>
        /// <param name="appConfiguration"></param>
        /// <param name="fileNames"></param>
        /// <returns></returns>
        private static Config Get(ConfigurationHolder appConfiguration, params string[] fileNames)
        {
            // With an application configuration behind the files, finding no files is fine;
            // without one, an empty config would be useless, so the paths are demanded.
            string[] filePaths = (appConfiguration == null) ? ConfigHelper.DemandFilePaths(fileNames) : ConfigHelper.GetFilePaths(fileNames);
            return new ConfigurationListHolder(appConfiguration, filePaths);
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Gets a setting that can be translated into a certain language.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public string GetTranslatedString(string key, string language)
        {
            // English is the base key itself, so "en" and an empty language skip the suffixed
            // lookup. Example: key "Title" with language "de" tries "Title.de" first.
            if (!string.IsNullOrEmpty(language) && language != cEnglishLanguage)
            {
                string setting = GetString(key + "." + language);

                // Only null falls back; an empty translated value is returned as is.
                if (setting != null)
                    return setting;
            }

            return GetString(key);
        }

        /// <summary>
        /// Gets a setting that can be translated into a certain language.  Returns defaultValue if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="language"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string GetTranslatedString(string key, string language, string defaultValue)
        {
            if (!string.IsNullOrEmpty(language) && language != cEnglishLanguage)
            {
                string setting = GetString(key + "." + language);

                if (setting != null)
                    return setting;
            }

            // The default applies only to the base key; an empty translated value still wins.
            return GetString(key, defaultValue);
        }

        /// <summary>
        /// Gets a setting for key, throws exception if not found..
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string DemandString(string key)
        {
            string setting = GetString(key);

            // An empty value counts as missing, so a key present with "" still throws.
            if (string.IsNullOrEmpty(setting))
            {
                throw new ApplicationException(string.Format("Setting '{0}' not found", key));
            }

            return setting;
        }

        /// <summary>
        /// Gets a setting that can be translated into a certain language, throws an exception if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="language"></param>
        /// <returns></returns>
        public string DemandTranslatedString(string key, string language)
        {
            if (!string.IsNullOrEmpty(language) && language != cEnglishLanguage)
            {
                string setting = GetString(key + "." + language);
                // A missing translation falls back to the base key, which is then demanded.
                if (setting != null)
                    return setting;
            }

            return DemandString(key);
        }

        /// <summary>
        /// Normalises a sequence key so it can be passed to string.Format. Example: "Setting"
        /// becomes "Setting{0}", giving "Setting", "Setting1", "Setting2"...
        /// </summary>
        protected string ValidateStringSequenceKey(string keyFormatStr)
        {
            if (string.IsNullOrEmpty(keyFormatStr))
            {
                // Null and empty both throw FormatException, not ArgumentException.
                throw new FormatException("keyFormatStr");
            }
            if (!keyFormatStr.Contains("{0}"))
            {
                keyFormatStr += "{0}";
            }

            return keyFormatStr;
        }

        /// <summary>
        /// Gets a sequence of settings based on a key format string, throws an exception if not found.
        /// </summary>
        /// <param name="keyFormatStr">Key format string (ex. "Setting{0}" for keys "Setting", "Setting1", "Setting2", etc.)</param>
        /// <returns></returns>
        public string[] DemandStringSequence(string keyFormatStr)
        {
            string[] values = GetStringSequence(keyFormatStr);
            // GetStringSequence returns an empty array, never null, when no key exists, so Length
            // is a sufficient test.
            if (values.Length == 0)
            {
                throw new ApplicationException(string.Format("Setting sequence '{0}' not found", keyFormatStr));
            }

            return values;
        }

        /// <summary>
        /// Gets a setting that can be parsed as a bool.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool? GetBool(string key)
        {
            string setting = GetString(key);
            
            // A missing key and an empty value both give null without a warning; only unparsable
            // text is logged.
            if (string.IsNullOrEmpty(setting))
            {
                return null;
            }

            bool value;
            // bool.TryParse accepts only "True"/"False" in any case, with surrounding whitespace;
            // "1" or "yes" is invalid.
            if (!bool.TryParse(setting, out value))
            {
                Log.Warn("Setting '{0}' is invalid.", key);
                return null;
            }

            return value;
        }

        /// <summary>
        /// Gets a setting that can be parsed as a bool.  Returns defaultValue if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public bool GetBool(string key, bool defaultValue)
        {
            bool value;
            // The default is formatted and parsed back, so a missing key always parses. An invalid
            // stored value also falls back to the default, but with a warning.
            if (!bool.TryParse(GetString(key, defaultValue.ToString()), out value))
            {
                Log.Warn("Setting '{0}' is invalid, using {1}.", key, defaultValue);
                value = defaultValue;
            }

            return value;
        }

        /// <summary>
        /// Gets a setting that can be parsed as a bool, throws an exception if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool DemandBool(string key)
        {
            bool value;
            if (!bool.TryParse(DemandString(key), out value))
            {
                throw new ApplicationException(string.Format("Setting '{0}' is invalid", key));
            }

            return value;
        }

        /// <summary>
        /// Gets a setting that can be parsed as an int.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int? GetInt(string key)
        {
            string setting = GetString(key);
            
            if (string.IsNullOrEmpty(setting))
            {
                return null;
            }

            int value;
            // Invariant culture keeps parsing independent of the machine locale;
            // NumberStyles.Integer allows a sign and surrounding whitespace but no thousands
            // separators. Values outside the int range fail and give null.
            if (!int.TryParse(setting, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                Log.Warn("Setting '{0}' is invalid.", key);
                return null;
            }

            return value;
        }

        /// <summary>
        /// Gets a setting that can be parsed as an int.  Returns defaultValue if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public int GetInt(string key, int defaultValue)
        {
            int value;
            // defaultValue.ToString() uses the current culture, but for an int it still parses
            // back under the invariant culture.
            if (!int.TryParse(GetString(key, defaultValue.ToString()), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                Log.Warn("Setting '{0}' is invalid, using {1}.", key, defaultValue);
                value = defaultValue;
            }

            return value;
        }

        /// <summary>
        /// Gets a setting that can be parsed as a int, throws an exception if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int DemandInt(string key)
        {
            int value;
            if (!int.TryParse(DemandString(key), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                throw new ApplicationException(string.Format("Setting '{0}' is invalid", key));
            }

            return value;
        }

        /// <summary>
        /// Gets a setting that can be parsed as a double.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public double? GetDouble(string key)
        {
            string setting = GetString(key);

            if (string.IsNullOrEmpty(setting))
            {
                return null;
            }

            double value;
            // NumberStyles.Float allows a decimal point and an exponent but no thousands
            // separators; "1.5" parses, "1,5" does not.
            if (!double.TryParse(setting, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                Log.Warn("Setting '{0}' is invalid.", key);
                return null;
            }

            return value;
        }

        /// <summary>
        /// Gets a setting that can be parsed as a double.  Returns defaultValue if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public double GetDouble(string key, double defaultValue)
        {
            double value;
            // defaultValue.ToString() uses the current culture. Under a locale with a comma
            // decimal separator, a missing key yields "1,5", which fails the invariant parse and
            // drops to the default with a warning.
            if (!double.TryParse(GetString(key, defaultValue.ToString()), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                Log.Warn("Setting '{0}' is invalid, using {1}.", key, defaultValue);
                value = defaultValue;
            }

            return value;
        }

        /// <summary>
        /// Gets a setting that can be parsed as a double.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public double? GetDouble(string key, double minValue, double maxValue, bool allowMin, bool allowMax)
        {
            double? value = GetDouble(key);

            // Range checking is left to MathHelper.IsBetween; allowMin and allowMax choose whether
            // each bound itself counts as in range.
            if ((value != null) && !MathHelper.IsBetween(value.Value, minValue, maxValue, allowMin, allowMax))
            {
                Log.Warn("Setting '{0}' is out-of-range.", key);
                return null;
            }

            return value;
        }

        /// <summary>
        /// Gets a setting that can be parsed as a double.  Returns defaultValue if not found or out-of-range.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public double GetDouble(string key, double minValue, double maxValue, bool allowMin, bool allowMax, double defaultValue)
        {
            // The default is range checked too; an out-of-range default is logged and returned
            // anyway.
            double value = GetDouble(key, defaultValue);

            if (!MathHelper.IsBetween(value, minValue, maxValue, allowMin, allowMax))
            {
                Log.Warn("Setting '{0}' is out-of-range, using {1}.", key, defaultValue);
                return defaultValue;
            }

            return value;
        }

        /// <summary>
        /// Gets a setting that can be parsed as a double, throws an exception if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public double DemandDouble(string key)
        {
            double value;
            if (!double.TryParse(DemandString(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                throw new ApplicationException(string.Format("Setting '{0}' is invalid", key));
            }

            return value;
        }

        /// <summary>
        /// Gets a setting that can be parsed as a nullable enum.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public T GetNullableEnum<T>(string key)
        {
            string setting = GetString(key);

            if (!string.IsNullOrEmpty(setting))
            {
                try
                {
                    // Enum.Parse is case sensitive here and also accepts numeric strings, even
                    // ones that match no defined member.
                    return (T)Enum.Parse(Nullable.GetUnderlyingType(typeof(T)), setting);
                }
                catch (Exception)
                {
                    Log.Warn("Setting '{0}' is invalid.", key);
                }
            }

            // default(T) is null for a Nullable T, meaning not set or invalid.
            return default(T);
        }

        /// <summary>
        /// Gets a setting that can be parsed as an enum.  Returns defaultValue if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public T GetEnum<T>(string key, T defaultValue)
        {
            try
            {
                // Any parse failure, including a stored name that is not a member of T, is caught
                // and the default returned.
                return (T)Enum.Parse(typeof(T), GetString(key, defaultValue.ToString()));
            }
            catch (Exception)
            {
                Log.Warn("Setting '{0}' is invalid, using {1}.", key, defaultValue);
            }

            return defaultValue;
        }

        /// <summary>
        /// Gets a setting that can be parsed as an enum, throws an exception if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public T DemandEnum<T>(string key)
        {
            try
            {
                return (T)Enum.Parse(typeof(T), DemandString(key));
            }
            catch (Exception)
            {
                // The catch also wraps the "not found" exception from DemandString, so a missing
                // key is reported as invalid.
                throw new ApplicationException(string.Format("Setting '{0}' is invalid", key));
            }
        }

        /// <summary>
        /// Gets a setting that can be parsed as an IPEndPoint.  Returns defaultValue if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public IPEndPoint GetIPEndPoint(string key, IPEndPoint defaultValue)
        {
            try
            {
                // defaultValue.ToString() is called before the lookup, so a null default throws
                // NullReferenceException; the catch then logs and returns that null.
                return NetHelper.ParseIPEndPoint(GetString(key, defaultValue.ToString()));
            }
            catch (Exception)
            {
                Log.Warn("Setting '{0}' is invalid, using {1}.", key, defaultValue);
            }

            return defaultValue;
        }

        /// <summary>
        /// Gets a setting that can be parsed as an IPEndPoint, throws an exception if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public IPEndPoint DemandIPEndPoint(string key)
        {
            try
            {
                return NetHelper.ParseIPEndPoint(DemandString(key));
            }
            catch (Exception)
            {
                // Missing and unparsable values both end up here as "invalid".
                throw new ApplicationException(string.Format("Setting '{0}' is invalid", key));
            }
        }

        /// <summary>
        /// Gets a setting that can be parsed as a DnsEndPoint.  Returns defaultValue if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public DnsEndPoint GetDnsEndPoint(string key, DnsEndPoint defaultValue)
        {
            try
            {
                // The default is written as "host:port" so that NetHelper.ParseDnsEndPoint reads it back.
                return NetHelper.ParseDnsEndPoint(GetString(key, defaultValue.Host + ":" + defaultValue.Port));
            }
            catch (Exception)
            {
                Log.Warn("Setting '{0}' is invalid, using {1}.", key, defaultValue);
            }

            return defaultValue;
        }

        /// <summary>
        /// Gets a setting that can be parsed as a DnsEndPoint, throws an exception if not found.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DnsEndPoint DemandDnsEndPoint(string key)
        {
            try
            {
                return NetHelper.ParseDnsEndPoint(DemandString(key));

            }
            catch (Exception)
            {
                throw new ApplicationException(string.Format("Setting '{0}' is invalid", key));
            }
        }

        #endregion

        #region ConfigurationHolder

        /// <summary>
        /// A Configuration loaded from a specific path on disk.
        /// </summary>
        private class ConfigurationHolder : Config
        {
            /// <summary>
            /// Editors often raise several Changed events per save. Waiting 5000 ms folds them into
            /// one reload of the finished file.
            /// </summary>
            private const int cReloadDelay = 5000; // Won't reload until this many ms after file change is detected.

            private System.Configuration.Configuration mConfiguration;
            private StringSectionCrypto mValueCrypto;

            // Configuration file change notifier
            private string mFilePath;
            private System.IO.FileSystemWatcher mFileWatcher;

            #region Properties

            public override IEnumerable<string> Keys
            {
                get
                {
                    return mConfiguration.AppSettings.Settings.AllKeys;
                }
            }

            #endregion

            /// <summary>
            /// Shared by every ConfigurationListHolder, so each file is parsed and watched only
            /// once per process.
            /// </summary>
            private static Dictionary<string, ConfigurationHolder> sConfigurationCache =
                new Dictionary<string, ConfigurationHolder>();
            private static object sCacheSyncRoot = new object();

            public ConfigurationHolder(System.Configuration.Configuration configuration)
            {
                mConfiguration = configuration;

                mValueCrypto = new StringSectionCrypto();
            }


            /// <summary>
            /// Create a ConfigurationHolder for the specified filePath.
            /// </summary>
            /// <param name="filePath"></param>
            /// <returns></returns>
            public static ConfigurationHolder LoadFromFile(string filePath)
            {
                // Ensure we lookup filenames in lower case only; the file itself is loaded by its own path
                string cacheKey = filePath.ToLowerInvariant();

                lock (sCacheSyncRoot)
                {
                    // Check cache
                    if (sConfigurationCache.ContainsKey(cacheKey))
                    {
                        // The lock is released before construction, so slow file loading does not
                        // block lookups of other files.
                        return sConfigurationCache[cacheKey];
                    }
                }

                // Create a new config, making sure the path doesn't exist already (since threading)
                ConfigurationHolder config = new ConfigurationHolder(filePath);

                // Another thread may have cached this path during construction. Its instance is
                // kept, and the one built here is dropped with its watcher disposed.
                lock (sCacheSyncRoot)
                {
                    // Check cace
                    if (sConfigurationCache.ContainsKey(cacheKey))
                    {
                        config.mFileWatcher.Dispose();
                        return sConfigurationCache[cacheKey];
                    }

                    sConfigurationCache[cacheKey] = config;
                }

                return config;
            }

            /// <summary>
            /// Throws if the file cannot be loaded, before any watcher exists.
            /// </summary>
            private ConfigurationHolder(string filePath)
            {
                mConfiguration = LoadConfiguration(filePath);

                mValueCrypto = new StringSectionCrypto();

                // Register for file-changed event
                mFilePath = filePath;
                mFileWatcher = new System.IO.FileSystemWatcher();
                // Watching by directory and exact file name keeps events from unrelated files out.
                // filePath must include a directory part.
                mFileWatcher.Path = System.IO.Path.GetDirectoryName(filePath);
                mFileWatcher.Filter = System.IO.Path.GetFileName(filePath);
                // Only Changed is handled; deleting, renaming or recreating the file does not
                // trigger a reload.
                mFileWatcher.Changed += new System.IO.FileSystemEventHandler(OnFileChanged);
                mFileWatcher.EnableRaisingEvents = true;

            }

            private Object mReloadSyncRoot = new Object();
            private bool mPendingReload = false;

            /// <summary>
            /// When the file changes, queue up a reload.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void OnFileChanged(object sender, System.IO.FileSystemEventArgs e)
            {
                // Only queue up a pending reload if there isn't one already
                bool startReloadTask = false;
                // FileSystemWatcher raises events on thread-pool threads, so the flag is guarded
                // by a lock.
                lock (mReloadSyncRoot)
                {
                    if (mPendingReload)
                        return;

                    // Events arriving during the delay are dropped; the one pending reload picks
                    // up their changes.
                    mPendingReload = true;
                    startReloadTask = true;
                }

                // Start the reload task outside the lock
                if (startReloadTask)
                {
                    Task.Factory.StartNew(() =>
                        {
                            // This holds a thread-pool thread for the whole delay.
                            System.Threading.Thread.Sleep(cReloadDelay);
                            ReloadConfiguration();
                        });
                }
            }

            /// <summary>
            /// Reload the configuration from disk.
            /// </summary>
            private void ReloadConfiguration()
            {
                // Mark reload task as done
                lock (mReloadSyncRoot)
                {
                    mPendingReload = false;
                }

                // Load new configuration
                Log.Info("Configuration file \"{0}\" changed - reloading", mFilePath);

                System.Configuration.Configuration newConfiguration = null;

                try
                {
                    newConfiguration = LoadConfiguration(mFilePath);
                }
                catch (Exception ex)
                {
                    // On failure the previous configuration stays in use until a later change
                    // loads cleanly.
                    Log.Error(string.Format("Exception reloading configuration from \"{0}\"", mFilePath), ex);
                }

                // Replace the current configuration atomically
                if (newConfiguration != null)
                {
                    // A single reference assignment; readers see either the old or the new object,
                    // never a mix. Readers that fetch mConfiguration twice in one call may see
                    // both.
                    mConfiguration = newConfiguration;
                }

            }


            /// <summary>
            /// Load the configuration file specified at the given path.
            /// </summary>
            /// <param name="filePath"></param>
            /// <returns></returns>
            private static System.Configuration.Configuration LoadConfiguration(string filePath)
            {
                Log.Debug("Loading configuration from '" + filePath + "'.");

                // A mapped exe configuration lets any file be opened with the same schema as an
                // app.config.
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = filePath;

                return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            }

            #region Config Implementation

            public override bool ContainsKey(string key)
            {
                if (string.IsNullOrEmpty(key))
                {
                    // ArgumentNullException is also thrown for an empty key.
                    throw new ArgumentNullException("key");
                }

                return mConfiguration.AppSettings.Settings[key] != null;
            }

            public override string GetString(string key)
            {
                if (string.IsNullOrEmpty(key))
                {
                    throw new ArgumentNullException("key");
                }

                KeyValueConfigurationElement element = mConfiguration.AppSettings.Settings[key];
                // Returns null only for a missing key or a null value; an empty value comes back
                // as "".
                if ((element == null) || (element.Value == null))
                {
                    return null;
                }

                // Protected parts of the value are decrypted on every read; nothing is cached in
                // decrypted form.
                return mValueCrypto.DecryptSections(element.Value, false);
            }

            public override string GetString(string key, string defaultValue)
            {
                string value = GetString(key);

                // An empty stored value is treated as not found and replaced by the default.
                if (string.IsNullOrEmpty(value))
                {
                    Log.Debug("Setting '{0}' not found, using default ({1}).", key, defaultValue != null ? "'" + defaultValue + "'" : "null");
                    return defaultValue;
                }

                return value;
            }

            public override bool ContainsKeySequence(string keyFormatStr)
            {
                keyFormatStr = ValidateStringSequenceKey(keyFormatStr);

                // Formatting with string.Empty gives the bare key. Example: "Setting{0}" gives
                // "Setting".
                string key = string.Format(keyFormatStr, string.Empty);
                if (ContainsKey(key))
                {
                    return true;
                }

                // Only "Setting" and "Setting1" are checked, so a sequence starting at "Setting2"
                // is not found.
                key = string.Format(keyFormatStr, 1);

                return this.ContainsKey(key);
            }

            public override string[] GetKeySequence(string keyFormatStr)
            {
                keyFormatStr = ValidateStringSequenceKey(keyFormatStr);

                List<string> keys = new List<string>();

                // Add "Setting" if "Setting" exists (original format)
                string key = string.Format(keyFormatStr, string.Empty); // {0} will be empty for first format calls
                if (mConfiguration.AppSettings.Settings[key] != null)
                {
                    keys.Add(key);
                }

                // Add "Setting1")... up until "Setting{x}" fails to exist
                int num = 1;
                // The first gap ends the sequence. Example: with Setting1, Setting2 and Setting4
                // present, only Setting1 and Setting2 are returned.
                while (true)
                {
                    key = string.Format(keyFormatStr, num);

                    if (mConfiguration.AppSettings.Settings[key] == null)
                    {
                        break;
                    }
                    keys.Add(key);

                    num++;
                }

                return keys.ToArray();
            }

            public override string[] GetStringSequence(string keyFormatStr)
            {
                keyFormatStr = ValidateStringSequenceKey(keyFormatStr);

                List<string> values = new List<string>();

                string[] keys = GetKeySequence(keyFormatStr);
                foreach (string key in keys)
                {
                    // Demand throws for an empty element, so one blank entry fails the whole
                    // sequence.
                    values.Add(DemandString(key));
                }

                return values.ToArray();
            }

            public override System.Configuration.Configuration GetConfigurationForWcfClient()
            {
                ServiceModelSectionGroup serviceModelSection = ServiceModelSectionGroup.GetSectionGroup(mConfiguration);
                // The whole file is returned, not a copy limited to the serviceModel section. A
                // file with no client endpoints yields null.
                if (serviceModelSection?.Client?.Endpoints?.Count > 0)
                {
                    return mConfiguration;
                }
                return null;
            }

            public override System.Configuration.Configuration GetConfigurationForWcfService()
            {
                ServiceModelSectionGroup serviceModelSection = ServiceModelSectionGroup.GetSectionGroup(mConfiguration);
                if (serviceModelSection?.Services?.Services?.Count > 0)
                {
                    return mConfiguration;
                }
                return null;
            }

            public override ConfigurationSection GetCustomConfigurationSection(string sectionName)
            {
                ConfigurationSection configSection = mConfiguration.GetSection(sectionName);
                // GetSection returns a default instance for a declared but absent section;
                // IsPresent filters that out so null means not configured.
                return (configSection?.ElementInformation?.IsPresent ?? false) ? configSection : null;
            }
            #endregion
        }

        #endregion

        #region ConfigurationListHolder

        /// <summary>
        /// A Configuration backed by a list of ConfigurationHolders.
        /// </summary>
        private class ConfigurationListHolder : Config
        {
            public override IEnumerable<string> Keys
            {
                // Distinct removes duplicate keys but keeps the first occurrence in holder order.
                get { return mConfigurationHolders.Aggregate((IEnumerable<string>)new List<string>(), (keys, config) => keys.Concat(config.Keys)).Distinct(); }
            }

            private List<ConfigurationHolder> mConfigurationHolders = new List<ConfigurationHolder>();

            public ConfigurationListHolder(ConfigurationHolder appConfiguration, string[] filePaths)
            {
                foreach (string filePath in filePaths)
                {
                    mConfigurationHolders.Add(ConfigurationHolder.LoadFromFile(filePath));
                }

                // Appended last so extension files override the application's own settings.
                if (appConfiguration != null)
                {
                    mConfigurationHolders.Add(appConfiguration);
                }
            }

            #region Config Implementation

            public override bool ContainsKey(string key)
            {
                foreach (ConfigurationHolder config in mConfigurationHolders)
                {
                    if (config.ContainsKey(key))
                    {
                        return true;
                    }
                }

                return false;
            }

            public override string GetString(string key)
            {
                foreach (ConfigurationHolder config in mConfigurationHolders)
                {
                    // Checking ContainsKey first means a key present but empty in an earlier file
                    // still hides a later file's value, and GetString returns "" or null.
                    if (config.ContainsKey(key))
                    {
                        return config.GetString(key);
                    }
                }

                return null;
            }

            public override string GetString(string key, string defaultValue)
            {
                foreach (ConfigurationHolder config in mConfigurationHolders)
                {
                    if (config.ContainsKey(key))
                    {
                        // An empty value in the first file containing the key gives that holder's
                        // default; later files are not consulted.
                        return config.GetString(key, defaultValue);
                    }
                }

                return defaultValue;
            }

            public override bool ContainsKeySequence(string keyFormatStr)
            {
                keyFormatStr = ValidateStringSequenceKey(keyFormatStr);

                foreach (ConfigurationHolder config in mConfigurationHolders)
                {
                    if (config.ContainsKeySequence(keyFormatStr))
                    {
                        return true;
                    }
                }

                return false;
            }

            public override string[] GetKeySequence(string keyFormatStr)
            {
                keyFormatStr = ValidateStringSequenceKey(keyFormatStr);

                foreach (ConfigurationHolder config in mConfigurationHolders)
                {
                    // Sequences are never merged; the first holder with a sequence supplies all of
                    // its elements.
                    if (config.ContainsKeySequence(keyFormatStr))
                    {
                        return config.GetKeySequence(keyFormatStr);
                    }
                }

                return new string[0];
            }

            public override string[] GetStringSequence(string keyFormatStr)
            {
                keyFormatStr = ValidateStringSequenceKey(keyFormatStr);

                foreach (ConfigurationHolder config in mConfigurationHolders)
                {
                    if (config.ContainsKeySequence(keyFormatStr))
                    {
                        return config.GetStringSequence(keyFormatStr);
                    }
                }

                return new string[0];
            }

            public override System.Configuration.Configuration GetConfigurationForWcfClient()
            {
                foreach (ConfigurationHolder config in mConfigurationHolders)
                {
                    System.Configuration.Configuration wcfConfiguration = config.GetConfigurationForWcfClient();
                    if (wcfConfiguration != null)
                    {
                        return wcfConfiguration;
                    }
                }

                return null;
            }

            public override System.Configuration.Configuration GetConfigurationForWcfService()
            {
                foreach (ConfigurationHolder config in mConfigurationHolders)
                {
                    System.Configuration.Configuration wcfConfiguration = config.GetConfigurationForWcfService();
                    if (wcfConfiguration != null)
                    {
                        return wcfConfiguration;
                    }
                }

                return null;
            }

            public override ConfigurationSection GetCustomConfigurationSection(string sectionName)
            {
                foreach (ConfigurationHolder config in mConfigurationHolders)
                {
                    ConfigurationSection configSection = config.GetCustomConfigurationSection(sectionName);
                    if (configSection != null)
                    {
                        return configSection;
                    }
                }

                return null;
            }

            #endregion
        }

        #endregion
    }
}
