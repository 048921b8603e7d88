/*
 * Holds an MSISDN with its country code, an asset id, and the added and optional cancelled dates;
 * it has no behaviour.
 */
using System;

namespace ALRITRA.Frameworks.Core.Domain
{
    public class VirtualNumber
    {
        public string MSISDN { get; set; }
        public string CountryCode { get; set; }
        public long AssetId { get; set; }
        public DateTime AddedDate { get; set; }
        public DateTime? CancelledDate { get; set; }
    }
}
