using System;

namespace ALRITRA.Frameworks.Core.Geometry
{
    /// <summary>
    /// This class represents a two-dimensional geographic bounding box with a North/South (i.e. latitude) axis and East/West (i.e. longitude) axis.
    /// </summary>
    public struct GeoBox2d : IEquatable<GeoBox2d>
    {
        /// <summary>
        /// Whether this bounding box is valid or not.
        /// </summary>
        public bool IsValid { get { return this.mIsValid; } }

        /// <summary>
        /// An invalid bounding box.
        /// </summary>
        public static readonly GeoBox2d Invalid = default(GeoBox2d);

        /// <summary>
        /// Gets the geographic longitude (lon) of the West coordinate of this box.
        /// </summary>
        public double West { get { return this.mWest; } }

        /// <summary>
        /// Gets the Geographic longitude (lon) of the East coordinate of this box.
        /// </summary>
        public double East { get { return this.mEast; } }

        /// <summary>
        /// Gets the Geographic latitude (lat) of the North coordinate of this box.
        /// </summary>
        public double North { get { return this.mNorth; } }

        /// <summary>
        /// Gets the Geographic latitude (lat) of the South coordinate of this box.
        /// </summary>
        public double South { get { return this.mSouth; } }

        /// <summary>
        /// Gets the Geographic latitude/longitude coordinates of the SouthWest (i.e. lower left) corner of this box.
        /// </summary>
        public GeoPoint2d SouthWest { get { return new GeoPoint2d(this.mSouth, this.mWest); } }

        /// <summary>
        /// Gets the Geographic latitude/longitude coordinates of the SouthEast (i.e. lower right) corner of this box.
        /// </summary>
        public GeoPoint2d SouthEast { get { return new GeoPoint2d(this.mSouth, this.mEast); } }

        /// <summary>
        /// Gets the Geographic latitude/longitude coordinates of the NorthWest (i.e. upper left) corner of this box.
        /// </summary>
        public GeoPoint2d NorthWest { get { return new GeoPoint2d(this.mNorth, this.mWest); } }

        /// <summary>
        /// Gets the Geographic latitude/longitude coordinates of the NorthEast (i.e. upper right) corner of this box.
        /// </summary>
        public GeoPoint2d NorthEast { get { return new GeoPoint2d(this.mNorth, this.mEast); } }

        /// <summary>
        /// Gets the 'left to right' longitudinal extent of this bounding box.
        /// This will be a positive number in the range [0.0, 360.0].
        /// </summary>
        public double Width { get { return this.mWidth; } }

        /// <summary>
        /// Gets box height.
        /// This will be a positive number in the range [0.0, 180.0].
        /// </summary>
        public double Height { get { return this.mNorth - this.mSouth; } }

        /// <summary>
        /// Gets a typical bounding box which encircles the entire globe.
        /// </summary>
        public static readonly GeoBox2d Full = new GeoBox2d(-90.0, 90.0, 180.0);

        /// <summary>
        /// Gets whether this bounding box completely encircles the globe.
        /// </summary>
        public bool EncirclesGlobe { get { return this.mWidth == 360.0; } }

        #region Private data members

        /// <summary>
        /// Whether this bounding box is valid or not.
        /// </summary>
        private readonly bool mIsValid;

        /// <summary>
        /// The longitude (lon) of the West coordinate.
        /// </summary>
        private readonly double mWest;

        /// <summary>
        /// The latitude (lat) of the South coordinate.
        /// </summary>
        private readonly double mSouth;

        /// <summary>
        /// The longitude (lon) of the East coordinate.
        /// </summary>
        private readonly double mEast;

        /// <summary>
        /// The latitude (lat) of the North coordinate.
        /// </summary>
        private readonly double mNorth;

        /// <summary>
        /// Box width.
        /// </summary>
        private double mWidth;

        #endregion        

        #region Construction

        /// <summary>
        /// Constructs a geographic bounding box with the specified bounds.
        /// </summary>
        /// <param name="south">The minimum latitude of the box.</param>
        /// <param name="west">The minimum longitude of the box.</param>
        /// <param name="north">The maximum latitude of the box.</param>
        /// <param name="east">The maximum longitude of the box.</param>
        public GeoBox2d(double south, double west, double north, double east)
        {
            this.mSouth = GeoPoint2d.CorrectLat(south);
            this.mNorth = GeoPoint2d.CorrectLat(north);

            if (this.mSouth > this.mNorth)
            {
                throw new ArgumentOutOfRangeException("north");
            }

            this.mWest = GeoPoint2d.CorrectLon(west);
            this.mEast = GeoPoint2d.CorrectLon(east);
            this.mWidth = (this.mWest == -180.0 && this.mEast == 180.0) ? 360.0 : MathHelper.NormalizeAngle(east - west);
            this.mIsValid = true;
        }

        public GeoBox2d(double south, double north, double seamLon)
        {
            this.mSouth = GeoPoint2d.CorrectLat(south);
            this.mNorth = GeoPoint2d.CorrectLat(north);

            if (this.mSouth > this.mNorth)
            {
                throw new ArgumentOutOfRangeException("north");
            }

            this.mEast = GeoPoint2d.CorrectLon(seamLon);
            this.mWest = (this.mEast == 180.0) ? -180.0 : this.mEast;
            this.mWidth = 360.0;
            this.mIsValid = true;
        }

        #endregion

        #region Common

        /// <summary>
        /// Returns a string that represents this bounding box.
        /// </summary>
        public override string ToString()
        {
            return this.mIsValid ? 
                this.EncirclesGlobe ?
                    string.Format("({0:r}° {1:r}° {2:r}°)", this.mSouth, this.mNorth, this.mEast) :
                    string.Format("(({0:r}° {1:r}°) ({2:r}° {3:r}°))", this.mSouth, this.mWest, this.mNorth, this.mEast) :
                "(invalid)";
        }

        public static bool operator !=(GeoBox2d a, GeoBox2d b)
        {
            return !(a.mIsValid == b.mIsValid &&
                     a.mSouth == b.mSouth &&
                     a.mWest == b.mWest &&
                     a.mNorth == b.mNorth &&
                     a.mEast == b.mEast) ||
                    !(a.mWidth == b.mWidth);
        }

        public static bool operator ==(GeoBox2d a, GeoBox2d b)
        {
            return (a.mIsValid == b.mIsValid &&
                    a.mSouth == b.mSouth &&
                    a.mWest == b.mWest &&
                    a.mNorth == b.mNorth &&
                    a.mEast == b.mEast &&
                    a.mWidth == b.mWidth);
        }

        #endregion

        #region IEquatable<GeoBox2d>

        public bool Equals(GeoBox2d b)
        {
            return (this.mIsValid == b.mIsValid &&
                    this.mSouth == b.mSouth &&
                    this.mWest == b.mWest &&
                    this.mNorth == b.mNorth &&
                    this.mEast == b.mEast &&
                    this.mWidth == b.mWidth);
        }

        #endregion

        #region Object overrides

        /// <summary>
        /// Check to see if the two bounding boxes are identical.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is GeoBox2d))
            {
                return false;
            }
            else
            {
                GeoBox2d b = (GeoBox2d)obj;

                return (this.mIsValid == b.mIsValid &&
                        this.mSouth == b.mSouth &&
                        this.mWest == b.mWest &&
                        this.mNorth == b.mNorth &&
                        this.mEast == b.mEast &&
                        this.mWidth == b.mWidth);
            }
        }

        public override int GetHashCode()
        {
            return HashingHelper.ComposeHashCodes(this.mIsValid, this.mSouth, this.mWest, this.mNorth, this.mEast, this.mWidth);
        }

        #endregion        
       
        #region Tests

        /// <summary>
        /// Check to see if the supplied latitude lies within this bounding box.
        /// </summary>
        public bool ContainsLat(double lat)
        {
            return this.ContainsLat_Unchecked(GeoPoint2d.CorrectLat(lat));
        }

        internal bool ContainsLat_Unchecked(double lat)
        {
            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(lat));

            return this.mIsValid ? (lat >= this.mSouth && lat <= this.mNorth) : false;
        }

        /// <summary>
        /// Check to see if the supplied longitude lies within this bounding box.
        /// </summary>
        public bool ContainsLon(double lon)
        {
            return this.ContainsLon_Unchecked(GeoPoint2d.CorrectLon(lon));
        }

        internal bool ContainsLon_Unchecked(double lon)
        {
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lon));

            if (!this.mIsValid)
            {
                return false;
            }

            if (this.EncirclesGlobe)
            {
                return true;
            }

            if (this.mWest == this.mEast)
            {
                return lon == this.mWest;
            }

            return !GeoPoint2d.IsBetween_Unchecked(lon, this.mEast, this.mWest);
        }

        /// <summary>
        /// Whether or not the supplied latitude/longitude pair are contained within this bounding box.
        /// </summary>
        public bool Contains(double lat, double lon)
        {
            return this.ContainsLat_Unchecked(GeoPoint2d.CorrectLat(lat)) &&
                this.ContainsLon_Unchecked(GeoPoint2d.CorrectLon(lon));
        }

        /// <summary>
        /// Whether or not the supplied lat/lon point is contained within this bounding box.
        /// </summary>
        public bool Contains(IGeoPoint2d p)
        {
            if (!GeoPoint2d.IsLatCorrect(p.Lat))
            {
                throw new ArgumentOutOfRangeException("p.Lat");
            }
            if (!GeoPoint2d.IsLonCorrect(p.Lon))
            {
                throw new ArgumentOutOfRangeException("p.Lon");
            }

            return this.ContainsLat_Unchecked(p.Lat) &&
                this.ContainsLon_Unchecked(p.Lon);
        }

        internal bool Contains_Unchecked(double lat, double lon, double epsilon)
        {
            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(lat));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lon));

            return this.mIsValid &&
                    ((this.ContainsLat_Unchecked(lat) ||
                    MathHelper.AreEqual(lat, this.mSouth, epsilon) ||
                    MathHelper.AreEqual(lat, this.mNorth, epsilon)) &&
                            (this.ContainsLon_Unchecked(lon) ||
                            Math.Abs(GeoPoint2d.MinAngleBetween_Unchecked(lon, this.mWest)) < epsilon ||
                            Math.Abs(GeoPoint2d.MinAngleBetween_Unchecked(lon, this.mEast)) < epsilon));
        }

        public bool Contains(double lat, double lon, double epsilon)
        {
            return this.Contains_Unchecked(GeoPoint2d.CorrectLat(lat), GeoPoint2d.CorrectLon(lon), epsilon);
        }

        public bool Contains(IGeoPoint2d p, double epsilon)
        {
            if (!GeoPoint2d.IsLatCorrect(p.Lat))
            {
                throw new ArgumentOutOfRangeException("p.Lat");
            }
            if (!GeoPoint2d.IsLonCorrect(p.Lon))
            {
                throw new ArgumentOutOfRangeException("p.Lon");
            }

            return this.Contains_Unchecked(p.Lat, p.Lon, epsilon);
        }

        #endregion

        #region Modifiers

        /// <summary>
        /// Expands this bounding box to include the supplied point.
        /// </summary>
        public GeoBox2d Add(IGeoPoint2d p, double? seamLon)
        {
            if (p == null)
            {
                throw new ArgumentNullException("p");
            }

            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(p.Lat));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(p.Lon));

            return this.Add(p.Lat, p.Lon, seamLon);
        }

        /// <summary>
        /// Expands this bounding box to include the supplied latitude/longitude pair.
        /// </summary>
        public GeoBox2d Add(double lat, double lon, double? seamLon)
        {
            lat = GeoPoint2d.CorrectLat(lat);
            lon = GeoPoint2d.CorrectLon(lon);

            if (seamLon.HasValue)
            {
                seamLon = GeoPoint2d.CorrectLon(seamLon.Value);
            }

            if (!this.mIsValid)
            {
                return new GeoBox2d(lat, lon, lat, lon);
            }

            double south = this.mSouth;
            double north = this.mNorth;

            if (lat < south)
            {
                south = lat;
            }

            if (lat > north)
            {
                north = lat;
            }

            GeoBox2d res;

            if (this.EncirclesGlobe)
            {
                res = new GeoBox2d(south, north, this.mEast);
            }
            else
            {
                // determine box West & East boundaries

                double west = this.mWest;
                double east = this.mEast;

                if (!this.ContainsLon_Unchecked(lon))
                {
                    // expand western or eastern boundary?

                    if (seamLon == 180.0)
                    {
                        if (lon < west)
                        {
                            west = lon;
                        }
                        else if (lon > east)
                        {
                            east = lon;
                        }
                    }
                    else
                    {
                        double angleToWest = GeoPoint2d.MinAngleBetween_Unchecked(lon, west);
                        double angleToEast = GeoPoint2d.MinAngleBetween_Unchecked(lon, east);
                        double abslWest = Math.Abs(angleToWest), abslEast = Math.Abs(angleToEast);

                        if ((abslWest < abslEast) || (abslWest == abslEast && angleToWest > 0.0))
                        {
                            // expand west boundary

                            if (!seamLon.HasValue || !GeoPoint2d.IsBetween(seamLon.Value, lon, east))
                            {
                                west = lon;
                            }
                            else
                            {
                                east = lon;
                            }
                        }
                        else
                        {
                            // expand east boundary

                            if (!seamLon.HasValue || !GeoPoint2d.IsBetween(seamLon.Value, west, lon))
                            {
                                east = lon;
                            }
                            else
                            {
                                west = lon;
                            }
                        }
                    }

                    DebugHelper.Assert(!seamLon.HasValue || !GeoPoint2d.IsBetween(seamLon.Value, west, east));
                }

                res = new GeoBox2d(south, west, north, east);
            }

#if DEBUG
            var lp = new GeoPoint2d(lat, lon);

            DebugHelper.Assert(res.Contains(lp));
#endif

            return res;
        }

        #endregion

        #region Utility

        /// <summary>
        /// Calculates the point at the center of this bounding box.
        /// </summary>
        public GeoPoint2d Center()
        {
            return new GeoPoint2d((this.mSouth + this.mNorth) / 2.0,
                GeoPoint2d.InterpolateLon(this.mWest, this.mEast, 0.5));
        }

        /// <summary>
        /// Calculates the intersection of two geographic bounding boxes.
        /// </summary>
        public static GeoBox2d[] CalcIntersections(GeoBox2d a, GeoBox2d b)
        {
            if (!a.mIsValid || !b.mIsValid)
            {
                return new GeoBox2d[0];
            }

            var south = Math.Max(a.mSouth, b.mSouth);
            var north = Math.Min(a.mNorth, b.mNorth);

            if (south > north)
            {
                return new GeoBox2d[0];
            }

            double west, east;

            if (a.EncirclesGlobe && b.EncirclesGlobe)
            {
                var seamLon = GeoPoint2d.IsWestOf(a.mEast, b.mEast) ?
                    GeoPoint2d.InterpolateLon(a.mEast, b.mEast, 0.5) : GeoPoint2d.InterpolateLon(b.mEast, a.mEast, 0.5);

                return new[] { new GeoBox2d(south, north, seamLon) };
            }
            else if (b.EncirclesGlobe)
            {
                west = a.mWest;
                east = a.mEast;
            }
            else if (a.EncirclesGlobe)
            {
                west = b.mWest;
                east = b.mEast;
            }
            else
            {
                bool bA_West = b.ContainsLon_Unchecked(a.mWest);
                bool bA_East = b.ContainsLon_Unchecked(a.mEast);

                bool aB_West = a.ContainsLon_Unchecked(b.mWest);
                bool aB_East = a.ContainsLon_Unchecked(b.mEast);

                if ((!bA_West && !aB_West) || (!bA_East && !aB_East))
                {
                    return new GeoBox2d[0];
                }

                if ((bA_West && aB_West && a.mWest != b.mWest) ||
                    (bA_East && aB_East && a.mEast != b.mEast))
                {
                    return new[] { new GeoBox2d(south, a.mWest, north, b.mEast), new GeoBox2d(south, b.mWest, north, a.mEast) };
                }

                west = bA_West ? a.mWest : b.mWest;
                east = bA_East ? a.mEast : b.mEast;
            }

            return new[] { new GeoBox2d(south, west, north, east) };
        }

        /// <summary>
        /// Snaps the latitude/longitude point the edge/corner of this bounding box if those two entities are within a particular 'epsilon' value of each other.
        /// </summary>
        /// <param name="lat">The latitude in question.</param>
        /// <param name="lon">The longitude in question.</param>
        /// <param name="epsilon">The amount which the latitude and/or longitude can differ by for them to be deemed 'identical'</param>
        public bool Snap(ref double lat, ref double lon, double epsilon)
        {
            if (!this.mIsValid)
            {
                return false;
            }

            if (!MathHelper.Snap(ref lat, this.mSouth, this.mNorth, epsilon))
            {
                return false;
            }

            bool ok = false;

            if (this.EncirclesGlobe || GeoPoint2d.IsBetween_Unchecked(lon, this.mWest, this.mEast))
            {
                ok = true;
            }
            else
            {
                // Snap to east/west boundary?

                double angleToEast = Math.Abs(GeoPoint2d.MinAngleBetween_Unchecked(lon, this.mEast));
                double angleToWest = Math.Abs(GeoPoint2d.MinAngleBetween_Unchecked(lon, this.mWest));

                if (angleToEast < epsilon || angleToWest < epsilon)
                {
                    if (angleToEast <= angleToWest)
                    {
                        lon = this.mEast;
                        ok = true;
                    }
                    else
                    {
                        lon = this.mWest;
                        ok = true;
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Snaps the latitude/longitude point to the edge/corner of this bounding box if those two entities are within a particular 'epsilon' value of each other.
        /// </summary>
        /// <param name="p">The point in question.</param>
        /// <param name="epsilon">The amount which the latitude and/or longitude can differ by for them to be deemed 'identical'</param>
        /// <param name="snappedP">The snapped point, or the original point if no snap was possible.</param>
        public bool Snap(IGeoPoint2d p, double epsilon, out GeoPoint2d snappedP)
        {
            double lat = p.Lat, lon = p.Lon;

            if (!this.Snap(ref lat, ref lon, epsilon))
            {
                snappedP = new GeoPoint2d(p);
                return false;
            }
            else
            {
                snappedP = new GeoPoint2d(lat, lon);
                return true;
            }
        }

        #endregion               
    }
}
