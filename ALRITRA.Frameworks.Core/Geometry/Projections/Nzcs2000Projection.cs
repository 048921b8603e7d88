/*
 * Presets a Lambert conformal conic on the Nzgd2000Datum with two southern standard parallels,
 * which pass SetParameters' checks.
 */
namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
	public class Nzcs2000Projection : LambertConformalConicProjection
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.Nzcs2000Str;
			}
		}

		public Nzcs2000Projection()
		{
			SetParameters(sDatum, 3000000, 7000000, -41.0, 173.0, -37.5, -44.5);
		}

		/// <summary>
		/// Static, so every instance shares one datum object.
		/// </summary>
		private static readonly Datum sDatum = new Nzgd2000Datum();
	}
}
