/*
 * Generates projected polylines and bounding boxes that follow curved paths once mapped through a
 * Projection, by recursively bisecting geographic or world-space segments and converting each
 * midpoint into a ProjPoint2d. Latitude edges, longitude edges, ellipsoid lines, arcs and circles
 * all use the same in-order recursion: refine the first half, append the midpoint, refine the
 * second half. Points therefore come out in path order between endpoints added by a public wrapper
 * or the caller. Subdivision is bounded by mMaxIterationDepth and can stop early through
 * CutoffReached. The bounds methods reuse these walks to grow a CartBox2d or GeoBox2d, and
 * GenerateGrids pairs edge refinement across two projections to build matching point grids.
 */
using System;
using System.Linq;

namespace ALRITRA.Frameworks.Core.Geometry
{
	/// <summary>
	/// This class contains helper methods for generating GeoEdges, GeoLines, and GeoBounds that conform to a given
	/// projection.
	/// </summary>
	/// <remarks> This is a class and not the static members of Projection because conforming line generation needs to
	/// track recursion settings.</remarks>
	public class ProjGeometry2dGenerator
	{
		/// <summary>
		/// Projection that every generated point is converted through; the constructor rejects
		/// null.
		/// </summary>
		private Projection mProjection;
		private GeoReferenceFrames mReferenceFrame;
		/// <summary>
		/// Recursion limit for every subdivision. A depth of n adds at most 2^n - 1 midpoints per
		/// segment, so 0 yields only the endpoints.
		/// </summary>
		private int mMaxIterationDepth;
		/// <summary>
		/// Flatness threshold for stopping subdivision early; any negative value disables the early
		/// stop, so recursion always runs to full depth.
		/// </summary>
		private double mCutoffWldArea;

		/// <summary>
		/// Ellipsoid used for lines and arcs: the datum's ellipsoid when the frame is DATUM,
		/// otherwise WGS84. It is fixed at construction.
		/// </summary>
		private Ellipsoid mEllipsoid;
		#region Constructors

		public Projection Projection { get { return mProjection; } }

		public GeoReferenceFrames ReferenceFrame { get { return mReferenceFrame; } }

		public int MaxIterationDepth { get { return mMaxIterationDepth; } }

		public double CutoffWldArea { get { return mCutoffWldArea; } }

		/// <summary>
		/// Requires a projection and a non-negative depth. A negative depth would never reach the
		/// zero test that ends each recursion, because every level only decrements it.
		/// </summary>
		public ProjGeometry2dGenerator(Projection projection, GeoReferenceFrames referenceFrame, int maxIterationDepth, double cutoffWldArea)
		{
			if (projection == null)
				throw new ArgumentNullException("projection");
			if (maxIterationDepth < 0)
				throw new ArgumentOutOfRangeException("maxIterationDepth");

			mProjection = projection;
			mReferenceFrame = referenceFrame;
			mMaxIterationDepth = maxIterationDepth;
			mCutoffWldArea = cutoffWldArea;

			mEllipsoid = (mReferenceFrame == GeoReferenceFrames.DATUM ? mProjection.Datum.Ellipsoid : Ellipsoid.Wgs84);
		}

		/// <summary>
		/// Decides whether segment a-b is already flat enough in world space to stop. It answers
		/// false when any of the three points lacks a valid geo or world position. It also answers
		/// false when a-b straddles the projection's seam meridian, since the world triangle then
		/// joins points on opposite sides of the cut.
		/// </summary>
		protected bool CutoffReached(ProjPoint2d a, ProjPoint2d b, ProjPoint2d mid)
		{
			// Check if any of the points are off the map, if so
			// we can't get a good estimate of this cutoff.
			if (!a.IsValidGeoPoint || !b.IsValidGeoPoint || !mid.IsValidGeoPoint
				|| !a.IsValidWorldPoint || !b.IsValidWorldPoint || !mid.IsValidWorldPoint)
				return false;

			double? seamLon = mProjection.GeoSeamMeridian(mReferenceFrame);
			if (seamLon.HasValue && GeoPoint2d.CrossesLon(a.Lon, b.Lon, seamLon.Value))
				return false;

			// Area2 of the triangle is compared with the square of mCutoffWldArea; a cutoff of 0.5
			// stops once Area2 falls below 0.25.
			if (mCutoffWldArea >= 0.0 && CartPoint2d.Area2(a, b, mid) < mCutoffWldArea * mCutoffWldArea)
				return true;

			return false;
		}
		#endregion

		#region World-point generation methods
		/// <summary>
		/// Builds a complete latitude edge: the starting endpoint, then recursive midpoints, then
		/// the other endpoint. Passing iterateWToE as false reverses the output so it runs east to
		/// west. Points that coincide exactly produce just the two endpoints.
		/// </summary>
		public ProjPolyline2d GenerateLatEdge(IGeoPoint2d west, IGeoPoint2d east, bool iterateWToE)
		{
			ProjPolyline2d edgePoints = new ProjPolyline2d();
			ProjPoint2d wPoint = new ProjPoint2d(west, mProjection, mReferenceFrame);
			ProjPoint2d ePoint = new ProjPoint2d(east, mProjection, mReferenceFrame);
			edgePoints.Add(iterateWToE ? wPoint : ePoint);

			if (west.Lat != east.Lat || west.Lon != east.Lon)
				GenerateLatEdge(wPoint, ePoint, edgePoints, false, mMaxIterationDepth, iterateWToE);

			edgePoints.Add(iterateWToE ? ePoint : wPoint);
			return edgePoints;
		}
		/// <summary>
		/// Appends only the interior midpoints to an existing polyline; callers add the endpoints
		/// themselves, as GeneratePerimiter does.
		/// </summary>
		public void GenerateLatEdge(ProjPoint2d west, ProjPoint2d east, ProjPolyline2d polyline, bool iterateWToE)
		{
			GenerateLatEdge(west, east, polyline, false, mMaxIterationDepth, iterateWToE);
		}
		/// <summary>
		/// West and east stay in geographic order in every call. Only the order of the two
		/// recursive calls around polyline.Add changes with iterateWToE, so the in-order walk emits
		/// midpoints either west to east or east to west.
		/// </summary>
		private void GenerateLatEdge(ProjPoint2d west, ProjPoint2d east, ProjPolyline2d polyline
			, bool parentCutoffFlagged, int iterationDepth, bool iterateWToE)
		{
			DebugHelper.Assert(west.Lat == east.Lat);

			if (iterationDepth == 0)
				return;

			// Half the longitude span gives the midpoint longitude. For instance, if AngleBetween
			// yields 40 for west -10 and east 30, lonDif is 20 and mid sits at longitude 10.
			double lonDif = GeoPoint2d.AngleBetween(west.Lon, east.Lon) / 2;
			// A zero span is taken as a full turn around the parallel, so the first midpoint lands
			// 180 degrees away from the endpoints.
			if (lonDif == 0.0)
				lonDif = 180.0;
			ProjPoint2d mid = new ProjPoint2d(new GeoPoint2d(west.Lat, west.Lon + lonDif), mProjection, mReferenceFrame);

			// The flatness test is skipped in the full-turn case, since the endpoints then
			// coincide and their triangle says nothing about the curve.
			bool cutoffFlag = lonDif < 180.0 && CutoffReached(west, east, mid);

			// Recursion stops only when both this level and its parent found the segment flat, so
			// one flat triangle alone never ends the refinement.
			if (!cutoffFlag || !parentCutoffFlagged)
			{
				GenerateLatEdge(iterateWToE ? west : mid, iterateWToE ? mid : east, polyline, cutoffFlag, iterationDepth - 1, iterateWToE);
				polyline.Add(mid);
				GenerateLatEdge(iterateWToE ? mid : west, iterateWToE ? east : mid, polyline, cutoffFlag, iterationDepth - 1, iterateWToE);
			}
		}
		/// <summary>
		/// Visits the same midpoints as GenerateLatEdge but widens wldBounds with each one that has
		/// a valid world position instead of storing it. Endpoints are not added here, so the
		/// caller must include the corners. Direction does not matter for a box, so there is no
		/// ordering flag.
		/// </summary>
		private void GrowAlongLatEdge(ProjPoint2d west, ProjPoint2d east, ref CartBox2d wldBounds
			, bool parentCutoffFlagged, int iterationDepth)
		{
			DebugHelper.Assert(west.Lat == east.Lat);

			if (iterationDepth == 0)
				return;

			double lonDif = GeoPoint2d.AngleBetween(west.Lon, east.Lon) / 2;
			if (lonDif == 0.0)
				lonDif = 180.0;
			ProjPoint2d mid = new ProjPoint2d(new GeoPoint2d(west.Lat, west.Lon + lonDif), mProjection, mReferenceFrame);

			bool cutoffFlag = lonDif < 180.0 && CutoffReached(west, east, mid);
			if (!cutoffFlag || !parentCutoffFlagged)
			{
				GrowAlongLatEdge(west, mid, ref wldBounds, cutoffFlag, iterationDepth - 1);

				if (mid.IsValidWorldPoint)
					wldBounds = wldBounds.Add(mid);

				GrowAlongLatEdge(mid, east, ref wldBounds, cutoffFlag, iterationDepth - 1);
			}
		}

		/// <summary>
		/// Builds a full meridian edge from a to b with both endpoints included. There is no
		/// full-turn case here, so coincident points just yield the two endpoints.
		/// </summary>
		public ProjPolyline2d GenerateLonEdge(IGeoPoint2d a, IGeoPoint2d b)
		{
			ProjPolyline2d edgePoints = new ProjPolyline2d();
			ProjPoint2d aPoint = new ProjPoint2d(a, mProjection, mReferenceFrame);
			ProjPoint2d bPoint = new ProjPoint2d(b, mProjection, mReferenceFrame);
			edgePoints.Add(aPoint);

			if (a.Lat != b.Lat || a.Lon != b.Lon)
				GenerateLonEdge(aPoint, bPoint, edgePoints, false, mMaxIterationDepth);

			edgePoints.Add(bPoint);
			return edgePoints;
		}
		public void GenerateLonEdge(ProjPoint2d a, ProjPoint2d b, ProjPolyline2d polyline)
		{
			GenerateLonEdge(a, b, polyline, false, mMaxIterationDepth);
		}
		private void GenerateLonEdge(ProjPoint2d a, ProjPoint2d b, ProjPolyline2d polyline
			, bool parentCutoffFlagged, int iterationDepth)
		{
			DebugHelper.Assert(a.Lon == b.Lon);

			if (iterationDepth == 0)
				return;

			// The midpoint is the plain average of the latitudes on the shared meridian; for a at
			// 10 and b at 50 it is 30.
			ProjPoint2d mid = new ProjPoint2d(new GeoPoint2d((a.Lat + b.Lat) / 2, a.Lon), mProjection, mReferenceFrame);
			bool cutoffFlag = CutoffReached(a, b, mid);
			if (!cutoffFlag || !parentCutoffFlagged)
			{
				GenerateLonEdge(a, mid, polyline, cutoffFlag, iterationDepth - 1);
				polyline.Add(mid);
				GenerateLonEdge(mid, b, polyline, cutoffFlag, iterationDepth - 1);
			}
		}
		/// <summary>
		/// Meridian counterpart of GrowAlongLatEdge: it grows wldBounds with each valid midpoint
		/// and leaves the endpoints to the caller.
		/// </summary>
		private void GrowAlongLonEdge(ProjPoint2d a, ProjPoint2d b, ref CartBox2d wldBounds
			, bool parentCutoffFlagged, int iterationDepth)
		{
			DebugHelper.Assert(a.Lon == b.Lon);

			if (iterationDepth == 0)
				return;

			ProjPoint2d mid = new ProjPoint2d(new GeoPoint2d((a.Lat + b.Lat) / 2, a.Lon), mProjection, mReferenceFrame);
			bool cutoffFlag = CutoffReached(a, b, mid);
			if (!cutoffFlag || !parentCutoffFlagged)
			{
				GrowAlongLonEdge(a, mid, ref wldBounds, cutoffFlag, iterationDepth - 1);

				if (mid.IsValidWorldPoint)
					wldBounds = wldBounds.Add(mid);

				GrowAlongLonEdge(mid, b, ref wldBounds, cutoffFlag, iterationDepth - 1);
			}
		}

		/// <summary>
		/// Builds a closed ring that starts and ends at the south-east corner. It goes up the east
		/// meridian, west along the north parallel (emitted east to west), down the west meridian,
		/// then east along the south parallel. Each corner is added before the edge leaving it,
		/// because the edge overloads append only midpoints.
		/// </summary>
		public ProjPolyline2d GeneratePerimiter(GeoBox2d geoBounds)
		{
			ProjPolyline2d perimiterPoints = new ProjPolyline2d();
			ProjPoint2d cornerSE = new ProjPoint2d(geoBounds.SouthEast, mProjection, mReferenceFrame);
			ProjPoint2d cornerNE = new ProjPoint2d(geoBounds.NorthEast, mProjection, mReferenceFrame);
			ProjPoint2d cornerNW = new ProjPoint2d(geoBounds.NorthWest, mProjection, mReferenceFrame);
			ProjPoint2d cornerSW = new ProjPoint2d(geoBounds.SouthWest, mProjection, mReferenceFrame);

			perimiterPoints.Add(cornerSE);
			GenerateLonEdge(cornerSE, cornerNE, perimiterPoints);
			// A box of zero width has no parallel edges to walk, so the north-east and south-west
			// corners are left out instead of being repeated at the same spot.
			if (geoBounds.Width > 0)
			{
				perimiterPoints.Add(cornerNE);
				GenerateLatEdge(cornerNW, cornerNE, perimiterPoints, false);
			}
			perimiterPoints.Add(cornerNW);
			GenerateLonEdge(cornerNW, cornerSW, perimiterPoints);
			if (geoBounds.Width > 0)
			{
				perimiterPoints.Add(cornerSW);
				GenerateLatEdge(cornerSW, cornerSE, perimiterPoints, true);
			}
			perimiterPoints.Add(cornerSE);

			return perimiterPoints;
		}
		#endregion

		#region Geo-point generation methods
		/// <summary>
		/// Adds half of aToB to a along the ellipsoid path to find the midpoint, then measures
		/// fresh vectors a-to-mid and mid-to-b with VectorBetween for the two halves. If
		/// VectorBetween fails for a half, that half is not refined, but mid is still appended.
		/// </summary>
		private void GenerateLine(ProjPoint2d a, ProjPoint2d b, PolarVector2d aToB, ProjPolyline2d polyline
			, Ellipsoid.PathTypes pathType, bool parentCutoffFlagged, int itersLeft)
		{
			if (itersLeft == 0)
				return;

			ProjPoint2d mid = new ProjPoint2d(mEllipsoid.AddVector(a, aToB / 2.0, pathType), mProjection, mReferenceFrame);

			bool cutoffFlag = CutoffReached(a, b, mid);
			if (!cutoffFlag || !parentCutoffFlagged)
			{
				PolarVector2d aToMidVec;
				if (mEllipsoid.VectorBetween(a, mid, pathType, out aToMidVec))
					GenerateLine(a, mid, aToMidVec, polyline, pathType, cutoffFlag, itersLeft - 1);
				polyline.Add(mid);
				PolarVector2d midToBVec;
				if (mEllipsoid.VectorBetween(mid, b, pathType, out midToBVec))
					GenerateLine(mid, b, midToBVec, polyline, pathType, cutoffFlag, itersLeft - 1);
			}
		}

		/// <summary>
		/// Finds the destination by applying aToB to a along pathType, then refines the line
		/// between the two. A vector that lands exactly on a returns only the two equal endpoints.
		/// </summary>
		public ProjPolyline2d GenerateLine(IGeoPoint2d a, PolarVector2d aToB, Ellipsoid.PathTypes pathType)
		{
			GeoPoint2d bGeo = mEllipsoid.AddVector(a, aToB, pathType);

			ProjPolyline2d linePoints = new ProjPolyline2d();
			ProjPoint2d aPoint = new ProjPoint2d(a, mProjection, mReferenceFrame);
			ProjPoint2d bPoint = new ProjPoint2d(bGeo, mProjection, mReferenceFrame);
			linePoints.Add(aPoint);

			if (a.Lat != bGeo.Lat || a.Lon != bGeo.Lon)
				GenerateLine(aPoint, bPoint, aToB, linePoints, pathType, false, mMaxIterationDepth);

			linePoints.Add(bPoint);
			return linePoints;
		}

		/// <summary>
		/// Derives the vector from a to b with VectorBetween. When it cannot be derived, the result
		/// holds only the two endpoints.
		/// </summary>
		public ProjPolyline2d GenerateLine(IGeoPoint2d a, IGeoPoint2d b, Ellipsoid.PathTypes pathType)
		{
			ProjPolyline2d linePoints = new ProjPolyline2d();
			ProjPoint2d aPoint = new ProjPoint2d(a, mProjection, mReferenceFrame);
			ProjPoint2d bPoint = new ProjPoint2d(b, mProjection, mReferenceFrame);
			linePoints.Add(aPoint);

			if (a.Lat != b.Lat || a.Lon != b.Lon)
			{
				PolarVector2d aToBVec;
				if (mEllipsoid.VectorBetween(a, b, pathType, out aToBVec))
					GenerateLine(aPoint, bPoint, aToBVec, linePoints, pathType, false, mMaxIterationDepth);
			}

			linePoints.Add(bPoint);
			return linePoints;
		}

		/// <summary>
		/// Splits an arc of constant radius centerToA.Length by halving the swept angle, placing
		/// the midpoint at centerToA.Angle plus half the sweep. For a 90-degree sweep starting at
		/// angle 0, the first midpoint lies at 45 and each half sweeps 45.
		/// </summary>
		private void GenerateArc(ProjPoint2d center, ProjPoint2d a, ProjPoint2d b, PolarVector2d centerToA
			, double angleAToB, ProjPolyline2d polyline, Ellipsoid.PathTypes pathType
			, bool parentCutoffFlagged, int itersLeft)
		{
			if (itersLeft == 0)
				return;

			double angleMidtoB = angleAToB / 2.0;
			PolarVector2d centerToMid = new PolarVector2d(centerToA.Angle + angleMidtoB, centerToA.Length);
			ProjPoint2d mid = new ProjPoint2d(mEllipsoid.AddVector(center, centerToMid, pathType), mProjection, mReferenceFrame);

			// A reference comparison detects the full circle, where GenerateCircle passes the same
			// point object as both ends. The flatness test is meaningless for that first split,
			// and the two halves it produces have distinct ends.
			bool cutoffFlag = (object)a != (object)b && CutoffReached(a, b, mid);
			if (!cutoffFlag || !parentCutoffFlagged)
			{
				GenerateArc(center, a, mid, centerToA, angleMidtoB, polyline, pathType, cutoffFlag, itersLeft - 1);
				polyline.Add(mid);
				GenerateArc(center, mid, b, centerToMid, angleMidtoB, polyline, pathType, cutoffFlag, itersLeft - 1);
			}
		}

		/// <summary>
		/// Traces a full 360-degree sweep that starts and ends at the point reached by centerToR,
		/// so the first and last entries are that same object. A zero-length radius returns just
		/// that point twice.
		/// </summary>
		public ProjPolyline2d GenerateCircle(IGeoPoint2d center, PolarVector2d centerToR, Ellipsoid.PathTypes pathType)
		{
			GeoPoint2d re = mEllipsoid.AddVector(center, centerToR, pathType);

			ProjPolyline2d arcPoints = new ProjPolyline2d();
			ProjPoint2d centerP = new ProjPoint2d(center, mProjection, mReferenceFrame);
			ProjPoint2d rP = new ProjPoint2d(re, mProjection, mReferenceFrame);
			arcPoints.Add(rP);

			if (center.Lat != re.Lat || center.Lon != re.Lon)
				GenerateArc(centerP, rP, rP, centerToR, 360, arcPoints, pathType, false, mMaxIterationDepth);

			arcPoints.Add(rP);
			return arcPoints;
		}

		/// <summary>
		/// Centers the arc on centerToR by rotating it back and forward by half the angle. A
		/// 90-degree angle rotates by -45 and 45 and sweeps between those ends. Output runs from
		/// the end at -angle/2 to the end at +angle/2.
		/// </summary>
		public ProjPolyline2d GenerateArc(IGeoPoint2d center, PolarVector2d centerToR
			, double angle, Ellipsoid.PathTypes pathType)
		{
			PolarVector2d centerToRe = centerToR.Rotate(-angle / 2);
			PolarVector2d centerToRw = centerToR.Rotate(angle / 2);

			GeoPoint2d re = mEllipsoid.AddVector(center, centerToRe, pathType);
			GeoPoint2d rw = mEllipsoid.AddVector(center, centerToRw, pathType);

			ProjPolyline2d arcPoints = new ProjPolyline2d();
			ProjPoint2d centerP = new ProjPoint2d(center, mProjection, mReferenceFrame);
			ProjPoint2d reP = new ProjPoint2d(re, mProjection, mReferenceFrame);
			ProjPoint2d rwP = new ProjPoint2d(rw, mProjection, mReferenceFrame);
			arcPoints.Add(reP);

			// Refinement runs unless both ends coincide with the center, as happens with a
			// zero-length radius.
			if (center.Lat != re.Lat || center.Lon != re.Lon || center.Lat != rw.Lat || center.Lon != rw.Lon)
				GenerateArc(centerP, reP, rwP, centerToRe, angle, arcPoints, pathType, false, mMaxIterationDepth);

			arcPoints.Add(rwP);
			return arcPoints;
		}
		#endregion

		#region Geo-bounds generation methods
		/// <summary>
		/// Computes the world-space box covering a geographic box from its corners and every
		/// refined midpoint along its four edges. It returns false, with wldBounds left Invalid,
		/// only when none of the four corners has a valid world position. Edge midpoints are not
		/// consulted in that case.
		/// </summary>
		public bool GenerateBounds(GeoBox2d geoBox, out CartBox2d wldBounds)
		{
			// Starting from Invalid lets the first Add set the box instead of merging with a
			// default extent.
			wldBounds = CartBox2d.Invalid;
			ProjPoint2d sw = new ProjPoint2d(geoBox.SouthWest, mProjection, mReferenceFrame);
			ProjPoint2d se = new ProjPoint2d(geoBox.SouthEast, mProjection, mReferenceFrame);
			ProjPoint2d nw = new ProjPoint2d(geoBox.NorthWest, mProjection, mReferenceFrame);
			ProjPoint2d ne = new ProjPoint2d(geoBox.NorthEast, mProjection, mReferenceFrame);

			if (!sw.IsValidWorldPoint && !se.IsValidWorldPoint
				&& !nw.IsValidWorldPoint && !ne.IsValidWorldPoint)
				return false;

			if (sw.IsValidWorldPoint) wldBounds = wldBounds.Add(sw);
			if (se.IsValidWorldPoint) wldBounds = wldBounds.Add(se);
			if (nw.IsValidWorldPoint) wldBounds = wldBounds.Add(nw);
			if (ne.IsValidWorldPoint) wldBounds = wldBounds.Add(ne);

			// The edge walks add only interior points; the corners were added just above.
			GrowAlongLatEdge(nw, ne, ref wldBounds, false, mMaxIterationDepth);
			GrowAlongLonEdge(ne, se, ref wldBounds, false, mMaxIterationDepth);
			GrowAlongLatEdge(sw, se, ref wldBounds, false, mMaxIterationDepth);
			GrowAlongLonEdge(sw, nw, ref wldBounds, false, mMaxIterationDepth);

			return true;
		}

		/// <summary>
		/// Bisects a straight world-space segment to full depth with no flatness cutoff, so depth 4
		/// visits 15 midpoints. Each midpoint that converts to a valid geo point widens geoBounds,
		/// with the seam meridian passed to Add.
		/// </summary>
		private void GrowAlongWldEdge(ProjPoint2d a, ProjPoint2d b, ref GeoBox2d geoBounds, int iterationDepth)
		{
			if (iterationDepth == 0)
				return;
			ProjPoint2d mid = new ProjPoint2d(CartPoint2d.Interpolate(a, b, 0.5), mProjection, mReferenceFrame);

			GrowAlongWldEdge(a, mid, ref geoBounds, iterationDepth -1);

			if (mid.IsValidGeoPoint)
				geoBounds = geoBounds.Add(mid, mProjection.GeoSeamMeridian(mReferenceFrame));

			GrowAlongWldEdge(mid, b, ref geoBounds, iterationDepth - 1);
		}

		/// <summary>
		/// Computes the geographic box covering a world-space rectangle. A pole that the projection
		/// maps to a single point inside the rectangle makes the box reach that pole across the
		/// projection's longitude range. With both poles inside, the projection's whole geo bounds
		/// are returned.
		/// </summary>
		public GeoBox2d GenerateBounds(CartBox2d wldBox)
		{
			if (wldBox == CartBox2d.Invalid)
				return GeoBox2d.Invalid;

			GeoBox2d projectionBounds = mProjection.GeoBounds(mReferenceFrame);

			CartPoint2d wldNPole;
			// A pole counts only when the datum bounds encircle the globe, the pole projects to a
			// single point, the conversion succeeds, and that point lies inside wldBox.
			bool hasWldNPole = (mProjection.DatumBounds.EncirclesGlobe && mProjection.NorthPoleIsPoint
				&& mProjection.GeoToWorld(GeoPoint2d.NorthPole, mReferenceFrame, out wldNPole)
				&& wldBox.Contains(wldNPole));

			CartPoint2d wldSPole;
			bool hasWldSPole = (mProjection.DatumBounds.EncirclesGlobe && mProjection.SouthPoleIsPoint
				&& mProjection.GeoToWorld(GeoPoint2d.SouthPole, mReferenceFrame, out wldSPole)
				&& wldBox.Contains(wldSPole));

			if (hasWldNPole && hasWldSPole)
				return projectionBounds;

			ProjPoint2d pointSW = new ProjPoint2d(wldBox.BottomLeft, mProjection, mReferenceFrame);
			ProjPoint2d pointSE = new ProjPoint2d(wldBox.BottomRight, mProjection, mReferenceFrame);
			ProjPoint2d pointNW = new ProjPoint2d(wldBox.TopLeft, mProjection, mReferenceFrame);
			ProjPoint2d pointNE = new ProjPoint2d(wldBox.TopRight, mProjection, mReferenceFrame);

			GeoBox2d wldGeoBounds;

			if (hasWldNPole)
			{
				// The latitude range runs from the lowest valid corner latitude up to the
				// projection's northern limit; corners at 60, 65, 70 and 72 give a range from 60
				// to North.
				double minLat = projectionBounds.North;

				if (pointSW.IsValidGeoPoint) minLat = Math.Min(minLat, pointSW.Lat);
				if (pointSE.IsValidGeoPoint) minLat = Math.Min(minLat, pointSE.Lat);
				if (pointNW.IsValidGeoPoint) minLat = Math.Min(minLat, pointNW.Lat);
				if (pointNE.IsValidGeoPoint) minLat = Math.Min(minLat, pointNE.Lat);

				if (projectionBounds.EncirclesGlobe)
					wldGeoBounds = new GeoBox2d(minLat, projectionBounds.North, projectionBounds.East);
				else
					wldGeoBounds = new GeoBox2d(minLat, projectionBounds.West, projectionBounds.North, projectionBounds.East);
			}
			else if (hasWldSPole)
			{
				// Mirror of the north case: the range runs from the projection's southern limit up
				// to the highest valid corner latitude.
				double maxLat = projectionBounds.South;

				if (pointSW.IsValidGeoPoint) maxLat = Math.Max(maxLat, pointSW.Lat);
				if (pointSE.IsValidGeoPoint) maxLat = Math.Max(maxLat, pointSE.Lat);
				if (pointNW.IsValidGeoPoint) maxLat = Math.Max(maxLat, pointNW.Lat);
				if (pointNE.IsValidGeoPoint) maxLat = Math.Max(maxLat, pointNE.Lat);

				if (projectionBounds.EncirclesGlobe)
					wldGeoBounds = new GeoBox2d(projectionBounds.South, maxLat, projectionBounds.East);
				else
					wldGeoBounds = new GeoBox2d(projectionBounds.South, projectionBounds.West, maxLat, projectionBounds.East);
			}
			else
			{
				// set it to invalid so it uses its first add as the new min/max bounds.
				wldGeoBounds = GeoBox2d.Invalid;
			}

			double? projSeamLon = mProjection.GeoSeamMeridian(mReferenceFrame);

			// Corners are added after the pole setup, so a pole box is only widened, never reset.
			if (pointSW.IsValidGeoPoint) wldGeoBounds = wldGeoBounds.Add(pointSW, projSeamLon);
			if (pointSE.IsValidGeoPoint) wldGeoBounds = wldGeoBounds.Add(pointSE, projSeamLon);
			if (pointNW.IsValidGeoPoint) wldGeoBounds = wldGeoBounds.Add(pointNW, projSeamLon);
			if (pointNE.IsValidGeoPoint) wldGeoBounds = wldGeoBounds.Add(pointNE, projSeamLon);

			// Edges are walked in world space because a straight world edge can map to a curved
			// geographic path whose extremes lie between the corners.
			GrowAlongWldEdge(pointSW, pointSE, ref wldGeoBounds, mMaxIterationDepth);
			GrowAlongWldEdge(pointSE, pointNE, ref wldGeoBounds, mMaxIterationDepth);
			GrowAlongWldEdge(pointNE, pointNW, ref wldGeoBounds, mMaxIterationDepth);
			GrowAlongWldEdge(pointNW, pointSW, ref wldGeoBounds, mMaxIterationDepth);

			// Points of the projection's own geo perimeter that fall inside wldBox are added too,
			// covering boundary extremes that sampling only the rectangle's edges may not reach.
			ProjPolyline2d geoPerimiter = mProjection.GeoPerimiter(mReferenceFrame);
			foreach (ProjPoint2d perimPoint in geoPerimiter)
			{
				if (wldBox.Contains(perimPoint))
					wldGeoBounds = wldGeoBounds.Add(perimPoint, projSeamLon);
			}

			return wldGeoBounds;
		}
		#endregion

		#region World/Geo ITransformGrid Methods
		/// <summary>
		/// Builds two same-shaped grids over fromBox holding the same geographic points, one
		/// converted through fromProjection and one through this generator's projection. Rows run
		/// south to north and columns west to east. The outer ring uses the box edges and corners,
		/// and the interior uses latitudes and longitudes sampled from the refined edges.
		/// </summary>
		public bool GenerateGrids(GeoBox2d fromBox, Projection fromProjection
			, out ProjPoint2d[,] fromPs, out ProjPoint2d[,] projPs)
		{
			ProjPoint2d projSW = new ProjPoint2d(fromBox.SouthWest, mProjection, mReferenceFrame);
			ProjPoint2d projSE = new ProjPoint2d(fromBox.SouthEast, mProjection, mReferenceFrame);
			ProjPoint2d projNW = new ProjPoint2d(fromBox.NorthWest, mProjection, mReferenceFrame);
			ProjPoint2d projNE = new ProjPoint2d(fromBox.NorthEast, mProjection, mReferenceFrame);

			ProjPoint2d fromSW = new ProjPoint2d(fromBox.SouthWest, fromProjection, mReferenceFrame);
			ProjPoint2d fromSE = new ProjPoint2d(fromBox.SouthEast, fromProjection, mReferenceFrame);
			ProjPoint2d fromNW = new ProjPoint2d(fromBox.NorthWest, fromProjection, mReferenceFrame);
			ProjPoint2d fromNE = new ProjPoint2d(fromBox.NorthEast, fromProjection, mReferenceFrame);

			if (!projSW.IsValidWorldPoint || !projSE.IsValidWorldPoint
				|| !projNW.IsValidWorldPoint || !projNE.IsValidWorldPoint
				|| !fromSW.IsValidWorldPoint || !fromSE.IsValidWorldPoint
				|| !fromNW.IsValidWorldPoint || !fromNE.IsValidWorldPoint)
			{
				// Any corner without a world position in either projection yields empty 0 by 0
				// grids and false.
				fromPs = new ProjPoint2d[0, 0];
				projPs = new ProjPoint2d[0, 0];
				return false;
			}

			// generate lines for each edge of the region from both projections
			ProjPolyline2d topLine = new ProjPolyline2d();
			ProjPolyline2d botLine = new ProjPolyline2d();
			ProjPolyline2d lftLine = new ProjPolyline2d();
			ProjPolyline2d rgtLine = new ProjPolyline2d();
			// Each edge is refined in both projections at once, so subdivision stops where the two
			// agree. The lists receive only midpoints, never the corners.
			GenerateLatEdge(projSW, projSE, fromSW, fromSE, fromProjection, botLine, false, mMaxIterationDepth, true);
			GenerateLatEdge(projNW, projNE, fromNW, fromNE, fromProjection, topLine, false, mMaxIterationDepth, true);
			GenerateLonEdge(projSW, projNW, fromSW, fromNW, fromProjection, lftLine, false, mMaxIterationDepth);
			GenerateLonEdge(projSE, projNE, fromSE, fromNE, fromProjection, rgtLine, false, mMaxIterationDepth);

			// Combine edges to get a grid out of whichever dimention has the most subdivision
			ProjPolyline2d latEdge = (lftLine.Count > rgtLine.Count) ? lftLine : rgtLine;
			ProjPolyline2d lonEdge = (botLine.Count > topLine.Count) ? botLine : topLine;

			fromPs = new ProjPoint2d[latEdge.Count + 2, lonEdge.Count + 2];
			projPs = new ProjPoint2d[latEdge.Count + 2, lonEdge.Count + 2];

			fromPs[0, 0] = fromSW;
			projPs[0, 0] = projSW;

			for (int col = 0; col < lonEdge.Count; col++)
			{
				fromPs[0, col + 1] = new ProjPoint2d(new GeoPoint2d(fromBox.South, lonEdge[col].Lon), fromProjection, mReferenceFrame);
				projPs[0, col + 1] = new ProjPoint2d(new GeoPoint2d(fromBox.South, lonEdge[col].Lon), mProjection, mReferenceFrame);
			}

			fromPs[0, lonEdge.Count + 1] = fromSE;
			projPs[0, lonEdge.Count + 1] = projSE;

			// Every interior row gets a west-edge point, the sampled-longitude points and an
			// east-edge point, all at that row's sampled latitude.
			for (int row = 0; row < latEdge.Count; row++)
			{
				fromPs[row + 1, 0] = new ProjPoint2d(new GeoPoint2d(latEdge[row].Lat, fromBox.West), fromProjection, mReferenceFrame);
				projPs[row + 1, 0] = new ProjPoint2d(new GeoPoint2d(latEdge[row].Lat, fromBox.West), mProjection, mReferenceFrame);

				for (int col = 0; col < lonEdge.Count; col++)
				{
					fromPs[row + 1, col + 1] = new ProjPoint2d(new GeoPoint2d(latEdge[row].Lat, lonEdge[col].Lon), fromProjection, mReferenceFrame);
					projPs[row + 1, col + 1] = new ProjPoint2d(new GeoPoint2d(latEdge[row].Lat, lonEdge[col].Lon), mProjection, mReferenceFrame);
				}

				fromPs[row + 1, lonEdge.Count + 1] = new ProjPoint2d(new GeoPoint2d(latEdge[row].Lat, fromBox.East), fromProjection, mReferenceFrame);
				projPs[row + 1, lonEdge.Count + 1] = new ProjPoint2d(new GeoPoint2d(latEdge[row].Lat, fromBox.East), mProjection, mReferenceFrame);
			}

			fromPs[latEdge.Count + 1, 0] = fromNW;
			projPs[latEdge.Count + 1, 0] = projNW;

			for (int col = 0; col < lonEdge.Count; col++)
			{
				fromPs[latEdge.Count + 1, col + 1] = new ProjPoint2d(new GeoPoint2d(fromBox.North, lonEdge[col].Lon), fromProjection, mReferenceFrame);
				projPs[latEdge.Count + 1, col + 1] = new ProjPoint2d(new GeoPoint2d(fromBox.North, lonEdge[col].Lon), mProjection, mReferenceFrame);
			}

			fromPs[latEdge.Count + 1, lonEdge.Count + 1] = fromNE;
			projPs[latEdge.Count + 1, lonEdge.Count + 1] = projNE;

			// From and proj values are generated so check to make sure they are all valid
			for (int row = 0; row < latEdge.Count + 2; row++)
				for (int col = 0; col < lonEdge.Count + 2; col++)
					if (!fromPs[row, col].IsValidWorldPoint || !projPs[row, col].IsValidWorldPoint)
						return false;

			// Reaching here means every cell of both grids has a valid world position. The earlier
			// false return still leaves both filled arrays in the out parameters.
			return true;
		}

		/// <summary>
		/// Dual-projection latitude walk. The midpoint longitude comes from the from-projection
		/// points, and the same geographic midpoint is converted in both projections. A midpoint
		/// invalid in either projection ends that branch without adding anything, and only the
		/// target projection's point is appended to polyline.
		/// </summary>
		private void GenerateLatEdge(ProjPoint2d projWest, ProjPoint2d projEast, ProjPoint2d fromWest, ProjPoint2d fromEast
			, Projection fromProjection, ProjPolyline2d polyline, bool parentCutoffFlagged, int iterationDepth, bool iterateForward)
		{
			if (iterationDepth == 0)
				return;

			double lonDif = GeoPoint2d.AngleBetween(fromWest.Lon, fromEast.Lon) / 2;
			if (lonDif == 0.0)
				lonDif = 180.0;
			GeoPoint2d mid = new GeoPoint2d(fromWest.Lat, fromWest.Lon + lonDif);
			ProjPoint2d projMid = new ProjPoint2d(mid, mProjection, mReferenceFrame);
			ProjPoint2d fromMid = new ProjPoint2d(mid, fromProjection, mReferenceFrame);

			if (!projMid.IsValidWorldPoint || !fromMid.IsValidWorldPoint)
				return;

			bool cutoffFlag = lonDif < 180.0 && CutoffReached(projWest, projEast, projMid, fromWest, fromEast, fromMid);

			if (!cutoffFlag || !parentCutoffFlagged)
			{
				GenerateLatEdge(iterateForward ? projWest : projMid, iterateForward ? projMid : projEast
					, iterateForward ? fromWest : fromMid, iterateForward ? fromMid : fromEast
					, fromProjection, polyline, cutoffFlag, iterationDepth - 1, iterateForward);
				polyline.Add(projMid);
				GenerateLatEdge(iterateForward ? projMid : projWest, iterateForward ? projEast : projMid
					, iterateForward ? fromMid : fromWest, iterateForward ? fromEast : fromMid
					, fromProjection, polyline, cutoffFlag, iterationDepth - 1, iterateForward);
			}
		}

		/// <summary>
		/// Meridian counterpart that averages the latitudes of fromA and fromB for the midpoint and
		/// applies the same validity and paired-cutoff rules.
		/// </summary>
		private void GenerateLonEdge(ProjPoint2d projA, ProjPoint2d projB, ProjPoint2d fromA, ProjPoint2d fromB
			, Projection fromProjection, ProjPolyline2d polyline, bool parentCutoffFlagged, int iterationDepth)
		{
			if (iterationDepth == 0)
				return;

			GeoPoint2d mid = new GeoPoint2d((fromA.Lat + fromB.Lat) / 2, fromA.Lon);
			ProjPoint2d projMid = new ProjPoint2d(mid, mProjection, mReferenceFrame);
			ProjPoint2d fromMid = new ProjPoint2d(mid, fromProjection, mReferenceFrame);

			if (!projMid.IsValidWorldPoint || !fromMid.IsValidWorldPoint)
				return;

			bool cutoffFlag = CutoffReached(projA, projB, projMid, fromA, fromB, fromMid);

			if (!cutoffFlag || !parentCutoffFlagged)
			{
				GenerateLonEdge(projA, projMid, fromA, fromMid, fromProjection, polyline, cutoffFlag, iterationDepth - 1);
				polyline.Add(projMid);
				GenerateLonEdge(projMid, projB, fromMid, fromB, fromProjection, polyline, cutoffFlag, iterationDepth - 1);
			}
		}

		/// <summary>
		/// Measures how far the two projections disagree. ProjectedT gives fromMid's position t
		/// along fromA-fromB, and projA-projB is interpolated at that t; if t is 0.5, that point is
		/// the segment's midpoint. The Distance2 value from projMid to that point is compared with
		/// mCutoffWldArea itself, not its square, and a negative cutoff disables stopping.
		/// </summary>
		private bool CutoffReached(ICartPoint2d projA, ICartPoint2d projB, ICartPoint2d projMid
			, ICartPoint2d fromA, ICartPoint2d fromB, ICartPoint2d fromMid)
		{
			double from_t = CartPoint2d.ProjectedT(fromA, fromB, fromMid);
			CartPoint2d projectionInterpolateT = CartPoint2d.Interpolate(projA, projB, from_t);
			return mCutoffWldArea >= 0.0 && CartPoint2d.Distance2(projMid, projectionInterpolateT) < mCutoffWldArea;
		}

		#endregion
	} //end ProjGeometry2dGenerator
}
