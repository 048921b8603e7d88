using System;
using System.Text.RegularExpressions;

namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
    /// <summary>A transverse mercator specialisation used by several geosystems including MGAPlus</summary>
    /// <remarks>
    /// UTM inhabits world coordinates that are metres from an offshore false origin. Each
    /// UTM's frame of reference is specific to its zone. Different parts of the world are
    /// defined by zones, being up to 3 degrees east or west of the central meridian (CM),
    /// and up to about 12 degrees of latitude in distance from the Equator. Each zone
    /// is labelled by the longitude number (1 to 60) of its CM, and the latitude label
    /// (A to X, omitting I and O). For the purposes of this class, the latitude labels
    /// may be omitted, this meaning that the very northern zones are instead given longitude
    /// labels of value - 1 and - 2!
    /// </remarks>
    public class UtmProjection : TransverseMercatorProjection
    {
        private string mZone;

        private const string cDefaultZone = "60G";

        public override string Name
        {
            get { return string.Format(ALRITRA.Frameworks.Core.Properties.Resources.UtmZoneFmtStr, mZone); }
        }

        public override Datum Datum
        {
            get { return Wgs84Datum.Instance; }
        }

        /// <remarks class="designnotes">
        /// The <see cref="TransverseMercatorProjection.FalseEasting"/> property preset to
        /// 500000, with <see cref="TransverseMercatorProjection.FalseNorthing"/> preset to 10000000
        /// for southern hemisphere zones, and 0 for northern hemisphere.
        /// </remarks>
        public string Zone
        {
            get { return mZone; }
        }

        public UtmProjection()
        {
            SetParameters(cDefaultZone);
        }

        /// <summary>
        /// Accepts forms such as "60", "60G" or " 33x ", with one or two digits and an optional
        /// latitude band letter. Without a letter the zone is taken as northern.
        /// </summary>
        public void SetParameters(string zone)
        {
            // The \w group also matches digits and underscores, so a three-digit string parses as
            // a two-digit zone followed by a band that later fails the label check.
            var regex = new Regex(@"^(?<lonZoneStr>\d\d?)(?<latZoneStr>\w)?$", RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.CultureInvariant);
            var latZone = string.Empty;
            var lonZone = string.Empty;
            var match = regex.Match(zone.Trim());
            if (match.Success)
            {
                latZone = match.Groups["latZoneStr"].Value;
                lonZone = match.Groups["lonZoneStr"].Value;
            }
            else
            {
                throw new ArgumentException("Invalid zone", "zone");
            }

            uint lonZoneNo;
            try
            {
                // The regex guarantees digits, so parsing fails here only on unusual Unicode
                // digits; the range check comes later, in the zone-number overload.
                lonZoneNo = uint.Parse(lonZone);
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Invalid zone", "zone", ex);
            }

            if (string.IsNullOrEmpty(latZone))
            {
                // The zone text is set once the zone is accepted, so a rejected zone keeps the old one.
                SetParameters(lonZoneNo, true);
                mZone = string.Format("{0}", lonZoneNo);
            }
            else
            {
                // The band letter is upper-cased, so "60g" and "60G" give the same zone text.
                var latZoneCh = latZone.ToUpper()[0];
                SetParameters(latZoneCh, lonZoneNo);
                mZone = string.Format("{0}{1}", lonZoneNo, latZoneCh);
            }
        }

        private void SetParameters(char latZone, uint lonZone)
        {
            // Bands from C to X are accepted, omitting I and O.
            var validLatLabels = "CDEFGHJKLMNPQRSTUVWX";
            // Bands from N onwards are northern and take a false northing of 0; the others take
            // 10000000.
            var northernLatLabels = "NPQRSTUVWXYZ";
            var testChar = latZone.ToString();
            if (!validLatLabels.Contains(testChar))
            {
                throw new ArgumentException("Invalid zone", "latZone");
            }

            // Band X uses widened zones whose boundaries do not follow the regular 6-degree grid.
            // For example, 33X spans 9 to 21; each keeps its zone's standard central meridian.
            if (latZone == 'X')
            {
                switch (lonZone)
                {
                    case 31:
                        SetParameters(0, 9, true);
                        break;
                    case 33:
                        SetParameters(9, 21, true);
                        break;
                    case 35:
                        SetParameters(21, 33, true);
                        break;
                    case 37:
                        SetParameters(33, 42, true);
                        break;
                    case 32:
                    case 34:
                    case 36:
                        throw new ArgumentException("UTM zones 32X, 34X, and 36X are invalid");
                    default:
                        SetParameters(lonZone, true);
                        break;
                }
            }
            else if (latZone == 'V')
            {
                switch (lonZone)
                {
                    case 31:
                        SetParameters(0, 3, true);
                        break;
                    case 32:
                        SetParameters(3, 12, true);
                        break;
                    default:
                        SetParameters(lonZone, true);
                        break;
                }
            }
            else
            {
                SetParameters(lonZone, northernLatLabels.Contains(testChar));
            }
        }

        private void SetParameters(uint lonZone, bool north)
        {
            // Only zones 1 to 60 are valid. The west edge is (zone - 31) * 6, so zone 1 runs from
            // -180 to -174 and zone 60 from 174 to 180.
            if (lonZone == 0 || lonZone > 60) throw new ArgumentException("Invalid lonZone");

            double westLongZone = (lonZone - 31.0) * 6.0;
            var eastLongZone = westLongZone + 6.0;
            SetParameters(westLongZone, eastLongZone, north);
        }

        private void SetParameters(double west, double east, bool north)
        {
            // The central meridian is the standard one (6 x zone - 183) of the zone holding the
            // middle of the span, with a scale of 0.9996 and latitude bounds of -80 to 84.
            SetParameters(Wgs84Datum.Instance, 500000.0, north ? 0 : 10000000, 0.0, Math.Floor((west + east + 360.0) / 12.0) * 6.0 - 177.0, 0.9996,
                new GeoBox2d(-80.0, west, 84.0, east));
        }
    }
}
