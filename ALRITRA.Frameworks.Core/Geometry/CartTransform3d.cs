namespace ALRITRA.Frameworks.Core.Geometry
{
    /// <summary>
    /// An immutable 3x4 affine transform acting on column vectors: a 3x3 matrix and a translation.
    /// </summary>
    public class CartTransform3d
    {
        #region Public methods

        /// <summary>
        /// Create a transform from its elements, given row by row.
        /// </summary>
        public CartTransform3d(
            double m00, double m01, double m02, double tx,
            double m10, double m11, double m12, double ty,
            double m20, double m21, double m22, double tz)
        {
            this.mM = new double[,]
            {
                { m00, m01, m02, tx },
                { m10, m11, m12, ty },
                { m20, m21, m22, tz }
            };
        }

        /// <summary>
        /// Create a translation.
        /// </summary>
        public static CartTransform3d FromTranslation(double tx, double ty, double tz)
        {
            return new CartTransform3d(1.0, 0.0, 0.0, tx, 0.0, 1.0, 0.0, ty, 0.0, 0.0, 1.0, tz);
        }

        /// <summary>
        /// Create a scale along each axis.
        /// </summary>
        public static CartTransform3d FromScale(double sx, double sy, double sz)
        {
            return new CartTransform3d(sx, 0.0, 0.0, 0.0, 0.0, sy, 0.0, 0.0, 0.0, 0.0, sz, 0.0);
        }

        /// <summary>
        /// The product a*b, the transform that applies b first, then a.
        /// </summary>
        public static CartTransform3d operator *(CartTransform3d a, CartTransform3d b)
        {
            var r = new double[3, 4];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    r[i, j] = a.mM[i, 0] * b.mM[0, j] + a.mM[i, 1] * b.mM[1, j] + a.mM[i, 2] * b.mM[2, j];
                }
                r[i, 3] += a.mM[i, 3];
            }
            return new CartTransform3d(
                r[0, 0], r[0, 1], r[0, 2], r[0, 3],
                r[1, 0], r[1, 1], r[1, 2], r[1, 3],
                r[2, 0], r[2, 1], r[2, 2], r[2, 3]);
        }

        /// <summary>
        /// Transform a point, translation included.
        /// </summary>
        public static CartPoint3d operator *(CartTransform3d t, CartPoint3d p)
        {
            double x, y, z;
            t.Transform(p.X, p.Y, p.Z, out x, out y, out z);
            return new CartPoint3d(x, y, z);
        }

        /// <summary>
        /// Transform the given point and place the result in the given destination.
        /// </summary>
        public void Transform(
            double x, double y, double z, out double xPrime, out double yPrime, out double zPrime)
        {
            xPrime = this.mM[0, 0] * x + this.mM[0, 1] * y + this.mM[0, 2] * z + this.mM[0, 3];
            yPrime = this.mM[1, 0] * x + this.mM[1, 1] * y + this.mM[1, 2] * z + this.mM[1, 3];
            zPrime = this.mM[2, 0] * x + this.mM[2, 1] * y + this.mM[2, 2] * z + this.mM[2, 3];
        }

        /// <summary>
        /// The identity transform.
        /// </summary>
        public static readonly CartTransform3d sIdentity = FromScale(1.0, 1.0, 1.0);

        #endregion

        #region Data members

        /// <summary>
        /// The rows of the transform: three matrix columns, then the translation.
        /// </summary>
        private readonly double[,] mM;

        #endregion
    }
}
