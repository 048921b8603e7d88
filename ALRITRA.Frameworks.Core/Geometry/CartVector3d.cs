using System;

namespace ALRITRA.Frameworks.Core.Geometry
{
    /// <summary>
    /// Represents a 3d cartesian vector.
    /// </summary>
    public struct CartVector3d : IEquatable<CartVector3d>
    {
        /// <summary>
        /// A vector with zero length.
        /// </summary>
        public static readonly CartVector3d Zero = new CartVector3d();

        /// <summary>
        /// Components are readonly, so every operation returns a new vector; default(CartVector3d)
        /// equals Zero.
        /// </summary>
        readonly double mDx;
        readonly double mDy;
        readonly double mDz;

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

        /// <summary>
        /// Z component.
        /// </summary>
        public double Dz
        {
            get { return mDz; }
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
        /// <param name="dz">Z component.</param>
        public CartVector3d(double dx, double dy, double dz)
        {
            mDx = dx;
            mDy = dy;
            mDz = dz;
        }

        /// <summary>
        /// Create a vector between two points a and b.
        /// </summary>
        /// <param name="a">Start point of the vector.</param>
        /// <param name="b">End point of the vector.</param>
        public CartVector3d(CartPoint3d a, CartPoint3d b)
        {
            // The vector runs from a to b, which is the reverse of the order in point subtraction
            // a - b.
            mDx = b.X - a.X;
            mDy = b.Y - a.Y;
            mDz = b.Z - a.Z;
        }

        #endregion

        // ------------------------------------------------------------
        #region Conversion
        // ------------------------------------------------------------

        /// <summary>
        /// Convert to a 3d cartesian point.
        /// </summary>
        /// <param name="v">Vector to convert.</param>
        /// <returns>Instance converted to the equivalent point.</returns>
        /// <remarks>The vector components are directly used as point components, taking the origin as the reference.</remarks>
        public static explicit operator CartPoint3d(CartVector3d v)
        {
            return v.ToCartPoint3d();
        }

        /// <summary>
        /// Convert to a 3d cartesian point.
        /// </summary>
        /// <returns>A 3d cartesian point representing this instance.</returns>
        /// <remarks>The vector components are directly used as point components, taking the origin as the reference.</remarks>
        public CartPoint3d ToCartPoint3d()
        {
            return new CartPoint3d(mDx, mDy, mDz);
        }

        #endregion

        // ------------------------------------------------------------
        #region To string
        // ------------------------------------------------------------

        public override string ToString()
        {
            // The "r" round-trip format prints each component so it parses back to exactly the
            // same value.
            return string.Format("({0:r} {1:r} {2:r})", mDx, mDy, mDz);
        }

        #endregion

        // ------------------------------------------------------------
        #region Comparison
        // ------------------------------------------------------------

        public static bool operator !=(CartVector3d a, CartVector3d b)
        {
            // Comparison is exact with no tolerance; a NaN component makes a vector unequal to
            // itself.
            return ((a.mDx != b.mDx) || (a.mDy != b.mDy) || (a.mDz != b.mDz));
        }

        public static bool operator ==(CartVector3d a, CartVector3d b)
        {
            return ((a.mDx == b.mDx) && (a.mDy == b.mDy) && (a.mDz == b.mDz));
        }

        /// <summary>
        /// Check if two vectors are equal.
        /// </summary>
        /// <param name="v">Vector to compare with.</param>
        /// <returns>True if the other vector has the same coordinates.</returns>
        public bool Equals(CartVector3d v)
        {
            return ((mDx == v.mDx) && (mDy == v.mDy) && (mDz == v.mDz));
        }

        /// <summary>
        /// Check if another object is equal to this instance.
        /// </summary>
        /// <param name="obj">The other object to compare with.</param>
        /// <returns>True if equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is CartVector3d))
                return false;
            CartVector3d a = (CartVector3d)obj;
            return ((mDx == a.mDx) && (mDy == a.mDy) && (mDz == a.mDz));
        }

        /// <summary>
        /// Get a hash code for the instance. See <see cref="System.Object.GetHashCode"/>.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // Exactly equal components give the same hash, matching Equals.
            return HashingHelper.ComposeHashCodes(mDx, mDy, mDz);
        }

        #endregion

        // ------------------------------------------------------------
        #region Main Operations
        // ------------------------------------------------------------

        /// <summary>
        /// Get the length of this vector.
        /// </summary>
        public double Length()
        {
            return Math.Sqrt(mDx * mDx + mDy * mDy + mDz * mDz);
        }

        /// <summary>
        /// Get the squared length of this vector.
        /// </summary>
        /// <returns>Squared length of the vector.</returns>
        public double Length2()
        {
            // Skips the square root; DihedralAngle uses it to test for a zero normal exactly.
            return mDx * mDx + mDy * mDy + mDz * mDz;
        }

        /// <summary>
        /// Negate a vector
        /// </summary>
        /// <param name="v">Vector to negate.</param>
        /// <returns>Negated vector</returns>
        public static CartVector3d operator -(CartVector3d v)
        {
            return new CartVector3d(-v.mDx, -v.mDy, -v.Dz);
        }

        /// <summary>
        /// Subtract two vectors.
        /// </summary>
        /// <param name="a">First vector.</param>
        /// <param name="b">Second vector.</param>
        /// <returns>Vector A - B</returns>
        public static CartVector3d operator -(CartVector3d a, CartVector3d b)
        {
            return new CartVector3d(a.mDx - b.mDx, a.mDy - b.mDy, a.mDz - b.mDz);
        }

        /// <summary>
        /// Add two vectors.
        /// </summary>
        /// <param name="a">First vector.</param>
        /// <param name="b">Second vector.</param>
        /// <returns>Vector A + B</returns>
        public static CartVector3d operator +(CartVector3d a, CartVector3d b)
        {
            return new CartVector3d(a.mDx + b.mDx, a.mDy + b.mDy, a.mDz + b.mDz);
        }

        /// <summary>
        /// Scale a vector with a scale factor.
        /// </summary>
        /// <param name="v">Vector to scale.</param>
        /// <param name="s">Scale factor.</param>
        /// <returns>Scaled vector.</returns>
        public static CartVector3d operator *(CartVector3d v, double s)
        {
            return new CartVector3d(v.mDx * s, v.mDy * s, v.mDz * s);
        }

        /// <summary>
        /// Scale a vector with a scale factor.
        /// </summary>
        /// <param name="v">Vector to scale.</param>
        /// <param name="s">Scale factor.</param>
        /// <returns>Scaled vector.</returns>
        public static CartVector3d operator /(CartVector3d v, double s)
        {
            if (s == 0)
                throw new ArgumentOutOfRangeException("s");
            return new CartVector3d(v.mDx / s, v.mDy / s, v.mDz / s);
        }

        /// <summary>
        /// Scale a vector with scale factors.
        /// </summary>
        /// <param name="a">Vector to scale.</param>
        /// <param name="b">Scale factors.</param>
        /// <returns>Scaled vector.</returns>
        public static CartVector3d operator *(CartVector3d a, CartVector3d b)
        {
            // Multiplies component by component: (1,2,3)*(4,5,6) gives (4,10,18).
            return new CartVector3d(a.mDx * b.mDx, a.mDy * b.mDy, a.mDz * b.mDz);
        }

        /// <summary>
        /// Scale a vector with scale factors.
        /// </summary>
        /// <param name="a">Vector to scale.</param>
        /// <param name="b">Scale factors.</param>
        /// <returns>Scaled vector.</returns>
        public static CartVector3d operator /(CartVector3d a, CartVector3d b)
        {
            // Checked per component, so the exception names the first zero divisor component
            // found.
            if (b.mDx == 0)
                throw new ArgumentOutOfRangeException("b.Dx");
            if (b.mDy == 0)
                throw new ArgumentOutOfRangeException("b.Dy");
            if (b.mDz == 0)
                throw new ArgumentOutOfRangeException("b.Dz");
            return new CartVector3d(a.mDx / b.mDx, a.mDy / b.mDy, a.mDz / b.mDz);
        }

        /// <summary>
        /// Calculate the dot product between two vectors.
        /// </summary>
        /// <param name="v">Vector to multiply this instance with.</param>
        /// <returns>Dot product value.</returns>
        public double Dot(CartVector3d v)
        {
            return mDx * v.Dx + mDy * v.Dy + mDz * v.Dz;
        }

        /// <summary>
        /// Calculate the cross product between two vectors.
        /// </summary>
        /// <param name="v">Vector to multiply this instance with.</param>
        /// <returns>Cross product value.</returns>
        public CartVector3d Cross(CartVector3d v)
        {
            // Right-handed cross product, so x cross y gives z: (1,0,0) cross (0,1,0) = (0,0,1).
            // The result is zero for parallel or zero-length inputs.
            return new CartVector3d(mDy * v.mDz - mDz * v.mDy,
                                    mDz * v.mDx - mDx * v.mDz,
                                    mDx * v.mDy - mDy * v.mDx);
        }

        /// <summary>
        /// Get the normalized version of this vector.
        /// </summary>
        /// <returns>A normalized version of this vector.</returns>
        /// <exception cref="System.InvalidOperationException">Cannot normalize a vector with zero length.</exception>
        public CartVector3d Normalize()
        {
            double len = Length();
            // Only an exact zero length throws; callers such as DihedralAngle test Length2 first
            // to avoid this exception.
            if (len == 0)
                throw new InvalidOperationException("can't normalize a vector of length zero");
            return new CartVector3d(mDx / len, mDy / len, mDz / len);
        }

        #endregion
    }
}
