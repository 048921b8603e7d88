using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace ALRITRA.Frameworks.Core.Geometry
{
    /// <summary>
    /// This class represents a geographic point in latitude/longitude form.
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/frameworks/core/wcf/v1")]
    public struct GeoPoint2d : IGeoPoint2d, IEquatable<GeoPoint2d>
    {
        /// <summary>
        /// The geographic latitude.
        /// </summary>
        public double Lat { get { return this.mLat; } }

        /// <summary>
        /// The geographic longitude.
        /// </summary>
        public double Lon { get { return this.mLon; } }

        /// <summary>
        /// The origin, i.e. (0.0, 0.0).
        /// </summary>
        public static readonly GeoPoint2d Origin = default(GeoPoint2d);

        /// <summary>
        /// The arctic point.
        /// </summary>
        public static readonly GeoPoint2d NorthPole = new GeoPoint2d(90.0, 0.0);

        /// <summary>
        /// The antarctic point.
        /// </summary>
        public static readonly GeoPoint2d SouthPole = new GeoPoint2d(-90.0, 0.0);

        /// <summary>
        /// Returns the relevant arctic/antarctic point.
        /// </summary>
        public static GeoPoint2d Pole(Poles pole)
        {
            return pole == Poles.SOUTH ? GeoPoint2d.SouthPole : GeoPoint2d.NorthPole;
        }

        #region Data contract

        /// <summary>
        /// The setters correct deserialized values, so a point read from a data contract obeys the
        /// same ranges as one built by the constructor.
        /// </summary>
        [DataMember(Name = "Lat")]
        private double Lat_DataMember { get { return this.mLat; } set { this.mLat = GeoPoint2d.CorrectLat(value); } }

        [DataMember(Name = "Lon")]
        private double Lon_DataMember { get { return this.mLon; } set { this.mLon = GeoPoint2d.CorrectLon(value); } }

        #endregion

        #region Private data members

        /// <summary>
        /// The geographic latitude.
        /// </summary>
        private double mLat;

        /// <summary>
        /// The geographic longitude.
        /// </summary>
        private double mLon;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a point in geographic form from latitude and longitude.
        /// </summary>
        public GeoPoint2d(double lat, double lon)
        {
            // Every public construction path corrects both coordinates, so Lat and Lon on a
            // constructed point always lie in range.
            this.mLat = GeoPoint2d.CorrectLat(lat);
            this.mLon = GeoPoint2d.CorrectLon(lon);
        }

        public GeoPoint2d(IGeoPoint2d p) : this(p.Lat, p.Lon) { }

        public GeoPoint2d(int latSign, double latD, double latM, 
            int lonSign, double lonD, double lonM)
            : this(MathHelper.DmToDegrees(latSign, latD, latM), MathHelper.DmToDegrees(lonSign, lonD, lonM))
        {
        }

        public GeoPoint2d(int latSign, double latD, double latM, double latS, 
            int lonSign, double lonD, double lonM, double lonS)
            : this(MathHelper.DmsToDegrees(latSign, latD, latM, latS), MathHelper.DmsToDegrees(lonSign, lonD, lonM, lonS))
        {
        }

        #endregion
        
        #region Common

        /// <summary>
        /// Returns a string that represents this point in friendly human-readable form.
        /// </summary>
        public override string ToString()
        {
            return GeoPoint2d.ToString(this);
        }

        /// <summary>
        /// Returns a string that represents the supplied point in friendly human-readable form.
        /// </summary>
        public static string ToString(IGeoPoint2d p)
        {
            // Uses the current culture, so the decimal separator varies by locale. Use
            // ToInvariantString when the text must be parsed back.
            return string.Format("({0:r}° {1:r}°)", p.Lat, p.Lon);
        }

        public static string ToInvariantString(IGeoPoint2d p)
        {
            // Uses invariant culture and the round-trip "r" format, so the output reads back
            // through FromInvariantString without loss or locale-dependent decimal separators.
            return string.Format("{0} {1}", p.Lat.ToString("r", CultureInfo.InvariantCulture), p.Lon.ToString("r", CultureInfo.InvariantCulture));
        }

        public static string[] ToInvariantString<T>(IEnumerable<T> ps) where T : IGeoPoint2d
        {
            var list = new List<string>();

            foreach (T p in ps)
            {
                list.Add(GeoPoint2d.ToInvariantString(p));
            }

            return list.ToArray();
        }

        public static GeoPoint2d FromInvariantString(string value)
        {
            try
            {
                // Expects exactly one space between latitude and longitude. Tokens after the
                // second are ignored. A missing token, a null value or a bad number all surface as
                // NotSupportedException.
                var tokens = value.Split(' ');
                return new GeoPoint2d(double.Parse(tokens[0], CultureInfo.InvariantCulture), double.Parse(tokens[1], CultureInfo.InvariantCulture));
            }
            catch (Exception exc)
            {
                throw new NotSupportedException("Unsupported format", exc);
            }
        }

        public static GeoPoint2d[] FromInvariantString(string[] values)
        {
            var list = new List<GeoPoint2d>();

            foreach (string value in values)
            {
                list.Add(GeoPoint2d.FromInvariantString(value));
            }

            return list.ToArray();
        }

        /// <summary>
        /// Two nulls count as equal, and one null is never equal to a non-null point. Comparison is
        /// exact, with no tolerance and no wrap, so -180 and 180 differ.
        /// </summary>
        public static bool Equals(IGeoPoint2d a, IGeoPoint2d b)
        {
            if (a == null || b == null)
            {
                return a == null && b == null;
            }

            return a.Lat == b.Lat && a.Lon == b.Lon;
        }

        public static bool operator !=(GeoPoint2d a, GeoPoint2d b)
        {
            // Exact floating-point comparison: points that differ only by rounding, or that sit at
            // lon -180 and 180, are unequal.
            return a.mLat != b.mLat || a.mLon != b.mLon;
        }

        public static bool operator ==(GeoPoint2d a, GeoPoint2d b)
        {
            return (a.mLat == b.mLat && a.mLon == b.mLon);
        }

        #endregion

        #region IEquatable<GeoPoint2d>

        public bool Equals(GeoPoint2d p)
        {
            return (this.mLat == p.mLat && this.mLon == p.mLon);
        }

        #endregion

        #region Object overrides

        /// <summary>
        /// Check to see if the two points are identical.
        /// </summary>           
        public override bool Equals(object obj)
        {
            if (!(obj is GeoPoint2d))
            {
                return false;
            }
            else
            {
                GeoPoint2d p = (GeoPoint2d)obj;
                return (this.mLat == p.mLat && this.mLon == p.mLon);
            }
        }

        /// <summary>
        /// Returns the hashcode for this object.
        /// </summary>
        public override int GetHashCode()
        {
            return HashingHelper.ComposeHashCodes(this.mLat, this.mLon);
        }        

        #endregion

        #region Utilityfunctions

        /// <summary>
        /// Returns whether the supplied longitude is in the correct range, i.e. [-180.0, +180.0].
        /// </summary>
        public static bool IsLonCorrect(double lon)
        {
            return (lon >= -180.0 && lon <= +180.0);
        }

        /// <summary>
        /// Returns whether the supplied latitude is in the correct range, i.e. [-90.0, +90.0].
        /// </summary>
        public static bool IsLatCorrect(double lat)
        {
            return (lat >= -90.0 && lat <= +90.0);
        }

        /// <summary>
        /// Corrects the supplied longitude to the correct range, i.e. [-180.0, +180.0].
        /// Following this function you would expect [isLonCorrect(lon)] to return TRUE.
        /// </summary>
        public static double CorrectLon(double lon)
        {
            if (lon < -180.0 || lon > +180.0)
            {
                // Values outside [-180, 180] are wrapped rather than clamped; for example 190
                // becomes 180 - NormalizeAngle(-10) = 180 - 350 = -170. In-range values, including
                // both -180 and +180, pass through unchanged.
                lon = 180.0 - MathHelper.NormalizeAngle(180.0 - lon);
            }

            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lon));
            return lon;
        }

        /// <summary>
        /// Corrects the supplied latitude to the correct range, i.e. [-90.0, +90.0].
        /// Following this function you would expect [isLatCorrect(lat)] to return TRUE.
        /// </summary>
        public static double CorrectLat(double lat)
        {
            // Latitude is clamped, not wrapped: 95 becomes 90 and -100 becomes -90, so a point
            // past a pole is not mirrored onto the far meridian.
            if (lat < -90.0)
            {
                lat = -90.0;
            }
            else if (lat > +90.0)
            {
                lat = +90.0;
            }

            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(lat));
            return lat;
        }

        /// <summary>
        /// Returns the number of degrees which the longitude [east] has to travel WEST to reach the
        /// longitude [west], returning it in the range [0.0, 360.0)
        /// Postcondition: returns value >= 0.0 and < 360.0.
        /// </summary>
        public static double AngleBetween(double west, double east)
        {
            double angle = MathHelper.NormalizeAngle(east - west);
            DebugHelper.Assert(angle >= 0.0 && angle < 360.0);            
            return angle;
        }

        /// <summary>
        /// Returns the residual angle from longitude A to longitude B, where the returned
        /// value will be in the range (-180.0, +180.0]
        /// </summary>
        internal static double MinAngleBetween_Unchecked(double lonA, double lonB)
        {
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lonA));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lonB));

            double angle;

            if (lonA < lonB)
            {
                double a = lonB - lonA;
                if (a <= 180.0)
                {
                    angle = a;
                }
                else
                {
                    // The eastward gap exceeds 180, so the shorter way is westward through the
                    // date line. For lonA = -170 and lonB = 170 this gives -(10 + 10) = -20.
                    angle = -(lonA + 180.0 + (180.0 - lonB));
                }
            }
            else if (lonA > lonB)
            {
                double b = lonA - lonB;
                if (b < 180.0)
                {
                    angle = -b;
                }
                else
                {
                    // The westward gap is 180 or more, so the shorter way is eastward across the
                    // date line. For lonA = 170 and lonB = -170 this gives 10 + 10 = 20.
                    angle = lonB + 180.0 + (180.0 - lonA);
                }
            }
            else
            {
                angle = 0.0;
            }

            // Folds the opposite-meridian case into +180 so the result always lies in (-180, 180].
            // For example, from -90 to 90 the first branch yields exactly 180, and from 90 to -90
            // the second branch also yields 180.
            if (angle <= -180.0 || angle > 180.0)
            {
                angle = 180.0;
            }

            return angle;
        }

        /// <summary>
        /// Returns the residual angle from longitude A to longitude B, where the returned
        /// value will be in the range (-180.0, +180.0].
        /// </summary>
        public static double MinAngleBetween(double lonA, double lonB)
        {
            return MinAngleBetween_Unchecked(GeoPoint2d.CorrectLon(lonA), GeoPoint2d.CorrectLon(lonB));
        }

        /// <summary>
        /// Returns whether or not the supplied longitude lies within the interval (west, east).
        /// </summary>
        public static bool IsBetween_Unchecked(double lon, double west, double east)
        {
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lon));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(west));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(east));

            // When east < west the interval wraps across the date line. For west = 170 and east =
            // -170, a longitude of 175 or -175 is inside. Both ends are excluded, and when west ==
            // east the interval is always empty.
            if (east >= west)
            {
                return (lon > west && lon < east);
            }
            else
            {
                return (lon < east || lon > west);
            }
        }

        /// <summary>
        /// Returns whether or not the supplied longitude lies within the interval (west, east).
        /// </summary>
        public static bool IsBetween(double lon, double west, double east)
        {
            return GeoPoint2d.IsBetween_Unchecked(GeoPoint2d.CorrectLon(lon), GeoPoint2d.CorrectLon(west), GeoPoint2d.CorrectLon(east));
        }

        /// <summary>
        /// Returns whether or not the first latitude lies further Northward than the second latitude.
        /// </summary>
        public static bool IsNorthOf(double latA, double latB)
        {
            return (GeoPoint2d.CorrectLat(latA) > GeoPoint2d.CorrectLat(latB));
        }

        /// <summary>
        /// Returns whether or not the first latitude lies further Southward than the second latitude.
        /// </summary>
        public static bool IsSouthOf(double latA, double latB)
        {
            return (GeoPoint2d.CorrectLat(latA) < GeoPoint2d.CorrectLat(latB));
        }

        /// <summary>
        /// Returns whether or not the first longitude lies further West than the second longitude.
        /// </summary>
        public static bool IsWestOf(double lonA, double lonB)
        {
            // A is west of B when B is reached from A by a strictly positive eastward turn under
            // 180. Equal longitudes and exact opposites count as neither west nor east.
            return MathHelper.IsBetweenExclusive(GeoPoint2d.MinAngleBetween(lonA, lonB), 0.0, 180.0);
        }

        /// <summary>
        /// Returns whether or not the first longitude lies further East than the second longitude.
        /// </summary>
        public static bool IsEastOf(double lonA, double lonB)
        {
            return MathHelper.IsBetweenExclusive(GeoPoint2d.MinAngleBetween(lonA, lonB), -180.0, 0.0);
        }

        /// <summary>
        /// Returns whether or not the supplied longitude lies crosses the [lonA, lonB] interval.
        /// </summary>
        public static bool CrossesLon(double lonA, double lonB, double lon)
        {
            lonA = GeoPoint2d.CorrectLon(lonA);
            lonB = GeoPoint2d.CorrectLon(lonB);
            lon = GeoPoint2d.CorrectLon(lon);

            double ab = GeoPoint2d.MinAngleBetween_Unchecked(lonA, lonB);
            // When the two longitudes are exactly opposite, the interval is ambiguous, so any
            // longitude is counted as crossing.
            if (ab == 180.0)
            {
                return true;
            }
            else if (ab > 0.0)
            {
                return IsBetween_Unchecked(lon, lonA, lonB);
            }
            else if (ab < 0.0)
            {
                return IsBetween_Unchecked(lon, lonB, lonA);
            }
            else
            {
                // When lonA == lonB the interval is empty and nothing crosses it.
                return false;
            }
        }

        /// <summary>
        /// Returns the Geographic longitude [t] of the way along the journey from [west] to [east] where the returned
        /// value will be in the range [-180.0, +180.0].
        /// For example InterpolateLon(170, -170, 0.5) then this will return +180.
        /// </summary>
        public static double InterpolateLon(double west, double east, double t)
        {
            // Always travels eastward from west, so the span is in [0, 360). For example, (170,
            // -170, 0.5) gives 170 + 0.5 * 20 = 180. With t outside [0, 1] the result is wrapped
            // by CorrectLon rather than rejected.
            double lon = west + t * (GeoPoint2d.AngleBetween(west, east));
            return GeoPoint2d.CorrectLon(lon);
        }

        #endregion    

        #region Interpolations

        /// <summary>
        /// Returns the point at the supplied fractional amount 'between' the two supplied points.
        /// </summary>
        /// <param name="t">A value in the interval [0.0, 1.0].</param>
        public static GeoPoint2d Interpolate(IGeoPoint2d a, IGeoPoint2d b, double t)
        {
            double aLat = GeoPoint2d.CorrectLat(a.Lat);
            double aLon = GeoPoint2d.CorrectLon(a.Lon);

            double bLat = GeoPoint2d.CorrectLat(b.Lat);
            double bLon = GeoPoint2d.CorrectLon(b.Lon);

            return new GeoPoint2d
            (
                aLat + t * (bLat - aLat),
                GeoPoint2d.IsWestOf(aLon, bLon) ?
                    InterpolateLon(aLon, bLon, t) : InterpolateLon(bLon, aLon, 1.0 - t)
            );
        }

        #endregion              

        /// <summary>
        /// Returns the antipode of a particular point -- the exact opposite point to the one supplied.
        /// </summary>
        public static GeoPoint2d Antipode(IGeoPoint2d geoP)
        {
            // Longitude + 180 may leave the range and is wrapped by the constructor: for example,
            // lon 30 gives 210, which becomes -150.
            return new GeoPoint2d(-geoP.Lat, geoP.Lon + 180.0);
        }
    }
}
