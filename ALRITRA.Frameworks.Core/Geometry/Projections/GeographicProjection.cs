/*
 * Maps latitude and longitude linearly to northing and easting. The scale is the datum's
 * equatorial circumference per degree, and easting is further multiplied by the cosine of a
 * standard parallel. SetParameters is private and the only constructor calls it with WGS84 and a
 * standard parallel of 0, so every instance uses those values. The inverse divides out the same
 * factors, then snaps and corrects the result into the valid latitude and longitude ranges.
 */
namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
    using System;
    using ALRITRA.Frameworks.Core.Properties;

    /// <summary>
    /// Class implementing the 'geographic' projection.
    /// </summary>
    public class GeographicProjection : Projection
     {
        #region Projection Members

        public override string Name
        {
            get { return Resources.GeographicStr; }
        }

        public override Datum Datum
        {
            get { return this.mDatum; }
        }

        public override double? DatumSeamMeridian
        {
            get { return 180; }
        }

        public override double DatumCentralMeridian
        {
            get { return 0; }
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
            get { return this.mDatumBounds; }
        }

        #endregion

        public double StandardParallel
        {
            get { return this.mPhi1; }
        }

        #region Construction

        /// <summary>
        /// Create a projection instance based on the Wgs84 ellipsoid with a standard
        /// parallel at latitude 0. Because this projection has only one parameter,
        /// there are no methods to modify its value.
        /// </summary>
        public static readonly GeographicProjection Instance = new GeographicProjection();

        public GeographicProjection()
        {
            this.SetParameters(Wgs84Datum.Instance, 0.0);
        }

        #endregion

        #region Other overrides

        public override bool IsEquivalent(Projection p)
        {
            if (!(p is GeographicProjection))
            {
                return false;
            }
            var gp = (GeographicProjection)p;
            // Equivalent only to another GeographicProjection with an equivalent datum and an
            // exactly equal standard parallel.
            return gp.mDatum.IsEquivalentTo(this.mDatum) && gp.mPhi1 == this.mPhi1;
        }
        #endregion

        #region Internal methods

        private void SetParameters(Datum datum, double phi1)
        {
            if (datum == null)
            {
                throw new ArgumentNullException("datum");
            }
            // phi1 must lie in [0, 90), so its cosine stays positive and the easting divisor in
            // the inverse never vanishes.
            if (phi1 < 0.0 || phi1 >= 90.0)
            {
                throw new ArgumentOutOfRangeException("phi1");
            }

            this.mDatum = datum;
            this.mPhi1 = GeoPoint2d.CorrectLat(phi1);
            DebugHelper.Assert(this.mDatum.Ellipsoid.EquatorialCircumference > 0.0);
            // Metres per degree along the equator: for circumference C the scale is C/360, and one
            // degree of latitude spans C/360 of northing.
            this.mScale = this.mDatum.Ellipsoid.EquatorialCircumference / 360.0;
            this.mCosPhi1 = Math.Cos(this.mPhi1 * Math.PI / 180.0);
            DebugHelper.Assert(this.mScale > 0.0);
            DebugHelper.Assert(this.mCosPhi1 > 0.0);

            this.Initialise(8);
        }

        protected override bool DatumToWorld_Unbounded(
            double lat, double lon, out double easting, out double northing)
        {
            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(lat));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lon));

            // With phi1 at 0 the cosine is 1. For example, lat 45, lon 90 gives northing 45·C/360
            // = C/8 and easting C/4.
            easting = lon * this.mCosPhi1 * this.mScale;
            northing = lat * this.mScale;
            return true;
        }

        protected override bool WorldToDatum_Unbounded(
            double easting, double northing, out double lat, out double lon)
        {
            lat = northing / this.mScale;
            lon = easting / (this.mCosPhi1 * this.mScale);
            // The flag is false if either Snap call returns false, and because of &&, longitude is
            // not snapped once latitude fails. Both values still pass through CorrectLat and
            // CorrectLon before return.
            bool ret = MathHelper.Snap(ref lat, -90.0, 90.0, this.EpsilonDeg)
                && MathHelper.Snap(ref lon, -180.0, 180.0, this.EpsilonDeg);
            lat = GeoPoint2d.CorrectLat(lat);
            lon = GeoPoint2d.CorrectLon(lon);
            return ret;
        }

        #endregion

        #region Data members

        private Datum mDatum;
        private double mPhi1;
        private double mCosPhi1;
        private double mScale;
        private GeoBox2d mDatumBounds = new GeoBox2d(-90.0, 90.0, 180.0);

        #endregion
    }
}
