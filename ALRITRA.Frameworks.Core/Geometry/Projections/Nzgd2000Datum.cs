namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
	public class Nzgd2000Datum : Datum
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.Nzgd2000Str;
			}
		}

		public override Ellipsoid Ellipsoid
		{
			get
			{
				return sEllipsoid;
			}
		}

		public override SimilarityTransform Wgs84ToDatum
		{
			get
			{
				return SimilarityTransform.Identity;
			}
		}

		public override SimilarityTransform DatumToWgs84
		{
			get
			{
				return SimilarityTransform.Identity;
			}
		}

		public override void ToWgs84_Unchecked(double datumLat, double datumLon, double datumHeight, out double wgs84Lat, out double wgs84Lon, out double wgs84Height)
		{
#if DEBUG
			DebugHelper.Assert(GeoPoint2d.IsLatCorrect(datumLat));
			DebugHelper.Assert(GeoPoint2d.IsLonCorrect(datumLon));
#endif
			double x, y, z;
			sEllipsoid.GeoToCart(datumLat, datumLon, datumHeight, out x, out y, out z);
			ALRITRA.Frameworks.Core.Geometry.Ellipsoid.Wgs84.CartToGeo(x, y, z, out wgs84Lat, out wgs84Lon, out wgs84Height);
		}

		public override void FromWgs84_Unchecked(double wgs84Lat, double wgs84Lon, double wgs84Height, out double datumLat, out double datumLon, out double datumHeight)
		{
#if DEBUG
			DebugHelper.Assert(GeoPoint2d.IsLatCorrect(wgs84Lat));
			DebugHelper.Assert(GeoPoint2d.IsLonCorrect(wgs84Lon));
#endif
			double x, y, z;
			ALRITRA.Frameworks.Core.Geometry.Ellipsoid.Wgs84.GeoToCart(wgs84Lat, wgs84Lon, wgs84Height, out x, out y, out z);
			sEllipsoid.CartToGeo(x, y, z, out datumLat, out datumLon, out datumHeight);
		}

		public override void ToWgs84_Unchecked(double datumLat, double datumLon, out double wgs84Lat, out double wgs84Lon)
		{
#if DEBUG
			DebugHelper.Assert(GeoPoint2d.IsLatCorrect(datumLat));
			DebugHelper.Assert(GeoPoint2d.IsLonCorrect(datumLon));
#endif
			double height, x, y, z;
			sEllipsoid.GeoToCart(datumLat, datumLon, 0, out x, out y, out z);
			ALRITRA.Frameworks.Core.Geometry.Ellipsoid.Wgs84.CartToGeo(x, y, z, out wgs84Lat, out wgs84Lon, out height);
		}

		public override void FromWgs84_Unchecked(double wgs84Lat, double wgs84Lon, out double datumLat, out double datumLon)
		{
#if DEBUG
			DebugHelper.Assert(GeoPoint2d.IsLatCorrect(wgs84Lat));
			DebugHelper.Assert(GeoPoint2d.IsLonCorrect(wgs84Lon));
#endif
			double height, x, y, z;
			ALRITRA.Frameworks.Core.Geometry.Ellipsoid.Wgs84.GeoToCart(wgs84Lat, wgs84Lon, 0, out x, out y, out z);
			sEllipsoid.CartToGeo(x, y, z, out datumLat, out datumLon, out height);
		}

		private static readonly Ellipsoid sEllipsoid = new Ellipsoid(6378137.0, 1 / 298.257222101);
	}
}
