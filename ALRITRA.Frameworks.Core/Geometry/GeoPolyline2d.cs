using System.Collections.Generic;

namespace ALRITRA.Frameworks.Core.Geometry
{
    /// <summary>
    /// Represents a 2-dimensional polyline using latlong points.
    /// </summary>
    public class GeoPolyline2d : GeoPolyline2dBase<IGeoPoint2d>
    {
        public GeoPolyline2d() : base() { }
    }

    /// <summary>
    /// Represents a 2-dimensional polyline using latlong points.
    /// </summary>
    public class GeoPolyline2dBase<T> : List<T> where T : IGeoPoint2d
    {
        public GeoPolyline2dBase() : base() { }
        public GeoPolyline2dBase(int capacity) : base(capacity) { }
        /// <summary>
        /// Copies the items, so later changes to the source sequence do not affect the polyline.
        /// </summary>
        public GeoPolyline2dBase(IEnumerable<T> points) : base(points) { }
    }
}
