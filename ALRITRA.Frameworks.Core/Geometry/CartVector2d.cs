using System;

namespace ALRITRA.Frameworks.Core.Geometry
{
    /// <summary>
    /// Represents a 2d cartesian vector.
    /// </summary>
    public struct CartVector2d : IEquatable<CartVector2d>
    {
        /// <summary>
        /// A vector with zero length.
        /// </summary>
        public static readonly CartVector2d Zero = new CartVector2d();

        /// <summary>
        /// Components are readonly, so every operation returns a new vector; default(CartVector2d)
        /// equals Zero.
        /// </summary>
        readonly double mDx;
        readonly double mDy;

        // ------------------------------------------------------------
        #region Properties
        // ------------------------------------------------------------

        /// <summary>
        /// X component.
        /// </summary>
        public double Dx
        {
            get { return mDx; }
        }

        /// <summary>
        /// Y component.
        /// </summary>
        public double Dy
        {
            get { return mDy; }
        }

        #endregion

        // ------------------------------------------------------------
        #region Construction
        // ------------------------------------------------------------

        /// <summary>
        /// Create a vector by specifying its components.
        /// </summary>
        /// <param name="dx">X component.</param>
        /// <param name="dy">Y component.</param>
        public CartVector2d(double dx, double dy)
        {
            mDx = dx;
            mDy = dy;
        }

        /// <summary>
        /// Create a vector between two points a and b.
        /// </summary>
        /// <param name="a">Start point of the vector.</param>
        /// <param name="b">End point of the vector.</param>
        public CartVector2d(ICartPoint2d a, ICartPoint2d b)
        {
            // The vector runs from a to b, so a=(1,1), b=(4,5) gives (3,4).
            mDx = b.X - a.X;
            mDy = b.Y - a.Y;
        }

        #endregion

        // ------------------------------------------------------------
        #region Conversion
        // ------------------------------------------------------------

        /// <summary>
        /// Convert a 2d cartesian point to a vector.
        /// </summary>
        /// <param name="p">Point to convert.</param>
        /// <returns>Instance converted to the equivalent vector.</returns>
        /// <remarks>The X and Y components of the point are directly used by the vector.</remarks>
        public static explicit operator CartVector2d(CartPoint2d p)
        {
            return p.ToCartVector2d();
        }

        /// <summary>
        /// Convert to a 2d cartesian vector.
        /// </summary>
        /// <param name="v">Vector to convert.</param>
        /// <returns>Instance converted to the equivalent vector.</returns>
        public static explicit operator CartVector2d(PolarVector2d v)
        {
            return v.ToCartVector2d();
        }

        /// <summary>
        /// Convert to a 2d cartesian point.
        /// </summary>
        /// <returns>A 2d cartesian point representing this instance.</returns>
        /// <remarks>The X and Y components are directly used by the point.</remarks>
        public CartPoint2d ToCartPoint2d()
        {
            return new CartPoint2d(mDx, mDy);
        }

        /// <summary>
        /// Convert to a 2d polar vector.
        /// </summary>
        /// <returns>A 2d polar vector representing this instance.</returns>
        public PolarVector2d ToPolarVector2d()
        {
            // The polar form stores the angle in degrees as returned by Angle.
            return new PolarVector2d(Angle(), Length());
        }

        #endregion

        // ------------------------------------------------------------
        #region To string
        // ------------------------------------------------------------

        public override string ToString()
        {
            // The "r" round-trip format prints each component so it parses back to exactly the
            // same value.
            return string.Format("({0:r} {1:r})", mDx, mDy);
        }

        #endregion

        // ------------------------------------------------------------
        #region Comparison
        // ------------------------------------------------------------

        public static bool operator !=(CartVector2d a, CartVector2d b)
        {
            // Comparison is exact with no tolerance; a NaN component makes a vector unequal to
            // itself.
            return (a.mDx != b.mDx) || (a.mDy != b.mDy);
        }

        public static bool operator ==(CartVector2d a, CartVector2d b)
        {
            return (a.mDx == b.mDx) && (a.mDy == b.mDy);
        }

        /// <summary>
        /// Check if two vectors are equal.
        /// </summary>
        /// <param name="v">Vector to compare with.</param>
        /// <returns>True if the other vector has the same coordinates.</returns>
        public bool Equals(CartVector2d v)
        {
            return (mDx == v.mDx) && (mDy == v.mDy);
        }

        /// <summary>
        /// Check if another object is equal to this instance.
        /// </summary>
        /// <param name="obj">The other object to compare with.</param>
        /// <returns>True if equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is CartVector2d))
                return false;
            CartVector2d a = (CartVector2d)obj;
            return (mDx == a.mDx) && (mDy == a.mDy);
        }

        /// <summary>
        /// Get a hash code for the instance. See <see cref="System.Object.GetHashCode"/>.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Exactly equal components give the same hash, matching Equals.
            return HashingHelper.ComposeHashCodes(mDx, mDy);
        }

        #endregion

        // ------------------------------------------------------------
        #region Main Operations
        // ------------------------------------------------------------

        /// <summary>
        /// Get the length of this vector.
        /// </summary>
        /// <returns>Length of the vector.</returns>
        public double Length()
        {
            return Math.Sqrt(mDx * mDx + mDy * mDy);
        }

        /// <summary>
        /// Get the squared length of this vector.
        /// </summary>
        /// <returns>Squared length of the vector.</returns>
        public double Length2()
        {
            // Skips the square root, which makes it suitable for comparisons and zero tests.
            return mDx * mDx + mDy * mDy;
        }

        /// <summary>
        /// Get the angle of this vector in degrees wrt. the positive x axis.
        /// </summary>
        /// <returns>Angle in degrees.</returns>
        public double Angle()
        {
            // Atan2 returns a value in (-180,180] after conversion, and NormalizeAngle then maps
            // it into its own range. For (0,-1), Atan2 gives -90 before normalization.
            return MathHelper.NormalizeAngle(Math.Atan2(mDy, mDx) * (180 / Math.PI));
        }

        /// <summary>
        /// Rotate this vector about the origin.
        /// </summary>
        /// <param name="angle">Rotation angle in degrees.</param>
        /// <returns>The rotated vector.</returns>
        public CartVector2d Rotate(double angle)
        {
            // The angle is in degrees and positive values turn counter-clockwise: (1,0) rotated by
            // 90 gives about (0,1), with floating rounding.
            double sa = Math.Sin(angle * Math.PI / 180);
            double ca = Math.Cos(angle * Math.PI / 180);
            return new CartVector2d(mDx * ca - mDy * sa, mDx * sa + mDy * ca);
        }

        /// <summary>
        /// Negate a vector
        /// </summary>
        /// <param name="v">Vector to negate.</param>
        /// <returns>Negated vector</returns>
        public static CartVector2d operator -(CartVector2d v)
        {
            return new CartVector2d(-v.mDx, -v.mDy);
        }

        /// <summary>
        /// Subtract two vectors.
        /// </summary>
        /// <param name="a">First vector.</param>
        /// <param name="b">Second vector.</param>
        /// <returns>Vector A - B</returns>
        public static CartVector2d operator -(CartVector2d a, CartVector2d b)
        {
            return new CartVector2d(a.mDx - b.mDx, a.mDy - b.mDy);
        }

        /// <summary>
        /// Add two vectors.
        /// </summary>
        /// <param name="a">First vector.</param>
        /// <param name="b">Second vector.</param>
        /// <returns>Vector A + B</returns>
        public static CartVector2d operator +(CartVector2d a, CartVector2d b)
        {
            return new CartVector2d(a.mDx + b.mDx, a.mDy + b.mDy);
        }

        /// <summary>
        /// Scale a vector with a scale factor.
        /// </summary>
        /// <param name="v">Vector to scale.</param>
        /// <param name="s">Scale factor.</param>
        /// <returns>Scaled vector.</returns>
        public static CartVector2d operator *(CartVector2d v, double s)
        { 
            return new CartVector2d(v.mDx * s, v.mDy * s);
        }

        /// <summary>
        /// Scale a vector with a scale factor.
        /// </summary>
        /// <param name="v">Vector to scale.</param>
        /// <param name="s">Scale factor.</param>
        /// <returns>Scaled vector.</returns>
        public static CartVector2d operator /(CartVector2d v, double s)
        {
            // Only an exact zero is rejected; a tiny divisor can still yield infinities.
            if (s == 0)
                throw new ArgumentOutOfRangeException("s");
            return new CartVector2d(v.mDx / s, v.mDy / s);
        }

        /// <summary>
        /// Scale a vector with scale factors.
        /// </summary>
        /// <param name="a">Vector to scale.</param>
        /// <param name="b">Scale factors.</param>
        /// <returns>Scaled vector.</returns>
        public static CartVector2d operator *(CartVector2d a, CartVector2d b)
        {
            // Multiplies component by component, not a dot or cross product: (2,3)*(4,5) gives
            // (8,15).
            return new CartVector2d(a.mDx * b.mDx, a.mDy * b.mDy);
        }

        /// <summary>
        /// Scale a vector with scale factors.
        /// </summary>
        /// <param name="a">Vector to scale.</param>
        /// <param name="b">Scale factors.</param>
        /// <returns>Scaled vector.</returns>
        public static CartVector2d operator /(CartVector2d a, CartVector2d b)
        {
            // Checked per component, so the exception names the first zero divisor component
            // found.
            if (b.mDx == 0)
                throw new ArgumentOutOfRangeException("b.Dx");
            if (b.mDy == 0)
                throw new ArgumentOutOfRangeException("b.Dy");
            return new CartVector2d(a.mDx / b.mDx, a.mDy / b.mDy);
        }

        /// <summary>
        /// Calculate the dot product between two vectors.
        /// </summary>
        /// <param name="v">Vector to multiply this instance with.</param>
        /// <returns>Dot product value.</returns>
        public double Dot(CartVector2d v)
        {
            return mDx * v.Dx + mDy * v.Dy;
        }

        /// <summary>
        /// Get the normalized version of this vector.
        /// </summary>
        /// <returns>A normalized version of this vector.</returns>
        /// <exception cref="System.InvalidOperationException">Cannot normalize a vector with zero length.</exception>
        public CartVector2d Normalize()
        {
            double len = Length();
            // Only an exact zero length throws; very short vectors are still divided and may lose
            // precision.
            if (len == 0)
                throw new InvalidOperationException("can't normalize a vector of length zero");
            return new CartVector2d(mDx / len, mDy / len);
        }

        #endregion
    }
}
