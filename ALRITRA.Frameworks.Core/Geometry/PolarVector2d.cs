using System;

namespace ALRITRA.Frameworks.Core.Geometry
{
    /// <summary>
    /// This structure represents a 2-dimensional vector in polar co-ordinates.
    /// </summary>
    public struct PolarVector2d : IEquatable<PolarVector2d>
    {
        /// <summary>
        /// The angle of this vector from X axis.
        /// </summary>
        public double Angle { get { return this.mAngle; } }

        /// <summary>
        /// The length of this vector.
        /// </summary>        
        public double Length { get { return this.mLength; } }

        /// <summary>
        /// A 'zero' vector (angle 0.0, length 0.0)
        /// </summary>
        public static readonly PolarVector2d Zero = default(PolarVector2d);

        #region Data members

        /// <summary>
        /// Factor converting degrees to radians.
        /// </summary>
        private const double DEG_TO_RAD = 0.017453292519943295;

        /// <summary>
        /// The angle relative to the horizon (i.e. X axis).
        /// </summary>
        private readonly double mAngle;

        /// <summary>
        /// The length (i.e. magnitude).
        /// </summary>
        private readonly double mLength;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a 2-dimensional vector from a angle and a length.
        /// </summary>
        public PolarVector2d(double angle, double length)
        {
            // The angle is normalized on every construction, so values such as 370 and 10 compare
            // equal afterward. Length is stored unchecked and may be negative.
            this.mAngle = MathHelper.NormalizeAngle(angle);
            this.mLength = length;
        }

        #endregion

        #region Common

        /// <summary>
        /// The invert operator.
        /// </summary>
        public static PolarVector2d operator -(PolarVector2d v)
        {
            // Reverses direction by adding 180 rather than negating the length, so the length's
            // sign is preserved.
            return new PolarVector2d(v.Angle + 180.0, v.Length);
        }

        /// <summary>
        /// Explicit conversion from a cartesian vector.
        /// </summary>
        public static explicit operator PolarVector2d(CartVector2d v)
        {
            return v.ToPolarVector2d();
        }

        /// <summary>
        /// Converts to a cartesian vector.
        /// </summary>
        public CartVector2d ToCartVector2d()
        {
            return new CartVector2d(this.DX(), this.DY());
        }

        /// <summary>
        /// Returns a string that represents this vector in friendly human-readable form.
        /// </summary>
        public override string ToString()
        {
            return string.Format("({0:r}° {1:r})", this.mAngle, this.mLength);
        }

        public static bool operator !=(PolarVector2d a, PolarVector2d b)
        {
            return (a.mAngle != b.mAngle || a.mLength != b.mLength);
        }

        public static bool operator ==(PolarVector2d a, PolarVector2d b)
        {
            return (a.mAngle == b.mAngle && a.mLength == b.mLength);
        }

        #endregion

        #region IEquatable<Vector2d>

        public bool Equals(PolarVector2d v)
        {
            return (this.mAngle == v.mAngle && this.mLength == v.mLength);
        }

        #endregion

        #region Object overrides

        /// <summary>
        /// Check to see if the two vector are identical.
        /// </summary>           
        public override bool Equals(object obj)
        {
            if (!(obj is PolarVector2d))
            {
                return false;
            }
            else
            {
                PolarVector2d v = (PolarVector2d)obj;
                return (this.mAngle == v.mAngle && this.mLength == v.mLength);
            }
        }

        /// <summary>
        /// Returns the hashcode for this object.
        /// </summary>
        public override int GetHashCode()
        {
            return HashingHelper.ComposeHashCodes(this.mAngle, this.mLength);
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Returns the length of the x component.
        /// </summary>
        public double DX() { return mLength * Math.Cos(mAngle * DEG_TO_RAD); }

        /// <summary>
        /// Returns the length of the y component.
        /// </summary>
        public double DY() { return mLength * Math.Sin(mAngle * DEG_TO_RAD); }

        #endregion

        #region Modifiers

        /// <summary>
        /// Multiplies this vector by a scalar.
        /// </summary>
        public static PolarVector2d operator *(PolarVector2d v, double s)
        {
            // A negative scalar produces a negative length with an unchanged angle, rather than a
            // flipped angle.
            return new PolarVector2d(v.mAngle, v.mLength * s);
        }

        /// <summary>
        /// Divides this vector by a scalar.
        /// </summary>        
        public static PolarVector2d operator /(PolarVector2d v, double s)
        {
            // Division by exactly zero is rejected; very small divisors are accepted and may yield
            // an infinite length.
            if (s == 0.0)
            {
                throw new ArgumentOutOfRangeException("s");
            }

            return new PolarVector2d(v.mAngle, v.mLength / s);
        }

        #endregion

        #region Utility

        /// <summary>
        /// Returns the normalized angle from this vector to another.
        /// </summary>
        public double AngleTo(PolarVector2d v)
        {
            // The result is normalized, so it is measured one way round and never negative. For
            // example, from 350 to 10 gives 20.
            return MathHelper.NormalizeAngle(v.Angle - this.Angle);
        }

        /// <summary>
        /// Rotates this vector by the supplied angle.
        /// </summary>
        public PolarVector2d Rotate(double angle)
        {
            // The sum may exceed 360; the constructor normalizes it.
            return new PolarVector2d(this.mAngle + angle, this.mLength);
        }

        #endregion                                    
    }
}
