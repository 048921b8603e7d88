/*
 * Pairs each geographic point with its projected world point, and gives each side its own validity
 * flag. Polyline services are then built on those pairs. ProjPoint2d answers both the geographic
 * (Lat, Lon) and Cartesian (X, Y) interfaces from its two stored points, and a projection passed
 * to its constructors decides whether the derived side is valid. ProjPolyline2d works on the world
 * side: intersection, bounds and reduction skip points without a valid world position, and Reduce
 * can re-project quantized world points back to geographic coordinates. IsSimple runs a
 * Shamos-Hoey sweep in a private helper whose Event, Comparer and Segment classes share one
 * ordering of points, by x and then by y.
 */
namespace ALRITRA.Frameworks.Core.Geometry
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    #region ProjPoint2d

    /// <summary>
    /// Lat and Lon read the stored geo point, and X and Y read the stored world point, without
    /// checking the flags. Callers must test IsValidGeoPoint or IsValidWorldPoint before trusting a
    /// side.
    /// </summary>
    public class ProjPoint2d : IGeoPoint2d, ICartPoint2d
    {
        #region Construction

        public ProjPoint2d()
        {
            // Both sides start at the origin but are flagged invalid, so the bounds and polyline
            // code ignore a default-constructed point.
            this.mIsValidGeoP = false;
            this.mGeoP = GeoPoint2d.Origin;
            this.mIsValidWldP = false;
            this.mWldP = CartPoint2d.Origin;
        }

        public ProjPoint2d(ProjPoint2d p)
        {
            // Copies the flags and the point references as they are; no projection is run.
            this.mIsValidGeoP = p.mIsValidGeoP;
            this.mGeoP = p.mGeoP;
            this.mIsValidWldP = p.mIsValidWldP;
            this.mWldP = p.mWldP;
        }

        public ProjPoint2d(IGeoPoint2d geoP, ICartPoint2d wldP)
        {
            // Both sides are marked valid without any check that one is the projection of the
            // other.
            this.mIsValidGeoP = true;
            this.mGeoP = geoP;
            this.mIsValidWldP = true;
            this.mWldP = wldP;
        }

        public ProjPoint2d(IGeoPoint2d geoP, bool isValidGeoP, ICartPoint2d wldP, bool isValidWldP)
        {
            this.mIsValidGeoP = isValidGeoP;
            this.mGeoP = geoP;
            this.mIsValidWldP = isValidWldP;
            this.mWldP = wldP;
        }

        public ProjPoint2d(IGeoPoint2d geoP, Projection projection, GeoReferenceFrames referenceFrame)
        {
            this.mIsValidGeoP = true;
            this.mGeoP = geoP;
            // The world side is valid only when GeoToWorld reports success. On failure its out
            // point is still stored, but flagged invalid.
            this.mIsValidWldP = projection.GeoToWorld(geoP, referenceFrame, out CartPoint2d wldPoint);
            this.mWldP = wldPoint;
        }

        public ProjPoint2d(ICartPoint2d wldP, Projection projection, GeoReferenceFrames referenceFrame)
        {
            this.mIsValidWldP = true;
            this.mWldP = wldP;
            // Mirror of the geo constructor: the given world point is valid, and the geo side's
            // validity is whatever WorldToGeo returns.
            this.mIsValidGeoP = projection.WorldToGeo(wldP, referenceFrame, out GeoPoint2d geoPoint);
            this.mGeoP = geoPoint;
        }

        #endregion

        #region Properties

        public double Lat
        {
            get { return this.mGeoP.Lat; }
        }

        public double Lon
        {
            get { return this.mGeoP.Lon; }
        }

        public double X
        {
            get { return this.mWldP.X; }
        }

        public double Y
        {
            get { return this.mWldP.Y; }
        }

        public bool IsValidWorldPoint
        {
            get { return this.mIsValidWldP; }
        }

        public bool IsValidGeoPoint
        {
            get { return this.mIsValidGeoP; }
        }

        #endregion

        #region Other methods

        public override string ToString()
        {
            // The world point prints first and the geo point second, with (invalid) in place of a
            // side whose flag is false. A point with only a valid geo side prints as ((invalid)
            // geo).
            if (this.mIsValidWldP)
            {
                return this.mIsValidGeoP
                    ? string.Format("({0} {1})", this.mWldP, this.mGeoP)
                    : string.Format("({0} (invalid))", this.mWldP);
            }
            return this.mIsValidGeoP
                ? string.Format("((invalid) {0})", this.mGeoP)
                : "((invalid) (invalid))";
        }

        /// <summary>
        /// Folds each point with a valid world side into the running box through CartBox2d.Add and
        /// returns the final box. When no point is valid, the box comes back as passed in.
        /// </summary>
        public static CartBox2d AddTo(IEnumerable<ProjPoint2d> points, CartBox2d wldBounds)
        {
            foreach (ProjPoint2d p in points)
            {
                if (p.IsValidWorldPoint)
                {
                    wldBounds = wldBounds.Add(p);
                }
            }
            return wldBounds;
        }

        #endregion

        #region Data members

        /// <summary>
        /// The points are kept apart from their flags, so an invalid side may hold an origin, a
        /// failed projection output, or null (as Reduce builds).
        /// </summary>
        private IGeoPoint2d mGeoP;
        private ICartPoint2d mWldP;
        private bool mIsValidWldP;
        private bool mIsValidGeoP;

        #endregion
    }

    #endregion
    #region ProjPolyline2d

    /// <summary>
    /// Indexing, Count and Add come from GeoPolyline2dBase. The services here read only the world
    /// side of each point.
    /// </summary>
    public class ProjPolyline2d : GeoPolyline2dBase<ProjPoint2d>
    {
        #region Construction

        public ProjPolyline2d()
        { }

        public ProjPolyline2d(int capacity)
            : base(capacity)
        { }

        public ProjPolyline2d(IEnumerable<ProjPoint2d> points)
            : base(points)
        { }

        #endregion

        #region Services

        /// <summary>
        /// Intersect the ray whose endpoints are given (delivered) with this
        /// projected polyline.
        /// </summary>
        public List<CartPoint2d> Intersect(CartPoint2d wldP0, CartPoint2d wldP1)
        {
            // Walks consecutive point pairs and tests each with CartPoint2d.SegmentIntersection
            // against wldP0–wldP1, collecting hits in polyline order. A pair where either point
            // lacks a valid world position is skipped, leaving a gap rather than bridging it.
            // Fewer than two points give an empty list.
            var result = new List<CartPoint2d>();

            if (this.Count > 1)
            {
                ProjPoint2d p0 = this[0];
                for (int i = 1; i < this.Count; i++)
                {
                    ProjPoint2d p1 = this[i];
                    if (p0.IsValidWorldPoint && p1.IsValidWorldPoint)
                    {
                        if (CartPoint2d.SegmentIntersection(
                            wldP0, wldP1, p0, p1, out CartPoint2d p))
                        {
                            result.Add(p);
                        }
                    }
                    // p0 advances even when the pair was skipped, so one invalid point removes
                    // both segments that touch it.
                    p0 = p1;
                }
            }
            return result;
        }

        /// <summary>
        /// Calculate the bounding box of this polyline.
        /// </summary>
        public CartBox2d CalcWorldBounds()
        {
            // Starts from an inverted box (minimums at MaxValue, maximums at MinValue) so the
            // first valid point sets all four edges. With no valid point, the empty flag returns
            // CartBox2d.Invalid instead of that inverted box. For example, valid points (1,5) and
            // (3,2) give left 1, bottom 2, right 3, top 5.
            bool empty = true;
            double left = double.MaxValue,
                bottom = double.MaxValue,
                right = double.MinValue,
                top = double.MinValue;
            foreach (ProjPoint2d p in this)
            {
                if (p.IsValidWorldPoint)
                {
                    empty = false;
                    left = p.X < left ? p.X : left;
                    bottom = p.Y < bottom ? p.Y : bottom;
                    right = p.X > right ? p.X : right;
                    top = p.Y > top ? p.Y : top;
                }
            }
            return empty ? CartBox2d.Invalid : new CartBox2d(left, bottom, right, top);
        }

        /// <summary>
        /// Having started with the world bounds given, add the world bounds
        /// of all the given polylines, and return the cumulative result.
        /// </summary>
        public static CartBox2d AddTo(
            IEnumerable<ProjPolyline2d> parts, CartBox2d wldBounds)
        {
            // Each part adds its own valid points through the instance AddTo. The result equals
            // one fold over every valid point of every part, starting from wldBounds.
            foreach (ProjPolyline2d pp in parts)
            {
                wldBounds = pp.AddTo(wldBounds);
            }
            return wldBounds;
        }

        /// <summary>
        /// Having started with the world bounds given, add the world bounds
        /// of this polyline, and return the cumulative result.
        /// </summary>
        public CartBox2d AddTo(CartBox2d wldBounds)
        {
            // Unlike CalcWorldBounds, this grows a supplied box. A polyline with no valid world
            // point leaves wldBounds unchanged.
            foreach (ProjPoint2d p in this)
            {
                if (p.IsValidWorldPoint)
                {
                    wldBounds = wldBounds.Add(p);
                }
            }
            return wldBounds;
        }

        /// <summary>
        /// Reduce a polyline. If <paramref name="close"/> is true and the last point
        /// differs from the first point, an additional point will be added at the end.
        /// </summary>
        public ProjPolyline2d Reduce(bool close)
        {
            // Wraps this polyline in a one-element array and uses the list overload.
            return Reduce(new ProjPolyline2d[] { this }, close);
        }

        /// <summary>
        /// Reduce a set of polylines, converting it to a single polyline with no
        /// redundant points. If <paramref name="close"/> is true and the last point
        /// among the parts differs from the first point among the parts, an additional
        /// point will be added at the end of the reduced polyline.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public static ProjPolyline2d Reduce(
            IList<ProjPolyline2d> parts, bool close)
        {
            // A quantum of 0 turns quantization off, so the null projection and the WGS84 frame
            // are never used.
            return Reduce(parts, 0.0, null, GeoReferenceFrames.WGS84, close);
        }

        /// <summary>
        /// Reduce a set of polylines, converting it to a single polyline with no
        /// redundant points. Points without a valid world position are skipped.
        /// The world/geo association of points in the result will not be all valid in general.
        /// If <paramref name="close"/> is true and the last point
        /// among the parts differs from the first point among the parts, an additional
        /// point will be added at the end of the reduced polyline.
        /// If a non-zero grid size is given, each world point is quantized to that grid and
        /// reveresed-projected to obtain a consistent set of geographic coordinates.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public static ProjPolyline2d Reduce(
            IList<ProjPolyline2d> parts,
            double quantum,
            Projection projection,
            GeoReferenceFrames referenceFrame,
            bool close)
        {
            // Checks run in this order: parts must be non-null, quantum must be non-negative, and
            // a projection is required only when quantum is non-zero, because only quantization
            // re-projects.
            if (parts == null)
            {
                throw new ArgumentNullException(nameof(parts));
            }
            if (quantum < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(quantum));
            }
            if (quantum != 0 && projection == null)
            {
                throw new ArgumentNullException(nameof(projection));
            }

            // Parts are concatenated in list order into one output. prev is the last point kept
            // across all parts, so a part starting where the previous part ended does not repeat
            // that point.
            var result = new ProjPolyline2d();
            ProjPoint2d prev = null;
            foreach (ProjPolyline2d part in parts)
            {
                foreach (ProjPoint2d point in part)
                {
                    // Points without a valid world position are dropped entirely; they neither
                    // reach the result nor reset prev.
                    if (!point.IsValidWorldPoint)
                    {
                        continue;
                    }

                    // If the point is identical to the previous point, don't add it...
                    ProjPoint2d p = point;
                    if (quantum != 0)
                    {
                        // Both coordinates are snapped to the quantum grid by MathHelper.Quantize.
                        // A point whose geo side was valid is rebuilt from the snapped world point
                        // through WorldToGeo, so its geo side matches the new position and takes
                        // its validity from that inverse projection. A point whose geo side was
                        // invalid gets a null, invalid geo side.
                        var cp = new CartPoint2d(
                            MathHelper.Quantize(p.X, quantum),
                            MathHelper.Quantize(p.Y, quantum));
                        p = p.IsValidGeoPoint
                            ? new ProjPoint2d(cp, projection, referenceFrame)
                            : new ProjPoint2d(null, false, cp, true);
                    }
                    // Only consecutive duplicates are removed, by comparing with the last kept
                    // point; equal points separated by a different point both stay. Quantizing
                    // first lets nearby points that snap to the same grid node collapse into one.
                    if (!CartPoint2d.Equals(prev, p))
                    {
                        result.Add(p);
                        prev = p;
                    }
                }
            }

            // If requested and first and last points are different,
            // add the first point to the end.
            if (close && result.Count > 1
                && !CartPoint2d.Equals(result[0], result[result.Count - 1]))
            {
                // Closing needs at least two points and a last point that differs from the first.
                // The first point object itself is appended, so the same instance sits at both
                // ends. A one-point result, or one whose ends are already equal, is returned
                // unchanged.
                result.Add(result[0]);
            }

            return result;
        }

        /// <summary>
        /// Scans parts from last to first, and each part's points from last to first. Returns the
        /// first point found with a valid world position, or null when there is none.
        /// </summary>
        private static ProjPoint2d FindLastValidWorldPoint(IList<ProjPolyline2d> parts)
        {
            for (int i = parts.Count - 1; i >= 0; --i)
            {
                ProjPolyline2d part = parts[i];
                for (int j = part.Count - 1; j >= 0; --j)
                {
                    ProjPoint2d p = part[j];
                    if (p.IsValidWorldPoint)
                    {
                        return p;
                    }
                }
            }
            return null;
        }

        #endregion

        #region Simplicity

        /// <summary>
        /// Determine whether the polyline is simple using the Shamos-Hoey algorithm.
        /// </summary>
        public bool IsSimple()
        {
            // The helper expects a closed polyline whose last point repeats the first, because it
            // skips that last point when collecting vertices.
            return ShamosHoey.IsSimple(this);
        }

        #endregion

        #region Calculations

        /// <summary>
        /// Calculate the area inside the polyline. The polygon
        /// is assumed to close automatically. The result is the
        /// absolute area, regardless of the order of the points.
        /// </summary>
        public double CalcArea()
        {
            // Shoelace formula: sums (x_i + x_i+1)(y_i − y_i+1) over consecutive pairs, adds the
            // pair from last back to first, and halves the absolute total. For
            // (0,0),(1,0),(1,1),(0,1) the terms are 0, −2, 0 and the closing term is 0, giving
            // |−2|/2 = 1. An already-closed input adds a closing term of 0, so open and closed
            // input give the same area. Validity flags are not consulted, and at least one point
            // is expected.
            double c = 0.0;
            for (int i = 0; i < this.Count - 1; i++)
            {
                ICartPoint2d p0 = this[i];
                ICartPoint2d p1 = this[i + 1];
                c += (p0.X + p1.X) * (p0.Y - p1.Y);
            }
            ICartPoint2d p = this[this.Count - 1];
            ICartPoint2d q = this[0];
            c += (p.X + q.X) * (p.Y - q.Y);
            return Math.Abs(c) / 2.0;
        }
        #endregion

        #region Helper classes

        #region ShamosHoey

        private class ShamosHoey
        {
            public static bool IsSimple(ProjPolyline2d polyline)
            {
                // A closed polygon needs three distinct vertices plus the repeated first, so fewer
                // than four points are reported as not simple.
                if (polyline.Count < 4)
                {
                    return false;
                }

                var comparer = new Comparer();

                // Check for distinct points.
                var ps = new List<ICartPoint2d>(polyline.Count - 1);
                // ps keeps the vertices in polyline order for building edges. psSorted holds the
                // same points in x-then-y order, so each new vertex can be checked for a duplicate
                // by binary search.
                var psSorted = new List<ICartPoint2d>(polyline.Count - 1);
                // Any invalid world point or repeated vertex makes the polyline not simple.
                for (int i = 0; i < polyline.Count - 1; i++) // Ignore the point that repeats the first.
                {
                    ProjPoint2d p = polyline[i];
                    if (!p.IsValidWorldPoint)
                    {
                        return false;
                    }
                    int j = psSorted.BinarySearch(p, comparer);
                    if (j >= 0)
                    {
                        return false;
                    }

                    ps.Add(p);
                    // When the point is absent, BinarySearch returns the complement of the
                    // insertion index, so ~j keeps psSorted ordered.
                    psSorted.Insert(~j, p);
                }

                // Jitter the points to ensure that no two share an x.
                var eq = CreateEventQueue(Jitter(ps));
                // s is the sweep status: the edges crossing the sweep line, ordered bottom to top
                // by height at the current event's x.
                var s = new List<Segment>();
                // Events arrive in x order. A start event inserts its edge and tests it against
                // its immediate neighbours only. An end event tests the two edges that become
                // neighbours once it leaves, then removes it. Any hit means two non-adjacent edges
                // cross.
                foreach (Event e in eq)
                {
                    Segment segment = e.Segment;
                    // The event itself serves as the comparer, so edges are compared by their
                    // height at this event's x.
                    int i = s.BinarySearch(segment, e);
                    if (e == segment.Min)
                    {
                        if (i < 0)
                        {
                            // A negative result is the complement of the insertion position.
                            i = ~i;
                        }
                        s.Insert(i, segment);
                        if (i > 0)
                        {
                            Segment segmentBelow = s[i - 1];
                            if (segment.Intersects(segmentBelow))
                            {
                                return false;
                            }
                        }
                        if (i < s.Count - 1)
                        {
                            Segment segmentAbove = s[i + 1];
                            if (segment.Intersects(segmentAbove))
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Only when the leaving edge has edges on both sides can a new pair become
                        // adjacent.
                        if (i > 0 && i < s.Count - 1)
                        {
                            Segment segmentBelow = s[i - 1];
                            Segment segmentAbove = s[i + 1];
                            if (segmentBelow.Intersects(segmentAbove))
                            {
                                return false;
                            }
                        }
                        s.RemoveAt(i);
                    }
                }
                // The sweep finished without finding a crossing between non-adjacent edges.
                return true;
            }

            private static List<Event> CreateEventQueue(IList<ICartPoint2d> ps)
            {
                var comparer = new Comparer();
                var eq = new List<Event>(ps.Count * 2);
                // The closing edge from last vertex to first is built before the consecutive
                // pairs, so n vertices give n edges and 2n events.
                var s = new Segment(ps[ps.Count - 1], ps[0], comparer);
                Insert(eq, s.Min, comparer);
                Insert(eq, s.Max, comparer);
                for (int i = 0; i < ps.Count - 1; i++)
                {
                    s = new Segment(ps[i], ps[i + 1], comparer);
                    Insert(eq, s.Min, comparer);
                    Insert(eq, s.Max, comparer);
                }
                return eq;
            }

            private static void Insert(
                List<Event> eq, Event e, Comparer c)
            {
                // Keeps the queue sorted by binary-search insertion; an event comparing equal to
                // one already present goes at the position BinarySearch reports.
                int i = eq.BinarySearch(e, c);
                if (i < 0)
                {
                    i = ~i;
                }
                eq.Insert(i, e);
            }

            /// <summary>
            /// Jitter the given list through a random rotation if any two points
            /// share an x, to ensure that that is no longer the case.
            /// </summary>
            private static IList<ICartPoint2d> Jitter(List<ICartPoint2d> points)
            {
                // First checks whether any x value repeats. If none does, the original list is
                // returned unchanged.
                bool share = false;
                var xs = new HashSet<double>();
                for (int i = 0; i < points.Count; i++)
                {
                    if (!xs.Add(points[i].X))
                    {
                        share = true;
                        break;
                    }
                }
                if (!share)
                {
                    return points;
                }

                // Otherwise every point is rotated about the origin by one random angle, retrying
                // with a new angle until all rotated x values differ. A common rotation keeps
                // crossings and shared vertices (in exact arithmetic), while distinct x values
                // keep the spans divided by in Event.Compare non-zero.
                var result = new ICartPoint2d[points.Count];
                var random = new Random();
                do
                {
                    share = false;
                    xs.Clear();
                    double t = random.NextDouble() * Math.PI * 2.0;
                    double sinT = Math.Sin(t);
                    double cosT = Math.Cos(t);
                    for (int i = 0; i < points.Count; i++)
                    {
                        ICartPoint2d p0 = points[i];
                        ICartPoint2d p1 = new CartPoint2d(
                            (p0.X * cosT) - (p0.Y * sinT), (p0.X * sinT) + (p0.Y * cosT));
                        if (!xs.Add(p1.X))
                        {
                            share = true;
                            break;
                        }
                        // A pass that breaks early leaves result partly filled, but the next pass
                        // rewrites every slot before the loop can end.
                        result[i] = p1;
                    }
                }
                while (share);

                return result;
            }

            #region Event

            /// <summary>
            /// An event is one endpoint of a segment. As an IComparer&lt;Segment&gt;, it orders
            /// status edges by their height at its own point's x.
            /// </summary>
            private class Event : IComparer<Segment>
            {
                public ICartPoint2d P
                {
                    get { return this.mP; }
                }

                public Segment Segment
                {
                    get { return this.mSegment; }
                }

                public Event(ICartPoint2d p, Segment segment)
                {
                    this.mP = p;
                    this.mSegment = segment;
                }

                #region IComparer<Segment> Members

                public int Compare(Segment a, Segment b)
                {
                    // The same segment object compares equal, which lets BinarySearch find an edge
                    // already in the status.
                    if (a == b)
                    {
                        return 0;
                    }

                    // Horizontal spans of the two edges. They are non-zero because the jittered
                    // points have distinct x.
                    double maxMinA = a.Max.mP.X - a.Min.mP.X;
                    double maxMinB = b.Max.mP.X - b.Min.mP.X;

                    // The == compares point references, which matches shared vertices because
                    // neighbouring edges hold the same vertex object. At a shared start the
                    // heights are equal, so the smaller slope is placed lower just to the right.
                    if (a.Min.mP == b.Min.mP)
                    {
                        // Both segments start at the same point, compare slope.
                        double slopeA = (a.Max.mP.Y - a.Min.mP.Y) / maxMinA;
                        double slopeB = (b.Max.mP.Y - b.Min.mP.Y) / maxMinB;
                        if (slopeA < slopeB) return -1;
                        if (slopeA > slopeB) return 1;
                        return 0;
                    }
                    // At a shared end the edges converge, so just to the left the larger slope
                    // lies lower and the order is reversed.
                    if (a.Max.mP == b.Max.mP)
                    {
                        // Both segments end at the same point, reverse compare slope.
                        double slopeA = (a.Max.mP.Y - a.Min.mP.Y) / maxMinA;
                        double slopeB = (b.Max.mP.Y - b.Min.mP.Y) / maxMinB;
                        if (slopeA < slopeB) return 1;
                        if (slopeA > slopeB) return -1;
                        return 0;
                    }

                    // Compare the two segments at the event's point.
                    double yA = MathHelper.Interpolate(a.Min.mP.Y, a.Max.mP.Y, (this.mP.X - a.Min.mP.X) / maxMinA);
                    double yB = MathHelper.Interpolate(b.Min.mP.Y, b.Max.mP.Y, (this.mP.X - b.Min.mP.X) / maxMinB);
                    if (yA < yB) return -1;
                    if (yA > yB) return 1;
                    return 0;
                }

                #endregion

                #region Data members

                private ICartPoint2d mP;
                private Segment mSegment;

                #endregion
            }

            #endregion

            #region Comparer

            /// <summary>
            /// Orders points and events lexicographically, by x and then by y.
            /// </summary>
            private class Comparer : IComparer<ICartPoint2d>, IComparer<Event>
            {
                #region IComparer<ICartPoint2d> Members

                public int Compare(ICartPoint2d a, ICartPoint2d b)
                {
                    if (a == b)
                    {
                        return 0;
                    }
                    if (a.X < b.X) return -1;
                    if (a.X > b.X) return 1;
                    if (a.Y < b.Y) return -1;
                    if (a.Y > b.Y) return 1;
                    return 0;
                }

                #endregion

                #region IComparer<Event> Members

                public int Compare(Event a, Event b)
                {
                    if (a == b)
                    {
                        return 0;
                    }

                    if (a.P.X < b.P.X) return -1;
                    if (a.P.X > b.P.X) return 1;
                    if (a.P.Y < b.P.Y) return -1;
                    if (a.P.Y > b.P.Y) return 1;
                    // At the same point, an end event sorts before a start event. At a shared
                    // vertex the leaving edge is therefore removed before the arriving edge is
                    // inserted.
                    if (a == a.Segment.Max && b == b.Segment.Min) return -1;
                    if (a == a.Segment.Min && b == b.Segment.Max) return 1;
                    return 0;
                }

                #endregion
            }

            #endregion

            #region Segment

            private class Segment
            {
                public Event Min
                {
                    get { return this.mMin; }
                }

                public Event Max
                {
                    get { return this.mMax; }
                }

                public Segment(ICartPoint2d a, ICartPoint2d b, Comparer c)
                {
                    Event ea = new Event(a, this);
                    Event eb = new Event(b, this);
                    // The endpoint ordered first by the Comparer becomes Min, so Min is the left
                    // end of the edge.
                    if (c.Compare(ea, eb) < 0)
                    {
                        this.mMin = ea;
                        this.mMax = eb;
                    }
                    else
                    {
                        this.mMin = eb;
                        this.mMax = ea;
                    }
                }

                public bool Intersects(Segment s)
                {
                    // Edges sharing any endpoint object are never reported as crossing, since
                    // polyline neighbours meet at a vertex. Otherwise
                    // CartPoint2d.SegmentIntersectionT decides, and its t output is discarded.
                    return
                        this.mMin.P != s.mMin.P && this.mMin.P != s.mMax.P && this.mMax.P != s.mMin.P && this.mMax.P != s.mMax.P
                        && CartPoint2d.SegmentIntersectionT(this.mMin.P, this.mMax.P, s.mMin.P, s.mMax.P, out double t);
                }

                #region Data members

                private Event mMin;
                private Event mMax;

                #endregion
            }

            #endregion
        }

        #endregion

        #endregion
    }

    #endregion
}
