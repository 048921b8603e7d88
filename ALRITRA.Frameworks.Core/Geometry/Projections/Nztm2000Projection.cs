/*
 * Presets a transverse Mercator on the Nzgd2000Datum, with its own name and a grouped digit layout
 * for eastings and northings.
 */
namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
	public class Nztm2000Projection : TransverseMercatorProjection
	{
		public override string Name
		{
			get
			{
				return Properties.Resources.Nztm2000Str;
			}
		}

		public Nztm2000Projection()
		{
			// The bounds are given in WGS84, with an east edge past 180, and are converted into
			// this datum before use.
			SetParameters(sDatum, 1600000, 10000000, 0.0, 173.0, 0.9996, sDatum.FromWgs84(new GeoBox2d(-55.0, 153.0, -25.0, 193.0))); // Guesstimate, the paper bounds cause problems
		}

		/// <summary>
		/// The text after the semicolon is the section used for negative values.
		/// </summary>
		public override string EastingFormatString
		{
			get
			{
				return "000 0000;-000 0000";
			}
		}

		public override string NorthingFormatString
		{
			get
			{
				return "000 0000;-000 0000";
			}
		}

		private static readonly Datum sDatum = new Nzgd2000Datum();
	}
}
