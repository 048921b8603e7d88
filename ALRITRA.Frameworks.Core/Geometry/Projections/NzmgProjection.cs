using System;

namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
	public class NzmgProjection : Projection
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.NzmgStr;
			}
		}

		public override Datum Datum
		{
			get
			{
				return sDatum;
			}
		}

		public override double? DatumSeamMeridian
		{
			get
			{
				return null;
			}
		}

		public override double DatumCentralMeridian
		{
			get
			{
				return GeoPoint2d.InterpolateLon(mDatumBounds.West, mDatumBounds.East, 0.5);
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

		public NzmgProjection()
		{
			base.Initialise(8);
		}

		public override string EastingFormatString
		{
			get
			{
				return "00 000 00;-00 000 00";
			}
		}

		public override string NorthingFormatString
		{
			get
			{
				return "00 000 00;-00 000 00";
			}
		}

		public override bool IsEquivalent(Projection p)
		{
			return p is NzmgProjection;
		}

		protected override bool DatumToWorld_Unbounded(double lat, double lon, out double easting, out double northing)
		{
#if DEBUG
			DebugHelper.Assert(GeoPoint2d.IsLatCorrect(lat));
			DebugHelper.Assert(GeoPoint2d.IsLonCorrect(lon));
#endif
			if(lon < 0)
				lon += 360;

			double dLat = (lat - lt0) * 0.036;
			double v = cfi[9];
			for(int i = 8; i >= 0; i--)
				v = (v*dLat) + cfi[i];
			v *= dLat;
			double lonRad = lon * Math.PI / 180;
			double lonDiffRad = lonRad - ln0Rad;
			Complex c = new Complex(v, lonDiffRad);
			Complex z = cfb1[5];
			for(int i = 4; i >= 0; i--)
				z = (z * c) + cfb1[i];
			z *= c;
			easting = e0 + z.I * a;
			northing = n0 + z.R * a;
			return true;
		}

		protected override bool WorldToDatum_Unbounded(double easting, double northing, out double lat, out double lon)
		{
			Complex c = new Complex((northing - n0) / a, (easting - e0) / a);
			Complex z = cfb2[5];
			for(int i = 4; i >= 0; i--)
				z = (z * c) + cfb2[i];
			z *= c;
			for(int i = 2; i >= 0; i--)
			{
				Complex sum1 = cfb1[5] * 5;
				Complex sum2 = cfb1[5] * 6;
				for(int j = 4; j > 0; j--)
				{
					sum1 = (sum1 * z) + (cfb1[j] * j);
					sum2 = (sum2 * z) + (cfb1[j] * (j + 1));
				}
				sum1 = c + (sum1 * z * z);
				sum2 = cfb1[0] + (sum2 * z);
				z = sum1 / sum2;
			}
			double lonRad = ln0Rad + z.I;
			double dLat = z.R;
			double v = cfl[8];
			for(int i = 7; i >= 0; i--)
				v = (v * dLat) + cfl[i];
			v *= dLat / 0.036;
			double latRad = (lt0 + v) * Math.PI / 180;

			lat = latRad * 180 / Math.PI;
			lon = lonRad * 180 / Math.PI;
			bool valid = (MathHelper.Snap(ref lat, -90, 90, EpsilonDeg) &&
			              MathHelper.Snap(ref lon, -180, 180, EpsilonDeg));
			lat = GeoPoint2d.CorrectLat(lat);
			lon = GeoPoint2d.CorrectLon(lon);
			return valid;
		}

		private const double a = 6378.388 * 1000;
		private const double n0 = 6023150;
		private const double e0 = 2510000;
		private const double lt0 = -41;
		private const double ln0 = 173;
		private const double ln0Rad = 3.01941960595019;

		static readonly Datum sDatum = new Nzgd49Datum();
    private GeoBox2d mDatumBounds = new GeoBox2d(-48, 166, -33, 180);

		private static readonly double[] cfi = {
			0.6399175073,
			-0.1358797613,
			0.063294409,
			-0.02526853,
			0.0117879,
			-0.0055161,
			0.0026906,
			-0.001333,
			0.00067,
			-0.00034
		};

		private static readonly Complex[] cfb1 = {
			new Complex(0.7557853228, 0.0),
			new Complex(0.249204646, 0.003371507),
			new Complex(-0.001541739, 0.04105856),
			new Complex(-0.10162907, 0.01727609),
			new Complex(-0.26623489, -0.36249218),
			new Complex(-0.6870983, -1.1651967)
		};

		private static readonly Complex[] cfb2 = {
			new Complex(1.3231270439, 0.0),
			new Complex(-0.577245789, -0.007809598),
			new Complex(0.508307513, -0.112208952),
			new Complex(-0.15094762, 0.18200602),
			new Complex(1.01418179, 1.64497696),
			new Complex(1.9660549, 2.5127645)
		};

		private static readonly double[] cfl = {
			1.5627014243,
			0.5185406398,
			-0.03333098,
			-0.1052906,
			-0.0368594,
			0.007317,
			0.0122,
			0.00394,
			-0.0013
		};

		public struct Complex
		{
			private double mR;
			private double mI;

			public double R
			{
				get
				{
					return mR;
				}
				set
				{
					mR = value;
				}
			}

			public double I
			{
				get
				{
					return mI;
				}
				set
				{
					mI = value;
				}
			}

			public Complex(double r, double i)
			{
				mR = r;
				mI = i;
			}

			public static Complex operator+(Complex a, Complex b)
			{
				return new Complex(a.R+b.R, a.I+b.I);
			}

			public static Complex operator-(Complex a, Complex b)
			{
				return new Complex(a.R-b.R, a.I-b.I);
			}

			public static Complex operator*(Complex a, Complex b)
			{
				return new Complex(a.R*b.R - a.I*b.I, a.R*b.I + a.I*b.R);
			}

			public static Complex operator/(Complex a, Complex b)
			{
				double x = b.R*b.R + b.I*b.I;
				return a * new Complex(b.R / x, -b.I / x);
			}

			public static Complex operator*(Complex c, double s)
			{
				return new Complex(c.R * s, c.I * s);
			}
		}
	}
}
