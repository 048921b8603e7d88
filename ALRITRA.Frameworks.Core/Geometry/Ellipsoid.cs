using System;

namespace ALRITRA.Frameworks.Core.Geometry {
    /// <summary>
    /// Represents a ellipsoid model of the earth with various
    /// functions related to geodetic calculations.
    /// </summary>
    public class Ellipsoid {
        /// <summary>Semimajor axis (equatorial radius) in meters</summary>
        private readonly double mA;
        /// <summary>Semiminor axis (polar radius) in meters</summary>
        private readonly double mB;
        /// <summary>Flattening</summary>
        private readonly double mF;
        /// <summary>Eccentricity</summary>
        private readonly double mE;
        /// <summary>Eccentricity squared</summary>
        private readonly double mE2;
        /// <summary>Surface area in square meters</summary>
        private readonly double mArea;
        /// <summary>Second eccentricity squared</summary>
        private readonly double mEPrime2;
        /// <summary>Third flattening</summary>
        private readonly double mE1;

        /// <summary>The Wgs84 Earth model</summary>
        public static readonly Ellipsoid Wgs84 = new Ellipsoid(6378137.0, 0.0033528106647474805);

        /// <summary>Gets the semimajor axis</summary>
        public double SemiMajorAxis { get { return mA; } }
        /// <summary>Gets the semiminor axis</summary>
        public double SemiMinorAxis { get { return mB; } }
        /// <summary>Gets the flattening</summary>
        public double Flattening { get { return mF; } }
        /// <summary>Gets the eccentricity</summary>
        public double Eccentricity { get { return mE; } }
        /// <summary>Gets the eccentricity squared</summary>
        public double Eccentricity2 { get { return mE2; } }
        /// <summary>Gets the surface area in square meters</summary>
        public double Area { get { return mArea; } }
        private readonly Sphere mEqualAreaSphere = null;
        /// <summary>Gets the sphere of equal surface area</summary>
        public Sphere EqualAreaSphere { get { return mEqualAreaSphere; } }
        /// <summary>Gets the eccentricity prime squared</summary>
        public double EccentricityPrime2 { get { return mEPrime2; } }

        /// <summary>
        /// The tolerance is in degrees, applied around 90 and 270 to choose the east/west branch of
        /// the rhumb formulas.
        /// </summary>
        const double cRhumbAngleEpsilonDegrees = 0.5;

        /// <summary>
        /// Initializes a new instance of the <see cref="Ellipsoid"/> class.
        /// </summary>
        /// <param name="semiMajorAxis">The semimajor axis in meters.</param>
        /// <param name="flattening">The unitless flattening value.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// semiMajorAxis - semiMajorAxis must be positive
        /// or
        /// flattening - flattening must be nonnegative and less than 1
        /// </exception>
        public Ellipsoid(double semiMajorAxis, double flattening) {
            // The two checks reject non-positive axes and flattenings outside [0, 1). As a result
            // b > 0 and e² < 1, so the square roots and divisions below stay defined.
            if (semiMajorAxis <= 0) {
                throw new ArgumentOutOfRangeException("semiMajorAxis must be positive");
            }
            if (flattening < 0 || flattening >= 1) {
                throw new ArgumentOutOfRangeException("flattening must be nonnegative and less than 1");
            }
            mA = semiMajorAxis;
            mF = flattening;
            // For Wgs84 (a = 6378137, f ≈ 0.0033528), b ≈ 6356752.314 m and e² = 2f - f² ≈
            // 0.00669438.
            mB = mA * (1 - mF);
            mE2 = 2 * mF - mF * mF;
            mE = Math.Sqrt(mE2);
            mEPrime2 = mE2 / (1 - mE2);
            // Third flattening n = (1 - b/a) / (1 + b/a), used as mE1 by FootpointLatRad.
            mE1 = (1 - Math.Sqrt(1 - mE2)) / (1 + Math.Sqrt(1 - mE2));
            // The general area formula divides by e, so a sphere (f = 0) is handled separately as
            // 4·pi·a².
            if (mE == 0) {
                mArea = 4 * Math.PI * mA * mA;
                mEqualAreaSphere = new Sphere(mA);
            }
            else {
                // For Wgs84 this gives about 5.10066e14 m², and the equal-area sphere radius is
                // about 6371007 m.
                mArea = 2 * Math.PI * mA * mA + Math.PI * (mB * mB / mE) * Math.Log((1 + mE) / (1 - mE));
                mEqualAreaSphere = new Sphere(Math.Sqrt(mArea / (4 * Math.PI)));
            }
        }

        #region Equality overrides
        /// <summary>
        /// Returns a <see cref="System.Boolean"/> that represents whether this instance and 
        /// a specified object, which must also be a <see cref="Ellipsoid"/> object, have 
        /// the same semiminor and semimajor axes.
        /// </summary>
        /// <param name="obj">An object to compare to this instance.</param>
        /// <returns>A <see cref="System.Boolean"/> that represents whether this instance and 
        /// obj are equal.</returns>
        public override bool Equals(object obj) {
            var e = obj as Ellipsoid;
            // Equality compares a and b only. Every other field is derived from them, so equal
            // axes imply equal models.
            return e != null && e.mA == mA && e.mB == mB;
        }
        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="GetHashCode"/> is suitable for 
        /// use in hashing algorithms and data structures, such as a hash table.
        /// </summary>
        /// <returns>A hash code for the current <see cref="Object"/>.</returns>
        public override int GetHashCode() {
            // The hash uses the same two fields as Equals, which keeps the two consistent.
            return HashingHelper.ComposeHashCodes(mA, mB);
        }
        #endregion

        /// <summary>
        /// Converts a geographic coordinate to a Cartesian.
        /// </summary>
        /// <param name="lat">Input latitude in degrees.</param>
        /// <param name="lon">Input longitude in degrees.</param>
        /// <param name="height">Input height in meters.</param>
        /// <param name="x">Output x-component in meters.</param>
        /// <param name="y">Output y-component in meters.</param>
        /// <param name="z">Output z-component in meters.</param>
        public void GeoToCart(double lat, double lon, double height, out double x, out double y, out double z) {
            double rLat = lat * (Math.PI / 180);
            double rLon = lon * (Math.PI / 180);
            double cosLat = Math.Cos(rLat);
            double sinLat = Math.Sin(rLat);
            double sinLat2 = sinLat * sinLat;
            // n is the prime vertical radius of curvature. It equals a at the equator and a /
            // sqrt(1 - e²) at the poles.
            double n = mA / Math.Sqrt(1 - mE2 * sinLat2);
            x = (n + height) * cosLat * Math.Cos(rLon);
            y = (n + height) * cosLat * Math.Sin(rLon);
            // The z term uses (1 - e²)·n because the surface point lies at (1 - e²)·n·sin(lat)
            // along the axis, not n·sin(lat).
            z = ((1 - mE2) * n + height) * sinLat;
        }

        /// <summary>
        /// Converts from Cartesian to geographic.
        /// </summary>
        /// <param name="x">Input x-component in meters.</param>
        /// <param name="y">Input y-component in meters.</param>
        /// <param name="z">Input z-component in meters.</param>
        /// <param name="lat">Output latitude in degrees.</param>
        /// <param name="lon">Output longitude in degrees.</param>
        /// <param name="height">Output height in meters.</param>
        /// <remarks>
        /// <para>See Bowring, B. R. (1985) </para>
        /// </remarks>
        public void CartToGeo(double x, double y, double z, out double lat, out double lon, out double height) {
            double latRad, lonRad;
            double r = Math.Sqrt(x * x + y * y);
            // On the polar axis, longitude is undefined and the latitude is ±90 according to the
            // sign of z. The height is measured from the pole, which lies b from the center.
            if (r == 0) {
                latRad = z >= 0 ? Math.PI / 2 : -Math.PI / 2;
                lonRad = 0; //To make the math work, lonRad = 0 gives the correct point.
                height = Math.Abs(z) - mB;
            }
            else {
                double rho = Math.Sqrt(r * r + z * z);
                // Bowring's starting parametric latitude. A single correction step follows without
                // iteration.
                double beta = Math.Atan(z / r * (1 - mF + mE2 * mA / rho));
                double sinBeta = Math.Sin(beta);
                double sinBeta3 = sinBeta * sinBeta * sinBeta;
                double cosBeta = Math.Cos(beta);
                double cosBeta3 = cosBeta * cosBeta * cosBeta;
                latRad = Math.Atan2(z * (1 - mF) + mE2 * mA * sinBeta3, (1 - mF) * (r - mE2 * mA * cosBeta3));
                lonRad = Math.Atan2(y, x);
                double sinLat = Math.Sin(latRad);
                double sinLat2 = sinLat * sinLat;
                // This height form avoids dividing by cos(lat), so it stays finite near the poles.
                height = r * Math.Cos(latRad) + z * sinLat - mA * Math.Sqrt(1 - mE2 * sinLat2);
            }
            // CorrectLat and CorrectLon bring the degree values into range before they are
            // returned.
            //Have latitude in degrees between (-90, 90) and longitude in degrees between (-180,180).
            lat = GeoPoint2d.CorrectLat(latRad * 180 / Math.PI);
            lon = GeoPoint2d.CorrectLon(lonRad * 180 / Math.PI);
        }
        public CartPoint3d GeoToCart(GeoPoint3d p) {
            double x, y, z;
            GeoToCart(p.Lat, p.Lon, p.Height, out x, out y, out z);
            return new CartPoint3d(x, y, z);
        }
        public GeoPoint3d CartToGeo(CartPoint3d p) {
            double lat, lon, height;
            CartToGeo(p.X, p.Y, p.Z, out lat, out lon, out height);
            return new GeoPoint3d(lat, lon, height);
        }

        /// <summary>
        /// Gets the length of the polar circumference in meters.
        /// </summary>
        /// <returns>Polar circumference in meters.</returns>
        public double PolarCircumference() {
            // Ramanujan's approximation for the perimeter of an ellipse with semi-axes a and b. It
            // is exact when a equals b.
            return Math.PI * (3 * (mA + mB) - Math.Sqrt((3 * mA + mB) * (mA + 3 * mB)));
        }

        /// <summary>
        /// Gets the length of the equatorial circumference in meters.
        /// </summary>
        public double EquatorialCircumference { get { return 2 * Math.PI * mA; } }

        /// <summary>
        /// Gets the radius of curvature for spanning meridians in meters.
        /// </summary>
        /// <param name="lat">The latitude in degrees.</param>
        /// <returns>Meridional radius of curvature in meters.</returns>
        public double MeridionalRadius(double lat) {
            double rLat = lat * (Math.PI / 180);
            double sinLat = Math.Sin(rLat);
            double sinLat2 = sinLat * sinLat;
            // At the equator, sin(lat) = 0 and this returns a(1 - e²).
            return mA * (1 - mE2) / Math.Pow(1 - mE2 * sinLat2, 1.5);
        }

        /// <summary>
        /// Calculates "q" for computing the authalic latitude.
        /// </summary>
        /// <param name="latRad">The latitude in radians.</param>
        /// <returns>"q"</returns>
        /// <remarks>Snyder p 16.</remarks>
        public double Q(double latRad) {
            double sinLat = Math.Sin(latRad);
            return (1 - mE2) * (sinLat / (1 - (mE2 * sinLat * sinLat)) - (1.0 / (2.0 * mE)) * Math.Log((1 - mE * sinLat) / (1 + mE * sinLat)));
        }
        /// <summary>
        /// Calculates the authalic latitude
        /// </summary>
        /// <param name="latRad">The input latitude in radians.</param>
        /// <returns>The authalic latitude in radians.</returns>
        /// <remarks>Snyder p 17.</remarks>
        public double AuthalicLatRad(double latRad) {
            double eccentSquared = mE2 * mE2;
            double eccentCubed = eccentSquared * mE2;
            // The series is truncated at e⁶, and the last harmonic coefficient is therefore 0.
            return latRad + Sin2468(latRad,
                -(mE2 / 3 + 31 * eccentSquared / 180 + 59 * eccentCubed / 560),
                17 * eccentSquared / 360 + 61 * eccentCubed / 1260,
                -(383 * eccentCubed / 45360), 0d);
        }
        /// <summary>
        /// Calculates the inverse of the authalic latitude.
        /// </summary>
        /// <param name="beta">Input authalic latitude in radians.</param>
        /// <returns>The geographic latitude in radians.</returns>
        public double InvAuthalicLatRad(double beta) {
            double eccentSquared = mE2 * mE2;
            double eccentCubed = eccentSquared * mE2;
            return beta + Sin2468(beta, mE2 / 3 + 31 * eccentSquared / 180 + 517 * eccentCubed / 5040, 23 * eccentSquared / 360 + 251 * eccentCubed / 3780, 761 * eccentCubed / 45360, 0d);
        }
        /// <summary>
        /// Distance along the meridian from the equator to an input latitude.
        /// </summary>
        /// <param name="latRad">The latitude in radians.</param>
        /// <returns>The distance along the meridian from the equator to the 
        /// input latitude in meters.</returns>
        public double MeridionalDistance(double latRad) {
            double eccentSquared = mE2 * mE2;
            double eccentCubed = eccentSquared * mE2;
            // Series in e² through e⁶. At latRad = pi/2 it gives the quarter meridian, because the
            // sine terms vanish there.
            return mA * ((1 - mE2 / 4 - 3 * eccentSquared / 64 - 5 * eccentCubed / 256) * latRad + Sin2468(latRad, -(3 * mE2 / 8 + 3 * eccentSquared / 32 + 45 * eccentCubed / 1024),
                                           15 * eccentSquared / 256 + 45 * eccentCubed / 1024, -(35 * eccentCubed / 3072), 0d));
        }

        /// <summary>
        /// A value of 0 means neither Vincenty loop runs at all.
        /// </summary>
        private int mVincentysMaxIterations = 20;

        /// <summary>
        /// Gets or sets the maximum iteration for Vincetys method.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">Maximum iteration must be non-negative</exception>
        public int VincetysMaxIterations {
            get { return mVincentysMaxIterations; }
            set {
                if (value < 0) {
                    throw new ArgumentOutOfRangeException("value must be nonnegative");
                }
                mVincentysMaxIterations = value;
            }
        }

        /// <summary>
        /// This is the tolerance on successive lambda or sigma values, in radians.
        /// </summary>
        private double mVincentysEpsilon = 1e-12;

        /// <summary>
        /// Gets or sets the epsilon to be used to detemine convergence in Vincetys algorithm.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">Epsilon must be non-negative.</exception>
        public double VincentysEpsilon {
            get { return mVincentysEpsilon; }
            set {
                if (value < 0) {
                    throw new ArgumentOutOfRangeException("value", "value must be nonnegative");
                }
                mVincentysEpsilon = value;
            }
        }

        /// <summary>
        /// Types of path to be used in calculating the vector from
        /// one geographic coordinate to another.
        /// </summary>
        public enum PathTypes {
            /// <summary>
            /// Path along the surface of the geoid defined by the shortest distance between
            /// two points radiating from the center of the earth.
            /// </summary>
            GREAT_CIRCLE,
            /// <summary>
            /// Path of constant azimuth along the surface of the geoid.
            /// </summary>
            RHUMB_LINE
        };

        /// <summary>
        /// Gets the result of the inverse geodetic problem.
        /// </summary>
        /// <param name="p1">Starting point.</param>
        /// <param name="p2">Ending point.</param>
        /// <param name="pathType">Type of path to calculate.</param>
        /// <param name="v">Output <see cref="PolarVector2d"/>.</param>
        /// <returns>True if the algorithm converges, false otherwise.</returns>
        public bool VectorBetween(IGeoPoint2d p1, IGeoPoint2d p2, PathTypes pathType, out PolarVector2d v) {
            if (p1 == null) {
                throw new ArgumentNullException("p1");
            }
            if (p2 == null) {
                throw new ArgumentNullException("p2");
            }
            if (pathType == PathTypes.GREAT_CIRCLE) {
                return VectorOnGreatCircleBetween(p1, p2, out v);
            }
            return VectorOnRhumbLineBetween(p1, p2, out v);
        }

        /// <summary>
        /// Gets the result of the inverse geodetic problem along a great circle geodesic
        /// between the specified points.
        /// </summary>
        /// <param name="p1">First point.</param>
        /// <param name="p2">Second point.</param>
        /// <param name="v">The vector out.</param>
        /// <returns>True if the algorithm converges, false otherwise.</returns>
        /// <remarks>Based on Thaddeus Vincenty's 1975 solution.</remarks>
        public bool VectorOnGreatCircleBetween(IGeoPoint2d p1, IGeoPoint2d p2, out PolarVector2d v) {
            double lat1 = GeoPoint2d.CorrectLat(p1.Lat) * Math.PI / 180;
            double lat2 = GeoPoint2d.CorrectLat(p2.Lat) * Math.PI / 180;
            double lon1 = GeoPoint2d.CorrectLon(p1.Lon) * Math.PI / 180;
            double lon2 = GeoPoint2d.CorrectLon(p2.Lon) * Math.PI / 180;

            // Declarations for algorithm.
            double U1, U2;
            double sinU1, cosU1, sinU2, cosU2;
            double lambda, l;
            double sinLambda, cosLambda, sinSqSigma, sinSigma, cos2SigmaM;
            double cosSigma, sigma;
            double temp, temp2, c;
            double cosSqrAlpha, u2, A, B, deltaSigma, sinAlpha;
            double s;
            double fwdAzimuth;

            // If the points are the same, return now.
            if (lat1 == lat2 && lon1 == lon2) {
                v = PolarVector2d.Zero;
                return true;
            }

            U1 = Math.Atan((1 - mF) * Math.Tan(lat1));
            U2 = Math.Atan((1 - mF) * Math.Tan(lat2));
            cosU1 = Math.Cos(U1);
            cosU2 = Math.Cos(U2);
            sinU1 = Math.Sin(U1);
            sinU2 = Math.Sin(U2);
            lambda = lon2 - lon1;

            l = lambda;

            int i;
            // Lambda is iterated until two successive values differ by at most VincentysEpsilon.
            // Breaking out leaves i below the maximum, which is how convergence is detected below.
            for (i = 0; i < mVincentysMaxIterations; i++) {
                sinLambda = Math.Sin(lambda);
                cosLambda = Math.Cos(lambda);
                temp = cosU2 * sinLambda;
                temp2 = cosU1 * sinU2 - sinU1 * cosU2 * cosLambda;
                sinSqSigma = temp * temp + temp2 * temp2;
                sinSigma = Math.Sqrt(sinSqSigma);
                cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
                sigma = Math.Atan2(sinSigma, cosSigma);
                sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
                cosSqrAlpha = 1 - sinAlpha * sinAlpha;
                // cos²alpha is zero for a line along the equator, and the division would fail. In
                // that case the term is set to 0, which leaves it with no effect.
                cos2SigmaM = cosSqrAlpha != 0 ? cosSigma - 2 * sinU1 * sinU2 / cosSqrAlpha : 0;
                c = (mF / 16.0) * cosSqrAlpha * (4 + mF * (4 - 3 * cosSqrAlpha));
                double prevLambda = lambda;
                lambda = l + (1 - c) * mF * sinAlpha * (sigma + c * sinSigma *
                        (cos2SigmaM + c * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
                if (MathHelper.AreEqual(prevLambda, lambda, mVincentysEpsilon)) {
                    break;
                }
            }

            // If the algorithm does not converge, we return an arc length of
            // the equatorial circumference and corresponding azimuth of zero.
            if (i == mVincentysMaxIterations) {
                // On non-convergence the result has angle 0 and length equal to the equatorial
                // circumference, and the method returns false.
                v = new PolarVector2d(0, EquatorialCircumference);
                return false;
            }

            // The loop quantities are recomputed from the final lambda, because the loop's values
            // belong to the lambda before the last update.
            sinLambda = Math.Sin(lambda);
            cosLambda = Math.Cos(lambda);
            temp = cosU2 * sinLambda;
            temp2 = cosU1 * sinU2 - sinU1 * cosU2 * cosLambda;
            sinSqSigma = temp * temp + temp2 * temp2;
            sinSigma = Math.Sqrt(sinSqSigma);
            cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
            sigma = Math.Atan2(sinSigma, cosSigma);
            sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
            cosSqrAlpha = 1 - sinAlpha * sinAlpha;
            cos2SigmaM = cosSqrAlpha != 0 ? cosSigma - 2 * sinU1 * sinU2 / cosSqrAlpha : 0;
            // u² = cos²alpha · (a² - b²) / b², which is cos²alpha times the second eccentricity
            // squared.
            u2 = cosSqrAlpha * (mA * mA - mB * mB) / (mB * mB);
            A = 1 + (u2 / 16384) * (4096 + u2 * (-768 + u2 * (320 - 175 * u2)));
            B = (u2 / 1024) * (256 + u2 * (-128 + u2 * (74 - 47 * u2)));
            double cos2SigmaMSq = cos2SigmaM * cos2SigmaM;
            deltaSigma = B * sinSigma * (cos2SigmaM + (B / 4.0) * (cosSigma * (-1 + 2 * cos2SigmaMSq) -
                       (B / 6.0) * cos2SigmaM * (-3 + 4 * sinSqSigma) * (-3 + 4 * cos2SigmaMSq)));

            // This is the result in meters.
            s = mB * A * (sigma - deltaSigma);
            double fwdAz1 = Math.Atan2(cosU2 * sinLambda,
                                       cosU1 * sinU2 - sinU1 * cosU2 * cosLambda);
            // The atan2 result lies in (-180, 180] degrees and is normalized before it is
            // returned.
            fwdAzimuth = MathHelper.NormalizeAngle(fwdAz1 * (180d / Math.PI));
            v = new PolarVector2d(fwdAzimuth, s);
            return true;
        }

        /// <summary>
        /// Gets the result of the inverse geodetic problem along a rhumb line between the input
        /// points.
        /// </summary>
        /// <param name="p1">Starting point.</param>
        /// <param name="p2">Ending point.</param>
        /// <param name="v">The output <see cref="PolarVector2d"/>.</param>
        /// <returns>True if the algorithm converges.</returns>
        /// <remarks>Snyder pp 116-119.</remarks>
        public bool VectorOnRhumbLineBetween(IGeoPoint2d p1, IGeoPoint2d p2, out PolarVector2d v) {
            double lat1 = GeoPoint2d.CorrectLat(p1.Lat);
            double lon1 = GeoPoint2d.CorrectLon(p1.Lon);
            double lat2 = GeoPoint2d.CorrectLat(p2.Lat);
            double lon2 = GeoPoint2d.CorrectLon(p2.Lon);
            // Only the signed longitude difference matters, because the Mercator x used below is
            // linear in longitude. The two longitudes are rebuilt around 180 with the same
            // difference, so a pair such as 179 and -179 is treated as 2 degrees apart rather than
            // 358.
            double angleBetween = GeoPoint2d.MinAngleBetween_Unchecked(lon1, lon2);
            // A positive difference ends at 180 and a non-positive one starts at 180, so both stay
            // on one side of the rebuilt range.
            if (angleBetween > 0) {
                lon2 = 180;
                lon1 = lon2 - angleBetween;
            }
            else {
                lon1 = 180;
                lon2 = lon1 + angleBetween;
            }
            double lat1Rad = lat1 * Math.PI / 180;
            double lon1Rad = lon1 * Math.PI / 180;
            double lat2Rad = lat2 * Math.PI / 180;
            double lon2Rad = lon2 * Math.PI / 180;
            if (lat1Rad == lat2Rad && lon1Rad == lon2Rad) {
                v = PolarVector2d.Zero;
                return true;
            }
            double x1 = mA * lon1Rad;
            double y1 = mA * YOverA(lat1Rad);
            double x2 = mA * lon2Rad;
            double y2 = mA * YOverA(lat2Rad);
            double theta;
            // Equal Mercator ordinates mean a due east or west course. The sign of the x
            // difference picks +90 or -90 degrees.
            if (y2 == y1) {
                theta = x1 < x2 ? Math.PI / 2.0 : -Math.PI / 2.0;
            }
            else {
                theta = Math.Atan2((x2 - x1), (y2 - y1));
            }
            double distance;
            double deg = MathHelper.NormalizeAngle(theta * 180 / Math.PI);
            // Close to due east or west, cos(theta) approaches zero and (m2 - m1) / cos(theta)
            // becomes unstable. Within half a degree of 90 or 270, the distance is taken as an arc
            // of the parallel at the mean latitude instead.
            if (MathHelper.AreEqual(deg, 90, cRhumbAngleEpsilonDegrees) || 
                MathHelper.AreEqual(deg, 270, cRhumbAngleEpsilonDegrees)) {
                double lat = (lat1Rad + lat2Rad) / 2;
                double sinLat = Math.Sin(lat);
                double sinLat2 = sinLat * sinLat;
                // The parallel radius is N·cos(lat), with N = a / sqrt(1 - e²sin²lat) being the
                // prime vertical radius.
                distance = mA * Math.Abs((lon2Rad - lon1Rad)) * Math.Cos(lat) / Math.Sqrt(1 - mE2 * sinLat2);
            }
            else {
                // Away from east/west, the rhumb length is the meridian arc between the latitudes
                // divided by cos of the constant azimuth.
                double m1 = MeridionalDistance(lat1Rad);
                double m2 = MeridionalDistance(lat2Rad);
                double cosTheta = Math.Cos(theta);
                distance = (m2 - m1) / (cosTheta);
            }
            v = new PolarVector2d(deg, distance);
            return true;
        }

        /// <summary>
        /// Calculates the Mercator ordinate divided by the semimajor axis (isometric latitude).
        /// </summary>
        /// <param name="latRad">Input latitude in radians.</param>
        /// <returns>Isometric latitude in radians.</returns>
        public double YOverA(double latRad) {
            double eccentS = mE2 * mE2;
            double eccentC = eccentS * mE2;
            // At -90 degrees tan(pi/4 + lat/2) is zero, or slightly negative after rounding.
            // Clamping it to double.Epsilon keeps the logarithm finite instead of giving -Infinity
            // or NaN.
            return (Math.Log(Math.Max(double.Epsilon, Math.Tan(Math.PI / 4 +
                latRad / 2))) + Sin1357(latRad,
                -(mE2 + eccentS / 4 + eccentC / 8), eccentS / 12 + eccentC / 16,
                -eccentC / 80, 0d));
        }

        /// <summary>
        /// Calculates the inverse conformal latitude given the conformal latitude.
        /// </summary>
        /// <param name="chiRad">The input conformal latitude in radians.</param>
        /// <returns>The geocentric latitude in radians.</returns>
        public double InverseConformalLatRad(double chiRad) {
            double eccentS = mE2 * mE2;
            double eccentC = eccentS * mE2;
            double eccentQ = eccentS * eccentS;
            return chiRad + Sin2468(chiRad,
                mE2 / 2d + 5d * eccentS / 24d + eccentC / 12d + 13d * eccentQ / 360d,
                7 * eccentS / 48 + 29 * eccentC / 240 + 811 * eccentQ / 11520,
                7 * eccentC / 120 + 81 * eccentQ / 1120,
                4279 * eccentQ / 161280);
        }

        /// <summary>
        /// Calculates the footpoint latitude given the distance from the equator to 
        /// the point on the meridian.
        /// </summary>
        /// <param name="m">The input distance in meters.</param>
        /// <returns>Footpoint latitude in radians.</returns>
        public double FootpointLatRad(double m) {
            double eccentSquared = mE2 * mE2;
            double eccentCubed = eccentSquared * mE2;
            // mu is scaled by the same leading factor as MeridionalDistance, so m =
            // MeridionalDistance(phi) gives back approximately phi.
            double mu = m / (mA * (1 - mE2 / 4 - 3 * eccentSquared / 64 - 5 * eccentCubed / 256));
            double e12 = mE1 * mE1;
            double e13 = e12 * mE1;
            double e14 = e12 * e12;
            return mu + Sin2468(mu, 3 * mE1 / 2 - 27 * e13 / 32, 21 * e12 / 16 - 55 * e14 / 32, 151 * e13 / 96, 1097 * e14 / 512);
        }

        /// <summary>
        /// Result of the direct geodetic problem: Given an initial point, the initial azimuth and 
        /// the distance along the geodesic between those points, calculates the final point.
        /// </summary>
        /// <param name="p">The <see cref="IGeoPoint2d"/> start point.</param>
        /// <param name="v">The <see cref="PolarVector2d"/> from which to make the calculation.</param>
        /// <param name="pathType">Type of the path to be used in the calculation.</param>
        /// <returns>The <see cref="GeoPoint2d"/> terminating point.</returns>
        public GeoPoint2d AddVector(IGeoPoint2d p, PolarVector2d v, PathTypes pathType) {
            if (pathType == PathTypes.GREAT_CIRCLE) {
                return AddVectorOnGreatCircle(p, v);
            }
            return AddVectorOnRhumbLine(p, v);
        }

        /// <summary>
        /// Result of the direct geodetic problem: given an intial point, the initial azimuth and 
        /// the distance along the geodesic between those points, calculates the final point.
        /// </summary>
        /// <param name="p">The initial point.</param>
        /// <param name="v">The vector from which to make the calculation.</param>
        /// <returns>The terminating point.</returns>
        /// <remarks>Based on Thaddeus Vincenty's 1975 solution.</remarks>
        public GeoPoint2d AddVectorOnGreatCircle(IGeoPoint2d p, PolarVector2d v) {
            // A zero length returns a copy of the start point without evaluating the series.
            if (v.Length == 0) {
                return new GeoPoint2d(p);
            }
            double lat = GeoPoint2d.CorrectLat(p.Lat) * Math.PI / 180;
            double lon = GeoPoint2d.CorrectLon(p.Lon) * Math.PI / 180;
            double s = v.Length;
            double azimuth = v.Angle * (Math.PI / 180);
            double cosAzimuth = Math.Cos(azimuth);
            double sinAzimuth = Math.Sin(azimuth);
            double tanU1 = (1 - mF) * Math.Tan(lat);
            double U1 = Math.Atan(tanU1);
            double cosU1 = Math.Cos(U1);
            double sinU1 = Math.Sin(U1);
            // sigma1 is the angular distance on the auxiliary sphere from the equator crossing to
            // the start point.
            double sigma1 = Math.Atan2(tanU1, cosAzimuth);
            double sinAlpha = cosU1 * sinAzimuth;
            double cosSqrAlpha = 1 - sinAlpha * sinAlpha;
            double u2 = cosSqrAlpha * (mA * mA - mB * mB) / (mB * mB);
            double A = 1 + (u2 / 16384) * (4096 + u2 * (-768 + u2 * (320 - 175 * u2)));
            double B = (u2 / 1024) * (256 + u2 * (-128 + u2 * (74 - 47 * u2)));
            double sin = 0, cos2 = 0, cos = 0, sin2 = 0, cos2Sq = 0;
            // The first guess ignores the deltaSigma correction and is refined by the loop.
            double sigma = s / (mB * A);
            // This loop reports no convergence. When the limit is reached, the last sigma is used
            // as it stands, and with a limit of 0 the first guess is used.
            for (uint i = 0; i < mVincentysMaxIterations; i++) {
                sin = Math.Sin(sigma);
                sin2 = sin * sin;
                cos = Math.Cos(sigma);
                double twoSigma = 2 * sigma1 + sigma;
                cos2 = Math.Cos(twoSigma);
                cos2Sq = cos2 * cos2;
                double deltaSigma = B * sin * (cos2 + (B / 4) * (cos * (-1 + 2 * cos2Sq) -
                            (B / 6) * cos2 * (-3 + 4 * sin2) * (-3 + 4 * cos2Sq)));
                double prevSigma = sigma;
                sigma = s / (mB * A) + deltaSigma;
                if (MathHelper.AreEqual(prevSigma, sigma, mVincentysEpsilon)) {
                    break;
                }
            }
            sin = Math.Sin(sigma);
            cos = Math.Cos(sigma);
            double twoSigma2 = 2 * sigma1 + sigma;
            cos2 = Math.Cos(twoSigma2);
            cos2Sq = cos2 * cos2;
            double num = sinU1 * sin - cosU1 * cos * cosAzimuth;
            double lat2 = Math.Atan2(sinU1 * cos + cosU1 * sin * cosAzimuth, 
                                            (1 - mF) * Math.Sqrt(sinAlpha * sinAlpha + num * num));
            double lambda = Math.Atan2(sin * sinAzimuth, cosU1 * cos - sinU1 * sin * cosAzimuth);
            double c = (mF / 16) * cosSqrAlpha * (4 + mF * (4 - 3 * cosSqrAlpha));
            double l = lambda - (1 - c) * mF * sinAlpha * 
                (sigma + c * sin * (cos2 + c * cos * (-1 + 2 * cos2Sq)));
            // lon + l is passed to GeoPoint2d without normalization here.
            double lon2 = lon + l;
            return new GeoPoint2d(lat2 * 180 / Math.PI, lon2 * 180 / Math.PI);
        }

        /// <summary>
        /// Result of the direct geodetic problem: given an intial point, the initial azimuth and 
        /// the distance along the geodesic between those points, calculates the final point.
        /// </summary>
        /// <param name="p1">The start point.</param>
        /// <param name="v">The <see cref="PolarVector2d"/> from which to make the calculation.</param>
        /// <returns>The <see cref="GeoPoint2d"/> terminating point.</returns>
        public GeoPoint2d AddVectorOnRhumbLine(IGeoPoint2d p1, PolarVector2d v) {
            if (v.Length == 0) {
                return new GeoPoint2d(p1);
            }
            double lat1 = GeoPoint2d.CorrectLat(p1.Lat) * Math.PI / 180;
            double lon1 = GeoPoint2d.CorrectLon(p1.Lon) * Math.PI / 180;
            double angle = v.Angle * Math.PI / 180;
            double distance = v.Length;
            double sinLat1 = Math.Sin(lat1);
            double sin2 = sinLat1 * sinLat1;
            // rn is the meridional radius of curvature at the start latitude, a(1 - e²) / (1 -
            // e²sin²lat)^1.5.
            double rn = mA * (1 - mE2) / Math.Pow((1 - mE2 * sin2), 1.5);
            // This is a first-order latitude estimate, d·cos(azimuth) / rn, used as the end
            // latitude or as input to the series below.
            double lat2 = lat1 + distance * Math.Cos(angle) / rn;
            double lat, lon;
            // Near due east or west, tan(angle) grows without bound. The longitude change is then
            // taken along the parallel, using the prime vertical radius at the start latitude.
            if (MathHelper.AreEqual(v.Angle, 90, cRhumbAngleEpsilonDegrees) || 
                MathHelper.AreEqual(v.Angle, 270, cRhumbAngleEpsilonDegrees)) {
                lat = lat2;
                double rd = mA / Math.Sqrt(1 - mE2 * sin2);
                lon = lon1 + distance * Math.Sin(angle) / (rd * Math.Cos((lat1 + lat) / 2));
            }
            else {
                // The meridian-arc series between lat1 and lat2 refines the end latitude. The
                // longitude then follows from the change in isometric latitude times tan(azimuth).
                double q = (1 - 0.75 * mE2) * (lat2 - lat1) + 0.375 * mE2 * (Math.Sin(2 * lat2) - Math.Sin(2 * lat1));
                lat = lat1 + rn / (mA * (1 - mE2)) * q;
                lon = lon1 + Math.Tan(angle) * (YOverA(lat) - YOverA(lat1));
            }
            return new GeoPoint2d(lat * 180 / Math.PI, lon * 180 / Math.PI);
        }

        #region Trigonometric Sums
        /// <summary>
        /// Evaluates a Fourier sine series (even harmonics up to order 8)
        /// at latitude t.
        /// </summary>
        /// <param name="t">The latitude at which to evaluate, in radians.</param>
        /// <param name="a">First coefficient.</param>
        /// <param name="b">Second coefficient.</param>
        /// <param name="c">Third coefficient.</param>
        /// <param name="d">Fourth coefficient.</param>
        /// <returns>The requested sum.</returns>
        public static double Sin2468(double t, double a, double b, double c, double d) {
            // Rewrites a·sin2t + b·sin4t + c·sin6t + d·sin8t as sin2t times a cubic in cos2t,
            // using sin4t = 2sc, sin6t = s(4c² - 1) and sin8t = s(8c³ - 4c). For example, with a =
            // 1 and the rest 0, the result is just sin2t.
            double aConst = a - c;
            double bConst = 2d * b - 4d * d;
            double cConst = 4d * c;
            double dConst = 8d * d;
            double st = Math.Sin(2 * t);
            double ct = Math.Cos(2 * t);
            return st * (aConst + ct * (bConst + ct * (cConst + dConst * ct)));
        }
        /// <summary>
        /// Evaluates a Fourier sine series (odd harmonics up to order 7)
        /// at latitude t.
        /// </summary>
        /// <param name="t">The latitude at which to evaluate, in radians.</param>
        /// <param name="a">First coefficient.</param>
        /// <param name="b">Second coefficient.</param>
        /// <param name="c">Third coefficient.</param>
        /// <param name="d">Fourth coefficient.</param>
        /// <returns>The requested sum.</returns>
        public static double Sin1357(double t, double a, double b, double c, double d) {
            // Rewrites a·sin t + b·sin3t + c·sin5t + d·sin7t as sin t times a cubic in sin²t,
            // using the power forms of sin3t, sin5t and sin7t. For example, with only b = 1, the
            // result is 3s - 4s³.
            double aConst = a + 3 * b + 5 * c + 7 * d;
            double bConst = -4 * b - 20 * c - 56 * d;
            double cConst = 16 * c + 112 * d;
            double dConst = -64 * d;
            double st = Math.Sin(t);
            double s2t = st * st;
            return st * (aConst + s2t * (bConst + s2t * (cConst + dConst * s2t)));
        }
        /// <summary>
        /// Evaluates a Fourier cosine series (even harmonics up to order 8)
        /// at latitude t.
        /// </summary>
        /// <param name="t">The latitude at which to evaluate, in radians.</param>
        /// <param name="a">First coefficient.</param>
        /// <param name="b">Second coefficient.</param>
        /// <param name="c">Third coefficient.</param>
        /// <param name="d">Fourth coefficient.</param>
        /// <param name="e">Fifth coefficient.</param>
        /// <returns>The requested sum.</returns>
        public static double Cos02468(double t, double a, double b, double c, double d, double e) {
            // Rewrites a + b·cos2t + c·cos4t + d·cos6t + e·cos8t as a quartic in cos2t. Only c and
            // e contribute to the constant term, because cos4t = 2c² - 1 and cos8t = 8c⁴ - 8c² +
            // 1.
            double aConst = a - c + e;
            double bConst = b - 3 * d;
            double cConst = 2 * c - 8 * e;
            double dConst = 4 * d;
            double eConst = 8 * e;
            double ct = Math.Cos(2 * t);
            return aConst + ct * (bConst + ct * (cConst + ct * (dConst + eConst * ct)));
        } 
        #endregion
    }
}
