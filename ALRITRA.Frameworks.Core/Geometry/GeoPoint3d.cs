using System;

namespace ALRITRA.Frameworks.Core.Geometry
{
    /// <summary>
    /// This class represents a geographic point in latitude/longitude/ height form.
    /// </summary>
    public struct GeoPoint3d : IGeoPoint2d, IEquatable<GeoPoint3d>
    {
        /// <summary>
        /// The geographic latitude.
        /// </summary>
        public double Lat { get { return this.mLat; } }

        /// <summary>
        /// The geographic longitude.
        /// </summary>
        public double Lon { get { return this.mLon; } }

        /// <summary>
        /// The height in meters relative to the ellipsoid.
        /// </summary>
        public double Height { get { return this.mHeight; } }

        /// <summary>
        /// The origin, i.e. (0.0, 0.0, 0.0).
        /// </summary>
        public static readonly GeoPoint3d sOrigin = new GeoPoint3d(0.0, 0.0, 0.0);

        #region Private data members

        /// <summary>
        /// The geographic latitude.
        /// </summary>
        private readonly double mLat;

        /// <summary>
        /// The geographic longitude.
        /// </summary>
        private readonly double mLon;

        /// <summary>
        /// The height in meters relative to the ellipsoid.
        /// </summary>
        private readonly double mHeight;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a point in global form from latitude, longitude and height.
        /// </summary>
        public GeoPoint3d(double lat, double lon, double height)
        {
            this.mLat = GeoPoint2d.CorrectLat(lat);
            this.mLon = GeoPoint2d.CorrectLon(lon);
            // Height is stored unchecked; only latitude and longitude are corrected.
            this.mHeight = height;
        }

        /// <summary>
        /// Only the 2-D coordinates are taken from p. They are corrected again on the way through
        /// the main constructor.
        /// </summary>
        public GeoPoint3d(IGeoPoint2d p, double height) : this(p.Lat, p.Lon, height) { }

        #endregion

        #region Common

        /// <summary>
        /// Returns a string that represents this point in friendly human-readable form.
        /// </summary>
        public override string ToString()
        {
            return string.Format("({0:r}° {1:r}° {2:r})", this.mLat, this.mLon, this.mHeight);
        }        

        public static bool operator !=(GeoPoint3d a, GeoPoint3d b)
        {
            // Height takes part in equality, so two points at the same lat/lon but different
            // heights are unequal.
            return (a.mLat != b.mLat || a.mLon != b.mLon || a.mHeight != b.mHeight);
        }

        public static bool operator ==(GeoPoint3d a, GeoPoint3d b)
        {
            return (a.mLat == b.mLat && a.mLon == b.mLon && a.mHeight == b.mHeight);
        }

        #endregion

        #region IEquatable<GeoPoint3d>

        public bool Equals(GeoPoint3d p)
        {
            return (this.mLat == p.mLat && this.mLon == p.mLon && this.mHeight == p.mHeight);
        }

        #endregion

        #region Object overrides

        /// <summary>
        /// Check to see if the two points are identical.
        /// </summary>           
        public override bool Equals(object obj)
        {
            if (!(obj is GeoPoint3d))
            {
                return false;
            }
            else
            {
                GeoPoint3d p = (GeoPoint3d)obj;
                return (this.mLat == p.mLat && this.mLon == p.mLon && this.mHeight == p.mHeight);
            }
        }

        /// <summary>
        /// Returns the hashcode for this object.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same three fields that Equals compares, so equal points hash alike.
            return HashingHelper.ComposeHashCodes(this.mLat, this.mLon, this.mHeight);
        }

        #endregion
    }
}
