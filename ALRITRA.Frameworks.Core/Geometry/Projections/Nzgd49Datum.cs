/*
 * Supplies a datum whose ellipsoid and seven-value transforms to and from WGS84 are static objects
 * shared by every instance and returned as is by the getters.
 */
namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
	public class Nzgd49Datum : Datum
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.Nzgd49Str;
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
				return sWgs84ToDatum;
			}
		}

		public override SimilarityTransform DatumToWgs84
		{
			get
			{
				return sDatumToWgs84;
			}
		}

		private static readonly Ellipsoid sEllipsoid = new Ellipsoid(6378.388 * 1000, 1 / 297.0);
		/// <summary>
		/// The inverse transform below negates each of these seven values, so changing one without
		/// the other leaves the pair mismatched.
		/// </summary>
		private static readonly SimilarityTransform sWgs84ToDatum = new SimilarityTransform(-59.47, 5.04, -187.44, 0.47, -0.1, 1.024, 4.5993);
		private static readonly SimilarityTransform sDatumToWgs84 = new SimilarityTransform(59.47, -5.04, 187.44, -0.47, 0.1, -1.024, -4.5993);
	}
}
