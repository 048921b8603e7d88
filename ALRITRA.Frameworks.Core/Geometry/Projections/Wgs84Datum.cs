namespace ALRITRA.Frameworks.Core.Geometry.Projections
{
    ///<summary>Representation of the World Geodetic System - 1984 global geosystem</summary>
    ///<remarks>The model ellipsoid is defined in the references linked to this code:
    ///http://www.aektuell.de/digital/pdf/faq/wgs84.pdf
    ///http://www.posc.org/Epicentre.2_2/DataModel/ExamplesofUsage/eu_cs8.html
    ///The model ellipsoid is fully defined by the two defining parameters
    ///which are the semi-major axis (<see cref="ALRITRA.Frameworks.Core.Geometry.Ellipsoid.WGS84_SemiMajorAxis"/>) labelled
    ///in WGS84 literature as "a" and the reciprocal of flattening (<see cref="ALRITRA.Frameworks.Core.Geometry.Ellipsoid.WGS84_InvFlattening"/>),
    ///labelled in WGS84 literature as 1/f.
    ///f is either called flattening, or ellipticity, the terms used interchangeably in literature, which
    ///is a measure of how "squashed" the ellipsoid is, that is, the difference between the equatorial radius and
    ///the polar radius.
    ///</remarks>
    public class Wgs84Datum : Datum
    {
        /// <summary>
        /// A shared stateless instance, used as the default datum by the projections.
        /// </summary>
        public static readonly Wgs84Datum Instance = new Wgs84Datum();

        public override string Name
        {
            get { return ALRITRA.Frameworks.Core.Properties.Resources.Wgs84Str; }
        }

        /// <remarks class="designnotes">
        /// Since WGS84 is the internal Geosystems representation of position, it should never be encountered
        /// in a data file. Thus we hard-code it into the transformation services. WGS84 is by definition the
        /// ultimate source datum and the ultimate target datum for all conversions, so these properties are
        /// never used.
        /// </remarks>
        public override Ellipsoid Ellipsoid
        {
            get { return Ellipsoid.Wgs84; }
        }

        /// <remarks class="designnotes">
        /// Since WGS84 is the internal Geosystems representation of position, it should never be encountered
        /// in a data file. Thus we hard-code it into the transformation services. WGS84 is by definition the
        /// ultimate source datum and the ultimate target datum for all conversions, so these properties are
        /// never used.
        /// </remarks>
        public override SimilarityTransform Wgs84ToDatum
        {
            get { return SimilarityTransform.Identity; }
        }

        /// <remarks class="designnotes">
        /// Since WGS84 is the internal Geosystems representation of position, it should never be encountered
        /// in a data file. Thus we hard-code it into the transformation services. WGS84 is by definition the
        /// ultimate source datum and the ultimate target datum for all conversions, so these properties are
        /// never used.
        /// </remarks>
        public override SimilarityTransform DatumToWgs84
        {
            get { return SimilarityTransform.Identity; }
        }

        /// <summary>Converter to World Geodetic System of 1984 (WGS-84)</summary>
        /// <remarks>
        /// Converts a position in this Geosystem into the equivalent position
        /// in the source datum without checking inputs or outputs for correctness (including
        /// all offsets, deflections, rotations and other factors pertaining thereto).
        /// </remarks>
        public override void ToWgs84_Unchecked(double datumLat, double datumLon, double datumHeight, out double wgs84Lat, out double wgs84Lon, out double wgs84Height)
        {
            // WGS-84 is the reference datum, so conversions in both directions pass values through
            // unchanged.
            wgs84Lat = datumLat;
            wgs84Lon = datumLon;
            wgs84Height = datumHeight;
        }

        /// <summary>Converter from World Geodetic System of 1984 (WGS-84)</summary>
        /// <remarks>
        /// Converts a position in the source datum into the equivalent position
        /// in this Geosystem without checking inputs or outputs for correctness (including
        /// all offsets, deflections, rotations and other factors pertaining thereto).
        /// </remarks>
        public override void FromWgs84_Unchecked(double wgs84Lat, double wgs84Lon, double wgs84Height, out double datumLat, out double datumLon, out double datumHeight)

        {
            datumLat = wgs84Lat;
            datumLon = wgs84Lon;
            datumHeight = wgs84Height;
        }

        /// <summary>Converter to World Geodetic System of 1984 (WGS-84)</summary>
        /// <remarks>
        /// Converts a position in this Geosystem into the equivalent position
        /// in the source datum without checking inputs or outputs for correctness (including
        /// all offsets, deflections, rotations and other factors pertaining thereto).
        /// </remarks>
        public override void ToWgs84_Unchecked(double datumLat, double datumLon, out double wgs84Lat, out double wgs84Lon)
        {
            wgs84Lat = datumLat;
            wgs84Lon = datumLon;
        }

        /// <summary>Converter from World Geodetic System of 1984 (WGS-84)</summary>
        /// <remarks>
        /// Converts a position in the source datum into the equivalent position
        /// in this Geosystem without checking inputs or outputs for correctness (including
        /// all offsets, deflections, rotations and other factors pertaining thereto).
        /// </remarks>
        public override void FromWgs84_Unchecked(double wgs84Lat, double wgs84Lon, out double datumLat, out double datumLon)
        {
            datumLat = wgs84Lat;
            datumLon = wgs84Lon;
        }
    }
}
