namespace ALRITRA.Frameworks.Core.Geometry
{
    using System;

    /// <summary>
    /// Implements a Bursa-Wolf similarity transform (translation, rotation and scale)
    /// on 3D cartesian points.
    /// </summary>
    public class SimilarityTransform
    {
        #region Public methods

        /// <summary>
        /// Create a translation similarity transform
        /// </summary>
        public SimilarityTransform(double tx, double ty, double tz)
            : this(tx, ty, tz, 0.0, 0.0, 0.0, 0.0)
        { }

        /// <summary>
        /// Create a Bursa-Wolf similarity transform
        /// </summary>
        /// <param name="tx">Translation along x in meters.</param>
        /// <param name="ty">Translation along y in meters.</param>
        /// <param name="tz">Translation along z in meters.</param>
        /// <param name="rx">Clockwise rotation about x in arc-seconds.</param>
        /// <param name="ry">Clockwise rotation about y in arc-seconds.</param>
        /// <param name="rz">Clockwise rotation about z in arc-seconds.</param>
        /// <param name="sc">Scaling factor in parts-per-million (if sc was 
        /// 1.0000012, it would be delivered as 1.2 - thus it is specified in
        /// PPMs.</param>
        public SimilarityTransform(
            double tx, double ty, double tz,
            double rx, double ry, double rz, double sc)
        {
            // Translate B-W terms into our geometric terms.
            sc /= 1000000.0;
            // Arc-seconds to degrees, then to radians just below.
            rx /= 3600.0; ry /= 3600.0; rz /= 3600.0;
            double scale = 1.0 + sc;
            const double DEG_TO_RAD = Math.PI / 180.0;
            rx *= DEG_TO_RAD;
            ry *= DEG_TO_RAD;
            rz *= DEG_TO_RAD;

            // Small-angle rotation: sine is taken as the angle and cosine as 1, which only holds
            // for the tiny rotations of datum shifts.
            var rotation = new CartTransform3d(
                         1.000, rz, -ry, 0.000,
                         -rz, 1.000, rx, 0.000,
                         ry, -rx, 1.000, 0.000);
            var translation = CartTransform3d.FromTranslation(tx, ty, tz);
            var scaling = CartTransform3d.FromScale(scale, scale, scale);
            // The combined matrix scales first, then rotates, then translates, taking matrices to
            // act on column vectors.
            this.mMatrix = translation * rotation * scaling;
        }

        /// <summary>
        /// A well-known similarity transform implementing the identity transform.
        /// </summary>
        public static readonly SimilarityTransform Identity =
            new SimilarityTransform(0.0, 0.0, 0.0);

        /// <summary>
        /// Transform a point.
        /// </summary>
        public static CartPoint3d operator *(SimilarityTransform t, CartPoint3d p)
        {
            return t.mMatrix * p;
        }

        /// <summary>
        /// Transform the given vector and place the result in the given destination.
        /// </summary>
        public void Transform(
            double x, double y, double z, out double xPrime, out double yPrime, out double zPrime)
        {
            this.mMatrix.Transform(x, y, z, out xPrime, out yPrime, out zPrime);
        }

        #endregion

        #region Data members

        /// <summary>
        /// The transform realises a combination of three transformations:
        /// 1) R(x,y,z) = (1, z, -y; -z, 1, x; y, -x, 1)  Rotation
        /// 2) T = (x,y,z)                                Translation
        /// 3) S = s*(1.0 0.0 0.0; 0.0 1.0 0.0; 0.0 0.0 1.0) Uniform scale.
        /// </summary>
        private CartTransform3d mMatrix = CartTransform3d.sIdentity;

        #endregion
    }
}
