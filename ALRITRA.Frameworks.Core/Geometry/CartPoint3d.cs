using System;

namespace ALRITRA.Frameworks.Core.Geometry
{
    /// <summary>
    /// A point in a 3-dimensional cartesian coordinate system.
    /// </summary>
    public struct CartPoint3d : IEquatable<CartPoint3d>
    {
        /// <summary>
        /// A point with all coordinates at zero.
        /// </summary>
        public static readonly CartPoint3d Origin = new CartPoint3d(0, 0, 0);

        /// <summary>
        /// Coordinates are readonly, so every operation below returns a new point and a
        /// default-constructed instance equals Origin.
        /// </summary>
        readonly double mX;
        readonly double mY;
        readonly double mZ;

        // ------------------------------------------------------------
        #region Properties
        // ------------------------------------------------------------

        /// <summary>
        /// The x coordinate of this point.
        /// </summary>
        public double X
        {
            get { return mX; }
        }

        /// <summary>
        /// The y coordinate of this point.
        /// </summary>
        public double Y
        {
            get { return mY; }
        }

        /// <summary>
        /// The z coordinate of this point.
        /// </summary>
        public double Z
        {
            get { return mZ; }
        }

        #endregion

        // ------------------------------------------------------------
        #region Construction
        // ------------------------------------------------------------

        /// <summary>
        /// Create a point by specifying its components.
        /// </summary>
        /// <param name="x">X component.</param>
        /// <param name="y">Y component.</param>
        /// <param name="z">Z component.</param>
        public CartPoint3d(double x, double y, double z)
        {
            mX = x;
            mY = y;
            mZ = z;
        }

        #endregion

        // ------------------------------------------------------------
        #region Conversion
        // ------------------------------------------------------------

        /// <summary>
        /// Convert to a 3d cartesian vector.
        /// </summary>
        /// <param name="p">Point to convert.</param>
        /// <returns>Instance converted to the equivalent vector.</returns>
        public static explicit operator CartVector3d(CartPoint3d p)
        {
            return p.ToCartVector3d();
        }

        /// <summary>
        /// Convert to a 3d cartesian vector.
        /// </summary>
        /// <returns>A 3d cartesian vector representing this point.</returns>
        /// <remarks>The returned vector is the vector from the origin to this location.</remarks>
        public CartVector3d ToCartVector3d()
        {
            return new CartVector3d(mX, mY, mZ);
        }

        #endregion

        // ------------------------------------------------------------
        #region To string
        // ------------------------------------------------------------

        public override string ToString()
        {
            // The "r" round-trip format prints each double so it parses back to exactly the same
            // value.
            return string.Format("({0:r} {1:r} {2:r})", mX, mY, mZ);
        }

        #endregion

        // ------------------------------------------------------------
        #region Comparison
        // ------------------------------------------------------------

        /// <summary>
        /// Check if two point are not the same.
        /// </summary>
        /// <param name="a">First point to compare.</param>
        /// <param name="b">Second point to compare.</param>
        /// <returns>True if points are different.</returns>
        public static bool operator !=(CartPoint3d a, CartPoint3d b)
        {
            // Comparison is exact per component with no tolerance; a NaN coordinate makes a point
            // unequal to itself, so != is true and == is false for it.
            return (a.mX != b.mX) || (a.mY != b.mY) || (a.mZ != b.mZ);
        }

        /// <summary>
        /// Check if two point are the same.
        /// </summary>
        /// <param name="a">First point to compare.</param>
        /// <param name="b">Second point to compare.</param>
        /// <returns>True if points are the same.</returns>
        public static bool operator ==(CartPoint3d a, CartPoint3d b)
        {
            return (a.mX == b.mX) && (a.mY == b.mY) && (a.mZ == b.mZ);
        }

        /// <summary>
        /// Check if two points are equal.
        /// </summary>
        /// <param name="p">Point to compare with.</param>
        /// <returns>True if the other point has the same coordinates.</returns>
        public bool Equals(CartPoint3d p)
        {
            // Uses the same exact comparison as ==, so a point with a NaN coordinate is not equal
            // to itself here either.
            return (mX == p.mX) && (mY == p.mY) && (mZ == p.mZ);
        }

        /// <summary>
        /// Check if another object is equal to this instance.
        /// </summary>
        /// <param name="obj">The other object to compare with.</param>
        /// <returns>True if equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is CartPoint3d))
                return false;
            CartPoint3d p = (CartPoint3d)obj;
            // Same exact component comparison as the typed Equals, so both overloads agree.
            return (mX == p.mX) && (mY == p.mY) && (mZ == p.mZ);
        }

        /// <summary>
        /// Get a hash code for the instance. See <see cref="System.Object.GetHashCode"/>.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Exactly equal coordinates give the same hash; points that differ only by rounding
            // may hash apart.
            return HashingHelper.ComposeHashCodes(mX, mY, mZ);
        }

        #endregion

        // ------------------------------------------------------------
        #region Main Operations
        // ------------------------------------------------------------

        /// <summary>
        /// Get the vector between two points.
        /// </summary>
        /// <param name="a">First point.</param>
        /// <param name="b">Second point.</param>
        /// <returns>Vector between A and B.</returns>
        public static CartVector3d operator -(CartPoint3d a, CartPoint3d b)
        {
            // The result points from b to a: for a = (3,4,0) and b = (1,1,0) it is (2,3,0).
            return new CartVector3d(a.mX - b.mX, a.mY - b.mY, a.mZ - b.mZ);
        }

        /// <summary>
        /// Get a point obtained by translating another point.
        /// </summary>
        /// <param name="p">Point to translate.</param>
        /// <param name="v">Translation vector.</param>
        /// <returns>P - v</returns>
        public static CartPoint3d operator -(CartPoint3d p, CartVector3d v)
        {
            return new CartPoint3d(p.mX - v.Dx, p.mY - v.Dy, p.mZ - v.Dz);
        }

        /// <summary>
        /// Get a point obtained by translating another point.
        /// </summary>
        /// <param name="p">Point to translate.</param>
        /// <param name="v">Translation vector.</param>
        /// <returns>P + v</returns>
        public static CartPoint3d operator +(CartPoint3d p, CartVector3d v)
        {
            return new CartPoint3d(p.mX + v.Dx, p.mY + v.Dy, p.mZ + v.Dz);
        }

        /// <summary>
        /// Scale a point from the origin with a scale factor.
        /// </summary>
        /// <param name="p">Point to scale.</param>
        /// <param name="s">Scale factor.</param>
        /// <returns>Scaled point.</returns>
        public static CartPoint3d operator *(CartPoint3d p, double s)
        {
            // Scales about the origin, not about any other point: (2,4,6) * 0.5 gives (1,2,3).
            return new CartPoint3d(p.mX * s, p.mY * s, p.mZ * s);
        }

        /// <summary>
        /// Scale a point from the origin with a scale factor.
        /// </summary>
        /// <param name="p">Point to scale.</param>
        /// <param name="s">Scale factor.</param>
        /// <returns>Scaled point.</returns>
        public static CartPoint3d operator /(CartPoint3d p, double s)
        {
            // Only an exact zero is rejected; a very small divisor can still produce infinities.
            if (s == 0)
                throw new ArgumentOutOfRangeException("s");
            return new CartPoint3d(p.mX / s, p.mY / s, p.mZ / s);
        }

        /// <summary>
        /// Scale a point from the origin with scale factors.
        /// </summary>
        /// <param name="a">Point to scale.</param>
        /// <param name="b">Scale factors.</param>
        /// <returns>Scaled point.</returns>
        public static CartPoint3d operator *(CartPoint3d a, CartVector3d b)
        {
            return new CartPoint3d(a.mX * b.Dx, a.mY * b.Dy, a.mZ * b.Dz);
        }

        /// <summary>
        /// Scale a point from the origin with scale factors.
        /// </summary>
        /// <param name="a">Point to scale.</param>
        /// <param name="b">Scale factors.</param>
        /// <returns>Scaled point.</returns>
        public static CartPoint3d operator /(CartPoint3d a, CartVector3d b)
        {
            // Each component is checked separately, so the exception names the first zero divisor
            // component found.
            if (b.Dx == 0)
                throw new ArgumentOutOfRangeException("b.Dx");
            if (b.Dy == 0)
                throw new ArgumentOutOfRangeException("b.Dy");
            if (b.Dz == 0)
                throw new ArgumentOutOfRangeException("b.Dz");
            return new CartPoint3d(a.mX / b.Dx, a.mY / b.Dy, a.mZ / b.Dz);
        }

        /// <summary>
        /// Interpolation between two points.
        /// </summary>
        /// <param name="a">Point at t = 0</param>
        /// <param name="b">Point at t = 1</param>
        /// <param name="t">Interpolation parameter.</param>
        /// <returns>A + t*(B-A)</returns>
        public static CartPoint3d Interpolate(CartPoint3d a, CartPoint3d b, double t)
        {
            // t is not limited to [0,1]; values outside it extrapolate along the line. For
            // a=(0,0,0), b=(10,0,0), t=1.5 gives (15,0,0).
            return new CartPoint3d(a.mX + t * (b.mX - a.mX), a.mY + t * (b.mY - a.mY), a.mZ + t * (b.mZ - a.mZ));
        }

        /// <summary>
        /// Check if a points is inside a sphere.
        /// </summary>
        /// <param name="p">Point to check.</param>
        /// <param name="r">Radius of the sphere.</param>
        /// <returns>True if this point is inside the sphere, false otherwise.</returns>
        public bool IsInRadius(CartPoint3d p, double r)
        {
            // A radius of zero is allowed and then never matches, because the test is strictly
            // less than.
            if (r < 0)
                throw new ArgumentOutOfRangeException("r");
            double dx = p.mX - mX;
            double dy = p.mY - mY;
            double dz = p.mZ - mZ;
            // Squared distance is compared with squared radius to avoid a square root. A point
            // exactly on the sphere surface counts as outside.
            return dx * dx + dy * dy + dz * dz < r * r;
        }

        /// <summary>
        /// Calculate the squared distance vetween two points.
        /// </summary>
        /// <param name="a">First point.</param>
        /// <param name="b">Second point.</param>
        /// <returns>Distances between A and B, squared.</returns>
        public static double Distance2(CartPoint3d a, CartPoint3d b)
        {
            double dx = b.mX - a.mX;
            double dy = b.mY - a.mY;
            double dz = b.mZ - a.mZ;
            // Omits the square root, so it is cheaper and keeps the same ordering as Distance when
            // ranking points.
            return (dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// Calculate the distance vetween two points.
        /// </summary>
        /// <param name="a">First point.</param>
        /// <param name="b">Second point.</param>
        /// <returns>Distances between A and B.</returns>
        public static double Distance(CartPoint3d a, CartPoint3d b)
        {
            double dx = b.mX - a.mX;
            double dy = b.mY - a.mY;
            double dz = b.mZ - a.mZ;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// Calculate the dihedral angle between two planes defined by six points.
        /// </summary>
        /// <param name="a">Point in the first outer plane.</param>
        /// <param name="b">First point in the shared plane and fixed point of rotation.</param>
        /// <param name="c">Second point in the first outer plane.</param>
        /// <param name="d">Point in the second outer plane.</param>
        /// <param name="e">Second point in the shared plane.</param>
        /// <param name="f">Point in the second outer plane.</param>
        /// <param name="angleDeg">The output angle</param>
        /// <returns>True if angle could be calculated and returned, and angleDeg contains it.</returns>
        public static bool DihedralAngle(CartPoint3d a, CartPoint3d b, CartPoint3d c, CartPoint3d d, CartPoint3d e, CartPoint3d f, out double angleDeg)
        {
            // The cross product of the vectors from b to a and from b to c is the normal of the
            // plane through a, b and c.
            CartVector3d n1 = new CartVector3d(b,a).Cross(new CartVector3d(b,c));
            CartVector3d n2 = new CartVector3d(e,d).Cross(new CartVector3d(e,f));
            // A zero normal means the three points of a plane are coincident or collinear, so that
            // plane is undefined and no angle is reported.
            if (n1.Length2()==0 || n2.Length2()==0)
            {
                angleDeg = 0;
                return false;
            }
            n1 = n1.Normalize();
            n2 = n2.Normalize();
            // Rounding can push the dot product of two unit normals slightly past ±1, which would
            // make Acos return NaN.
            double cosA = MathHelper.Clamp(n1.Dot(n2), -1, 1);
            // The result is always in [0,180] degrees; the normals carry no sign, so the direction
            // of the fold is not distinguished.
            angleDeg = Math.Acos(cosA) * 180.0 / Math.PI;
            return true;
        }

        #endregion
    }
}
