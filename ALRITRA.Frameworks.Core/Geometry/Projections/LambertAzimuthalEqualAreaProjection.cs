/*
 * Maps between datum coordinates and a plane with the ellipsoidal Lambert azimuthal equal-area
 * formulas, working through authalic latitudes around a chosen centre. SetParameters normalises
 * the centre and precomputes the terms both directions share, so it must run before either
 * transform; the constructor runs it with WGS84 and centre (0, 0). A centre at exactly ±90 takes
 * separate polar formulas, selected in both directions by the cosine of the centre's authalic
 * latitude being zero; other centres use the oblique form. The forward transform reports failure
 * on NaN output, and the inverse snaps its result into the valid ranges.
 */
namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
    using System;
    using ALRITRA.Frameworks.Core.Properties;

    /// <summary>
    /// Class implementing the Lambert Azimuthal Equal Area projection.
    /// </summary>
    public class LambertAzimuthalEqualAreaProjection : Projection
     {
        #region Projection Members

        public override string Name
        {
            get { return Resources.LambertAzimuthalEqualAreaStr; }
        }

        public override Datum Datum
        {
            get { return this.mDatum; }
        }

        public override double? DatumSeamMeridian
        {
            // The LAEA projection has no seam.
            get { return null; }
        }

        public override double DatumCentralMeridian
        {
            get { return this.mLon0; }
        }

        public override double DatumDensestParallel
        {
            // The LAEA projection takes the datum center point as a point mapping
            // to a geo point lat/lon = (90,0) or (-90,0) in datum coordinates.
            // So the datum's densest parallel is defined to be one of these, depending
            // on whether the pole is a point.
            get { return this.mNorthPoleIsPoint ? 90.0 : -90.0; }
        }

        public override bool NorthPoleIsPoint
        {
            get { return this.mNorthPoleIsPoint; }
        }

        public override bool SouthPoleIsPoint
        {
            get { return this.mSouthPoleIsPoint; }
        }

        public override GeoBox2d DatumBounds
        {
            get { return this.mDatumBounds; }
        }

        public double CenterLat
        {
            get { return this.mPhi1; }
        }

        public double CenterLon
        {
            get { return this.mLon0; }
        }
        #endregion

        #region Construction

        public LambertAzimuthalEqualAreaProjection()
        {
            this.SetParameters(Wgs84Datum.Instance, 0.0, 0.0);
        }

        #endregion

        #region Other overrides

        /// <summary>
        /// Equivalence requires the same class, an equivalent datum, and exactly equal normalised
        /// centre latitude and longitude.
        /// </summary>
        public override bool IsEquivalent(Projection p)
        {
            if (!(p is LambertAzimuthalEqualAreaProjection))
            {
                return false;
            }
            var laea = (LambertAzimuthalEqualAreaProjection)p;
            return
                laea.mDatum.IsEquivalentTo(this.mDatum) &&
                laea.mPhi1 == this.mPhi1 &&
                laea.mLon0 == this.mLon0;
        }

        #endregion

        public void SetParameters(Datum datum, double phi1, double lon0)
        {
            if (datum == null)
            {
                throw new ArgumentNullException("datum");
            }

            this.mDatum = datum;
            // The centre is normalised first, so the exact ±90 tests below see corrected values.
            this.mPhi1 = GeoPoint2d.CorrectLat(phi1);
            this.mLon0 = GeoPoint2d.CorrectLon(lon0);

            double phi1Rad = this.mPhi1 * Math.PI / 180.0;
            // qp is q at the pole. The forward polar branch takes the square root of qp minus or
            // plus q.
            this.mQp = this.mDatum.Ellipsoid.Q(Math.PI / 2.0);
            this.mLon0Rad = this.mLon0 * Math.PI / 180.0;

            // At a pole the authalic latitude is ±90, so its sine is ±1 and its cosine 0; these
            // are set directly instead of computed. mCBeta1 being 0 later selects the polar
            // branches.
            if (this.mPhi1 == 90.0)
            {
                this.mSBeta1 = 1;
                this.mCBeta1 = 0;
                this.mM1 = 0;
            }
            else if (this.mPhi1 == -90.0)
            {
                this.mSBeta1 = -1;
                this.mCBeta1 = 0;
                this.mM1 = 0;
            }
            else
            {
                double beta1Rad = this.mDatum.Ellipsoid.AuthalicLatRad(phi1Rad);
                this.mSBeta1 = Math.Sin(beta1Rad);
                this.mCBeta1 = Math.Cos(beta1Rad);
                double cPhi1 = Math.Cos(phi1Rad);
                double sPhi1 = Math.Sin(phi1Rad);
                double e2 = this.mDatum.Ellipsoid.Eccentricity2;
                // m1 = cos φ1 / sqrt(1 − e² sin² φ1); it enters the oblique scale factor h in both
                // directions.
                this.mM1 = cPhi1 / Math.Sqrt(1.0 - (e2 * sPhi1 * sPhi1));
            }

            // Projected result is a plane, but display region is a cylinder - so the pole is:
            // Point at true poles (i.e. polar datums);
            // Not point at other points. 
            this.mNorthPoleIsPoint = mPhi1 >= 0;
            // An equatorial centre sets both flags true, a northern centre sets only the north
            // flag, and a southern centre only the south.
            this.mSouthPoleIsPoint = mPhi1 <= 0; 

            this.mDatumBounds = GeoBox2d.Full;
        }

        protected override bool DatumToWorld_Unbounded(
            double lat, double lon, out double easting, out double northing)
        {
            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(lat));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lon));

            double latRad = lat * Math.PI / 180.0;
            double lonRad = lon * Math.PI / 180.0;

            // Longitude is measured from the centre meridian, in radians.
            double deltaLon = lonRad - this.mLon0Rad;
            double cdLon = Math.Cos(deltaLon);
            double sdLon = Math.Sin(deltaLon);

            double semiMajorAxis = this.mDatum.Ellipsoid.SemiMajorAxis;
            if (this.mCBeta1 == 0)
            {
                double q = this.mDatum.Ellipsoid.Q(latRad);
                // Polar aspects use rho = a·sqrt(qp ∓ q). At the centre pole q equals ±qp, so rho
                // is 0 and the pole maps to the origin. The north aspect puts the central meridian
                // below the pole (northing −rho·cosΔλ), and the south aspect puts it above.
                if (this.mSBeta1 > 0)
                {
                    // Polar north aspect.
                    double rho = semiMajorAxis * Math.Sqrt(this.mQp - q);
                    easting = rho * sdLon;
                    northing = -rho * cdLon;
                }
                else
                {
                    // Polar south aspect.
                    double rho = semiMajorAxis * Math.Sqrt(this.mQp + q);
                    easting = rho * sdLon;
                    northing = rho * cdLon;
                }
            }
            else
            {
                double betaRad = this.mDatum.Ellipsoid.AuthalicLatRad(latRad);
                double cBeta = Math.Cos(betaRad);
                double sBeta = Math.Sin(betaRad);
                double equalAreaRadius = this.mDatum.Ellipsoid.EqualAreaSphere.Radius;
                // h trades easting scale against northing scale, and k is the equal-area sphere
                // radius times sqrt(2/(1 + sinβ1 sinβ + cosβ1 cosβ cosΔλ)). At the centre that
                // denominator is 2, so k equals the radius and both outputs are 0.
                double h = (semiMajorAxis * this.mM1) / (equalAreaRadius * this.mCBeta1);
                double k =
                    equalAreaRadius *
                    Math.Pow(2.0 / (1.0 + (this.mSBeta1 * sBeta) + (this.mCBeta1 * cBeta * cdLon)), 0.5);
                easting = k * h * cBeta * sdLon;
                northing = (k / h) * ((this.mCBeta1 * sBeta) - (this.mSBeta1 * cBeta * cdLon));
            }

            // Any NaN output is replaced by (0, 0) and reported as failure, so callers must check
            // the return value rather than the coordinates.
            if (double.IsNaN(easting) || double.IsNaN(northing))
            {
                easting = northing = 0.0;
                return false;
            }

            return true;
        }

        protected override bool WorldToDatum_Unbounded(
            double easting, double northing, out double lat, out double lon)
        {
            double latRad, lonRad;
            double semiMajorAxis = this.mDatum.Ellipsoid.SemiMajorAxis;
            double equalAreaRadius = this.mDatum.Ellipsoid.EqualAreaSphere.Radius;
            if (this.mCBeta1 == 0)
            {
                // q here is the closed-form value at the pole, and beta = asin(1 − rho²/(a²q))
                // recovers the authalic latitude. InvAuthalicLatRad then turns that back into
                // geodetic latitude.
                double e = this.mDatum.Ellipsoid.Eccentricity;
                double e2 = this.mDatum.Ellipsoid.Eccentricity2;
                double rho = Math.Sqrt((easting * easting) + (northing * northing));
                double q =
                    1.0 - (((1.0 - e2) / (2.0 * e)) * Math.Log((1.0 - e) / (1.0 + e)));
                double beta = Math.Asin(1.0 - ((rho * rho) / (semiMajorAxis * semiMajorAxis * q)));
                if (this.mSBeta1 > 0)
                {
                    latRad = this.mDatum.Ellipsoid.InvAuthalicLatRad(beta);
                    // The atan2 arguments mirror the forward signs: easting over −northing for the
                    // north aspect, easting over northing for the south.
                    lonRad = this.mLon0Rad + Math.Atan2(easting, -northing);
                }
                else
                {
                    latRad = this.mDatum.Ellipsoid.InvAuthalicLatRad(-beta);
                    lonRad = this.mLon0Rad + Math.Atan2(easting, northing);
                }
            }
            else
            {
                double h = (semiMajorAxis * this.mM1) / (equalAreaRadius * this.mCBeta1);
                // rp undoes the h scaling to give the distance from the centre on the equal-area
                // sphere. c = 2·asin(rp/2R) is the matching angular distance.
                double rp =
                    Math.Sqrt(
                        ((easting / h) * (easting / h))
                        + (h * northing * (h * northing)));
                double c = 2.0 * Math.Asin(rp / (2.0 * equalAreaRadius));
                double sC = Math.Sin(c);
                double cC = Math.Cos(c);
                // At rp 0 the general formula would divide zero by zero, so the origin maps
                // straight back to the centre's authalic latitude.
                double beta = (rp == 0.0) ? Math.Asin(this.mSBeta1) : Math.Asin((cC * this.mSBeta1) + ((h * northing * sC * this.mCBeta1) / rp));
                latRad = this.mDatum.Ellipsoid.InvAuthalicLatRad(beta);
                lonRad =
                    this.mLon0Rad +
                    Math.Atan2(
                        easting * sC,
                        (h * rp * this.mCBeta1 * cC) - (h * h * northing * this.mSBeta1 * sC));
            }

            lat = latRad * 180.0 / Math.PI;
            // Longitude is normalised before and after snapping. The flag is false when either
            // Snap call fails, and && skips the longitude snap once latitude fails.
            lon = GeoPoint2d.CorrectLon(lonRad * 180.0 / Math.PI);
            bool ret = MathHelper.Snap(ref lat, -90.0, 90.0, this.EpsilonDeg)
                && MathHelper.Snap(ref lon, -180.0, 180.0, this.EpsilonDeg);
            lat = GeoPoint2d.CorrectLat(lat);
            lon = GeoPoint2d.CorrectLon(lon);
            return ret;
        }

        #region Data members

        private Datum mDatum;
        private bool mNorthPoleIsPoint;
        private bool mSouthPoleIsPoint;
        private GeoBox2d mDatumBounds;
        private double mPhi1;
        private double mLon0;
        private double mQp;
        private double mLon0Rad;
        /// <summary>
        /// These are the cosine and sine of the centre's authalic latitude; a cosine of exactly 0
        /// marks the polar aspect.
        /// </summary>
        private double mCBeta1;
        private double mSBeta1;
        private double mM1;

        #endregion
    }
}
