using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ALRITRA.Frameworks.Core.Configuration
{
    /// <summary>
    /// Locates configuration directories and files, and the root, log and data folders, through
    /// environment variables and app settings.
    /// </summary>
    public static class ConfigHelper
    {
        private const string cRootDirectoryEnvVarName = "EVMEVIA_ROOT_DIR";
        private const string cConfigDirsEnvVarName = "EVMEVIA_CONFIG_DIRS";
        private const string cLogsDirectoryEnvVarName = "EVMEVIA_LOGS_DIR";
        private const string cDataDirectoryBaseEnvVarName = "EVMEVIA_DATA_DIR";

        // The Sequence of configuration directory keys is stored in the form of configDir<n>
        // starting with configDir0, configDir1 etc.. located in the appSettings section of a Configuration file
        // empty values will be ignored.
        // If all configDir<n> settings are missing then AppHelper.AppDirectory is taken as the configDir0 value.
        private const string cConfigDirKeyFormatStr = "configDir{0}";

        #region Properties

        internal static string RootDirectory
        {
            get
            {
                string evmeviaRootDir = Environment.GetEnvironmentVariable(cRootDirectoryEnvVarName);
                // Thrown on every access when the variable is unset; LogsDirectory and
                // DataDirectory need it only when their own variable is missing.
                if (string.IsNullOrEmpty(evmeviaRootDir))
                {
                    throw new ApplicationException(
                        string.Format("Environment variable '{0}' not found",
                            cRootDirectoryEnvVarName));
                }

                return evmeviaRootDir;
            }
        }

        /// <summary>
        /// Retrieves the Array of configDirectories for the current Session.
        /// Returned directories can be either absolute or relative. In the latter case the value needs to be
        /// Combined with <see cref="ALRITRA.Frameworks.Core.AppHelper.AppDirectory"/> property value
        /// to make it absolute.
        /// </summary>
        /// <returns>An array of configDirectories for the current session</returns>
        internal static string[] GetConfigDirs()
        {
            string[] dirs = null;

            // EVMEVIA_CONFIG_DIRS env variable take precedence over the appSettings Configuration values
            string envVarValue = Environment.GetEnvironmentVariable(cConfigDirsEnvVarName);
            if (!String.IsNullOrWhiteSpace(envVarValue))
            {
                // Entries are trimmed but not filtered, so "a;;b" keeps an empty entry, which
                // resolves to AppHelper.AppDirectory itself.
                dirs = envVarValue.Split(';').Select<string,string>(path=>path.Trim()).ToArray();
            }

            // If there are no values override, retrieve the values from the "appSettings" AppConfig section
            if (dirs == null)
            {
                // Read from AppHelper.AppConfig with the configDir sequence rules: a blank element
                // makes GetStringSequence throw, and configDir0 or configDir2+ without configDir1
                // are not found.
                dirs = AppHelper.AppConfig.GetStringSequence(cConfigDirKeyFormatStr);
            }

            // if the resolved value continue to be empty then revert to AppHelper.AppDirectory
            if (dirs == null || dirs.Length == 0)
            {
                dirs = new string[] { AppHelper.AppDirectory };
            }

            return dirs;
        }

        /// <summary>
        /// Directory logs are written to for the current process.
        /// </summary>
        public static string LogsDirectory
        {
            get
            {
                string logsDir = Environment.GetEnvironmentVariable(cLogsDirectoryEnvVarName);
                if (string.IsNullOrEmpty(logsDir))
                {
                    logsDir = Path.Combine(RootDirectory, "Logs");
                }
                return logsDir;
            }
        }

        /// <summary>
        /// Directory files should be stored in for the current process.
        /// </summary>
        public static string DataDirectory
        {
            get
            {
                string dataDirBase = Environment.GetEnvironmentVariable(cDataDirectoryBaseEnvVarName);
                if (string.IsNullOrEmpty(dataDirBase))
                {
                    dataDirBase = Path.Combine(RootDirectory, "Data");
                }

                // Each application gets its own subfolder under the data base directory.
                return Path.Combine(dataDirBase, AppHelper.GetAppName(true));
            }
        }
        #endregion

        #region File Paths

        public static string GetFilePath(string fileName)
        {
            string[] configDirs = GetConfigDirs();

            foreach (string dir in configDirs)
            {
                // Relative entries are resolved against AppHelper.AppDirectory, not the current
                // directory. The first existing match wins.
                string filePath = Path.Combine(Path.IsPathRooted(dir) ? dir : Path.GetFullPath(Path.Combine(AppHelper.AppDirectory, dir)), fileName);

                if (File.Exists(filePath))
                {
                    return filePath;
                }
            }

            return null;
        }

        internal static string[] GetFilePaths(params string[] fileNames)
        {
            string[] configDirs = GetConfigDirs();
            List<string> filePaths = new List<string>();

            // Directories form the outer loop, so precedence is by directory first, then by name
            // order. Example: dirs A and B with names x, y give A/x, A/y, B/x, B/y for whichever
            // exist.
            foreach (string dir in configDirs)
            {
                foreach (string fileName in fileNames)
                {
                    string filePath = Path.Combine(Path.IsPathRooted(dir) ? dir : Path.GetFullPath(Path.Combine(AppHelper.AppDirectory, dir)), fileName);

                    if (File.Exists(filePath))
                    {
                        filePaths.Add(filePath);
                    }
                }
            }

            return filePaths.ToArray();
        }

        public static string DemandFilePath(string fileName)
        {
            string path = GetFilePath(fileName);

            if (string.IsNullOrEmpty(path))
            {
                throw new FileNotFoundException(
                    string.Format("Config file '{0}' not found in:\n{1}", fileName, string.Join("\n", GetConfigDirs())));
            }

            return path;
        }

        /// <summary>
        /// Demands a set of files.
        /// </summary>
        /// <param name="fileNames"></param>
        /// <returns></returns>
        public static string[] DemandFilePaths(params string[] fileNames)
        {
            string[] paths = GetFilePaths(fileNames);

            // Succeeds if any one of the names is found; the others may be missing.
            if (paths == null || paths.Length == 0)
            {
                throw new FileNotFoundException(
                    string.Format("Config files '{0}' not found in:\n{1}", string.Join("|", fileNames), string.Join("\n", GetConfigDirs())));
            }

            return paths;
        }

        #endregion
    }
}
