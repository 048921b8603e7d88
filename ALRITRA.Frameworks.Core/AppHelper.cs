/*
 * Resolves per-process application settings: the app name, the app and logs directories, the
 * machine's domain-qualified name and a lazily loaded Config. AppConfig is loaded once under
 * sSyncRoot and feeds both the parameterless GetAppName and LogsDirectory. When no name is
 * configured, GetAppName falls back to the web app id or the executable name. AppDirectory honours
 * OverrideAppDirectory, which is guarded by the same lock, and also supplies the folder name put
 * into a configured name containing {0}. The static constructor runs NetHelper.Init before any
 * member is used.
 */
using System;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Web;

using ALRITRA.Frameworks.Core.Configuration;
using ALRITRA.Frameworks.Core.Logging;

namespace ALRITRA.Frameworks.Core
{
  public static class AppHelper
  {
    const string cAppNameKey = "appName";

    public static string GetAppName(bool required)
    {
      return GetAppName(AppConfig, required);
    }

    /// <summary>
    /// Configured names go through {0} substitution; the web app id and executable-name fallbacks
    /// are returned as they stand.
    /// </summary>
    public static string GetAppName(Config config, bool required)
    {
      if (config == null)
      {
        throw new ArgumentNullException("config");
      }

      if (required)
      {
        return SubstituteFolderName(config.DemandString(cAppNameKey));
      }

      var appName = config.GetString(cAppNameKey);
      if (!string.IsNullOrEmpty(appName))
      {
        return SubstituteFolderName(appName);
      }

      // Outside ASP.NET, a domain friendly name such as "Tool.vshost.exe" becomes "Tool.exe" and
      // then "Tool".
      return IsWebApp
        ? HttpRuntime.AppDomainAppId
        : Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName.Replace(".vshost", string.Empty));
    }


    /// <summary>
    /// Cached after the first successful lookup; it is written without the lock, so concurrent
    /// first calls may each compute it.
    /// </summary>
    static string FullComputerName;

    public static string GetFullComputerName()
    {
      if (FullComputerName == null)
      {
        var computerName = System.Environment.MachineName;
        // Any exception other than the two caught below escapes and leaves the cache null, so a
        // later call tries again.
        try
        {
          var computerDomain = System.DirectoryServices.ActiveDirectory.Domain.GetComputerDomain();
          var domainName = computerDomain == null ? null : computerDomain.Name;
          if (string.IsNullOrEmpty(domainName))
          {
            FullComputerName = computerName;
          }
          else
          {
            // For example, machine SRV01 in domain ad.local yields SRV01.ad.local.
            FullComputerName = string.Format("{0}.{1}", computerName, domainName);
          }
        }
        // Mono throws NotImplementedException from GetComputerDomain where Windows outside a domain throws ActiveDirectoryObjectNotFoundException.
        catch (Exception ex) when (ex is ActiveDirectoryObjectNotFoundException || ex is NotImplementedException)
        {
          FullComputerName = computerName;
        }
      }

      return FullComputerName;
    }

    static string SubstituteFolderName(string appName)
    {
      if (!appName.Contains("{0}"))
      {
        return appName;
      }

      // With AppDirectory C:\apps\Billing\ the folder name is Billing, so "Svc-{0}" becomes
      // "Svc-Billing".
      var sourceDirectoryInfo = new DirectoryInfo(AppDirectory);
      var folderName = sourceDirectoryInfo.Name;

      return string.Format(appName, folderName);
    }

    public static bool IsWebApp
    {
      get { return !string.IsNullOrEmpty(HttpRuntime.AppDomainAppVirtualPath); }
    }

    public static string AppDirectory
    {
      get
      {
        string directory;
        lock (sSyncRoot)
        {
          directory = string.IsNullOrEmpty(sOverrideAppDirectory)
            ? (IsWebApp
              ? HttpRuntime.AppDomainAppPath
              : AppDomain.CurrentDomain.BaseDirectory)
            : sOverrideAppDirectory;
        }

        // Appending a separator before GetFullPath makes the result absolute and
        // separator-terminated; a relative override is resolved against the current directory at
        // each read, not when it was set.
        return Path.GetFullPath(directory + Path.DirectorySeparatorChar);
      }
    }

    static string sOverrideAppDirectory = null;

    /// <summary>
    /// Normally, AppDirectory defaults to the application's base directory.  This overrides the App directory, so that the exe
    /// can be executed from anywhere.  Set this to null to restore the default.
    /// </summary>
    public static string OverrideAppDirectory
    {
      get
      {
        lock (sSyncRoot)
        {
          return sOverrideAppDirectory;
        }
      }
      set
      {
        // Null and empty both restore the default, since the getter treats them alike.
        if (!string.IsNullOrEmpty(value))
        {
          // this will throw if the string isn't valid.  We don't actually use the Path, though, becauseit's important the user keeps the string they passed in.
          Path.GetFullPath(value);
        }

        lock (sSyncRoot)
        {
          sOverrideAppDirectory = value;
        }
      }
    }

    public static string LogsDirectory
    {
      get
      {
        bool logToUserProfile = AppConfig.GetBool("logToUserProfile", false);
        if (logToUserProfile)
        {
          return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EvmeVia Global", "Logs");
        }
        else
        {
          return ConfigHelper.LogsDirectory;
        }
      }
    }

    static Config sAppConfig = null;
    static readonly object sSyncRoot = new object();

    /// <summary>
    /// Double-checked lazy load under sSyncRoot, the lock also used for the directory override; the
    /// instance kept is the one loaded with additional config.
    /// </summary>
    public static Config AppConfig
    {
      get
      {
        if (sAppConfig == null)
        {
          lock (sSyncRoot)
          {
            if (sAppConfig == null)
            {
              sAppConfig = IsWebApp
                ? Config.LoadWebConfiguration(loadAdditionalConfig: false)
                : Config.LoadAppConfiguration(loadAdditionalConfig: false);
              sAppConfig = IsWebApp
    ? Config.LoadWebConfiguration(loadAdditionalConfig: true)
    : Config.LoadAppConfiguration(loadAdditionalConfig: true);
            }
          }
        }

        return sAppConfig;
      }
    }

    /// <summary>
    /// NetHelper.Init removes SSL 3 from the process-wide enabled security protocols.
    /// </summary>
    static AppHelper()
    {
      NetHelper.Init();
    }
  }
}
