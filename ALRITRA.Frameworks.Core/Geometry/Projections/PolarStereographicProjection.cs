/*
 * Maps geodetic latitude and longitude on a datum's ellipsoid to plane eastings and northings
 * around one pole, and back. SetParameters stores the false origin and reference point, then picks
 * the pole from the sign of the reference latitude. It precomputes the t and m terms at that
 * latitude into mTc and mMc, sets the bounds and calls Initialise(8), so it must run before any
 * conversion; the constructor runs it with a southern default of -71. Both conversion methods
 * handle the south pole by negating latitude, longitude and the result, so one set of north-pole
 * formulas serves both cases.
 */
using System;
using ALRITRA.Frameworks.Core.Properties;

namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
    public class PolarStereographicProjection : Projection
    {
        private Datum mDatum;
        private GeoBox2d mDatumBounds;
        private double mE0;
        private double mN0;
        private double mLat0;
        private double mLon0;
        /// <summary>
        /// These hold t and m at the reference latitude, used as the scale reference so that points
        /// on that latitude lie at radius a times mMc from the pole.
        /// </summary>
        private double mTc;
        private double mMc;
        private double mLon0Rad;

        public override string Name
        {
            get { return Resources.PolarStereographicStr; }
        }

        public override Datum Datum
        {
            get { return mDatum; }
        }

        public override double? DatumSeamMeridian
        {
            get { return null; }
        }

        public override double DatumCentralMeridian
        {
            get { return mLon0; }
        }

        public override double DatumDensestParallel
        {
            get { return NorthPoleIsPoint ? 90 : -90; }
        }

        public override bool NorthPoleIsPoint
        {
            // A reference latitude of exactly 0 sets neither pole flag, so the north-pole formulas
            // are used without sign flips.
            get { return mLat0 > 0; }
        }

        public override bool SouthPoleIsPoint
        {
            get { return mLat0 < 0; }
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

        public PolarStereographicProjection()
        {
            // Set defaults
            SetParameters(Wgs84Datum.Instance, 0.0, 0.0, -71.0, 0.0);
        }

        public override bool IsEquivalent(Projection p)
        {
            if (!(p is PolarStereographicProjection)) return false;

            var proj = (PolarStereographicProjection)p;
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

            // Parameters needed
            var latRad = lat0 * Math.PI / 180.0;
            mLon0Rad = mLon0 * Math.PI / 180.0;

            // Do calculation from ellipsoidal latitude point of view.
            // Use north latitude to make equations simpler!
            if (SouthPoleIsPoint) latRad = -latRad;

            // Parameters needed
            mTc = T(latRad);
            mMc = M(latRad);

            // Bounds
            var south = SouthPoleIsPoint ? -90 : -85;
            var north = NorthPoleIsPoint ? 90 : 85;
            // The pole that is a point gets a 90-degree edge while the far edge stops at 85, e.g.
            // the default -71 gives -90 to 85.
            mDatumBounds = new GeoBox2d(south, north, 180.0);

            // Create converters
            Initialise(8);
        }

        /// <summary>
        /// Computes m = cos(lat) / sqrt(1 - e² sin²(lat)), which is 0 at the pole and 1 at the
        /// equator.
        /// </summary>
        private double M(double latRad)
        {
            double e2 = Datum.Ellipsoid.Eccentricity2;
            double sinLat = Math.Sin(latRad);
            double sinLatSq = sinLat * sinLat;
            return Math.Cos(latRad) / Math.Sqrt(1.0 - e2 * sinLatSq);
        }

        /// <summary>
        /// Computes t = tan(π/4 - lat/2) / ((1 - e sin lat)/(1 + e sin lat))^(e/2); t is 0 at the
        /// north pole, so the pole maps to the false origin.
        /// </summary>
        private double T(double latRad)
        {
            // Isometric conformal latitude for the ellipsoid
            double e = Datum.Ellipsoid.Eccentricity;
            double eSinLat = e * Math.Sin(latRad);
            return Math.Tan(Math.PI / 4.0 - latRad / 2.0) / Math.Pow((1.0 - eSinLat) / (1.0 + eSinLat), e / 2.0);
        }

        protected override bool DatumToWorld_Unbounded(double lat, double lon, out double easting, out double northing)
        {
            var lon0Rad = mLon0Rad;
            // Mirroring the point and the central meridian through the equator lets the north-pole
            // formulas serve a southern projection; the result is negated back below.
            if (SouthPoleIsPoint)
            {
                lat = -lat;
                lon = -lon;
                lon0Rad = -lon0Rad;
            }

            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(lat));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lon));

            // Convert
            var latRad = lat * Math.PI / 180.0;
            var lonRad = lon * Math.PI / 180.0;

            // Calculate easting and northing
            var r = Datum.Ellipsoid.SemiMajorAxis * mMc * T(latRad) / mTc;
            var e = r * Math.Sin(lonRad - lon0Rad);
            // The central meridian runs along negative northing from the pole, e.g. a point 90
            // degrees east of it gets easting r and northing 0.
            var n = -r * Math.Cos(lonRad - lon0Rad);

            if (SouthPoleIsPoint)
            {
                e = -e;
                n = -n;
            }

            easting = mE0 + e;
            northing = mN0 + n;
            return true;
        }

        protected override bool WorldToDatum_Unbounded(double easting, double northing, out double lat, out double lon)
        {
            var lon0Rad = mLon0Rad;

            // Reset relative to false origin
            easting -= mE0;
            northing -= mN0;

            if (SouthPoleIsPoint)
            {
                easting = -easting;
                northing = -northing;
                lon0Rad = -lon0Rad;
            }

            // The inverse recovers t from the radius, then the conformal latitude π/2 - 2 atan(t),
            // which the ellipsoid converts back to geodetic latitude.
            var r = Math.Sqrt(easting * easting + northing * northing);
            var t = r * mTc / (Datum.Ellipsoid.SemiMajorAxis * mMc);
            var latc = Math.PI / 2 - 2 * Math.Atan(t);
            var latRad = Datum.Ellipsoid.InverseConformalLatRad(latc);
            // Atan2(easting, -northing) inverts the forward mapping, e.g. easting 0 with negative
            // northing gives an angle of 0, which is the central meridian.
            var lonRad = lon0Rad + Math.Atan2(easting, -northing);
            lat = latRad * 180.0 / Math.PI;
            lon = GeoPoint2d.CorrectLon(lonRad * 180.0 / Math.PI);

            if (SouthPoleIsPoint)
            {
                lat = -lat;
                lon = -lon;
            }

            // isInside is true only when both Snap calls succeed, and the longitude is not snapped
            // when the latitude call fails; both values are normalised afterwards either way.
            var isInside =
                MathHelper.Snap(ref lat, -90.0, 90.0, EpsilonDeg) &&
                MathHelper.Snap(ref lon, -180.0, 180.0, EpsilonDeg);

            lat = GeoPoint2d.CorrectLat(lat);
            lon = GeoPoint2d.CorrectLon(lon);
            return isInside;
        }
    }
}
