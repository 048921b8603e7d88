/*
 * Checks that the unit converters format values with resource labels and parse text back, and that
 * projection names come from resources too. A converter is built for an output unit or format,
 * which OutUnits can change afterwards, and ToString takes the value with the unit it is in. Bad
 * input surfaces as a ParseException carrying an error code.
 */
using System;
using ALRITRA.Frameworks.Core;
using ALRITRA.Frameworks.Core.Geometry;
using ALRITRA.Frameworks.Core.Geometry.Projections;
using ALRITRA.Frameworks.Core.UnitConversion;
using Xunit;

namespace Tests
{
    public class UnitConversionTests
    {
        [Fact]
        public void UnitsFormatFromResourcesAndDistanceParsesBack()
        {
            // 1500 m in km is 1.5.
            Assert.Equal("1.5 km", new DistanceConverter(DistanceConverter.Units.KM).ToString(1500, DistanceConverter.Units.M));
            // "1.5 km" asked for in metres is 1500.
            Assert.Equal(1500, DistanceConverter.Parse("1.5 km", DistanceConverter.Units.M), 6);
            // One international mile is 1609.344 m.
            Assert.Equal(1609.344, DistanceConverter.Parse("1 mi", DistanceConverter.Units.M), 3);
            Assert.Equal(12, DistanceConverter.Parse("12 m", DistanceConverter.Units.KM), 6);
            // 10 m/s times 3.6 is 36 kph.
            Assert.Equal("36 kph", new SpeedConverter(SpeedConverter.Units.KPH).ToString(10, SpeedConverter.Units.MPS));
            // 25000 m² divided by 10000 is 2.5 ha.
            Assert.Equal("2.5 ha", new AreaConverter(AreaConverter.Units.HA).ToString(25000, AreaConverter.Units.M2));
            // 100 L is about 26.42 US gallons, shown as 26.
            Assert.Equal("26 USG", new VolumeConverter(VolumeConverter.Units.USG).ToString(100, VolumeConverter.Units.L));
            // 3723 s is 1 h, 2 min and 3 s, each padded to two digits.
            Assert.Equal("01:02:03", new TimeConverter(TimeConverter.Formats.HMS, false).ToString(TimeSpan.FromSeconds(3723)));
            Assert.Equal("1 Minute", new TimeConverter(TimeConverter.Formats.MIN, true).ToString(TimeSpan.FromMinutes(1)));
        }

        [Fact]
        public void NegativeTimesKeepTheirSignAndNewOutputUnitsTheirLabel()
        {
            int h, m;
            double s;
            // -90 s splits into 0 h, -1 min and -30 s: every non-zero part carries the sign.
            TimeHelper.TimeSpanToHms(TimeSpan.FromSeconds(-90), 0, out h, out m, out s);
            Assert.Equal(new[] { 0, -1, -30 }, new[] { h, m, (int)s });
            // The text shows the sign once, in front.
            Assert.Equal("-00:01:30", new TimeConverter(TimeConverter.Formats.HMS, false).ToString(TimeSpan.FromSeconds(-90)));

            // OutUnits set after construction overrides the constructor's unit: 2.5 ha comes out
            // as 25000 m².
            Assert.Equal("25000 m²", new AreaConverter(AreaConverter.Units.HA) { OutUnits = AreaConverter.Units.M2 }.ToString(2.5, AreaConverter.Units.HA));
            // Built for litres but switched to US gallons, 100 L gives the same 26 USG as the
            // first test.
            Assert.Equal("26 USG", new VolumeConverter(VolumeConverter.Units.L) { OutUnits = VolumeConverter.Units.USG }.ToString(100, VolumeConverter.Units.L));
            // The magnetic frame adds " M" after the value.
            Assert.EndsWith(" M", new AzimuthConverter { OutReferenceFrame = AzimuthConverter.ReferenceFrames.MAGNETIC }.ToString(12.5));
        }

        [Theory]
        [InlineData(AngleConverter.KnownFormats.DD_1, "-012.5°", -12.5)]
        [InlineData(AngleConverter.KnownFormats.DDM_0, "-012° 30'", -12.5)]
        [InlineData(AngleConverter.KnownFormats.DDM_0, "-000° 45'", -0.75)]
        public void AngleFormatsAndParsesBack(AngleConverter.KnownFormats format, string text, double degrees)
        {
            // Degrees are padded to three digits and keep the minus even when zero: -0.75 is minus
            // 45/60 of a degree, "-000° 45'".
            Assert.Equal(text, new AngleConverter(format).ToString(degrees));
            Assert.Equal(degrees, AngleConverter.Parse(text), 9);
        }

        [Theory]
        [InlineData(GeoPoint2dConverter.KnownFormats.SDD_5, "-41.50000° -174.25000°")]
        [InlineData(GeoPoint2dConverter.KnownFormats.SDDC_5, "-41.50000°, -174.25000°")]
        [InlineData(GeoPoint2dConverter.KnownFormats.SDDM_3, "-41° 30.000' -174° 15.000'")]
        [InlineData(GeoPoint2dConverter.KnownFormats.SDMS_1, "-41° 30' 00.0\" -174° 15' 00.0\"")]
        [InlineData(GeoPoint2dConverter.KnownFormats.DDH_5, "41.50000° S 174.25000° W")]
        [InlineData(GeoPoint2dConverter.KnownFormats.DDMH_3, "41° 30.000' S 174° 15.000' W")]
        [InlineData(GeoPoint2dConverter.KnownFormats.DMSH_1, "41° 30' 00.0\" S 174° 15' 00.0\" W")]
        public void GeoPointFormatsAndParsesBackSouthWest(GeoPoint2dConverter.KnownFormats format, string text)
        {
            var converter = new GeoPoint2dConverter(format);
            // -41.5 is 41° 30' and -174.25 is 174° 15'; hemisphere formats drop the signs for S
            // and W.
            Assert.Equal(text, converter.ToString(new GeoPoint2d(-41.5, -174.25)));
            var p = converter.Parse(text);
            Assert.Equal(-41.5, p.Lat, 9);
            Assert.Equal(-174.25, p.Lon, 9);
        }

        [Theory]
        [InlineData("41.5, -174.2", 41.5, -174.2)]
        [InlineData("41.5 -174.2", 41.5, -174.2)]
        [InlineData("41 30 S, 174 12 E", -41.5, 174.2)]
        public void EachCoordinateTakesItsOwnSignOrHemisphere(string text, double lat, double lon)
        {
            // "41 30 S" is 41 + 30/60 = 41.5, made negative by S; "174 12 E" gives 174.2.
            var p = new GeoPoint2dConverter().Parse(text);
            Assert.Equal(lat, p.Lat, 9);
            Assert.Equal(lon, p.Lon, 9);
        }

        [Fact]
        public void BadTextFailsWithTheCodesError()
        {
            // Trailing text ("12 x") and a sign together with a hemisphere ("-174 E") are
            // UNEXPECTED_TEXT; latitude 91 is OUT_OF_BOUNDS; whitespace alone counts as an empty
            // distance.
            Assert.Equal(AngleConverter.ParseErrors.UNEXPECTED_TEXT, Assert.Throws<AngleConverter.ParseException>(() => AngleConverter.Parse("12 x")).Error);
            Assert.Equal(AngleConverter.ParseErrors.UNEXPECTED_TEXT, Assert.Throws<AngleConverter.ParseException>(() => new GeoPoint2dConverter().Parse("41 S, -174 E")).Error);
            Assert.Equal(AngleConverter.ParseErrors.OUT_OF_BOUNDS, Assert.Throws<AngleConverter.ParseException>(() => new GeoPoint2dConverter().Parse("91, 0")).Error);
            Assert.Equal(DistanceConverter.ParseErrors.EMPTY_STRING, Assert.Throws<DistanceConverter.ParseException>(() => DistanceConverter.Parse(" ", DistanceConverter.Units.M)).Error);
        }

        [Fact]
        public void ProjectionNamesComeFromResources()
        {
            Assert.Equal("Mercator", new MercatorProjection().Name);
            // A plain UtmProjection reports zone 60G, the zone ProjectionTests uses it for.
            Assert.Equal("UTM 60G", new UtmProjection().Name);
        }
    }
}
