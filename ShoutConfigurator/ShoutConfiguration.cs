/*
 * Groups configuration settings with their defaults; the address and canned-message lists start as
 * null rather than empty, so they have to be created before items are added.
 */
namespace ShoutConfigurator
{
    using System.Collections.Generic;

    public class ShoutConfiguration
    {
        public bool IncludeGps = true;
        public int EmergencyReportFlood = 1;
        public int TimeBetweenReports = -1;
        public int TimeBetweenMailboxChecks = -1;
        public string SerialNumber = string.Empty;
        public string CompanyName = "EvmeVia Global";
        public string Website = "www.evmevia.com";
        public List<Address> Addresses = null;
        public List<CannedMessage> CannedMessages = null;
    }
}
