/*
 * Holds the AT-style command strings for the device, some of them composite-format strings whose
 * {n} slots are filled with string.Format before sending. None ends in a carriage return;
 * Shout.ExecuteCommand adds one.
 */
namespace EvmeVia.ShoutInterface
{
    public static class ShoutCommandConstants
    {
        /// <summary>
        /// Takes five values: the first goes in unquoted, and the other four are each wrapped in
        /// double quotes.
        /// </summary>
        public const string AddAddressFormatStr = "AT^MABM={0},\"{1}\",\"{2}\",\"{3}\",\"{4}\"";
        public const string AddCannedMessageFormatStr = "AT^MCMM={0},{1},\"{2}\",\"{3}\"";       
        public const string EmergencyReportFloodFormatStr = "AT^ERF={0}";
        public const string EmergencyModeReset = "AT^EMRCLR";
        
        public const string SetFastRate = "AT^TBR=0&W0&W1";
        public const string RestoreFactorySettings = "AT&F";
        public const string EraseAddressBook = "AT^MABE";
        public const string EraseCannedMessages = "AT^MCME";
        
        public const string EnableLBT = "AT*S1";
        public const string RequestIMEI = "AT+GSN";
        public const string RequestMake = "AT+CGMI";
        public const string RequestModel = "AT+CGMM";
        public const string RequestRevision = "AT+CGMR";
        
        /// <summary>
        /// The count queries end in "?", while the matching read commands have no suffix.
        /// </summary>
        public const string ReadAddressBookCount = "AT^MABR?";
        public const string ReadAddressBook = "AT^MABR";
        public const string ReadCannedMessageCount = "AT^MCMR?";
        public const string ReadCannedMessages = "AT^MCMR";
        
        /// <summary>
        /// The value is appended with no "=", so formatting it with 1 gives "AT^IGPS1".
        /// </summary>
        public const string IncludeGPS = "AT^IGPS{0}";
        public const string TimeBetweenReports = "AT^TBR={0}";
        public const string TimeBetweenReportsAwake = "AT^TBRA={0}"; 
        
        /// <summary>
        /// The value is placed after the fixed word inside the quotes, so formatting it with 42
        /// gives AT^MUSACI="Serial 42".
        /// </summary>
        public const string UserAddressCityFormatStr = "AT^MUSACI=\"Serial {0}\"";
        public const string UserNameFormatStr = "AT^MUSNM=\"{0}\"";
        public const string UserPhoneNumberFormatStr = "AT^MUSPN=\"{0}\"";       
    }      
}
