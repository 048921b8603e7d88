using System;
using ALRITRA.Frameworks.Core.Geometry;

namespace ALRITRA.Frameworks.Core.Magnetism
{
    /// <summary>
    /// The World Magnetic Model evaluation shared by the models of each epoch. A model holds only
    /// its epoch and coefficients; a computation keeps its values in locals, so one instance can
    /// serve all callers at once.
    /// </summary>
    internal abstract class WmmBase
    {
        /// <summary>
        /// The coefficient rows are {n, m, g, h, gdot, hdot}, ordered by n, then m, up to degree 12.
        /// </summary>
        protected WmmBase(double epochYear, double[,] coeffs)
        {
            mEpochYear = epochYear;
            mCoeffs = coeffs;
        }

        #region #Public substance members

        /// <summary>
        /// The declination in degrees, east positive, at a WGS84 position and altitude in metres.
        /// </summary>
        public double CalcDeclination(IGeoPoint2d position84, double altitudeM84, DateTime timeUtc)
        {
            double declinationDeg, inclinationDeg, totalIntensityNt, gridVariationDeg;
            CalcParameters(position84, altitudeM84, timeUtc, out declinationDeg, out inclinationDeg,
                           out totalIntensityNt, out gridVariationDeg);
            return declinationDeg;
        }

        /// <summary>
        /// Declination (east positive) and inclination (down positive) in degrees, total intensity
        /// in nT, and grid variation in degrees at a WGS84 position and altitude in metres.
        /// </summary>
        public void CalcParameters(IGeoPoint2d position84, double altitudeM84, DateTime timeUtc,
                                   out double declinationDeg, out double inclinationDeg,
                                   out double totalIntensityNt, out double gridVariationDeg)
        {
            double dt = DecimalYear(timeUtc) - mEpochYear;
            double lat = position84.Lat * Math.PI / 180.0;
            double lon = position84.Lon * Math.PI / 180.0;

            // Geodetic to geocentric spherical coordinates on the WGS84 ellipsoid.
            double e2 = Ellipsoid.Wgs84.Eccentricity2;
            double sinLat = Math.Sin(lat);
            double rc = Ellipsoid.Wgs84.SemiMajorAxis / Math.Sqrt(1.0 - e2 * sinLat * sinLat);
            double p = (rc + altitudeM84) * Math.Cos(lat);
            double z = (rc * (1.0 - e2) + altitudeM84) * sinLat;
            double r = Math.Sqrt(p * p + z * z);
            double latC = Math.Asin(z / r);

            // Schmidt semi-normalised associated Legendre functions of the colatitude and their
            // derivatives with respect to it.
            double cosT = Math.Sin(latC);
            double sinT = Math.Cos(latC);
            double[,] pnm = new double[cMaxDegree + 1, cMaxDegree + 1];
            double[,] dpnm = new double[cMaxDegree + 1, cMaxDegree + 1];
            pnm[0, 0] = 1.0;
            for (int m = 0; m <= cMaxDegree; m++)
            {
                if (m == 1)
                {
                    pnm[1, 1] = sinT;
                    dpnm[1, 1] = cosT;
                }
                else if (m > 1)
                {
                    double k = Math.Sqrt((2.0 * m - 1.0) / (2.0 * m));
                    pnm[m, m] = k * sinT * pnm[m - 1, m - 1];
                    dpnm[m, m] = k * (cosT * pnm[m - 1, m - 1] + sinT * dpnm[m - 1, m - 1]);
                }
                for (int n = m + 1; n <= cMaxDegree; n++)
                {
                    double k1 = Math.Sqrt(n * n - m * m);
                    double k2 = (n - 1 > m) ? Math.Sqrt((n - 1) * (n - 1) - m * m) : 0.0;
                    double p2 = (n - 1 > m) ? pnm[n - 2, m] : 0.0;
                    double dp2 = (n - 1 > m) ? dpnm[n - 2, m] : 0.0;
                    pnm[n, m] = ((2 * n - 1) * cosT * pnm[n - 1, m] - k2 * p2) / k1;
                    dpnm[n, m] = ((2 * n - 1) * (cosT * dpnm[n - 1, m] - sinT * pnm[n - 1, m]) - k2 * dp2) / k1;
                }
            }

            // Spherical harmonic sums for the geocentric north (x), east (y) and down (z) field.
            double bx = 0.0, by = 0.0, bz = 0.0;
            double ratio = cRefRadiusM / r;
            for (int i = 0; i < mCoeffs.GetLength(0); i++)
            {
                int n = (int)mCoeffs[i, 0];
                int m = (int)mCoeffs[i, 1];
                double g = mCoeffs[i, 2] + mCoeffs[i, 4] * dt;
                double h = mCoeffs[i, 3] + mCoeffs[i, 5] * dt;
                double cosM = Math.Cos(m * lon);
                double sinM = Math.Sin(m * lon);
                double scale = Math.Pow(ratio, n + 2);
                double gh = g * cosM + h * sinM;
                bx += scale * gh * dpnm[n, m];
                by += scale * m * (g * sinM - h * cosM) * pnm[n, m];
                bz -= scale * (n + 1) * gh * pnm[n, m];
            }
            by /= sinT;

            // Rotate back from geocentric to geodetic.
            double psi = latC - lat;
            double x = bx * Math.Cos(psi) - bz * Math.Sin(psi);
            double y = by;
            double down = bx * Math.Sin(psi) + bz * Math.Cos(psi);
            double horizontal = Math.Sqrt(x * x + y * y);

            declinationDeg = Math.Atan2(y, x) * 180.0 / Math.PI;
            inclinationDeg = Math.Atan2(down, horizontal) * 180.0 / Math.PI;
            totalIntensityNt = Math.Sqrt(horizontal * horizontal + down * down);
            gridVariationDeg = CalcGridVariation(position84.Lat, position84.Lon, declinationDeg);
        }

        #endregion

        #region #Private substance members

        /// <summary>
        /// The year with the elapsed part of it as a fraction.
        /// </summary>
        private static double DecimalYear(DateTime timeUtc)
        {
            DateTime start = new DateTime(timeUtc.Year, 1, 1, 0, 0, 0, timeUtc.Kind);
            double days = DateTime.IsLeapYear(timeUtc.Year) ? 366.0 : 365.0;
            return timeUtc.Year + (timeUtc - start).TotalDays / days;
        }

        /// <summary>
        /// Grid variation as the model defines it: against the polar stereographic grid north of
        /// 55N and south of 55S, else against the UTM grid of the zone. Kept in [-180, 180).
        /// </summary>
        private static double CalcGridVariation(double latDeg, double lonDeg, double declinationDeg)
        {
            double gv;
            if (latDeg >= cPolarGridLatDeg)
            {
                gv = declinationDeg - lonDeg;
            }
            else if (latDeg <= -cPolarGridLatDeg)
            {
                gv = declinationDeg + lonDeg;
            }
            else
            {
                // Meridian convergence of the UTM zone (series in the longitude from the central
                // meridian; no zone exceptions fall between 55S and 55N).
                double lon = MathHelper.NormalizeAngle(lonDeg + 180.0) - 180.0;
                double centralMeridian = 6.0 * Math.Floor((lon + 180.0) / 6.0) - 177.0;
                double l = (lon - centralMeridian) * Math.PI / 180.0;
                double lat = latDeg * Math.PI / 180.0;
                double lc2 = l * l * Math.Cos(lat) * Math.Cos(lat);
                double eta2 = Ellipsoid.Wgs84.EccentricityPrime2 * Math.Cos(lat) * Math.Cos(lat);
                double tan2 = Math.Tan(lat) * Math.Tan(lat);
                double convergence = l * Math.Sin(lat) *
                    (1.0 + lc2 / 3.0 * (1.0 + 3.0 * eta2 + 2.0 * eta2 * eta2) + lc2 * lc2 / 15.0 * (2.0 - tan2));
                gv = declinationDeg - convergence * 180.0 / Math.PI;
            }
            return MathHelper.NormalizeAngle(gv + 180.0) - 180.0;
        }

        #endregion

        #region #Private data members

        private readonly double mEpochYear;

        private readonly double[,] mCoeffs;

        #endregion

        #region #Static data members

        private const int cMaxDegree = 12;

        /// <summary>The reference radius of the model's spherical harmonics in metres.</summary>
        private const double cRefRadiusM = 6371200.0;

        /// <summary>Beyond this latitude the grid is polar stereographic.</summary>
        private const double cPolarGridLatDeg = 55.0;

        #endregion
    }
}
