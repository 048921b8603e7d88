using System;
using ALRITRA.Frameworks.Core.Geometry;
using ALRITRA.Frameworks.Core.Magnetism;
using ALRITRA.Frameworks.Core.UnitConversion;
using Xunit;

namespace Tests
{
    public class MagneticModelTests
    {
        // NOAA's WMM2010/WMM2015 test values (shared/wmm/*testvalues.txt;
        // 2012.5 = 2 Jul 2012 00:00, 2017.5 = 2 Jul 2017 12:00). The 2007 row is the 2005 model worked
        // out apart (field as the gradient of the potential; GV = D - atan(tan 2 deg sin 45 deg), zone 18).
        [Theory]
        [InlineData(2010, 1, 1, 0, 0, 80, 0, -6.13, 82.98, 54756.2, -6.13)]
        [InlineData(2012, 7, 2, 0, 100, -80, 240, 69.45, -72.70, 53024.9, -50.55)]
        [InlineData(2015, 1, 1, 0, 0, -80, 240, 69.81, -72.39, 55519.8, -50.19)]
        [InlineData(2017, 7, 2, 12, 100, 80, 0, -3.17, 83.13, 52670.9, -3.17)]
        [InlineData(2007, 7, 2, 12, 0, 45, -73, -15.23, 70.50, 54573.5, -16.64)]
        public void ModelOfTheYearGivesTestValues(int year, int month, int day, int hour, double altKm,
            double lat, double lon, double d, double i, double f, double gv)
        {
            double dOut, iOut, fOut, gvOut;
            MagneticModel.CalcParameters(new GeoPoint2d(lat, lon), altKm * 1000.0,
                new DateTime(year, month, day, hour, 0, 0, DateTimeKind.Utc), out dOut, out iOut, out fOut, out gvOut);
            Assert.Equal(d, dOut, 2);
            Assert.Equal(i, iOut, 2);
            Assert.Equal(f, fOut, 1);
            Assert.Equal(gv, gvOut, 2);
        }

        [Fact]
        public void TrueAzimuthTurnsMagneticByDeclination()
        {
            // WMM2015 at 80N 0E, 2015.0: D = -3.85, so true 100 is magnetic 103.85.
            double magnetic = AzimuthConverter.Convert(100.0, new GeoPoint2d(80, 0), 0,
                new DateTime(2015, 1, 1, 0, 0, 0, DateTimeKind.Utc),
                AzimuthConverter.ReferenceFrames.TRUE, AzimuthConverter.ReferenceFrames.MAGNETIC);
            Assert.Equal(103.85, magnetic, 2);
        }
    }
}
