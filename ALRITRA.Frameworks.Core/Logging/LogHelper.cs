/*
 * Keeps one NLog setup for the whole AppDomain behind a single lock and a state machine, so
 * callers can log by type without setting anything up first. The first logger request loads a
 * configuration from the nlog config section, a Logging.xml file or the embedded defaults, unless
 * Init has already loaded explicit XML; either path writes a startup header. When an NLog call
 * throws, recovery shuts NLog down and reloads the defaults, but only from INITIALIZED; otherwise
 * the state becomes FAILED, no logger is handed out, and Message only reaches the event log for
 * errors. Registered extensions are told about logged errors and internal errors from snapshots
 * taken under the lock and called outside it. Each Unsafe-prefixed method is called only while
 * sSyncRoot is held.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using ALRITRA.Frameworks.Core.Collections;
using ALRITRA.Frameworks.Core.Io;

namespace ALRITRA.Frameworks.Core.Logging
{
    /// <summary>
    /// Helper class for logging using NLog.
    /// </summary>
    /// <remarks>
    /// Supports
    /// - Loggers by type.
    /// - Initialisation from arbitrary XML.
    /// - Initialisation via config file section (with placeholders which are replaced programatically.)
    /// - Diagnostic reinitialisation to log defaults (as last resort if application config file is messed up).
    /// - Failed state. No logging if logging is in a broken state.
    /// - Registration of logging extensions.
    /// - Logging of errors on the event log.
    /// </remarks>
    internal static class LogHelper
    {
        /// <summary>
        /// Lifecycle of the shared setup. INITIALIZED is reached only from INITIALISING, which is
        /// entered only from UNINITIALIZED, and no code returns to UNINITIALIZED, so the recovery
        /// in UnsafeRecover, which needs INITIALIZED, can run at most once; RECOVERED marks a
        /// reload from defaults and FAILED is final.
        /// </summary>
        private enum States
        {
            UNINITIALIZED,
            INITIALISING,
            INITIALIZED,
            RECOVERING,
            RECOVERED,
            FAILED
        }

        /// <summary>
        /// Name of the app.config section that the parameterless UnsafeInit looks for first.
        /// </summary>
        private const string cNLogSection = "nlog";
        /// <summary>
        /// Literal tokens swapped by ReplacePlaceholders before parsing; for example a file name of
        /// %[LOG_PATH]\app.log becomes the logs directory followed by \app.log.
        /// </summary>
        private const string cLogPathPlaceholder = "%[LOG_PATH]";
        private const string cAppNamePlaceholder = "%[APP_NAME]";

        /// <summary>
        /// Initialises logging from an arbitrary XML string.
        /// </summary>
        /// <param name="type">The type to initialise logging for.</param>
        /// <param name="xml">XML string containing logging configuration.</param>
        public static void Init(Type type, string xml)
        {
            lock (sSyncRoot)
            {
                try
                {
                    // Init only loads from UNINITIALIZED; a repeat call after success only warns
                    // and keeps the existing configuration.
                    if (sState == States.INITIALIZED) {
                        EmitDiagnostic(Log.Levels.WARN, "Logging already initialized - ignoring Init.");
                        return;
                    }

                    // Any other state, RECOVERED and FAILED included, throws here, and the catch
                    // below then sets FAILED and rethrows to the caller.
                    if (sState != States.UNINITIALIZED)
                        throw new InvalidOperationException(String.Format("Logging not un-initialized: {0}", sState));

                    sState = States.INITIALISING;

                    // UnsafeInit sets INITIALIZED before writing the header, and the lookup that
                    // follows checks that the new configuration yields a logger for this type.
                    UnsafeInit(xml, "xml");

                    if (UnsafeGetLogger(type) == null)
                        throw new ApplicationException("Logging has failed");
                }
                catch (Exception ex)
                {
                    // Every failure in this block, the state check included, goes to the event
                    // log, makes the state FAILED and then reaches the caller.
                    EmitDiagnostic(Log.Levels.ERROR, "Failed to initialize logging.", ex);
                    UnsafeFail();
                    throw;
                }
            }
        }

        /// <summary>
        /// Initialises logging from an arbitrary XML string.
        /// </summary>
        /// <param name="xml">XML string containing logging configuration.</param>
        /// <param name="initSource">A message describing where logging was initialised.</param>
        private static void UnsafeInit(string xml, string initSource)
        {
            // Tokens are resolved in the raw text, so they work inside attribute values as well as
            // element text.
            xml = ReplacePlaceholders(xml);

            // XML or NLog configuration errors propagate from here with the state not yet changed;
            // the caller decides whether that means FAILED.
            using (var sr = new StringReader(xml))
            using (var xr = XmlReader.Create(sr))
                NLog.LogManager.Configuration = new NLog.Config.XmlLoggingConfiguration(xr, null);

            // Only a load that began as INITIALISING gives INITIALIZED; a load during recovery
            // (RECOVERING) gives RECOVERED, which UnsafeRecover never reloads again.
            sState = (sState == States.INITIALISING) ? States.INITIALIZED : States.RECOVERED;
            // The header is written after the state change, so messages passed to Message at this
            // point are logged instead of being diverted to the event log as they are during
            // INITIALISING or RECOVERING.
            UnsafeEmitHeader(initSource);
        }

        /// <summary>
        /// Initialises logging from app.config, logging.xml or resource defaults.
        /// </summary>
        private static void UnsafeInit()
        {
            // Sources are tried in order: the nlog section of app.config, then a Logging.xml
            // located by ConfigHelper, then the embedded defaults; the first one found is used and
            // the rest are not read.
            ConfigurationSection cfg = AppHelper.AppConfig.GetCustomConfigurationSection(cNLogSection);

            if (cfg != null) {
                UnsafeInit(cfg.SectionInformation.GetRawXml(), "app.config");
                return;
            }

            var path = ALRITRA.Frameworks.Core.Configuration.ConfigHelper.GetFilePath("Logging.xml");

            // A null or empty path falls through to the embedded defaults.
            if (!String.IsNullOrEmpty(path))
            {
                UnsafeInit(FileHelper.ReadAllText(path, null), String.Format("'{0}'", path));
            }
            else 
                UnsafeInit(Properties.Resources.DefaultLogging_xml, "defaults");
        }

        private static string ReplacePlaceholders(string xml)
        {
            // Ordinal, case-sensitive replacement of every occurrence; XML without the tokens
            // passes through unchanged.
            xml = xml.Replace(cLogPathPlaceholder, AppHelper.LogsDirectory);
            xml = xml.Replace(cAppNamePlaceholder, AppHelper.GetAppName(false));

            return xml;
        }

        private static void UnsafeEmitHeader(string initSource)
        {
            // The same summary lines go to the event log, joined with newline and tab, and are
            // repeated into the log after the assembly list.
            string[] headerLines = UnsafeCreateBasicHeader(initSource);

            EmitDiagnostic(Log.Levels.INFO, String.Join("\n\t", headerLines));

            Log.Info(String.Empty);
            Log.Info(String.Empty);

            Log.Info(String.Empty.PadRight(120, '='));

            Log.Info("AppName is '" + AppHelper.GetAppName(false) + "'");
            Log.Info("(PID {0} running as '{1}' in AppDomain {2} on '{3}').", System.Diagnostics.Process.GetCurrentProcess().Id,
                                WindowsIdentity.GetCurrent().Name, AppDomain.CurrentDomain.Id, AppHelper.GetFullComputerName());

            Log.Info("AppDirectory is '{0}'.", AppHelper.AppDirectory);

            string[] configDirs = Configuration.ConfigHelper.GetConfigDirs();
            Log.Info("App has {0} ConfigDir(s):", configDirs.Length);

            foreach (string dir in configDirs)
                Log.Info("\t'{0}'", dir);

            // For web apps, assemblies are matched against the ASP.NET codegen directory instead
            // of the app directory.
            string codeBase = AppHelper.IsWebApp ? HttpRuntime.CodegenDir : AppHelper.AppDirectory;

            Log.Info("Assemblies loaded from: " + codeBase);

            // Only log assemblies that were loaded from the code base.
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                string location;

                // Location throws NotSupportedException for dynamic assemblies; their empty
                // location is then skipped unless codeBase is itself empty.
                try { 
                    location = assembly.Location;
                }
                catch (NotSupportedException) {
                    location = "";
                }

                if (location.StartsWith(codeBase))
                {
                    var filename = Path.GetFileName(assembly.Location);
                    var version = FileVersionInfo.GetVersionInfo(assembly.Location);
                    Log.Info("\tAssembly: " + filename + ", File version: " + version.FileVersion + ", Product version: " + version.ProductVersion);
                }
            }

            foreach (string s in headerLines)
                Log.Info(s);

            Log.Info(String.Empty.PadRight(120, '-'));
        }

        /// <summary>
        /// Reads NLog.LogManager.Configuration, so it must run after UnsafeInit has assigned the
        /// new configuration.
        /// </summary>
        private static string[] UnsafeCreateBasicHeader(string initSource)
        {
            var s = new List<string>();

            var collection = NLog.LogManager.Configuration.AllTargets;
            s.Add(String.Format("Logging initialized from {0} with {1} target(s):", initSource, collection.Count));

            foreach (NLog.Targets.Target target in collection)
            {
                if (target is NLog.Targets.FileTarget)
                {
                    NLog.Targets.FileTarget fileTarget = (NLog.Targets.FileTarget)target;
                    string filename;
                    try
                    {
                        // A file name is a layout, so it is rendered with a synthetic Info event
                        // under this class's logger name to show a concrete path.
                        filename = fileTarget.FileName.Render(new NLog.LogEventInfo(NLog.LogLevel.Info, GetLoggerName(typeof(LogHelper)), string.Empty));
                    }
                    catch
                    {
                        // If rendering throws, the unrendered layout text is shown instead, or an
                        // empty string when no file name is set.
                        filename = fileTarget.FileName != null ? fileTarget.FileName.ToString() : string.Empty;
                    }
                    s.Add(String.Format("\t'{0}' (to '{1}')", target.Name, filename));
                }
                else 
                {
                    s.Add(String.Format("\t'{0}'", target.Name));
                }
            }

            return s.ToArray();
        }

        public static void Message(Type type, Log.Levels level, string message, Exception ex = null)
        {
            // recovered stays null unless the catch ran; notify is set only when an error was
            // actually written, and both are acted on after the lock is released.
            bool? recovered = null;
            bool notify = false;

            lock (sSyncRoot)
            {
                try
                {
                    // While a configuration is being loaded or reloaded, no logger may be used, so
                    // the message goes only to the event log.
                    if (sState == States.INITIALISING || sState == States.RECOVERING)
                    {
                        EmitDiagnostic(level, message, ex); // Can't log so output to event log.
                        return;
                    }

                    // Always emit error messages to the event log.
                    if (level == Log.Levels.ERROR)
                        EmitDiagnostic(level, message, ex);

                    // May auto-initialise; a null result means FAILED, and then nothing more is
                    // written, errors having already gone to the event log.
                    var logger = UnsafeGetLogger(type);
                    if (logger != null)
                    {
                        switch (level)
                        {
                            case Log.Levels.DEBUG:
                                if (logger.IsDebugEnabled)
                                {
                                    if (ex != null)
                                        logger.Debug(ex, message);
                                    else
                                        logger.Debug(message);
                                }
                                break;

                            case Log.Levels.INFO:
                                if (logger.IsInfoEnabled)
                                {
                                    if (ex != null)
                                        logger.Info(ex, message);
                                    else
                                        logger.Info(message);
                                }
                                break;

                            case Log.Levels.WARN:
                                if (logger.IsWarnEnabled)
                                {
                                    if (ex != null)
                                        logger.Warn(ex, message);
                                    else
                                        logger.Warn(message);
                                }
                                break;

                            case Log.Levels.ERROR:
                                if (logger.IsErrorEnabled)
                                {
                                    if (ex != null)
                                        logger.Error(ex, message);
                                    else
                                        logger.Error(message);
                                    // Extensions hear only about errors that passed the logger's
                                    // Error filter.
                                    notify = true;
                                }
                                break;
                        }
                    }
                }
                catch (Exception ex_ )
                {
                    // Only the outcome of recovery is recorded here; the notification and the
                    // retry run outside the lock.
                    recovered = UnsafeRecover(type, ex_);
                }
            }

            // Trace: an NLog throw in INITIALIZED reloads the defaults and gives true, so the
            // retry writes through the new configuration; if that throws too, the state is
            // RECOVERED, recovery gives false and sets FAILED, and the next retry gets no logger
            // and stops. So a message is retried at most twice.
            if (recovered.HasValue) {
                OnInternalError(recovered.Value);
                Message(type, level, message, ex);
            }
            else if (notify) {
                // Reached only when no exception occurred and an error was written.
                OnErrorLogged(message);
            }
        }

        /// <summary>Indicates whether debug logging is enabled or not.</summary>
        /// <param name="type">Type of logger to get.</param>
        /// <returns><c>true</c> if debug logging is enabled, <c>false</c> otherwise.</returns>
        public static bool IsDebugEnabled(Type type)
        {
            bool? recovered = null;

            lock (sSyncRoot)
            {
                try
                {
                    // May trigger auto-initialisation; a FAILED state answers false.
                    var logger = UnsafeGetLogger(type);
                    if(logger == null)
                        return false;

                    return logger.IsDebugEnabled;
                }
                catch (Exception ex)
                {
                    recovered = UnsafeRecover(type, ex);
                }
            }

            // After recovery the query is repeated against the reloaded configuration or, if
            // recovery failed, ends at false because no logger is returned.
            if (recovered.HasValue) {
                OnInternalError(recovered.Value);
                return IsDebugEnabled(type);
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Gets the logger of specified type.
        /// </summary>
        private static NLog.Logger UnsafeGetLogger(Type type)
        {
            // Never return a logger once failed.
            if (sState == States.FAILED)
                return null;

            // Auto-init ...
            if (sState == States.UNINITIALIZED)
            {
                try
                {
                    // INITIALISING is set before loading, so a Message call made while the
                    // configuration loads goes to the event log instead of coming back here.
                    sState = States.INITIALISING;
                    EmitDiagnostic(Log.Levels.INFO, "Initializing logging.");
                    UnsafeInit();

                    // UnsafeInit has set INITIALIZED by now, so this recursive call skips the
                    // auto-init branch and fetches the NLog logger.
                    var logger = UnsafeGetLogger(type);
                    if (logger == null)
                        throw new ApplicationException("Logging has failed");

                    return logger;
                }
                catch (Exception ex)
                {
                    // Auto-init failures are not rethrown, unlike in Init: the state becomes
                    // FAILED and the caller sees null.
                    EmitDiagnostic(Log.Levels.ERROR, "Failed to initialize.", ex);
                    UnsafeFail();
                    return null;
                }
            }

            // Get the logger...
            var l = NLog.LogManager.GetLogger(GetLoggerName(type));
            if (l == null)
                throw new ApplicationException(String.Format("No logger for type"));

            // Return...
            return l;
        }

        /// <summary>
        /// Maps the specified type to the NLog logger name we use.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Logger name.</returns>
        private static string GetLoggerName(Type type)
        {
            // The full type name is the logger name, so a type Foo.Bar logs through logger
            // 'Foo.Bar'.
            return type.FullName;
        }

        /// <summary>
        /// Registers a logging extension of the specified type.
        /// </summary>
        /// <typeparam name="T">The type of logging extension to register.</typeparam>
        /// <param name="createDelegate">A delegate that will create a new logging extension of the specified type.</param>
        /// <returns><c>true</c> if the logging extension was registered, or <c>false</c> if it was already registered.</returns>
        public static bool RegisterExtension<T>(Log.CreateExtensionDelegate<T> createDelegate) where T : Log.IExtension
        {
            if (createDelegate == null)
                throw new ArgumentNullException("createDelegate");

            lock (sSyncRoot)
            {
                var type = typeof(T);

                Log.Debug("Attempting to register log extension of type '{0}'.", type);

                // At most one extension per type argument T; a duplicate registration returns
                // false without calling createDelegate.
                if (sExtensionsByType.ContainsKey(type))
                {
                    Log.Debug("Log extension of type '{0}' already registered.", type);
                    return false;
                }

                Log.Debug("Creating log extension of type '{0}'.", type);

                // The delegate runs while sSyncRoot is held, and a null result throws before
                // anything is stored.
                Log.IExtension extension = createDelegate();
                if (extension == null)
                    throw new ApplicationException("createDelegate returned null");

                sExtensionsByType.Add(type, extension);

                Log.Info("Registered log extension of type '{0}'.", type);

                // An extension registered after logging failed is told at once, with recovered
                // false, since it missed the earlier notification.
                if (sState == States.FAILED)
                {
                    try {
                        extension.OnInternalError(false);
                    }
                    catch (Exception ex) {
                        // sSyncRoot is already held here; taking it again on the same thread does
                        // not block.
                        lock (sSyncRoot) {
                            EmitDiagnostic(Log.Levels.ERROR, String.Format("Error in {0}.OnInternalError.", extension.GetType()), ex);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Deregisters the logging extension of the specified type.
        /// </summary>
        /// <typeparam name="T">The type of logging extension to deregister.</typeparam>
        /// <returns><c>true</c> if the logging extension was deregistered, or <c>false</c> if it was not registered.</returns>
        public static bool DeregisterExtension<T>() where T : Log.IExtension
        {
            lock (sSyncRoot)
            {
                var type = typeof(T);

                Log.Debug("Attempting to deregister log extension of type '{0}'.", type);

                // Removal is by T alone; the removed instance is not notified.
                if (sExtensionsByType.Remove(type))
                {
                    Log.Info("Deregistered log extension of type '{0}'.", type);
                    
                    return true;
                }

                Log.Debug("Log extension of type '{0}' not registered.", type);
                
                return false;
            }
        }

        private static void OnErrorLogged(string message)
        {
            try
            {
                var l = new List<Log.IExtension>();
                lock (sSyncRoot)
                {
                    // The depth counter, one per thread, stops an extension that logs an error
                    // from triggering another round of notifications; errors logged at once on
                    // other threads are still notified. The finally block undoes the increment
                    // even on early return.
                    ++sOnErrorLoggedDepth;

                    if (sOnErrorLoggedDepth > 1) {
                        EmitDiagnostic(Log.Levels.WARN, "Reentrant call to OnErrorLogged() suppressed.");
                        return;
                    }

                    // The extensions are copied under the lock and called outside it, so changes
                    // to the registry made during the loop do not affect this round.
                    l.AddRange(sExtensionsByType.Values);
                }

                foreach (Log.IExtension extension in l)
                {
                    try
                    {
                        extension.OnErrorLogged(message);
                    }
                    catch (Exception ex)
                    {
                        // A throwing extension is reported to the event log and the remaining
                        // extensions are still called.
                        EmitDiagnostic(Log.Levels.ERROR, String.Format("Error in {0}.OnErrorLogged.", extension.GetType()), ex);
                    }
                }
            }
            finally
            {
                lock (sSyncRoot) {
                    --sOnErrorLoggedDepth;
                }
            }
        }

        private static void OnInternalError(bool recovered)
        {
            // recovered is true when logging was reloaded from defaults and false when it is now
            // FAILED.
            var l = new List<Log.IExtension>();
            lock (sSyncRoot)
            {
                l.AddRange(sExtensionsByType.Values);
                var msg = String.Format("Notifying {0} log extension(s) of internal error.", sExtensionsByType.Count);
                EmitDiagnostic(Log.Levels.WARN, msg);
            }

            foreach (Log.IExtension extension in l)
            {
                try
                {
                    extension.OnInternalError(recovered);
                }
                catch (Exception ex)
                {
                    lock (sSyncRoot) {
                        EmitDiagnostic(Log.Levels.ERROR, String.Format("Error in {0}.OnInternalError.", extension.GetType()), ex);
                    }
                }
            }
        }

        public static bool HasFailed(Type type)
        {
            bool recovered;

            lock (sSyncRoot)
            {
                try
                {
                    // True once the state is FAILED; this call can itself trigger
                    // auto-initialisation.
                    return UnsafeGetLogger(type) == null;
                }
                catch (Exception ex)
                {
                    recovered = UnsafeRecover(type, ex);
                }
            }

            // Reached only after an exception; the retry then answers from the state left by
            // recovery.
            OnInternalError(recovered);
            return HasFailed(type);
        }

        private static bool UnsafeRecover(Type type, Exception ex)
        {
            // There's no way to recover.
            if (sState == States.FAILED)
                return false;

            // An error during recovery cannot be recovered from.
            if (sState == States.RECOVERING)
                throw new ApplicationException("Error during recovery", ex);

            // Returns true only when the defaults were loaded and a test message went through;
            // every false return leaves the state FAILED.
            EmitDiagnostic(Log.Levels.ERROR, "Internal logging error.", ex);

            var ret = false;

            // If logging was initialized, try to recover by reinitialising from the defaults.
            if (sState == States.INITIALIZED)
            {
                try
                {
                    sState = States.RECOVERING;
                    EmitDiagnostic(Log.Levels.WARN, "Shutting down logging.");
                    try {
                        // A shutdown failure only warns, because the reload below assigns a new
                        // configuration anyway.
                        NLog.LogManager.Shutdown();
                    }
                    catch (Exception ex_) {
                        EmitDiagnostic(Log.Levels.WARN, "Failed to shut down logging.", ex_);
                    }

                    EmitDiagnostic(Log.Levels.WARN, "Reinitialising logging from defaults.");
                    // The header written by UnsafeInit also runs here, with the state already
                    // RECOVERED.
                    UnsafeInit(Properties.Resources.DefaultLogging_xml, "defaults");

                    // The type's logger must resolve under the new configuration before the test
                    // message is sent.
                    if (UnsafeGetLogger(type) == null)
                        throw new ApplicationException("Logging has failed");

                    // Writes a test message through the new configuration. An error in it reaches
                    // UnsafeRecover in RECOVERED state, which fails logging; that lands in the
                    // catch below.
                    Message(type, Log.Levels.INFO, "[logging reinitialisation test]");
                    if (sState == States.FAILED)
                        throw new ApplicationException("Logging has failed");
                    EmitDiagnostic(Log.Levels.WARN, "Logging reinitialized using defaults.");
                    ret = true;
                }
                catch (Exception ex_)
                {
                    EmitDiagnostic(Log.Levels.ERROR, "Failed to reinitialize logging.", ex_);
                }
            }
            else
            {
                // INITIALISING and RECOVERED end up here, so a configuration already reloaded once
                // is not reloaded again.
                EmitDiagnostic(Log.Levels.WARN, String.Format("Cannot attempt to reinitialize logging in {0} state.", sState));
            }

            if (!ret)
                UnsafeFail();

            return ret;
        }

        private static void UnsafeFail()
        {
            // Idempotent: only the first call warns, and later calls change nothing.
            if (sState != States.FAILED) {
                EmitDiagnostic(Log.Levels.WARN, "Logging for AppDomain " + AppDomain.CurrentDomain.FriendlyName + " has failed and is now disabled. Restart the AppDomain to resume logging.");
                sState = States.FAILED;
            }
        }

        /// <summary>
        /// Emits the specified message to the event log.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <param name="message">The message.</param>
        /// <param name="ex">The exception (if any).</param>
        private static void EmitDiagnostic(Log.Levels level, string message, System.Exception ex = null)
        {
            // The channel used while NLog is loading, recovering or failed, and for every error;
            // write failures are swallowed.
            string appName = AppHelper.GetAppName(false);

            var sb = new StringBuilder(String.Format("EvmeVia software '{0}' logged the following diagnostic message:\n\tLog level: {1}\n\tLog message: {2}",
                        appName, level, message));

            if (ex != null)
                sb.Append(String.Format("\n\tException: {0}", ex));

            var s = sb.ToString();

            var type = MapLogLevelToEventLogType(level);

            // Attempt to log directly to application log using app name ...
            try
            {
                // The app name is tried first as the event source; if that write throws, the
                // Application source is tried, and if that also throws the message is dropped.
                EventLog.WriteEntry(appName, s, type);
            }
            catch
            {
                // Attempt to log directly to application log ...
                try {
                    EventLog.WriteEntry("Application", s, type);
                }
                catch {
                    // Give up.
                }
            }
        }

        /// <summary>
        /// Converts a logging level into an event log entry type.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <returns>Event log entry type.</returns>
        private static EventLogEntryType MapLogLevelToEventLogType(Log.Levels level)
        {
            // DEBUG and INFO both map to Information.
            switch (level)
            {
                case Log.Levels.ERROR:
                    return EventLogEntryType.Error;
                case Log.Levels.WARN:
                    return EventLogEntryType.Warning;
            }

            return EventLogEntryType.Information;
        }

        /// <summary>
        /// Guards sState, the extension registry and the depth counter; Monitor locks are
        /// reentrant, so nested lock blocks on one thread, as in RegisterExtension, do not
        /// deadlock.
        /// </summary>
        private static readonly object sSyncRoot = new object();

        /// <summary>
        /// The registered logging extensions.
        /// </summary>
        private static OrderedDictionary<Type, Log.IExtension> sExtensionsByType = new OrderedDictionary<Type, Log.IExtension>();
        /// <summary>
        /// Starts UNINITIALIZED, so the first logger request auto-initialises unless Init ran
        /// first.
        /// </summary>
        private static States sState = States.UNINITIALIZED;
        /// <summary>
        /// Each thread has its own counter, starting at zero.
        /// </summary>
        [ThreadStatic]
        private static int sOnErrorLoggedDepth;
    }
}
