using System;

namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
	public class MillerCylindricalProjection : Projection
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.MillerCylindricalStr;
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

		public double ReferenceLon
		{
			get
			{
				return mLon0;
			}
		}

		public MillerCylindricalProjection()
		{
			// Create probably useless default thing
			SetParameters(Wgs84Datum.Instance, 0);
		}

		public override bool IsEquivalent(Projection p)
		{
			if(!(p is MillerCylindricalProjection))
				return false;
		  MillerCylindricalProjection millerCylindricalProjection = (MillerCylindricalProjection)p;  
			return millerCylindricalProjection.mDatum.IsEquivalentTo(mDatum) &&
			       millerCylindricalProjection.mLon0 == mLon0;
		}

		public void SetParameters(Datum datum, double lon0)
		{
			if(datum == null)
				throw new ArgumentNullException("datum");

			mDatum = datum;
			mLon0 = GeoPoint2d.CorrectLon(lon0);
			mLon0Rad = mLon0 * Math.PI / 180;

      double datumBoundsLonShortening = mLon0 == 0 ? 0 : cDefaultLonEpsilon;
			mDatumBounds = new GeoBox2d(-90, mLon0 - 180 + datumBoundsLonShortening, 90, mLon0 + 180 - datumBoundsLonShortening);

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

			double equalAreaSphericalRadius = Datum.Ellipsoid.EqualAreaSphere.Radius;
			double lonDiffRad = lonRad - mLon0Rad;
			if(lonDiffRad < -Math.PI)
				lonDiffRad += 2*Math.PI;
			else if(lonDiffRad > Math.PI)
				lonDiffRad -= 2*Math.PI;
			easting = equalAreaSphericalRadius * lonDiffRad;
			northing = equalAreaSphericalRadius * Math.Log(Math.Tan(Math.PI/4 + latRad*0.4))/0.8;
			return true;
		}

		protected override bool WorldToDatum_Unbounded(double easting, double northing, out double lat, out double lon)
		{
			double equalAreaSphericalRadius = Datum.Ellipsoid.EqualAreaSphere.Radius;
			double lonRad = easting / equalAreaSphericalRadius + mLon0Rad;

			// Inspired by
			// https://code.google.com/p/javascript-coordinate-converter/source/browse/trunk/com/latlon/TransverseMercatorProjection.js
			double tanHalfLat = Math.Exp(0.8 * northing / equalAreaSphericalRadius);
			double latRad = 2.5*Math.Atan(tanHalfLat) - Math.PI*5.0/8.0;

			lat = latRad * 180 / Math.PI;
			lon = lonRad * 180 / Math.PI;
			bool valid = (MathHelper.Snap(ref lat, -90, 90, EpsilonDeg) &&
			              MathHelper.Snap(ref lon, mLon0 - 180, mLon0 + 180, EpsilonDeg));

			lat = GeoPoint2d.CorrectLat(lat);
			lon = GeoPoint2d.CorrectLon(lon);
			return valid;
		}

		public const double cDefaultLonEpsilon = 2.77777777777777751E-06;

		private Datum mDatum;
    private GeoBox2d mDatumBounds;

		private double mLon0;
		private double mLon0Rad;
	}
}
