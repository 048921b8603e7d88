namespace ALRITRA.Frameworks.Core.Geometry
{
    using System;

    /// <summary>
    /// Class representing a sphere.
    /// </summary>
    public class Sphere
    {
        private readonly double mRadius;

        public double Radius
        {
            get { return this.mRadius; }
        }

        /// <summary>
        /// Return the surface area.
        /// </summary>
        public double Area
        {
            get { return 4.0 * Math.PI * this.mRadius * this.mRadius; }
        }

        public Sphere(double radius)
        {
            // Zero and negative radii are rejected, so the radius is strictly positive despite the
            // message.
            if (radius <= 0.0)
            {
                throw new ArgumentOutOfRangeException(nameof(radius), "radius must be nonnegative");
            }
            this.mRadius = radius;
        }

        #region Point calculations

        public GeoPoint3d CartToGeo(CartPoint3d gridP)
        {
            double lat, lon, height;
            double h = Math.Sqrt(gridP.X * gridP.X + gridP.Y * gridP.Y);
            // On the polar axis the longitude is undefined, so 0 is used; the origin maps to the
            // north pole with height minus the radius.
            if (h == 0)
            {
                // Must be a pole point.
                lat = gridP.Z >= 0 ? Math.PI / 2.0 : -Math.PI / 2.0;
                lon = 0.0;
                height = Math.Abs(gridP.Z) - this.mRadius;
            }
            else
            {
                double r = Math.Sqrt(h * h + gridP.Z * gridP.Z);
                // Geocentric latitude, which on a sphere is the same as geodetic latitude.
                lat = Math.Atan2(gridP.Z, h);
                lon = Math.Atan2(gridP.Y, gridP.X);
                height = r - this.mRadius;
            }
            // Outputs are in radians - convert to degrees.
            return new GeoPoint3d(lat * 180.0 / Math.PI, lon * 180.0 / Math.PI, height);
        }

        public CartPoint3d GeoToCart(GeoPoint3d geoP)
        {
            // Convert inputs into radians.
            double lat = geoP.Lat * Math.PI / 180.0;
            double lon = geoP.Lon * Math.PI / 180.0;

            // Add the radius to the orthogonal height to get the geocentric height r.
            double r = this.mRadius + geoP.Height;
            double cl = Math.Cos(lat);
            double sl = Math.Sin(lat);
            double x = r * cl * Math.Cos(lon);
            double y = r * cl * Math.Sin(lon);
            double z = r * sl;

            return new CartPoint3d(x, y, z);
        }

        #endregion
    }
}
