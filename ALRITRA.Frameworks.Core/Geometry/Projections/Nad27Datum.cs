/*
 * Describes a datum by a fixed ellipsoid and a pair of shift transforms to and from WGS84. All
 * three are static, so every instance and every getter hands out the same shared objects.
 */
namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
	public class Nad27Datum : Datum
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.Nad27Str;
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

    private static readonly Ellipsoid sEllipsoid = new Ellipsoid(6378.2064 * 1000, 1 / 294.9786982);
		/// <summary>
		/// The reverse transform below negates each of these three values, so the two must be
		/// edited together.
		/// </summary>
		private static readonly SimilarityTransform sWgs84ToDatum = new SimilarityTransform(8, -160, -176);
		private static readonly SimilarityTransform sDatumToWgs84 = new SimilarityTransform(-8, 160, 176);
	}
}
