/*
 * Converts between latitude and longitude and a Mercator plane on a sphere whose radius is the
 * datum's semi-major axis, with longitudes measured from a configurable central meridian.
 * SetParameters stores the false origin and reference point. It limits the bounds to latitudes -86
 * to 86 and to one full turn of longitude around the central meridian, then calls Initialise(8);
 * the constructor runs it with WGS84 and zeros. The seam meridian is the one opposite the central
 * meridian.
 */
using System;
using ALRITRA.Frameworks.Core.Properties;

namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
    /// <summary>A projection mainly used for Google-Maps, Bing, and OpenStreetMap</summary>
    /// <remarks>
    /// The Google-type equations were copied from
    /// http://www.maptiler.org/google-maps-coordinates-tile-bounds-projection/
    /// </remarks>
    public class SphericalMercatorProjection : Projection
    {
        /// <summary>
        /// When the central meridian is not 0, the longitude bounds are pulled in by this amount on
        /// each side; at 0 they span exactly -180 to 180.
        /// </summary>
        private const double cDefaultLonEpsilon = 2.7777777777777775e-06;

        private Datum mDatum;
        private GeoBox2d mDatumBounds;
        private double mE0;
        private double mN0;
        private double mLat0;
        private double mLon0;
        private double mLon0Rad;

        public override string Name
        {
            get { return Resources.SphericalMercatorStr; }
        }

        public override Datum Datum
        {
            get { return mDatum; }
        }

        public override double? DatumSeamMeridian
        {
            // E.g. a central meridian of 30 puts the seam at 210 before CorrectLon normalises it.
            get { return GeoPoint2d.CorrectLon(mLon0 + 180.0); }
        }

        public override double DatumCentralMeridian
        {
            get { return mLon0; }
        }

        public override bool NorthPoleIsPoint
        {
            get { return false; }
        }

        public override bool SouthPoleIsPoint
        {
            get { return false; }
        }

        public override GeoBox2d DatumBounds
        {
            get { return mDatumBounds; }
        }

        public double FalseEasting
        {
            get { return mE0; }
        }

        public double FalseNorthing
        {
            get { return mN0; }
        }

        public double ReferenceLat
        {
            get { return mLat0; }
        }

        public double ReferenceLon
        {
            get { return mLon0; }
        }

        public SphericalMercatorProjection()
        {
            // Defaults
            SetParameters(Wgs84Datum.Instance, 0.0, 0.0, 0.0, 0.0);
        }

        public override bool IsEquivalent(Projection p)
        {
            if (!(p is SphericalMercatorProjection)) return false;

            var proj = (SphericalMercatorProjection)p;
            return
                proj.mDatum.IsEquivalentTo(mDatum) &&
                proj.mE0 == mE0 &&
                proj.mN0 == mN0 &&
                proj.mLat0 == mLat0 &&
                proj.mLon0 == mLon0;
        }

        public void SetParameters(Datum datum, double e0, double n0, double lat0, double lon0)
        {
            if (datum == null) throw new ArgumentNullException("datum");

            mDatum = datum;
            mE0 = e0;
            mN0 = n0;
            mLat0 = GeoPoint2d.CorrectLat(lat0);
            mLon0 = GeoPoint2d.CorrectLon(lon0);
            mLon0Rad = mLon0 * Math.PI / 180.0;

            var epsilon = mLon0 == 0.0 ? 0.0 : cDefaultLonEpsilon;
            // With a central meridian of 170, the longitude span runs from just above -10 to just
            // below 350 rather than -180 to 180.
            mDatumBounds = new GeoBox2d(-86, mLon0 - 180 + epsilon, 86, mLon0 + 180 - epsilon);

            // Create converters
            Initialise(8);
        }

        protected override bool DatumToWorld_Unbounded(double lat, double lon, out double easting, out double northing)
        {
            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(lat));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lon));

            // Convert to radians
            var latRad = lat * Math.PI / 180.0;
            var lonRad = lon * Math.PI / 180.0;
            var r = Datum.Ellipsoid.SemiMajorAxis; // i.e. "a" as in World_MolleideProjection.cs

            // Calculate easting and northing
            var diffLonRad = lonRad - mLon0Rad;
            // Wrapping the difference into -π to π keeps points beyond the ±180 line next to the
            // centre. For example, a central meridian of 170 and a longitude of -170 give -340
            // degrees, which wraps to +20, so the easting is a times 20 degrees in radians.
            if (diffLonRad < -Math.PI)
            {
                diffLonRad += 2.0 * Math.PI;
            }
            else if (diffLonRad > Math.PI)
            {
                diffLonRad -= 2.0 * Math.PI;
            }
            double e = r * diffLonRad;
            // Northing is a·ln(tan(π/4 + lat/2)), which is 0 at the equator and grows without
            // limit toward the poles; the bounds stop at ±86.
            double n = r * Math.Log(Math.Tan(Math.PI / 4.0 + latRad / 2.0));

            easting = mE0 + e;
            northing = mN0 + n;
            return true;
        }

        protected override bool WorldToDatum_Unbounded(double easting, double northing, out double lat, out double lon)
        {
            // Reset relative to false origin
            easting -= mE0;
            northing -= mN0;

            // Calculate
            double r = Datum.Ellipsoid.SemiMajorAxis; // i.e. "a" as in World_MolleideProjection.cs
            var s = easting / r;
            var longRad = s + mLon0Rad;
            var t = -northing / r;
            var expt = Math.Exp(t);
            // This inverts the northing formula: northing 0 gives exp(0) = 1, atan(1) = π/4 and
            // latitude 0.
            var latRad = (Math.PI / 2.0) - 2 * Math.Atan(expt);
            lat = latRad * 180.0 / Math.PI;
            // Longitude is not wrapped here; it is snapped against a range centred on the central
            // meridian and only then normalised.
            lon = longRad * 180.0 / Math.PI;

            // isInside requires both snaps to succeed; both values are normalised either way.
            var isInside =
                MathHelper.Snap(ref lat, -90.0, 90.0, EpsilonDeg) &&
                MathHelper.Snap(ref lon, mLon0 - 180.0, mLon0 + 180.0, EpsilonDeg);

            lat = GeoPoint2d.CorrectLat(lat);
            lon = GeoPoint2d.CorrectLon(lon);
            return isInside;
        }
    }
}
