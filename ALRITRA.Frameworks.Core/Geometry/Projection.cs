using System;

using ALRITRA.Frameworks.Core.Geometry.Projections;

namespace ALRITRA.Frameworks.Core.Geometry {
	/// <summary>
	/// An abstract base class for a 2D geographic projection. Inheriting classes will need to implement
	/// the unbounded forward and inverse transforms along with the descriptive properties.
	/// </summary>
	public abstract class Projection  {
		#region Private fields

		private double? mWgs84SeamMeridian = null;
		private double mWgs84CentralMeridian = 0;
		private double mWgs84DensestParallel = 0;
		private double mEpsilonM = 0;
		private double mEpsilonDeg = 0;
		private GeoBox2d mWgs84Bounds = GeoBox2d.Full;
		private CartBox2d mWldBounds = CartBox2d.ReallyBig;
		private ProjPolyline2d mDatumPerimiter = new ProjPolyline2d();
		private ProjPolyline2d mWgs84Perimiter = new ProjPolyline2d();

		#endregion

		#region Properties

		/// <summary>
		/// A textual name for the model.
		/// </summary>
		public abstract string Name { get; }

		/// <summary>
		/// The datum tied to the projection.
		/// </summary>
		public abstract Datum Datum { get; }

		/// <summary>
		/// The seam meridian for perimiter calculations; null for a rectangular projection.
		/// </summary>
		public abstract double? DatumSeamMeridian { get; }

		/// <summary>
		/// Meridian with zero easting; this should be the meridian visually in the centre of the projection.
		/// </summary>
		public abstract double DatumCentralMeridian { get; }

		/// <summary>
		/// Should the north pole be rendered as a single point?
		/// </summary>
		public abstract bool NorthPoleIsPoint { get; }

		/// <summary>
		/// Should the south pole be rendered as a single point?
		/// </summary>
		public abstract bool SouthPoleIsPoint { get; }

		/// <summary>
		/// The smallest box enclosing all of the points in the map perimiter in datum lat-lons.
		/// </summary>
		public abstract GeoBox2d DatumBounds { get; }

		/// <summary>
		/// Inverse projection without bounds checking or float consistency snapping.
		/// </summary>
		/// <param name="easting">World easting.</param>
		/// <param name="northing">World northing.</param>
		/// <param name="datumLat">Datum latitude.</param>
		/// <param name="datumLon">Datum longitude.</param>
		/// <returns>True if the point can be unambiguously projected. False otherwise.</returns>
		protected abstract bool WorldToDatum_Unbounded(double easting, double northing, out double datumLat, out double datumLon);

		/// <summary>
		/// Non-inverse projection without bounds checking or float consistency snapping or checking.
		/// </summary>
		/// <param name="datumLat">Datum latitude.</param>
		/// <param name="datumLon">Datum longitude.</param>
		/// <param name="easting">World easting.</param>
		/// <param name="northing">World northing.</param>
		/// <returns>True if the point can be unambiguously projected. False otherwise.</returns>
		protected abstract bool DatumToWorld_Unbounded(double datumLat, double datumLon, out double easting, out double northing);

		/// <summary>
		/// Does projection p output the same geographic points from easting/northings as this
		/// projection? This really just means all variables that define the projections need to
		/// be the same, so we're OK to compare the classes.
		/// </summary>
		/// <param name="p">The other projection.</param>
		public abstract bool IsEquivalent(Projection p);
		
		/// <summary>
		/// The seam meridian for perimiter calculations; null for a rectangular projection, in WGS-84 reference frame.
		/// </summary>
		public double? Wgs84SeamMeridian { get { return mWgs84SeamMeridian; } }

		/// <summary>
		/// The seam meridian for perimiter calculations; null for a rectangular projection.
		/// </summary>
		/// <param name="referenceFrame">The reference frame.</param>
		public double? GeoSeamMeridian(GeoReferenceFrames referenceFrame) { return referenceFrame == GeoReferenceFrames.DATUM ? DatumSeamMeridian : mWgs84SeamMeridian; }

		/// <summary>
		/// Meridian with zero easting; in WGS-84 reference frame.
		/// </summary>
		public double Wgs84CentralMeridian { get { return mWgs84CentralMeridian; } }

		/// <summary>
		/// Meridian with zero easting.
		/// </summary>
		/// <param name="referenceFrame">The reference frame.</param>
		public double GeoCentralMeridian(GeoReferenceFrames referenceFrame) { return referenceFrame == GeoReferenceFrames.DATUM ? DatumCentralMeridian : mWgs84CentralMeridian;  }

		/// <summary>
		/// The parallel that runs through the middle of the projection.
		/// </summary>
		public virtual double DatumDensestParallel { get { return (DatumBounds.South + DatumBounds.North) / 2; } }

		/// <summary>
		/// The WGS-84 parallel that runs through the middle of the projection.
		/// </summary>
		public double Wgs84DensestParallel { get { return mWgs84DensestParallel; } }

		/// <summary>
		/// The parallel that runs through the middle of the projection.
		/// </summary>
		/// <param name="referenceFrame">The reference frame.</param>
		public double GeoDensestParallel(GeoReferenceFrames referenceFrame) {
			return referenceFrame == GeoReferenceFrames.DATUM ? DatumDensestParallel : mWgs84DensestParallel;
		}

		/// <summary>
		/// Report whether points on a particular pole should be rendered as single points.
		/// </summary>
		/// <param name="pole">Pole to check.</param>
		/// <returns>True if points on the pole should be rendered as a single point.</returns>
		public bool PoleIsPoint(Poles pole) {
			return pole == Poles.SOUTH ? SouthPoleIsPoint : NorthPoleIsPoint;
		}

		/// <summary>
		/// Epsilon value in metres within which two projected world points will be considered equal.
		/// </summary>
		public double EpsilonM { get { return mEpsilonM; } }

		/// <summary>
		/// Epsilon value in degrees within which two projected geographic points will be considered equal.
		/// </summary>
		public double EpsilonDeg { get { return mEpsilonDeg; } }

		/// <summary>
		/// The smallest box enclosing all of the points in the map perimiter in lat-lons.
		/// </summary>
		/// <param name="referenceFrame">The reference frame.</param>
		public GeoBox2d GeoBounds(GeoReferenceFrames referenceFrame) { return referenceFrame == GeoReferenceFrames.DATUM ? DatumBounds : mWgs84Bounds; }

		/// <summary>
		/// The smallest box enclosing all of the points in the map perimiter in WGS-84 lat-lons.
		/// </summary>
		public GeoBox2d Wgs84Bounds { get { return mWgs84Bounds; } }

		/// <summary>
		/// The smallest box enclosing the map perimiter in projected metres.
		/// </summary>
		public CartBox2d WorldBounds { get { return mWldBounds; } }

		/// <summary>
		/// Get the perimiter for a geographic projection.
		/// </summary>
		/// <param name="referenceFrame">The reference frame.</param>
		public ProjPolyline2d GeoPerimiter(GeoReferenceFrames referenceFrame) { return referenceFrame == GeoReferenceFrames.DATUM ? mDatumPerimiter : mWgs84Perimiter; }

		/// <summary>
		/// Get the perimiter in datum lat-lons for the projection.
		/// </summary>
		public virtual ProjPolyline2d DatumPerimiter { get { return mDatumPerimiter; } }

		/// <summary>
		/// Get the perimiter in WGS-84 lat-lons for the projection.
		/// </summary>
		public virtual ProjPolyline2d Wgs84Perimiter { get { return mWgs84Perimiter; } }

		/// <summary>
		/// Format string to be used for serialisation and deserialisation of eastings from/to text form.
		/// </summary>
		public virtual string EastingFormatString { get { return "00 000 000;-00 000 000"; } }

		/// <summary>
		/// An array of whitespace characters that should be considered internal to the number when we
		/// are deserialising easting text.
		/// </summary>
		public virtual char[] EastingStringInternalWhitespaceChars { get { return new char[] { ' ' }; } }

		/// <summary>
		/// Format string to be used for serialisation and deserialisation of northings from/to text form.
		/// </summary>
		public virtual string NorthingFormatString { get { return "00 000 000;-00 000 000"; } }

		/// <summary>
		/// An array of whitespace characters that should be considered internal to the number when we
		/// are deserialising northing text.
		/// </summary>
		public virtual char[] NorthingStringInternalWhitespaceChars { get { return new char[] { ' ' }; } }

		#endregion

		#region Core transforms

		/// <summary>
		/// Get the datum in the desired reference frame.
		/// </summary>
		/// <param name="referenceFrame">The reference frame.</param>
		public Datum GeoDatum(GeoReferenceFrames referenceFrame) { return referenceFrame == GeoReferenceFrames.DATUM ? this.Datum : Wgs84Datum.Instance; }

		/// <summary>
		/// Project a geographic point to world eastings/northings.
		/// </summary>
		/// <param name="lat">Geographic latitude.</param>
		/// <param name="lon">Geographic longitude.</param>
		/// <param name="referenceFrame">The reference frame.</param>
		/// <param name="easting">Output world easting.</param>
		/// <param name="northing">Output world northing.</param>
		/// <returns>True for success, false for failure.</returns>
		public bool GeoToWorld(double lat, double lon, GeoReferenceFrames referenceFrame, out double easting, out double northing) {
			return referenceFrame == GeoReferenceFrames.DATUM ?
				DatumToWorld(lat, lon, out easting, out northing) :
				Wgs84ToWorld(lat, lon, out easting, out northing);
		}

		/// <summary>
		/// Project a geographic point to world eastings/northings.
		/// </summary>
		/// <param name="datumLat">Datum latitude.</param>
		/// <param name="datumLon">Datum longitude.</param>
		/// <param name="easting">Output world easting.</param>
		/// <param name="northing">Output world northing.</param>
		/// <returns>True for success, false for failure.</returns>
		public bool DatumToWorld(double datumLat, double datumLon, out double easting, out double northing) {
			// Latitude and longitude are normalised before the bounds test. These overloads accept
			// out-of-range values, while the point overloads throw on them.
			datumLat = GeoPoint2d.CorrectLat(datumLat);
			datumLon = GeoPoint2d.CorrectLon(datumLon);
			// The checks run in order. The point is first tested against the datum box with a
			// tolerance, then projected, then snapped into the world box. Any failure zeroes the
			// outputs and returns false. Snapping pulls values within EpsilonM of an edge back
			// onto that edge.
			if (!DatumBounds.Contains(datumLat, datumLon, mEpsilonDeg) || !DatumToWorld_Unbounded(datumLat, datumLon, out easting, out northing) || !WorldBounds.Snap(ref easting, ref northing, mEpsilonM)) {
				easting = northing = 0;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Project a geographic point to world eastings/northings.
		/// </summary>
		/// <param name="wgs84Lat">Geographic latitude.</param>
		/// <param name="wgs84Lon">Geographic longitude.</param>
		/// <param name="easting">Output world easting.</param>
		/// <param name="northing">Output world northing.</param>
		/// <returns>True for success, false for failure.</returns>
		public bool Wgs84ToWorld(double wgs84Lat, double wgs84Lon, out double easting, out double northing) {
			wgs84Lat = GeoPoint2d.CorrectLat(wgs84Lat);
			wgs84Lon = GeoPoint2d.CorrectLon(wgs84Lon);
			// The bounds test happens in the WGS-84 frame before the datum shift, so the
			// precomputed WGS-84 box can be used. The unchecked datum conversion relies on this
			// test having already passed.
			if (!mWgs84Bounds.Contains(wgs84Lat, wgs84Lon, mEpsilonDeg)) {
				easting = northing = 0;
				return false;
			}
			double datumLat, datumLon;
			Datum.FromWgs84_Unchecked(wgs84Lat, wgs84Lon, out datumLat, out datumLon);

			if (!DatumToWorld_Unbounded(datumLat, datumLon, out easting, out northing) || !WorldBounds.Snap(ref easting, ref northing, mEpsilonM)) {
				easting = northing = 0;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Project a geographic point to world point.
		/// </summary>
		/// <param name="geoP">Geographic position (latitude, longitude).</param>
		/// <param name="referenceFrame">The reference frame.</param>
		/// <param name="wldP">World position (easting, northing).</param>
		/// <returns>True for success, false for failure.</returns>
		public bool GeoToWorld(IGeoPoint2d geoP, GeoReferenceFrames referenceFrame, out CartPoint2d wldP) {
			return referenceFrame == GeoReferenceFrames.DATUM ? DatumToWorld(geoP, out wldP) : Wgs84ToWorld(geoP, out wldP);
		}

		/// <summary>
		/// Project a geographic point to world point.
		/// </summary>
		/// <param name="datumP">Geographic position (latitude, longitude).</param>
		/// <param name="wldP">World position (easting, northing).</param>
		/// <returns>True for success, false for failure.</returns>
		public bool DatumToWorld(IGeoPoint2d datumP, out CartPoint2d wldP) {
			// Unlike the double overloads, these overloads reject uncorrected coordinates with an
			// exception instead of normalising them.
			if (!GeoPoint2d.IsLatCorrect(datumP.Lat))
				throw new ArgumentOutOfRangeException("datumP.Lat");
			if (!GeoPoint2d.IsLonCorrect(datumP.Lon))
				throw new ArgumentOutOfRangeException("datumP.Lon"); 
			double easting, northing;
			if (!DatumBounds.Contains(datumP, mEpsilonDeg) || !DatumToWorld_Unbounded(datumP.Lat, datumP.Lon, out easting, out northing) || !WorldBounds.Snap(ref easting, ref northing, mEpsilonM)) {
				wldP = CartPoint2d.Origin;
				return false;
			}
			wldP = new CartPoint2d(easting, northing);
			return true;
		}

		/// <summary>
		/// Project a geographic point to world point.
		/// </summary>
		/// <param name="wgs84P">Geographic position (latitude, longitude).</param>
		/// <param name="wldP">World position (easting, northing).</param>
		/// <returns>True for success, false for failure.</returns>
		public bool Wgs84ToWorld(IGeoPoint2d wgs84P, out CartPoint2d wldP) {
			if (!GeoPoint2d.IsLatCorrect(wgs84P.Lat))
				throw new ArgumentOutOfRangeException("wgs84P.Lat");
			if (!GeoPoint2d.IsLonCorrect(wgs84P.Lon))
				throw new ArgumentOutOfRangeException("wgs84P.Lon");
			if (!mWgs84Bounds.Contains(wgs84P, mEpsilonDeg)) {
				wldP = CartPoint2d.Origin;
				return false;
			}
			double datumLat, datumLon;
			Datum.FromWgs84_Unchecked(wgs84P.Lat, wgs84P.Lon, out datumLat, out datumLon);

			double easting, northing;
			if (!DatumToWorld_Unbounded(datumLat, datumLon, out easting, out northing) || !WorldBounds.Snap(ref easting, ref northing, mEpsilonM)) {
				wldP = CartPoint2d.Origin;
				return false;
			}
			wldP = new CartPoint2d(easting, northing);
			return true;
		}

		/// <summary>
		/// Projects a geographic point and azimuth vector to world point and angle.
		/// </summary>
		/// <param name="geoP">Geographic position (latitude, longitude).</param>
		/// <param name="geoAzimuth">Geographic azimuth in radians</param>
		/// <param name="referenceFrame">The reference frame.</param>
		/// <param name="wldP">World position (easting, northing).</param>
		/// <param name="wldAngle">Angle in radians.</param>
		/// <returns>True for success, false for failure.</returns>
		public bool GeoToWorld(IGeoPoint2d geoP, double geoAzimuth, GeoReferenceFrames referenceFrame, out CartPoint2d wldP, out double wldAngle) {
			return referenceFrame == GeoReferenceFrames.DATUM ? DatumToWorld(geoP, geoAzimuth, out wldP, out wldAngle) : Wgs84ToWorld(geoP, geoAzimuth, out wldP, out wldAngle);
		}

		/// <summary>
		/// Projects a geographic point and azimuth vector to world point and angle.
		/// </summary>
		/// <param name="datumP">Geographic position (latitude, longitude).</param>
		/// <param name="datumAzimuth">Geographic azimuth in radians</param>
		/// <param name="wldP">World position (easting, northing).</param>
		/// <param name="wldAngle">Angle in radians.</param>
		/// <returns>True for success, false for failure.</returns>
		public bool DatumToWorld(IGeoPoint2d datumP, double datumAzimuth, out CartPoint2d wldP, out double wldAngle) {
			if (!GeoPoint2d.IsLatCorrect(datumP.Lat))
				throw new ArgumentOutOfRangeException("datumP.Lat");
			if (!GeoPoint2d.IsLonCorrect(datumP.Lon))
				throw new ArgumentOutOfRangeException("datumP.Lon");
			double easting, northing;
			if (!DatumToWorld(datumP.Lat, datumP.Lon, out easting, out northing)) {
				wldP = CartPoint2d.Origin;
				wldAngle = 0;
				return false;
			}
			// Now create secondary projected point.
			double easting2, northing2;
			// The heading is turned into a world angle by projecting a second point 100 units
			// along the great circle and measuring the direction between the two projected points.
			// If the second point falls outside the bounds, the whole call fails even when the
			// first point is valid.
			GeoPoint2d geoP2 = Datum.Ellipsoid.AddVectorOnGreatCircle(datumP, new PolarVector2d(datumAzimuth, 100));
			if (!DatumToWorld(geoP2.Lat, geoP2.Lon, out easting2, out northing2)) {
				wldP = CartPoint2d.Origin;
				wldAngle = 0;
				return false;
			}
			wldP = new CartPoint2d(easting, northing);
			wldAngle = new CartVector2d(easting2 - easting, northing2 - northing).Angle();
			return true;
		}

		/// <summary>
		/// Projects a geographic point and azimuth vector to world point and angle.
		/// </summary>
		/// <param name="wgs84P">Geographic position (latitude, longitude).</param>
		/// <param name="wgs84Azimuth">Geographic azimuth in radians</param>
		/// <param name="wldP">World position (easting, northing).</param>
		/// <param name="wldAngle">Angle in radians.</param>
		/// <returns>True for success, false for failure.</returns>
		public bool Wgs84ToWorld(IGeoPoint2d wgs84P, double wgs84Azimuth, out CartPoint2d wldP, out double wldAngle) {
			if (!GeoPoint2d.IsLatCorrect(wgs84P.Lat))
				throw new ArgumentOutOfRangeException("wgs84P.Lat");
			if (!GeoPoint2d.IsLonCorrect(wgs84P.Lon))
				throw new ArgumentOutOfRangeException("wgs84P.Lon");
			// This overload skips the WGS-84 bounds check and relies on the datum-side check
			// inside DatumToWorld.
			double datumLat, datumLon;
			Datum.FromWgs84_Unchecked(wgs84P.Lat, wgs84P.Lon, out datumLat, out datumLon);
			double easting, northing;
			if (!DatumToWorld(datumLat, datumLon, out easting, out northing)) {
				wldP = CartPoint2d.Origin;
				wldAngle = 0;
				return false;
			}
			// Now create secondary projected point.
			double easting2, northing2;
			// The offset point is built on the WGS-84 ellipsoid, because the azimuth is given in
			// that frame, and only then converted to the datum.
			GeoPoint2d geoP2 = Ellipsoid.Wgs84.AddVectorOnGreatCircle(wgs84P, new PolarVector2d(wgs84Azimuth, 100));
			double datumLat2, datumLon2;
			Datum.FromWgs84_Unchecked(geoP2.Lat, geoP2.Lon, out datumLat2, out datumLon2);
			if (!DatumToWorld(datumLat2, datumLon2, out easting2, out northing2)) {
				wldP = CartPoint2d.Origin;
				wldAngle = 0;
				return false;
			}
			wldP = new CartPoint2d(easting, northing);
			wldAngle = new CartVector2d(easting2 - easting, northing2 - northing).Angle();
			return true;
		}

		/// <summary>
		/// Project world eastings/northings to geographic latitude and longitude.
		/// </summary>
		/// <param name="easting">World easting.</param>
		/// <param name="northing">World northing.</param>
		/// <param name="referenceFrame">The reference frame.</param>
		/// <param name="lat">Geographic latitude.</param>
		/// <param name="lon">Geographic Longitude.</param>
		/// <returns>True for success, false for failure.</returns>
		public bool WorldToGeo(double easting, double northing, GeoReferenceFrames referenceFrame, out double lat, out double lon) {
			return referenceFrame == GeoReferenceFrames.DATUM ? WorldToDatum(easting, northing, out lat, out lon) : WorldToWgs84(easting, northing, out lat, out lon);
		}

		/// <summary>
		/// Project world eastings/northings to geographic latitude and longitude.
		/// </summary>
		/// <param name="easting">World easting.</param>
		/// <param name="northing">World northing.</param>
		/// <param name="datumLat">Geographic latitude.</param>
		/// <param name="datumLon">Geographic Longitude.</param>
		/// <returns>True for success, false for failure.</returns>
		public bool WorldToDatum(double easting, double northing, out double datumLat, out double datumLon) {
			if (!WorldBounds.Contains(easting, northing, mEpsilonM) || !WorldToDatum_Unbounded(easting, northing, out datumLat, out datumLon) || !DatumBounds.Snap(ref datumLat, ref datumLon, mEpsilonDeg)) {
				datumLat = datumLon = 0;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Project world eastings/northings to geographic latitude and longitude.
		/// </summary>
		/// <param name="easting">World easting.</param>
		/// <param name="northing">World northing.</param>
		/// <param name="wgs84Lat">Geographic latitude.</param>
		/// <param name="wgs84Lon">Geographic Longitude.</param>
		/// <returns>True for success, false for failure.</returns>
		public bool WorldToWgs84(double easting, double northing, out double wgs84Lat, out double wgs84Lon) {
			double datumLat, datumLon;
			// The inverse bounds check is done in world units. Snapping is applied only after the
			// datum shift, so the result is held against the WGS-84 box.
			if (!WorldBounds.Contains(easting, northing, mEpsilonM) || !WorldToDatum_Unbounded(easting, northing, out datumLat, out datumLon)) {
				wgs84Lat = wgs84Lon = 0;
				return false;
			}
			Datum.ToWgs84_Unchecked(datumLat, datumLon, out wgs84Lat, out wgs84Lon);

			if (!mWgs84Bounds.Snap(ref wgs84Lat, ref wgs84Lon, mEpsilonDeg)) {
				wgs84Lat = wgs84Lon = 0;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Project world point to geographic latitude and longitude.
		/// </summary>
		/// <param name="wldP">World position (easting, northing).</param>
		/// <param name="referenceFrame">The reference frame.</param>
		/// <param name="geoP">Geographic position (latitude, longitude).</param>
		/// <returns>True for success, false for failure.</returns>
		public bool WorldToGeo(ICartPoint2d wldP, GeoReferenceFrames referenceFrame, out GeoPoint2d geoP) {
			return referenceFrame == GeoReferenceFrames.DATUM ? WorldToDatum(wldP, out geoP) : WorldToWgs84(wldP, out geoP);
		}

		/// <summary>
		/// Project world point to geographic latitude and longitude.
		/// </summary>
		/// <param name="wldP">World position (easting, northing).</param>
		/// <param name="datumP">Geographic position (latitude, longitude).</param>
		/// <returns>True for success, false for failure.</returns>
		public bool WorldToDatum(ICartPoint2d wldP, out GeoPoint2d datumP) {
			double datumLat, datumLon;
			if (!WorldBounds.Contains(wldP, mEpsilonM) || !WorldToDatum_Unbounded(wldP.X, wldP.Y, out datumLat, out datumLon) || !DatumBounds.Snap(ref datumLat, ref datumLon, mEpsilonDeg)) {
				datumP = GeoPoint2d.Origin;
				return false;
			}
			datumP = new GeoPoint2d(datumLat, datumLon);
			return true;
		}

		/// <summary>
		/// Project world point to geographic latitude and longitude.
		/// </summary>
		/// <param name="wldP">World position (easting, northing).</param>
		/// <param name="wgs84P">Geographic position (latitude, longitude).</param>
		/// <returns>True for success, false for failure.</returns>
		public bool WorldToWgs84(ICartPoint2d wldP, out GeoPoint2d wgs84P) {
			double datumLat, datumLon;
			if (!WorldBounds.Contains(wldP, mEpsilonM) || !WorldToDatum_Unbounded(wldP.X, wldP.Y, out datumLat, out datumLon)) {
				wgs84P = GeoPoint2d.Origin;
				return false;
			}
			double wgs84Lat, wgs84Lon;
			Datum.ToWgs84_Unchecked(datumLat, datumLon, out wgs84Lat, out wgs84Lon);

			if (!mWgs84Bounds.Snap(ref wgs84Lat, ref wgs84Lon, mEpsilonDeg)) {
				wgs84P = GeoPoint2d.Origin;
				return false;
			}
			wgs84P = new GeoPoint2d(wgs84Lat, wgs84Lon);
			return true;
		}

		/// <summary>
		/// Projects a world point and angle to a geographic point and azimuth vector.
		/// </summary>
		/// <param name="wldP">World position (easting, northing).</param>
		/// <param name="wldAngle">Angle in radians.</param>
		/// <param name="referenceFrame">The reference frame.</param>
		/// <param name="geoP">Geographic position (latitude/longitude).</param>
		/// <param name="geoAzimuth">Geographic azimuth in radians.</param>
		/// <returns>True for success, false for failure.</returns>
		public bool WorldToGeo(ICartPoint2d wldP, double wldAngle, GeoReferenceFrames referenceFrame, out GeoPoint2d geoP, out double geoAzimuth) {
			return referenceFrame == GeoReferenceFrames.DATUM ? WorldToDatum(wldP, wldAngle, out geoP, out geoAzimuth) : WorldToWgs84(wldP, wldAngle, out geoP, out geoAzimuth);
		}

		/// <summary>
		/// Projects a world point and angle to a geographic point and azimuth vector.
		/// </summary>
		/// <param name="wldP">World position (easting, northing).</param>
		/// <param name="wldAngle">Angle in radians.</param>
		/// <param name="datumP">Geographic position (latitude/longitude).</param>
		/// <param name="datumAzimuth">Geographic azimuth in radians.</param>
		/// <returns>True for success, false for failure.</returns>
		public bool WorldToDatum(ICartPoint2d wldP, double wldAngle, out GeoPoint2d datumP, out double datumAzimuth) {
			GeoPoint2d datumP2;
			// The inverse angle reverses the forward method. A second world point 100 units along
			// the angle is converted back, and the azimuth is taken from the great-circle vector
			// between the two geographic points. Coincident or failed points make the call return
			// false.
			if (!WorldToDatum(wldP, out datumP) || !WorldToDatum(new CartPoint2d(wldP) + new PolarVector2d(wldAngle, 100), out datumP2) || !Datum.Ellipsoid.VectorOnGreatCircleBetween(datumP, datumP2, out PolarVector2d toSecondPoint)) {
				datumP = GeoPoint2d.Origin;
				datumAzimuth = 0;
				return false;
			}
			datumAzimuth = toSecondPoint.Angle;
			return true;
		}

		/// <summary>
		/// Projects a world point and angle to a geographic point and azimuth vector.
		/// </summary>
		/// <param name="wldP">World position (easting, northing).</param>
		/// <param name="wldAngle">Angle in radians.</param>
		/// <param name="wgs84P">Geographic position (latitude/longitude).</param>
		/// <param name="wgs84Azimuth">Geographic azimuth in radians.</param>
		/// <returns>True for success, false for failure.</returns>
		public bool WorldToWgs84(ICartPoint2d wldP, double wldAngle, out GeoPoint2d wgs84P, out double wgs84Azimuth) {
			GeoPoint2d wgs84P2;
			// Same as the datum version, but the vector between the points is measured on the
			// WGS-84 ellipsoid.
			if (!WorldToWgs84(wldP, out wgs84P) || !WorldToWgs84(new CartPoint2d(wldP) + new PolarVector2d(wldAngle, 100), out wgs84P2) || !Ellipsoid.Wgs84.VectorOnGreatCircleBetween(wgs84P, wgs84P2, out PolarVector2d toSecondPoint)) {
				wgs84P = GeoPoint2d.Origin;
				wgs84Azimuth = 0;
				return false;
			}
			wgs84Azimuth = toSecondPoint.Angle;
			return true;
		}

		#endregion

		#region Construction

		/// <summary>
		/// Initialise the projection, building the map perimiter, bounds and epsilons.
		/// </summary>
		/// <param name="iterationDepth">How many subdivisions should be created for the map perimiter?</param>
		protected void Initialise(int iterationDepth) {
			// The box is reset to effectively unbounded before the generator runs, so that bounded
			// transforms it may call on this projection are not rejected by bounds left over from
			// an earlier initialisation.
			mWldBounds = CartBox2d.ReallyBig;

			ProjGeometry2dGenerator gen = new ProjGeometry2dGenerator(this, GeoReferenceFrames.DATUM, iterationDepth, -1);
			mDatumPerimiter = gen.GeneratePerimiter(DatumBounds);

			// Fewer than four points cannot enclose an area. Later code relies on a closed outline
			// for the bounds and the epsilons.
			if (mDatumPerimiter.Count < 4) throw new ApplicationException("Degenerate datum perimiter");

			double waste;
			if (DatumSeamMeridian.HasValue) {
				double sm;
				// The seam and central meridians are converted at the datum box's mid-latitude. A
				// datum shift depends on latitude, so one representative latitude is chosen. The
				// converted latitude is discarded.
				Datum.ToWgs84((DatumBounds.North + DatumBounds.South) / 2, DatumSeamMeridian.Value, out waste, out sm);
				mWgs84SeamMeridian = sm;
			} else {
				mWgs84SeamMeridian = null;
			}

			Datum.ToWgs84((DatumBounds.North + DatumBounds.South) / 2, DatumCentralMeridian, out waste, out mWgs84CentralMeridian);
			// The densest parallel is converted along the central meridian, and only the latitude
			// is kept.
			Datum.ToWgs84(DatumDensestParallel, DatumCentralMeridian, out mWgs84DensestParallel, out waste);
			mWgs84Perimiter = new ProjPolyline2d();
			// The bounds start as Invalid so the first perimeter point can seed them in the loop.
			mWgs84Bounds = GeoBox2d.Invalid;
			mWldBounds = CartBox2d.Invalid;
			mEpsilonM = 0.001;
			// Seed value: 1 mm expressed as degrees of arc along the equator. For an equatorial
			// circumference of about 40,075,017 m this is 0.001 / 40,075,017 * 360, roughly 9e-9
			// degrees. The loop below can only raise it.
			mEpsilonDeg = mEpsilonM / Datum.Ellipsoid.EquatorialCircumference * 360;

			foreach (ProjPoint2d p in mDatumPerimiter) {
				// A perimeter point that lacks a valid geographic or world position stops
				// initialisation.
				if (!p.IsValidGeoPoint || !p.IsValidWorldPoint) throw new ApplicationException("Datum perimiter point out-of-bounds");

				double wgs84Lat, wgs84Lon;
				Datum.ToWgs84(p.Lat, p.Lon, out wgs84Lat, out wgs84Lon);
				ProjPoint2d p2 = new ProjPoint2d(new GeoPoint2d(wgs84Lat, wgs84Lon), new CartPoint2d(p.X, p.Y));
				mWgs84Perimiter.Add(p2);

				// The first perimeter point seeds the WGS-84 box, and later points extend it. When
				// the datum box wraps the whole globe, the seed is built from latitude and the
				// datum box's East value, so the longitude span is not taken from a single point.
				if (!mWgs84Bounds.IsValid) {
					if (DatumBounds.EncirclesGlobe) {
						mWgs84Bounds = new GeoBox2d(wgs84Lat, wgs84Lat, DatumBounds.East);
					} else {
						mWgs84Bounds = new GeoBox2d(wgs84Lat, wgs84Lon, wgs84Lat, wgs84Lon);
					}
				} else {
					// The seam meridian is passed so the box grows across the correct side of the
					// seam instead of the shorter way around.
					mWgs84Bounds = mWgs84Bounds.Add(wgs84Lat, wgs84Lon, mWgs84SeamMeridian);
				}

				// Each perimeter point is sent world to datum and back to world. The difference
				// from the original point measures how consistent the forward and inverse
				// transforms are, and that difference sets the epsilons.
				if (!WorldToDatum_Unbounded(p.X, p.Y, out double invLat, out double invLon)) throw new ApplicationException("Failed to project datum perimiter point");
				double geoEpsilon = CalcEpsilonDeg(p.Lat, p.Lon, invLat, invLon);

				Datum.ToWgs84(invLat, invLon, out double backProjLat, out double backProjLon);
				// The same round trip is also measured after conversion to WGS-84, so EpsilonDeg
				// covers both reference frames.
				geoEpsilon = Math.Max(geoEpsilon, CalcEpsilonDeg(wgs84Lat, wgs84Lon, backProjLat, backProjLon));
				// An error above one degree, or above 10 km in world units, means the transforms
				// disagree, and initialisation fails instead of producing huge tolerances.
				if (geoEpsilon > 1) throw new ApplicationException("Unacceptably high geographic epsilon");

				if (!DatumToWorld_Unbounded(invLat, invLon, out double roundTripX, out double roundTripY)) throw new ApplicationException("Failed to project world perimiter point");
				double worldEpsilon = Math.Max(Math.Abs(roundTripX - p.X), Math.Abs(roundTripY - p.Y));
				if (worldEpsilon > 10000) throw new ApplicationException("Unacceptably high world epsilon");

				mEpsilonDeg = Math.Max(geoEpsilon, mEpsilonDeg);
				mEpsilonM = Math.Max(worldEpsilon, mEpsilonM);

				// Both the datum-derived point and its WGS-84 copy are added. The copy shares the
				// same X and Y values, so both additions contribute the same world coordinates.
				mWldBounds = mWldBounds.Add(p);
				mWldBounds = mWldBounds.Add(p2);
			}

			// Doubling gives headroom over the worst round-trip error seen on the perimeter. For
			// example, a worst world error of 0.4 m becomes an EpsilonM of 0.8 m, and a worst
			// geographic error of 1e-8 degrees becomes 2e-8.
			mEpsilonDeg *= 2;
			mEpsilonM *= 2;
		}

		private double CalcEpsilonDeg(double lat, double lon, double latPrime, double lonPrime) {
			double e1 = Math.Abs(latPrime - lat);
			// At either pole every longitude is the same point, so the longitude error is ignored
			// there. Elsewhere the shortest angular difference is used, so 179.9 and -179.9 differ
			// by 0.2, not 359.8.
			double e2 = Math.Abs(lat) == 90 ? 0 : Math.Abs(GeoPoint2d.MinAngleBetween(lonPrime, lon)); // one pole is still fine
			return Math.Max(e1, e2);
		}

		public override string ToString() { return Name; }

		#endregion
	}
}
