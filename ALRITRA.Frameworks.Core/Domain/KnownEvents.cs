/*
 * Defines the string codes that name event types, plus three static lookups built from them: a
 * severity ranking (PriorityOrder), the subset of routine reporting codes (StandardEvents) and a
 * map to display names (FriendlyNames). GetFriendlyName reads the map and falls back to the
 * display name stored under Unknown. The tables refer to the constants rather than repeating
 * literals, so a code's value is edited in one place. The constants must stay distinct, because
 * the dictionary initializer adds each key once and throws on a repeat.
 */
using System.Collections.Generic;

namespace ALRITRA.Frameworks.Core.Domain
{
	/// <summary>
	/// All members are constants or static, so the class is used without an instance. PriorityOrder
	/// ranks codes by severity through array order alone. Distress, DistressCancel, ManDown and Pan
	/// sit at the top, and the five codes also held in StandardEvents sit at the bottom. Some codes
	/// are not in that array: the request and receipt codes from ConfigRequest to StartupReceipt,
	/// and IncludeGPS_NALHACK. For those, Array.IndexOf on it returns -1, so any new code needs a
	/// deliberately chosen position there.
	/// </summary>
	public class KnownEvents
    {
        /// <summary>
        /// Each value is the exact, case-sensitive string that FriendlyNames keys on. Because these
        /// are const, other assemblies compile the literal into their own code, so changing a value
        /// also means rebuilding every assembly that uses it.
        /// </summary>
        public const string InvalidGPS = "EVT_INVGPS";
		/// <summary>
		/// GetFriendlyName falls back to this entry's display name, so Unknown must stay a key of
		/// FriendlyNames or every unrecognised lookup throws KeyNotFoundException.
		/// </summary>
		public const string Unknown = "EVT_UNKNOWN";
		public const string Acknowledgement = "EVT_ACKNOWLEDGEMENT";
		public const string AlarmInput = "EVT_ALARM_INPUT";
		public const string Alert = "EVT_ALERT";
		public const string AltitudeAlert = "EVT_ALTITUDE_ALERT";
		public const string CannedText = "EVT_CANNED_TEXT";
		public const string CargoOff = "EVT_CARGO_OFF";
		public const string CargoOn = "EVT_CARGO_ON";
		public const string CheckIn = "EVT_CHECKIN";
		public const string Config = "EVT_CONFIG";
		/// <summary>
		/// The value does not follow the constant name, and ConfigError_NALHACK carries a second
		/// spelling of the same event. Both map to the display text Configuration Error, so compare
		/// against the constants rather than guessing a string from the name.
		/// </summary>
		public const string ConfigError = "EVT_OTA_ERR";
		public const string ConfigExternal = "EVT_CONFIG_EXT";
		public const string ConfigReceipt = "EVT_CONFIG_ACK";
		public const string CourseChange = "EVT_COURSE_CHANGE";
		/// <summary>
		/// Displayed as Crew Dropoff. The Off and On codes for crew, passengers and patients
		/// display as Dropoff and Pickup, while cargo uses Unloaded and Loaded.
		/// </summary>
		public const string CrewOff = "EVT_CREW_OFF";
		public const string CrewOn = "EVT_CREW_ON";
		public const string Custom = "EVT_CUSTOM";
		/// <summary>
		/// Head of PriorityOrder, the most severe code. DistressCancel ranks directly below it,
		/// well above the SAR and mission codes.
		/// </summary>
		public const string Distress = "EVT_DISTRESS";
		public const string DistressCancel = "EVT_DISTRESS_CANCEL";
		public const string DoorClose = "EVT_DOOR_CLOSE";
		public const string DoorOpen = "EVT_DOOR_OPEN";
		public const string Drop = "EVT_DROP";
		public const string DropStart = "EVT_DROP_START";
		public const string DropStop = "EVT_DROP_STOP";
		/// <summary>
		/// EngineStart and EngineStop use values with no underscore before ON and OFF, unlike
		/// paired codes such as EVT_LIGHTS_ON.
		/// </summary>
		public const string EngineStart = "EVT_ENGINEON";
		public const string EngineStop = "EVT_ENGINEOFF";
		public const string Exceedance = "EVT_EXCEEDANCE";
		public const string ExceedanceExternal = "EVT_EXCEEDANCE_EXT";
		public const string ExceedanceOk = "EVT_EXCEEDANCE_OK";
		public const string ExtendedText = "EVT_EXT_TEXT";
		public const string Fill = "EVT_FILL";
		public const string FillStart = "EVT_FILL_START";
		public const string FillStop = "EVT_FILL_STOP";
		public const string Form = "EVT_FORM";
		public const string GeofenceSuspend = "EVT_GEOFENCE_SUSPEND";
		public const string Geometry = "EVT_GEOMETRY";
		public const string Hover = "EVT_HOVER";
		public const string HoverStart = "EVT_HOVER_START";
		public const string HoverStop = "EVT_HOVER_STOP";
		public const string Image = "EVT_IMAGE";
		public const string Inflight = "EVT_INFLIGHT";
		public const string Input1Change = "EVT_INPUT1_CHANGE";
		public const string Input2Change = "EVT_INPUT2_CHANGE";
		public const string InputExternal = "EVT_INPUT_EXT";
		public const string InputPIN = "EVT_INPUT_PIN";
		public const string InputTBD = "EVT_INPUT_TBD";
		public const string Landing = "EVT_LANDING";
		public const string LightsOff = "EVT_LIGHTS_OFF";
		public const string LightsOn = "EVT_LIGHTS_ON";
		public const string LoadSettled = "EVT_LOAD_SETTLED";
		public const string ManDown = "EVT_MANDOWN";
		public const string Manual = "EVT_MANUAL";
		public const string ManualLoad = "EVT_MANUAL_LOAD";
		public const string MissionStart = "EVT_MISSION_START";
		public const string MissionStop = "EVT_MISSION_STOP";
		public const string OkReq = "EVT_OK_REQ";
		public const string OOOIIn = "EVT_OOOI_IN";
		public const string OOOIOff = "EVT_OOOI_OFF";
		public const string OOOIOn = "EVT_OOOI_ON";
		public const string OOOIOut = "EVT_OOOI_OUT";
		public const string OpsNormal = "EVT_OPSNORMAL";
		/// <summary>
		/// Shown to users as Panic and ranked fourth in PriorityOrder, directly below ManDown.
		/// </summary>
		public const string Pan = "EVT_PAN";
		public const string PassengerOff = "EVT_PASSENGER_OFF";
		public const string PassengerOn = "EVT_PASSENGER_ON";
		public const string PatientOff = "EVT_PATIENT_OFF";
		public const string PatientOn = "EVT_PATIENT_ON";
		public const string POI = "EVT_POI";
		public const string Poll = "EVT_POLL";
		public const string PollReceipt = "EVT_POLL_ACK";
		public const string PowerDown = "EVT_POWER_DOWN";
		public const string Reserved = "EVT_RESERVED";
		public const string ResetTotals = "EVT_RESET_TOTALS";
		public const string RotorBrakeOff = "EVT_ROTOR_BRAKE_OFF";
		public const string RotorBrakeOn = "EVT_ROTOR_BRAKE_ON";
		public const string RotorsInMotion = "EVT_ROTORS_IN_MOTION";
		public const string RotorsStopped = "EVT_ROTORS_STOPPED";
		/// <summary>
		/// SARCancel and SARRequest display as AMS Cancel and AMS Request, so a search by display
		/// text will not find these constant names.
		/// </summary>
		public const string SARCancel = "EVT_SARCANCEL";
		public const string SARRequest = "EVT_SARREQ";
		public const string ScanStart = "EVT_SCAN_START";
		public const string ScanStop = "EVT_SCAN_STOP";
		public const string Scheduled = "EVT_SCHEDULED";
		public const string Shutdown = "EVT_SHUTDOWN";
		public const string SirenOff = "EVT_SIREN_OFF";
		public const string SirenOn = "EVT_SIREN_ON";
		public const string Smoke = "EVT_SMOKE";
		/// <summary>
		/// In PriorityOrder the paired codes of Smoke, Drop, Fill, Winch and Hover each come before
		/// their plain code. Smoke's pair uses On and Off, while the others use Start and Stop or
		/// In and Out.
		/// </summary>
		public const string SmokeOn = "EVT_SMOKE_ON";
		public const string SmokeOff = "EVT_SMOKE_OFF";
		public const string Standard = "EVT_STANDARD";
		public const string Startup = "EVT_STARTUP";
		/// <summary>
		/// In PriorityOrder, StatusExternal ranks just above Status. ConfigExternal above Config,
		/// ExceedanceExternal above Exceedance and InputExternal above the numbered inputs follow
		/// the same pattern.
		/// </summary>
		public const string Status = "EVT_STATUS";
		public const string StatusExternal = "EVT_STATUS_EXT";
		public const string Stopped = "EVT_STOPPED";
		public const string Takeoff = "EVT_TAKEOFF";
		/// <summary>
		/// TextMessage and MTText are different codes that share the display text Text Message, so
		/// FriendlyNames cannot be reversed to recover a code.
		/// </summary>
		public const string TextMessage = "EVT_TEXT";
		public const string TrackingResume = "EVT_TRACKING_RESUME";
		public const string TrackingSuspend = "EVT_TRACKING_SUSPEND";
		public const string Unsupported = "EVT_UNSUPPORTED";
		public const string Winch = "EVT_WINCH";
		public const string WinchIn = "EVT_WINCH_IN";
		public const string WinchOut = "EVT_WINCH_OUT";

		/// <summary>
		/// These request and receipt codes have display names in FriendlyNames but no place in
		/// PriorityOrder or StandardEvents.
		/// </summary>
		public const string ConfigRequest = "EVT_CONFIG_REQ";
		public const string DistressReceipt = "EVT_DISTRESS_ACK";
		public const string DistressCancelReceipt = "EVT_DISTRESS_CANCEL_ACK";
		/// <summary>
		/// This is the EVT_TEXT_OUT code, distinct from TextMessage's EVT_TEXT, although both
		/// display as Text Message.
		/// </summary>
		public const string MTText = "EVT_TEXT_OUT";
        public const string OkAck = "EVT_OK_ACK";
		public const string PollRequest = "EVT_POLL_REQ";
		public const string SARReceipt = "EVT_SAR_ACK";
		public const string StartupReceipt = "EVT_STARTUP_ACK";

		/// <summary>
		/// Alternate codes kept beside the main ones. CannedText_LEGACY, ConfigError_NALHACK and
		/// DoorClose_TROTTERHACK spell the same events as CannedText, ConfigError and DoorClose
		/// differently and get the same display names, so code comparing raw strings has to check
		/// both spellings. The two AltRate codes sit in PriorityOrder among the exceedance codes,
		/// around ExceedanceOk.
		/// </summary>
		public const string AltRateStart_LEGACY = "EVT_ALTRATE_START";
		public const string AltRateStop_LEGACY = "EVT_ALTRATE_STOP";
		public const string CannedText_LEGACY = "EVT_CANNEDTEXT";
		public const string ConfigError_NALHACK = "EVT_CONFIG_ERR";
		public const string DoorClose_TROTTERHACK = "EVT_DOOR_CLOSED";
		/// <summary>
		/// The only alternate code absent from PriorityOrder; FriendlyNames shows it as Include
		/// GPS.
		/// </summary>
		public const string IncludeGPS_NALHACK = "EVT_INCLUDE_GPS";

        /// <summary>
        /// Uses the dictionary's default ordinal, case-sensitive comparison.
        /// GetFriendlyName("EVT_PAN") returns Panic, while "evt_pan" or any unlisted code returns
        /// Unknown, the text stored under the Unknown key. A null argument makes ContainsKey throw
        /// ArgumentNullException instead of falling back.
        /// </summary>
        public static string GetFriendlyName(string eventName) =>
            FriendlyNames.ContainsKey(eventName)
            ? FriendlyNames[eventName]
            : FriendlyNames[Unknown];

        /// <summary>
        /// Event names arranged according to priority (descending order by severity).
        /// </summary>
        public static readonly string[] PriorityOrder = new string[] {
            KnownEvents.Distress,
            KnownEvents.DistressCancel,
			KnownEvents.ManDown,
            KnownEvents.Pan,
            KnownEvents.AlarmInput,
            KnownEvents.Alert,
            KnownEvents.AltitudeAlert,
            KnownEvents.ExceedanceExternal,
            KnownEvents.Exceedance,
            KnownEvents.AltRateStart_LEGACY,
            KnownEvents.ExceedanceOk,
            KnownEvents.AltRateStop_LEGACY,
            KnownEvents.ResetTotals,
            KnownEvents.GeofenceSuspend,
            KnownEvents.TrackingResume,
            KnownEvents.TrackingSuspend,
            KnownEvents.Image,
            KnownEvents.Form,
            KnownEvents.CannedText,
            KnownEvents.CannedText_LEGACY,
            KnownEvents.TextMessage,
            KnownEvents.ExtendedText,
            KnownEvents.Geometry,
            KnownEvents.Manual,
            KnownEvents.POI,
            KnownEvents.OpsNormal,
            KnownEvents.CheckIn,
            KnownEvents.OkReq,
            KnownEvents.SARRequest,
            KnownEvents.SARCancel,
            KnownEvents.MissionStart,
            KnownEvents.MissionStop,
            KnownEvents.Startup,
            KnownEvents.Shutdown,
            KnownEvents.PowerDown,
            KnownEvents.Takeoff,
            KnownEvents.Landing,
            KnownEvents.EngineStop,
            KnownEvents.EngineStart,
            KnownEvents.RotorsStopped,
            KnownEvents.RotorsInMotion,
            KnownEvents.RotorBrakeOn,
            KnownEvents.RotorBrakeOff,
            KnownEvents.OOOIIn,
            KnownEvents.OOOIOff,
            KnownEvents.OOOIOn,
            KnownEvents.OOOIOut,
            KnownEvents.DoorOpen,
            KnownEvents.DoorClose,
            KnownEvents.DoorClose_TROTTERHACK,
            KnownEvents.SmokeOn,
            KnownEvents.SmokeOff,
            KnownEvents.Smoke,
            KnownEvents.DropStart,
            KnownEvents.DropStop,
            KnownEvents.Drop,
            KnownEvents.LoadSettled,
            KnownEvents.FillStart,
            KnownEvents.FillStop,
            KnownEvents.Fill,
            KnownEvents.WinchIn,
            KnownEvents.WinchOut,
            KnownEvents.Winch,
            KnownEvents.ManualLoad,
            KnownEvents.PatientOff,
            KnownEvents.PatientOn,
            KnownEvents.PassengerOff,
            KnownEvents.PassengerOn,
            KnownEvents.CargoOff,
            KnownEvents.CargoOn,
            KnownEvents.CrewOff,
            KnownEvents.CrewOn,
            KnownEvents.LightsOn,
            KnownEvents.LightsOff,
            KnownEvents.SirenOn,
            KnownEvents.SirenOff,
            KnownEvents.ScanStart,
            KnownEvents.ScanStop,
            KnownEvents.Poll,
            KnownEvents.PollReceipt,
            KnownEvents.ConfigExternal,
            KnownEvents.Config,
            KnownEvents.ConfigError,
            KnownEvents.ConfigError_NALHACK,
            KnownEvents.ConfigReceipt,
            KnownEvents.HoverStart,
            KnownEvents.HoverStop,
            KnownEvents.Hover,
            KnownEvents.Stopped,
            KnownEvents.InputExternal,
            KnownEvents.Input1Change,
            KnownEvents.Input2Change,
            KnownEvents.InputPIN,
            KnownEvents.InputTBD,
			KnownEvents.StatusExternal,
			KnownEvents.Status,
            KnownEvents.Reserved,
			KnownEvents.Unknown,
			KnownEvents.Custom,
            KnownEvents.Acknowledgement,
            KnownEvents.Unsupported,
            KnownEvents.InvalidGPS,
            KnownEvents.CourseChange,
            KnownEvents.Inflight,
            KnownEvents.Scheduled,
            KnownEvents.Standard
        };

        /// <summary>
        /// The same five codes, in the same order, that close PriorityOrder, so they are also its
        /// least severe entries. The two arrays are separate literals and are kept in step by hand.
        /// </summary>
        public static readonly string[] StandardEvents = new string[] {
            KnownEvents.InvalidGPS,
            KnownEvents.CourseChange,
            KnownEvents.Inflight,
            KnownEvents.Scheduled,
            KnownEvents.Standard
        };

        /// <summary>
        /// Every constant declared above has exactly one entry here, including the request, receipt
        /// and alternate codes. Display texts are not unique: Text Message, Canned Text,
        /// Configuration Error and Door Closed each appear twice. Some texts also differ from the
        /// constant names, such as Panic for Pan and AMS for SAR. The initializer adds each pair in
        /// turn, so a duplicated key would throw during static initialization and leave the class
        /// unusable.
        /// </summary>
        public static readonly Dictionary<string, string> FriendlyNames = new Dictionary<string, string>
        {
			{KnownEvents.InvalidGPS, "Invalid GPS"},
            {KnownEvents.Unknown, "Unknown"},
            {KnownEvents.Acknowledgement, "Acknowledgment"},
            {KnownEvents.AlarmInput, "Alarm Input"},
            {KnownEvents.Alert, "Alert"},
            {KnownEvents.AltitudeAlert, "Altitude Alert"},
            {KnownEvents.CannedText, "Canned Text"},
            {KnownEvents.CargoOff, "Cargo Unloaded"},
            {KnownEvents.CargoOn, "Cargo Loaded"},
            {KnownEvents.CheckIn, "Checked In"},
            {KnownEvents.Config, "Configuration"},
            {KnownEvents.ConfigExternal, "Configuration External Device"},
            {KnownEvents.ConfigError, "Configuration Error"},
            {KnownEvents.ConfigReceipt, "Configuration Receipt"},
            {KnownEvents.CourseChange, "Course Changed"},
            {KnownEvents.CrewOff, "Crew Dropoff"},
            {KnownEvents.CrewOn, "Crew Pickup"},
            {KnownEvents.Custom, "Custom"},
            {KnownEvents.Distress, "Distress"},
            {KnownEvents.DistressCancel, "Distress Cancel"},
            {KnownEvents.DoorClose, "Door Closed"},
            {KnownEvents.DoorOpen, "Door Opened"},
            {KnownEvents.Drop, "Drop"},
            {KnownEvents.DropStart, "Drop Start"},
            {KnownEvents.DropStop, "Drop Stop"},
            {KnownEvents.EngineStart, "Engine Start"},
            {KnownEvents.EngineStop, "Engine Stop"},
            {KnownEvents.Exceedance, "Exceedence"},
            {KnownEvents.ExceedanceExternal, "Exceedence External Device"},
            {KnownEvents.ExceedanceOk, "Exceedence Ok"},
            {KnownEvents.ExtendedText, "Extended Text"},
            {KnownEvents.Fill, "Fill"},
            {KnownEvents.FillStart, "Fill Start"},
            {KnownEvents.FillStop, "Fill Stop"},
            {KnownEvents.Form, "Form"},
            {KnownEvents.GeofenceSuspend, "Geofence Suspend"},
            {KnownEvents.Geometry, "Geometry"},
            {KnownEvents.Hover, "Hover"},
            {KnownEvents.HoverStart, "Hover Start"},
            {KnownEvents.HoverStop, "Hover Stop"},
            {KnownEvents.Image, "Image"},
            {KnownEvents.Inflight, "In Flight"},
            {KnownEvents.Input1Change, "Input 1 Change"},
            {KnownEvents.Input2Change, "Input 2 Change"},
            {KnownEvents.InputExternal, "Input External Device"},
            {KnownEvents.InputPIN, "Input Pin"},
            {KnownEvents.InputTBD, "Input TBD"},
            {KnownEvents.Landing, "Landing"},
            {KnownEvents.LightsOff, "Lights Off"},
            {KnownEvents.LightsOn, "Lights On"},
            {KnownEvents.LoadSettled, "Load Settled"},
            {KnownEvents.ManDown, "Man Down"},
            {KnownEvents.Manual, "Manual"},
            {KnownEvents.ManualLoad, "Manual Load"},
            {KnownEvents.MissionStart, "Mission Start"},
            {KnownEvents.MissionStop, "Mission Stop"},
            {KnownEvents.OkReq, "Ok Request"},
            {KnownEvents.OOOIIn, "OOOI In"},
            {KnownEvents.OOOIOff, "OOOI Off"},
            {KnownEvents.OOOIOn, "OOOI On"},
            {KnownEvents.OOOIOut, "OOOI Out"},
            {KnownEvents.OpsNormal, "Operations Normal"},
            {KnownEvents.Pan, "Panic"},
            {KnownEvents.PassengerOff, "Passenger Dropoff"},
            {KnownEvents.PassengerOn, "Passenger Pickup"},
            {KnownEvents.PatientOff, "Patient Dropoff"},
            {KnownEvents.PatientOn, "Patient Pickup"},
            {KnownEvents.POI, "Point of Interest"},
            {KnownEvents.Poll, "Poll"},
            {KnownEvents.PollReceipt, "Poll Receipt"},
            {KnownEvents.PowerDown, "Power Down"},
            {KnownEvents.Reserved, "Reserved"},
            {KnownEvents.ResetTotals, "Reset Totals"},
            {KnownEvents.RotorBrakeOff, "Rotor Brake Off"},
            {KnownEvents.RotorBrakeOn, "Rotor Brake On"},
            {KnownEvents.RotorsInMotion, "Rotors in Motion"},
            {KnownEvents.RotorsStopped, "Rotors Stopped"},
            {KnownEvents.SARCancel, "AMS Cancel"},
            {KnownEvents.SARRequest, "AMS Request"},
            {KnownEvents.ScanStart, "Scan Start"},
            {KnownEvents.ScanStop, "Scan Stop"},
            {KnownEvents.Scheduled, "Scheduled"},
            {KnownEvents.Shutdown, "Shutdown"},
            {KnownEvents.SirenOff, "Siren Off"},
            {KnownEvents.SirenOn, "Siren On"},
            {KnownEvents.Smoke, "Smoke"},
            {KnownEvents.SmokeOn, "Smoke On"},
            {KnownEvents.SmokeOff, "Smoke Off"},
            {KnownEvents.Standard, "Standard"},
            {KnownEvents.Startup, "Startup"},
            {KnownEvents.Status, "Status"},
            {KnownEvents.StatusExternal, "Status External Device"},
            {KnownEvents.Stopped, "Stopped"},
            {KnownEvents.Takeoff, "Takeoff"},
            {KnownEvents.TextMessage, "Text Message"},
            {KnownEvents.TrackingResume, "Resume Tracking"},
            {KnownEvents.TrackingSuspend, "Suspend Tracking"},
            {KnownEvents.Unsupported, "Unsupported"},
            {KnownEvents.Winch, "Winch"},
            {KnownEvents.WinchIn, "Winch In"},
            {KnownEvents.WinchOut, "Winch Out"},
            {KnownEvents.ConfigRequest, "Request Configuration"},
            {KnownEvents.DistressReceipt, "Distress Acknowledgement"},
            {KnownEvents.DistressCancelReceipt, "Distress Cancellation Acknowledgement"},
            {KnownEvents.MTText, "Text Message"},
            {KnownEvents.OkAck, "OK Acknowledgement"},
            {KnownEvents.PollRequest, "Request Poll"},
            {KnownEvents.SARReceipt, "AMS Acknowledgement"},
            {KnownEvents.StartupReceipt, "Startup Acknowledgement"},
            {KnownEvents.AltRateStart_LEGACY, "AltRate Start"},
            {KnownEvents.AltRateStop_LEGACY, "AltRate Stop"},
            {KnownEvents.CannedText_LEGACY, "Canned Text"},
            {KnownEvents.ConfigError_NALHACK, "Configuration Error"},
            {KnownEvents.DoorClose_TROTTERHACK, "Door Closed"},
            {KnownEvents.IncludeGPS_NALHACK, "Include GPS"}
        };
    }
}
