/*
 * Converts between latitude and longitude and transverse Mercator grid coordinates using truncated
 * series. The forward direction expands in powers of A, the longitude offset times cos(lat). The
 * inverse expands in powers of D about a footpoint latitude found from meridional distance.
 * SetParameters must run before any conversion: it checks the bounds, stores the parameters,
 * decides whether longitudes use a 0 to 360 scale around the antimeridian, precomputes the
 * meridional distance at the reference latitude and calls Initialise(8). The constructor's
 * defaults use WGS84 with central meridian 173, scale 0.9996 and bounds of -55 to -25 latitude and
 * 153 to 193 longitude.
 */
using System;
using ALRITRA.Frameworks.Core.Properties;

namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
    /// <summary>A conformal projection</summary>
    /// <remarks>
    /// Follows the description by:
    /// http://www.posc.org/Epicentre.2_2/DataModel/ExamplesofUsage/eu_cs34.html
    /// </remarks>
    public class TransverseMercatorProjection : Projection
    {
        private Datum mDatum = Wgs84Datum.Instance;
        private GeoBox2d mDatumBounds;
        private double mE0;
        private double mN0;
        private double mLat0;
        private double mLon0;
        /// <summary>
        /// Scale factor on the central meridian; it multiplies all forward distances and divides
        /// northing in the inverse.
        /// </summary>
        private double mK0;
        /// <summary>
        /// Meridional distance from the equator to the reference latitude, subtracted so that
        /// northing is measured from that latitude.
        /// </summary>
        private double mM0;
        private double mLat0Rad;
        private double mLon0Rad;
        /// <summary>
        /// Set when the central meridian is more than 90 degrees from zero; longitudes are then
        /// shifted into 0 to 360 so that a zone crossing ±180 stays continuous.
        /// </summary>
        private bool mAntiMeridional;

        public override string Name
        {
            get { return Resources.TransverseMercatorStr; }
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

        public override bool NorthPoleIsPoint
        {
            get { return true; }
        }

        public override bool SouthPoleIsPoint
        {
            get { return true; }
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

        public double CentralScale
        {
            get { return mK0; }
        }

        public TransverseMercatorProjection()
        {
            // Set defaults
            SetParameters(Wgs84Datum.Instance, 1600000.0, 10000000.0, 0.0, 173.0, 0.9996, new GeoBox2d(-55, 153, -25, 193));
        }

        protected override bool DatumToWorld_Unbounded(double lat, double lon, out double easting, out double northing)
        {
            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(lat));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lon));

            // In antimeridian mode, negative longitudes join the 0 to 360 scale, e.g. with central
            // meridian 190 an input of -175 becomes 185, five degrees west of centre.
            if (mAntiMeridional && lon < 0.0) lon += 360.0;

            // Normalise
            var latRad = lat * Math.PI / 180.0;
            var lonRad = lon * Math.PI / 180.0;

            // Other terms
            var M = Datum.Ellipsoid.MeridionalDistance(latRad);
            double e, n;
            // At an exact pole cos(lat) is 0 and tan is undefined, so only the meridional term is
            // used; this matches the series at A = 0.
            if (latRad == Math.PI / 2.0 || latRad == -Math.PI / 2.0)
            {
                e = 0.0;
                n = mK0 * (M - mM0);
            }
            else
            {
                var sinLat = Math.Sin(latRad);
                var sinLatSq = sinLat * sinLat;
                var cosLat = Math.Cos(latRad);
                var cosLatSq = cosLat * cosLat;
                var tan = sinLat / cosLat;
                var tanSq = tan * tan;
                var tanPow4 = tanSq * tanSq;
                var a = Datum.Ellipsoid.SemiMajorAxis;
                var e2 = Datum.Ellipsoid.Eccentricity2;
                // nu is the prime-vertical radius of curvature, c is e'² cos²(lat), and A is the
                // longitude offset in radians times cos(lat).
                var nu = a / Math.Sqrt(1.0 - e2 * sinLatSq);
                var eps2 = Datum.Ellipsoid.EccentricityPrime2;
                var c = eps2 * cosLatSq;
                var cSq = c * c;
                var A = (lonRad - mLon0Rad) * cosLat;
                var ASq = A * A;
                var AP3 = ASq * A;
                var AP4 = ASq * ASq;
                var AP5 = AP3 * ASq;
                var AP6 = AP3 * AP3;

                // Easting uses the odd powers A, A³ and A⁵; northing uses the meridional term plus
                // the even powers A², A⁴ and A⁶.
                e = mK0 * nu * (
                    A +
                    (((1.0 - tanSq + c) * AP3) / 6.0) +
                    ((5.0 - (18.0 * tanSq) + tanPow4 + (72.0 * c) - (58.0 * eps2)) * AP5) / 120.0);

                n = mK0 * (M - mM0 + (nu * tan * ((ASq / 2.0) + ((5.0 - tanSq + (9.0 * c) + (4.0 * cSq)) * AP4) / 24.0 + ((61.0 - (58.0 * tanSq) + tanPow4 + (600.0 * c) - (330.0 * eps2)) * AP6) / 720.0)));
            }

            easting = mE0 + e;
            northing = mN0 + n;
            return true;
        }

        protected override bool WorldToDatum_Unbounded(double easting, double northing, out double lat, out double lon)
        {
            var e = easting - mE0;
            var n = northing - mN0;

            // Other terms
            var Mf = mM0 + n / mK0;
            var footLat = Datum.Ellipsoid.FootpointLatRad(Mf);
            double latRad, lonRad;
            bool isInside;
            // A footpoint at an exact pole has no defined tangent, so the central meridian is
            // returned as the longitude.
            if (footLat == Math.PI / 2.0 || footLat == -Math.PI / 2.0)
            {
                lonRad = mLon0Rad;
                latRad = footLat;
            }
            else
            {
                var sinLat = Math.Sin(footLat);
                var sinLatSq = sinLat * sinLat;
                var cosLat = Math.Cos(footLat);
                var cosLatSq = cosLat * cosLat;
                var tan = sinLat / cosLat;

                var a = Datum.Ellipsoid.SemiMajorAxis;
                var e2 = Datum.Ellipsoid.Eccentricity2;
                var eps2 = Datum.Ellipsoid.EccentricityPrime2;
                var c = eps2 * cosLatSq;
                var cSq = c * c;
                var tanSq = tan * tan;
                var tanPow4 = tanSq * tanSq;

                var nu = a / Math.Pow(1.0 - e2 * sinLatSq, 0.5);
                // rho is the meridian radius of curvature. D is the easting offset scaled by nu
                // and k0, so an easting equal to the false easting gives D = 0, with the latitude
                // equal to the footpoint and the longitude equal to the central meridian.
                var rho = a * (1.0 - e2) / Math.Pow(1.0 - e2 * sinLatSq, 1.5);
                var D = e / (nu * mK0);
                var DSq = D * D;
                var DCb = DSq * D;
                var DP4 = DSq * DSq;
                var DP5 = DP4 * D;
                var DP6 = DP4 * DSq;

                latRad =
                    footLat - (nu * tan / rho) *
                    (
                        (DSq / 2.0) -
                        ((5.0 + (3.0 * tanSq) + (10.0 * c) - (4.0 * cSq) - (9.0 * eps2)) * DP4) / 24.0 +
                        ((61.0 + (90.0 * tanSq) + (298.0 * c) + (45.0 * tanPow4) - (252.0 * eps2) - (3.0 * cSq)) * DP6) / 720.0
                     );

                lonRad =
                    mLon0Rad +
                    ((D - ((1.0 + (2.0 * tanSq) + c) * DCb) / 6.0 + ((5.0 - (2.0 * c) + (28.0 * tanSq) - (3.0 * cSq) + (8 * eps2) + (24 * tanPow4)) * DP5) / 120.0) / cosLat);
            }
            
            lat = latRad * 180.0 / Math.PI;
            lon = lonRad * 180.0 / Math.PI;

            // Undoes the 0 to 360 shift, e.g. 185 becomes -175.
            if (mAntiMeridional)
            {
                if (lon > 180.0)
                {
                    lon = lon - 360.0;
                }
            }

            // isInside requires both snaps to succeed; the values are normalised whichever way it
            // comes out.
            isInside =
                MathHelper.Snap(ref lat, -90.0, 90.0, EpsilonDeg) &&
                MathHelper.Snap(ref lon, -180.0, 180.0, EpsilonDeg);

            lat = GeoPoint2d.CorrectLat(lat);
            lon = GeoPoint2d.CorrectLon(lon);
            return isInside;
        }

        public override bool IsEquivalent(Projection p)
        {
            if (!(p is TransverseMercatorProjection)) return false;

            var proj = (TransverseMercatorProjection)p;
            // Bounds are compared too, so two projections that differ only in their bounds are not
            // equivalent.
            return
                proj.mDatum.IsEquivalentTo(mDatum) &&
                proj.mE0 == mE0 &&
                proj.mN0 == mN0 &&
                proj.mLat0 == mLat0 &&
                proj.mLon0 == mLon0 &&
                proj.mK0 == mK0 &&
                proj.mDatumBounds == mDatumBounds;
        }

        public void SetParameters(Datum datum, double e0, double n0, double lat0, double lon0, double k0, GeoBox2d datumBounds)
        {
            if (datum == null) throw new ArgumentNullException("datum");
            // Bounds must be valid and less than 180 degrees wide, e.g. the default 153 to 193 is
            // 40 wide; a rejected call throws before any field changes.
            if (!datumBounds.IsValid) throw new ArgumentException("Invalid bounds", "datumBounds");
            if (datumBounds.Width >= 180.0) throw new ArgumentOutOfRangeException("datumBounds.Width");

            mDatum = datum;
            mE0 = e0;
            mN0 = n0;
            mLat0 = GeoPoint2d.CorrectLat(lat0);
            mLon0 = GeoPoint2d.CorrectLon(lon0);
            mK0 = k0;
            mDatumBounds = datumBounds;

            // E.g. a central meridian of -170 is stored as 190, while 173 stays 173 but still
            // switches the mode on.
            mAntiMeridional = Math.Abs(mLon0) > 90.0;
            if (mAntiMeridional && mLon0 < 0.0)
            {
                mLon0 += 360.0;
            }

            mLat0Rad = mLat0 * Math.PI / 180.0;
            mLon0Rad = mLon0 * Math.PI / 180.0;
            // Uses the Datum property, not mDatum, so a subclass that overrides Datum supplies the
            // ellipsoid here and in every conversion.
            mM0 = Datum.Ellipsoid.MeridionalDistance(mLat0Rad);

            // Create converters
            Initialise(8);
        }
    }
}
