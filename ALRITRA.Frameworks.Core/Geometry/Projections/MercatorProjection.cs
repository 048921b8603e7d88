using System;

namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
	public class MercatorProjection : Projection
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.MercatorStr;
			}
		}

		public override Datum Datum
		{
			get
			{
				return mDatum;
			}
		}

		public override double? DatumSeamMeridian
		{
			get
			{
				return GeoPoint2d.CorrectLon(mLon0 + 180);
			}
		}

		public override double DatumCentralMeridian
		{
			get
			{
				return mLon0;
			}
		}
		public override bool NorthPoleIsPoint
		{
			get
			{
				return false;
			}
		}
		public override bool SouthPoleIsPoint
		{
			get
			{
				return false;
			}
		}

		public override GeoBox2d DatumBounds
		{
			get
			{
				return mDatumBounds;
			}
		}

		public double FalseEasting
		{
			get
			{
				return mE0;
			}
		}

		public double FalseNorthing
		{
			get
			{
				return mN0;
			}
		}

		public double ReferenceLat
		{
			get
			{
				return mLat0;
			}
		}

		public double ReferenceLon
		{
			get
			{
				return mLon0;
			}
		}

		public MercatorProjection()
		{
			// Create probably useless default thing
			SetParameters(Wgs84Datum.Instance, 0, 0, 0, 0);
		}

	  public override bool IsEquivalent(Projection p)
	  {
  	  if(!(p is MercatorProjection))
  	    return false;
	    MercatorProjection mercatorProjection = (MercatorProjection) p;
	    return mercatorProjection.mDatum.IsEquivalentTo(mDatum) &&
	           mercatorProjection.mE0 == mE0 &&
	           mercatorProjection.mN0 == mN0 &&
	           mercatorProjection.mLat0 == mLat0 &&
	           mercatorProjection.mLon0 == mLon0;
	  }

		public void SetParameters(Datum datum, double e0, double n0, double lat0, double lon0)
		{
			if(datum == null)
				throw new ArgumentNullException("datum");

			mDatum = datum;
			mE0 = e0;
			mN0 = n0;

			mLat0 = GeoPoint2d.CorrectLat(lat0);
			double lat0Rad = mLat0 * Math.PI / 180;
			mLon0 = GeoPoint2d.CorrectLon(lon0);
			mLon0Rad = mLon0 * Math.PI / 180;

			// Compute internal parameters
			Double sinLat = Math.Sin(lat0Rad);
			Double sinSquareLat = sinLat * sinLat;
			mK0 = Math.Cos(lat0Rad) / Math.Sqrt(1 - Datum.Ellipsoid.Eccentricity2 * sinSquareLat);

      double datumBoundsLonShortening = mLon0 == 0 ? 0 : cDefaultLonEpsilon;
			mDatumBounds = new GeoBox2d(-86, mLon0 - 180 + datumBoundsLonShortening, 86, mLon0 + 180 - datumBoundsLonShortening);

			base.Initialise(8);
		}

		protected override bool DatumToWorld_Unbounded(double lat, double lon, out double easting, out double northing)
		{
#if DEBUG
			DebugHelper.Assert(GeoPoint2d.IsLatCorrect(lat));
			DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lon));
#endif

			double latRad = lat * Math.PI / 180;
			double lonRad = lon * Math.PI / 180;

			double semiMajorAxis = Datum.Ellipsoid.SemiMajorAxis;
			double lonDiffRad = lonRad - mLon0Rad;
			if(lonDiffRad < -Math.PI)
				lonDiffRad += 2*Math.PI;
			else if(lonDiffRad > Math.PI)
				lonDiffRad -= 2*Math.PI;
			double projEasting = semiMajorAxis * lonDiffRad;
			double projNorthing = Datum.Ellipsoid.YOverA(latRad) * semiMajorAxis;

			easting = mE0 + projEasting * mK0;
			northing = mN0 + projNorthing * mK0;
			return true;
		}

		protected override bool WorldToDatum_Unbounded(double easting, double northing, out double lat, out double lon)
		{
			easting = (easting - mE0) / mK0;
			northing = (northing - mN0) / mK0;

			double semiMajorAxis = Datum.Ellipsoid.SemiMajorAxis;
			double lonRad = easting / semiMajorAxis + mLon0Rad;

			// Inspired by
			// https://code.google.com/p/javascript-coordinate-converter/source/browse/trunk/com/latlon/TransverseMercatorProjection.js
			double conformalLatRad = Math.PI/2 - 2*Math.Atan(Math.Exp(-northing/semiMajorAxis));
			double latRad = Datum.Ellipsoid.InverseConformalLatRad(conformalLatRad);

			lat = latRad * 180 / Math.PI;
			lon = lonRad * 180 / Math.PI;
			bool valid = (MathHelper.Snap(ref lat, -90, 90, EpsilonDeg) &&
			              MathHelper.Snap(ref lon, mLon0 - 180, mLon0 + 180, EpsilonDeg));
			lat = GeoPoint2d.CorrectLat(lat);
			lon = GeoPoint2d.CorrectLon(lon);
			return valid;
		}

		private const double cDefaultLonEpsilon = 2.77777777777777751E-06;

		private Datum mDatum;
    private GeoBox2d mDatumBounds;

		private double mE0;
		private double mN0;
		private double mLat0;
		private double mLon0;
		private double mLon0Rad;
		private double mK0;
	}
}
