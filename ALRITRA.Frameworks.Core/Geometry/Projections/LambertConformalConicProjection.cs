using System;

namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
	public class LambertConformalConicProjection : Projection
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.LambertConformalConicStr;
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

		public override double DatumDensestParallel
		{
			get
			{
				return (mPhi1 + mPhi2)/2;
			}
		}

		public override bool NorthPoleIsPoint
		{
			get
			{
				return mNorthPoleIsPoint;
			}
		}

		public override bool SouthPoleIsPoint
		{
			get
			{
				return mSouthPoleIsPoint;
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

		public double StandardParallel1
		{
			get
			{
				return mPhi1;
			}
		}

		public double StandardParallel2
		{
			get
			{
				return mPhi2;
			}
		}

		public LambertConformalConicProjection()
		{
			SetParameters(Wgs84Datum.Instance, 0, 0, 24.5, 54, 23.5, 25.5);
		}

		public override bool IsEquivalent(Projection p)
		{
			if(!(p is LambertConformalConicProjection))
				return false;
      LambertConformalConicProjection lccp = (LambertConformalConicProjection)p;
			return  lccp.mDatum.IsEquivalentTo(mDatum) &&
			        lccp.mE0 == mE0 &&
			        lccp.mN0 == mN0 &&
			        lccp.mLat0 == mLat0 &&
			        lccp.mLon0 == mLon0 &&
			        lccp.mPhi1 == mPhi1 &&
			        lccp.mPhi2 == mPhi2;
		}

		public void SetParameters(Datum datum, double e0, double n0, double lat0, double lon0, double phi1, double phi2)
		{
			if(datum == null)
				throw new ArgumentNullException("datum");
			if(phi1 == phi2 && Math.Abs(phi1) == 90)
				throw new InvalidOperationException("use PolarStereographic instead");
			if(phi1 == -phi2)
				throw new InvalidOperationException("use Mercator instead");

			mDatum = datum;
			mE0 = e0;
			mN0 = n0;
      mLat0 = GeoPoint2d.CorrectLat(lat0);
      mLon0 = GeoPoint2d.CorrectLon(lon0);
      mPhi1 = GeoPoint2d.CorrectLat(phi1);
      mPhi2 = GeoPoint2d.CorrectLat(phi2);

			// Compute internal parameters 
			double phi1Rad = mPhi1 * Math.PI / 180;
			double phi2Rad = mPhi2 * Math.PI / 180;
			double T1 = T(phi1Rad);
			double T2 = T(phi2Rad);
			double M1 = M(phi1Rad);
			double M2 = M(phi2Rad);
			if(mPhi1 != mPhi2)
				mN = (Math.Log(M1)-Math.Log(M2))/(Math.Log(T1)-Math.Log(T2));
			else
				// Limiting result
				mN = Math.Sin(phi1Rad);
			mF = M1/(mN*Math.Pow(T1, mN));

			// Precompute projection origin
			mLon0Rad = mLon0 * Math.PI / 180;
			mRho0 = Rho(mLat0);

			// Poles get mapped to points if their projected latitude lies on the opposite
			// side of the projection's reference latitude
			mNorthPoleIsPoint = (mPhi1 + mPhi2) > 0;
			mSouthPoleIsPoint = (mPhi1 + mPhi2) < 0;

			double datumBoundsLonShortening = mLon0 == 0 ? 0 : cDefaultLonEpsilon;
			mDatumBounds = new GeoBox2d(mNorthPoleIsPoint ? -85 : -90, mLon0 - 180 + datumBoundsLonShortening, mSouthPoleIsPoint ? 85 : 90, mLon0 + 180 - datumBoundsLonShortening);

			base.Initialise(8);
		}

		private double T(double latRad)
		{
			double eccentricity = Datum.Ellipsoid.Eccentricity;
			double eSinLat = eccentricity * Math.Sin(latRad);
			return Math.Tan(Math.PI/4 - latRad/2) / Math.Pow((1-eSinLat)/(1+eSinLat), eccentricity/2);
		}

		private double Rho(double latDeg)
		{
		  if(Math.Abs(latDeg) == 90)
		  {
		    // Questionably handles the effect of passing a pole
		    return Math.Sign(latDeg) == Math.Sign(mN) ? 0 : Double.PositiveInfinity;
		  }
			double latRad = latDeg * Math.PI / 180;
			double a = Datum.Ellipsoid.SemiMajorAxis;
			return a * mF * Math.Pow(T(latRad), mN);
		}

		private double M(double latRad)
		{
			double e2 = Datum.Ellipsoid.Eccentricity2;
			double angleSin = Math.Sin(latRad);
			double angleSin2 = angleSin*angleSin;
			return Math.Cos(latRad) / Math.Sqrt(1 - e2*angleSin2);
		}

		protected override bool DatumToWorld_Unbounded(double lat, double lon, out double easting, out double northing)
		{
#if DEBUG
			DebugHelper.Assert(GeoPoint2d.IsLatCorrect(lat));
			DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lon));
#endif

			double lonRad = lon * Math.PI / 180;

			double rho = Rho(lat);
			double theta = mN * Math.IEEERemainder(lonRad - mLon0Rad, 2 * Math.PI);

			easting = mE0 + rho * Math.Sin(theta);
			northing = mN0 + mRho0 - rho * Math.Cos(theta);
			return true;
		}

		protected override bool WorldToDatum_Unbounded(double easting, double northing, out double lat, out double lon)
		{
			easting -= mE0;
			northing -= mN0;

			double a = Datum.Ellipsoid.SemiMajorAxis;
			double rho = (Math.Sign(mN) * Math.Sqrt(easting*easting + (mRho0-northing)*(mRho0-northing)));
			double T = Math.Pow(rho/(a*mF), 1/mN);
			double conformalLatRad = Math.PI/2 - 2*Math.Atan(T);
			double latRad = Datum.Ellipsoid.InverseConformalLatRad(conformalLatRad);

			double theta = mN > 0 ? Math.Atan2(easting, mRho0-northing) : Math.Atan2(-easting,northing-mRho0);
			double lonRad = theta/mN + mLon0Rad;

			lat = latRad * 180 / Math.PI;
			lon = GeoPoint2d.CorrectLon(lonRad * 180 / Math.PI);
			bool valid = (MathHelper.Snap(ref lat, -90, 90, EpsilonDeg) &&
			              MathHelper.Snap(ref lon, -180, 180, EpsilonDeg));
			lat = GeoPoint2d.CorrectLat(lat);
			lon = GeoPoint2d.CorrectLon(lon);
			return valid;
		}

		private Datum mDatum;
		private bool mNorthPoleIsPoint;
		private bool mSouthPoleIsPoint;
		private GeoBox2d mDatumBounds;

		private double mE0;
		private double mN0;
		private double mLat0;
		private double mLon0;
		private double mN;
		private double mF;

		private double mLon0Rad;
		private double mRho0;

		private double mPhi1;
		private double mPhi2;

		private const double cDefaultLonEpsilon = 2.77777777777777751E-06;
	}
}
