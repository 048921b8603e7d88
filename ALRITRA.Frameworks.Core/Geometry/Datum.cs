using System;

namespace ALRITRA.Frameworks.Core.Geometry
{
    /// <summary>
    /// Provides datum related functionality and info.
    /// </summary>
    public abstract class Datum
    {
        /// <summary>
        /// Datum name.
        /// </summary>
        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// Target ellipsoid.
        /// </summary>
        public abstract Ellipsoid Ellipsoid
        {
            get;
        }

        /// <summary>
        /// Transformation to seven parameter set.
        /// </summary>
        public abstract SimilarityTransform Wgs84ToDatum
        {
            get;
        }

        /// <summary>
        /// Transformation from seven parameter set.
        /// </summary>
        public abstract SimilarityTransform DatumToWgs84
        {
            get;
        }

        /// <summary>
        /// Create the equivalent location result in Wgs84 to the input location defined in this datum.
        /// </summary>
        /// <param name="datumP">Location in datum.</param>
        /// <returns>Location in Wgs84.</returns>
        /// <remarks>There might be a difference between the actual mathematical transformation and the result: the actual transformation is based on the reference meridian of the datum, which is not necessarily zero.</remarks>
        public GeoPoint2d ToWgs84(IGeoPoint2d datumP)
        {
            // The point overloads reject out-of-range input with an exception, while the double
            // overloads below correct it instead.
            if (!GeoPoint2d.IsLatCorrect(datumP.Lat))
                throw new ArgumentOutOfRangeException("datumP.Lat");
            if (!GeoPoint2d.IsLonCorrect(datumP.Lon))
                throw new ArgumentOutOfRangeException("datumP.Lon");
            double wgs84Lat, wgs84Lon;
            ToWgs84_Unchecked(datumP.Lat, datumP.Lon, out wgs84Lat, out wgs84Lon);
            return new GeoPoint2d(wgs84Lat, wgs84Lon);
        }

        /// <summary>
        /// Create the equivalent location result in this datum to the input location defined in Wgs84.
        /// </summary>
        /// <param name="wgs84P">Location in Wgs84.</param>
        /// <returns>Location in this datum.</returns>
        /// <remarks>There might be a difference between the actual mathematical transformation and the result: the actual transformation is based on the reference meridian of the datum, which is not necessarily zero.</remarks>
        public GeoPoint2d FromWgs84(IGeoPoint2d wgs84P)
        {
            if (!GeoPoint2d.IsLatCorrect(wgs84P.Lat))
                throw new ArgumentOutOfRangeException("wgs84P.Lat");
            if (!GeoPoint2d.IsLonCorrect(wgs84P.Lon))
                throw new ArgumentOutOfRangeException("wgs84P.Lon");
            double datumLat, datumLon;
            FromWgs84_Unchecked(wgs84P.Lat, wgs84P.Lon, out datumLat, out datumLon);
            return new GeoPoint2d(datumLat, datumLon);
        }

        /// <summary>
        /// Create the equivalent location result in Wgs84 to the input location defined in this datum.
        /// </summary>
        /// <param name="datumLat">Datum latitude.</param>
        /// <param name="datumLon">Datum longitude.</param>
        /// <param name="wgs84Lat">Wgs84 latitude.</param>
        /// <param name="wgs84Lon">Wgs84 longitude.</param>
        /// <remarks>There might be a difference between the actual mathematical transformation and the result: the actual transformation is based on the reference meridian of the datum, which is not necessarily zero.</remarks>
        public void ToWgs84(double datumLat, double datumLon, out double wgs84Lat, out double wgs84Lon)
        {
            // Latitude and longitude are first brought into range with CorrectLat and CorrectLon,
            // so this overload does not throw on out-of-range input.
            ToWgs84_Unchecked(GeoPoint2d.CorrectLat(datumLat), GeoPoint2d.CorrectLon(datumLon), out wgs84Lat, out wgs84Lon);
        }

        /// <summary>
        /// Create the equivalent location result in this datum to the input location defined in Wgs84.
        /// </summary>
        /// <param name="wgs84Lat">Wgs84 latitude.</param>
        /// <param name="wgs84Lon">Wgs84 longitude.</param>
        /// <param name="datumLat">Datum latitude.</param>
        /// <param name="datumLon">Datum longitude.</param>
        /// <remarks>There might be a difference between the actual mathematical transformation and the result: the actual transformation is based on the reference meridian of the datum, which is not necessarily zero.</remarks>
        public void FromWgs84(double wgs84Lat, double wgs84Lon, out double datumLat, out double datumLon)
        {
            FromWgs84_Unchecked(GeoPoint2d.CorrectLat(wgs84Lat), GeoPoint2d.CorrectLon(wgs84Lon), out datumLat, out datumLon);
        }

        /// <summary>
        /// Create the equivalent location result in Wgs84 to the input location defined in this datum.
        /// </summary>
        /// <param name="datumLat">Datum latitude.</param>
        /// <param name="datumLon">Datum longitude.</param>
        /// <param name="datumHeight">Datum height.</param>
        /// <param name="wgs84Lat">Wgs84 latitude.</param>
        /// <param name="wgs84Lon">Wgs84 longitude.</param>
        /// <param name="wgs84Height">Wgs84 height.</param>
        /// <remarks>There might be a difference between the actual mathematical transformation and the result: the actual transformation is based on the reference meridian of the datum, which is not necessarily zero.</remarks>
        public virtual void ToWgs84_Unchecked(double datumLat, double datumLon, double datumHeight, out double wgs84Lat, out double wgs84Lon, out double wgs84Height)
        {
            // These checks run only through DebugHelper; in other builds out-of-range input
            // reaches the ellipsoid maths unchecked.
            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(datumLat));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(datumLon));
            double x, y, z;
            // Each conversion goes through geocentric cartesian coordinates: geodetic to XYZ on
            // this datum's ellipsoid, the seven-parameter shift to WGS84, then back to geodetic on
            // the WGS84 ellipsoid.
            Ellipsoid.GeoToCart(datumLat, datumLon, datumHeight, out x, out y, out z);
            double xe, ye, ze;
            DatumToWgs84.Transform(x, y, z, out xe, out ye, out ze);
            Geometry.Ellipsoid.Wgs84.CartToGeo(xe, ye, ze, out wgs84Lat, out wgs84Lon, out wgs84Height);
        }

        /// <summary>
        /// Create the equivalent location result in this datum to the input location defined in Wgs84.
        /// </summary>
        /// <param name="wgs84Lat">Wgs84 latitude.</param>
        /// <param name="wgs84Lon">Wgs84 longitude.</param>
        /// <param name="wgs84Height">Wgs84 height.</param>
        /// <param name="datumLat">Datum latitude.</param>
        /// <param name="datumLon">Datum longitude.</param>
        /// <param name="datumHeight">Datum height.</param>
        /// <remarks>There might be a difference between the actual mathematical transformation and the result: the actual transformation is based on the reference meridian of the datum, which is not necessarily zero.</remarks>
        public virtual void FromWgs84_Unchecked(double wgs84Lat, double wgs84Lon, double wgs84Height, out double datumLat, out double datumLon, out double datumHeight)
        {
            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(wgs84Lat));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(wgs84Lon));
            double xe, ye, ze;
            // This runs in the reverse order of ToWgs84_Unchecked: WGS84 ellipsoid to XYZ,
            // Wgs84ToDatum, then this datum's ellipsoid.
            Geometry.Ellipsoid.Wgs84.GeoToCart(wgs84Lat, wgs84Lon, wgs84Height, out xe, out ye, out ze);
            double x, y, z;
            Wgs84ToDatum.Transform(xe, ye, ze, out x, out y, out z);
            Ellipsoid.CartToGeo(x, y, z, out datumLat, out datumLon, out datumHeight);
        }

        /// <summary>
        /// Create the equivalent location result in Wgs84 to the input location defined in this datum.
        /// </summary>
        /// <param name="datumLat">Datum latitude.</param>
        /// <param name="datumLon">Datum longitude.</param>
        /// <param name="wgs84Lat">Wgs84 latitude.</param>
        /// <param name="wgs84Lon">Wgs84 longitude.</param>
        /// <remarks>There might be a difference between the actual mathematical transformation and the result: the actual transformation is based on the reference meridian of the datum, which is not necessarily zero.</remarks>
        public virtual void ToWgs84_Unchecked(double datumLat, double datumLon, out double wgs84Lat, out double wgs84Lon)
        {
            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(datumLat));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(datumLon));
            double x, y, z, dummy;
            // The 2D conversion assumes zero height, and the height produced by the round trip is
            // thrown away.
            Ellipsoid.GeoToCart(datumLat, datumLon, 0, out x, out y, out z);
            double xe, ye, ze;
            DatumToWgs84.Transform(x, y, z, out xe, out ye, out ze);
            Geometry.Ellipsoid.Wgs84.CartToGeo(xe, ye, ze, out wgs84Lat, out wgs84Lon, out dummy);
        }

        /// <summary>
        /// Create the equivalent location result in this datum to the input location defined in Wgs84.
        /// </summary>
        /// <param name="wgs84Lat">Wgs84 latitude.</param>
        /// <param name="wgs84Lon">Wgs84 longitude.</param>
        /// <param name="datumLat">Datum latitude.</param>
        /// <param name="datumLon">Datum longitude.</param>
        /// <remarks>There might be a difference between the actual mathematical transformation and the result: the actual transformation is based on the reference meridian of the datum, which is not necessarily zero.</remarks>
        public virtual void FromWgs84_Unchecked(double wgs84Lat, double wgs84Lon, out double datumLat, out double datumLon)
        {
            DebugHelper.Assert(GeoPoint2d.IsLatCorrect(wgs84Lat));
            DebugHelper.Assert(GeoPoint2d.IsLonCorrect(wgs84Lon));
            double xe, ye, ze, dummy;
            // The input is placed at zero WGS84 height, and the resulting datum height is thrown
            // away.
            Geometry.Ellipsoid.Wgs84.GeoToCart(wgs84Lat, wgs84Lon, 0, out xe, out ye, out ze);
            double x, y, z;
            Wgs84ToDatum.Transform(xe, ye, ze, out x, out y, out z);
            Ellipsoid.CartToGeo(x, y, z, out datumLat, out datumLon, out dummy);
        }

        /// <summary>
        /// Create the closest equivalent in WGS84 to this datum.
        /// </summary>
        /// <param name="datumBox">Location in this datum.</param>
        /// <returns>Bounding box in WGS84.</returns>
        /// <remarks>The corners of the input box are converted into the Wgs84 equivalent. The returned result is the bounding box of the converted corners.</remarks>
        public GeoBox2d ToWgs84(GeoBox2d datumBox)
        {
            // An invalid box is passed straight through as invalid, and no corners are converted.
            if (!datumBox.IsValid)
                return GeoBox2d.Invalid;

            GeoBox2d box = GeoBox2d.Invalid;

            double southWestLat, southWestLon;
            // All four corners are converted because the datum shift moves each corner by a
            // different amount, so the result box must enclose all of them.
            ToWgs84_Unchecked(datumBox.South, datumBox.West, out southWestLat, out southWestLon);

            double southEastLat, southEastLon;
            ToWgs84_Unchecked(datumBox.South, datumBox.East, out southEastLat, out southEastLon);

            double northEastLat, northEastLon;
            ToWgs84_Unchecked(datumBox.North, datumBox.East, out northEastLat, out northEastLon);

            double northWestLat, northWestLon;
            ToWgs84_Unchecked(datumBox.North, datumBox.West, out northWestLat, out northWestLon);

            // A box that goes all the way round in longitude is rebuilt with the three-argument
            // GeoBox2d constructor, using the input East value rather than the shifted corner
            // longitudes.
            if (datumBox.EncirclesGlobe)
            {
                // full circle in longitude
                box = new GeoBox2d(southWestLat, northEastLat, datumBox.East);
            }
            else
            {
                // ordinary rectangle
                box = new GeoBox2d(southWestLat, southWestLon, northEastLat, northEastLon);
            }

            // Adding the other two corners widens the box so that all four converted corners are
            // inside it.
            box = box.Add(southEastLat, southEastLon, null);
            box = box.Add(northWestLat, northWestLon, null);

            return box;
        }

        /// <summary>
        /// Create the closest equivalent in this datum to WGS94.
        /// </summary>
        /// <param name="wgs84Box">Location in WGS84.</param>
        /// <returns>Bounding box in this datum.</returns>
        /// <remarks>The corners of the input box are converted into this datum. The returned result is the bounding box of the converted corners.</remarks>
        public GeoBox2d FromWgs84(GeoBox2d wgs84Box)
        {
            // An invalid box is passed straight through as invalid, and no corners are converted.
            if (!wgs84Box.IsValid)
                return GeoBox2d.Invalid;

            GeoBox2d box = GeoBox2d.Invalid;

            double southWestLat, southWestLon;
            FromWgs84_Unchecked(wgs84Box.South, wgs84Box.West, out southWestLat, out southWestLon);

            double southEastLat, southEastLon;
            FromWgs84_Unchecked(wgs84Box.South, wgs84Box.East, out southEastLat, out southEastLon);

            double northEastLat, northEastLon;
            FromWgs84_Unchecked(wgs84Box.North, wgs84Box.East, out northEastLat, out northEastLon);

            double northWestLat, northWestLon;
            FromWgs84_Unchecked(wgs84Box.North, wgs84Box.West, out northWestLat, out northWestLon);

            // A box that goes all the way round in longitude is rebuilt with the three-argument
            // GeoBox2d constructor, using the input East value.
            if (wgs84Box.EncirclesGlobe)
            {
                // full circle in longitude
                box = new GeoBox2d(southWestLat, northEastLat, wgs84Box.East);
            }
            else
            {
                // ordinary rectangle
                box = new GeoBox2d(southWestLat, southWestLon, northEastLat, northEastLon);
            }

            box = box.Add(southEastLat, southEastLon, null);
            box = box.Add(northWestLat, northWestLon, null);

            return box;
        }

        /// <summary>
        /// Check if this datum is the same as another one.
        /// </summary>
        /// <param name="d">Other datum.</param>
        /// <returns>True if both datums are equivalent.</returns>
        /// <remarks>The implementation compares the ellipsoids only.</remarks>
        public bool IsEquivalentTo(Datum d)
        {
            // Only the ellipsoids are compared, so two datums with the same ellipsoid but
            // different shift parameters count as equivalent. A null argument returns false.
            return (d != null) && Ellipsoid.Equals(d.Ellipsoid);
        }

        /// <summary>
        /// Get a string representation of this datum.
        /// </summary>
        /// <returns>Name of datum.</returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Create the equivalent location result in the reference frame to the input location defined in this datum.
        /// </summary>
        /// <param name="datumP">Location in this datum.</param>
        /// <param name="referenceFrame">Reference frame.</param>
        /// <returns>Location in reference frame.</returns>
        /// <remarks>There might be a difference between the actual mathematical transformation and the result: the actual transformation is based on the reference meridian of the datum, which is not necessarily zero.</remarks>
        public IGeoPoint2d DatumToReferenceFrame(IGeoPoint2d datumP, GeoReferenceFrames referenceFrame)
        {
            // The datum point is converted to WGS84 only for WGS84; for any other frame the
            // input is returned unchanged.
            return referenceFrame == GeoReferenceFrames.WGS84 ? ToWgs84(datumP) : datumP;
        }

        /// <summary>
        /// Create the equivalent location result in this datum to the input location defined in the reference frame.
        /// </summary>
        /// <param name="wgs84P">Location in WGS84.</param>
        /// <param name="referenceFrame">Reference frame.</param>
        /// <returns>Location in this datum.</returns>
        /// <remarks>There might be a difference between the actual mathematical transformation and the result: the actual transformation is based on the reference meridian of the datum, which is not necessarily zero.</remarks>
        public IGeoPoint2d Wgs84ToReferenceFrame(IGeoPoint2d wgs84P, GeoReferenceFrames referenceFrame)
        {
            // The input is returned unchanged for WGS84, and for the datum frame it goes
            // through FromWgs84.
            return referenceFrame == GeoReferenceFrames.WGS84 ? wgs84P : FromWgs84(wgs84P);
        }
    }
}
