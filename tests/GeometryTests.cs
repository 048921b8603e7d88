/*
 * Checks the geometry library against fixed reference figures: longitude boxes and angles across
 * the 180-degree line, ellipsoid distance and azimuth in both directions, meridional radius and a
 * Gaussian, datum shifts to WGS84 and back, and plane intersection, clipping and circle fitting.
 * Each Assert.Equal on doubles gives a number of decimal places, which sets the tolerance of that
 * check. Every test builds its own points and boxes, so no state is shared.
 */
using ALRITRA.Frameworks.Core;
using ALRITRA.Frameworks.Core.Geometry;
using ALRITRA.Frameworks.Core.Geometry.Projections;
using Xunit;

namespace Tests
{
    // Reference numbers from PROJ 9.1 (Debian proj-bin: cs2cs, cct, geod).
    public class GeometryTests
    {
        [Fact]
        public void BoxesAndPointsAcrossTheDateLine()
        {
            // Arguments are south, west, north, east; west 170 and east -170 make the box cross
            // 180, 20 degrees wide.
            var box = new GeoBox2d(-50, 170, -30, -170);
            Assert.Equal(20, box.Width, 9);
            Assert.True(box.Contains(-40, 180));
            Assert.True(box.Contains(-40, -175));
            Assert.False(box.Contains(-40, 0));
            Assert.False(box.Contains(-40, 160));
            // The center lies on the 180 line, whose sign may come out either way, hence the
            // absolute value.
            Assert.Equal(180, System.Math.Abs(box.Center().Lon), 9);

            var grown = box.Add(-60, -160, null);
            Assert.Equal(170, grown.West);
            Assert.Equal(-160, grown.East);
            Assert.Equal(-60, grown.South);
            // Without a seam a box grows the short way across 180; with the seam at 180 it does not.
            var east = new GeoBox2d(-50, 170, -30, 175);
            // From 170 to 175, reaching -175 the short way adds 10 degrees eastward: width 15.
            Assert.Equal(15, east.Add(-40, -175, null).Width, 9);
            // With the seam at 180 the box may not cross it, so it grows west to -175 instead:
            // width 350.
            Assert.Equal(350, east.Add(-40, -175, 180.0).Width, 9);

            // The second box runs east from 175 to 10 across the 180 line, so the overlap is 175
            // to -170 in longitude and -45 to -30 in latitude.
            var cut = GeoBox2d.CalcIntersections(box, new GeoBox2d(-45, 175, -20, 10));
            Assert.Single(cut);
            Assert.Equal(new GeoBox2d(-45, 175, -30, -170), cut[0]);
            Assert.Empty(GeoBox2d.CalcIntersections(box, new GeoBox2d(-45, 0, -20, 10)));
            // The short way from 179 to -179 is 2 degrees, not 358; the sign gives the direction.
            Assert.Equal(2, System.Math.Abs(GeoPoint2d.MinAngleBetween(179, -179)), 9);
        }

        [Fact]
        public void VincentyDistanceAzimuthAndInverse()
        {
            var wgs84 = Ellipsoid.Wgs84;
            var flinders = new GeoPoint2d(-37.95103342, 144.42486789);
            // The out vector holds the distance in meters and the starting azimuth in degrees.
            Assert.True(wgs84.VectorOnGreatCircleBetween(flinders, new GeoPoint2d(-37.65282114, 143.92649554), out PolarVector2d v));
            Assert.Equal(54972.271, v.Length, 3);
            Assert.Equal(306.868160026, v.Angle, 6);

            // Going the same azimuth and distance forward reproduces the second point of the
            // inverse above.
            var b = wgs84.AddVectorOnGreatCircle(flinders, new PolarVector2d(306.86815920, 54972.271));
            Assert.Equal(-37.652821143, b.Lat, 8);
            Assert.Equal(143.926495530, b.Lon, 8);

            // Across the date line: geod -I gives 84134.725 m at 90.328034 degrees.
            Assert.True(wgs84.VectorBetween(new GeoPoint2d(-41, 179.5), new GeoPoint2d(-41, -179.5), Ellipsoid.PathTypes.GREAT_CIRCLE, out v));
            Assert.Equal(84134.725, v.Length, 3);
            Assert.Equal(90.328034276, v.Angle, 6);
        }

        [Fact]
        public void EllipsoidRadiiAndGaussian()
        {
            // The radius grows from equator to pole as M = a(1 - e²) / (1 - e² sin²φ)^1.5.
            Assert.Equal(6335439.3273, Ellipsoid.Wgs84.MeridionalRadius(0), 3);
            Assert.Equal(6367381.8156, Ellipsoid.Wgs84.MeridionalRadius(45), 3);
            Assert.Equal(6399593.6258, Ellipsoid.Wgs84.MeridionalRadius(90), 3);
            // Matching a zero-mean normal density at x with sigma: 1 / (2√(2π)) = 0.19947 and
            // e^-0.5 / √(2π) = 0.24197.
            Assert.Equal(0.19947114020071635, MathHelper.Gaussian(0, 2), 12);
            Assert.Equal(0.24197072451914337, MathHelper.Gaussian(1, 1), 12);
        }

        // NZGD49 -> WGS84 through the seven-parameter transform (EPSG:1564).
        [Theory]
        [InlineData("NZGD49", -41.0, 174.0, -40.998279221, 174.000155521)]
        [InlineData("NAD27", 40.0, -100.0, 40.000009483, -100.000417622)]
        public void DatumToWgs84AndBack(string name, double lat, double lon, double wgsLat, double wgsLon)
        {
            Datum datum = name == "NAD27" ? (Datum)new Nad27Datum() : new Nzgd49Datum();
            var p = datum.ToWgs84(new GeoPoint2d(lat, lon));
            Assert.Equal(wgsLat, p.Lat, 7);
            Assert.Equal(wgsLon, p.Lon, 7);

            // Asking for the DATUM frame undoes the shift, giving back the input to 7 places.
            var back = datum.Wgs84ToReferenceFrame(p, GeoReferenceFrames.DATUM);
            Assert.Equal(lat, back.Lat, 7);
            Assert.Equal(lon, back.Lon, 7);

            // The box round trip only holds to 3 places.
            var box = datum.FromWgs84(datum.ToWgs84(new GeoBox2d(lat - 1, lon - 1, lat + 1, lon + 1)));
            Assert.Equal(lat - 1, box.South, 3);
            Assert.Equal(lon + 1, box.East, 3);
        }

        [Fact]
        public void CartesianIntersectionAndClipping()
        {
            var a = new CartPoint2d(0, 0);
            var b = new CartPoint2d(4, 4);
            // The diagonals of the square from (0,0) to (4,4) cross at (2,2).
            Assert.True(CartPoint2d.SegmentIntersection(a, b, new CartPoint2d(0, 4), new CartPoint2d(4, 0), out CartPoint2d p));
            Assert.Equal(new CartPoint2d(2, 2), p);
            // Parallel segments and segments that would meet only beyond their ends do not intersect.
            Assert.False(CartPoint2d.SegmentIntersection(a, b, new CartPoint2d(1, 0), new CartPoint2d(5, 4), out p));
            // This segment stops at (1,1), short of (2,2); the infinite lines through the same
            // points do meet there.
            Assert.False(CartPoint2d.SegmentIntersection(a, new CartPoint2d(1, 1), new CartPoint2d(0, 4), new CartPoint2d(4, 0), out p));
            Assert.True(CartPoint2d.LineIntersection(a, new CartPoint2d(1, 1), new CartPoint2d(0, 4), new CartPoint2d(4, 0), out p));
            Assert.Equal(new CartPoint2d(2, 2), p);
            // (0,1) and (1,0) lie on opposite sides of the line through a and b.
            Assert.True(CartPoint2d.OppositeSides(a, b, new CartPoint2d(0, 1), new CartPoint2d(1, 0)));

            var box = new CartBox2d(0, 0, 10, 10);
            Assert.Equal(2, box.CalcIntersections(new CartPoint2d(-5, 5), new CartPoint2d(15, 5)).Length);
            // A segment starting inside the box crosses its edge once, at x = 10.
            var one = box.CalcIntersections(new CartPoint2d(5, 5), new CartPoint2d(15, 5));
            Assert.Single(one);
            Assert.Equal(new CartPoint2d(10, 5), one[0]);
            Assert.Empty(box.CalcIntersections(new CartPoint2d(-5, -5), new CartPoint2d(-1, 20)));
            Assert.Equal(new CartBox2d(5, 5, 10, 10), box.CalcIntersection(new CartBox2d(5, 5, 20, 20)));
            // Boxes that do not overlap give an intersection whose IsValid is false.
            Assert.False(box.CalcIntersection(new CartBox2d(11, 0, 20, 10)).IsValid);
            Assert.True(box.Contains(10, 10));
            Assert.False(box.Contains(10, 10, 0));

            // The circle through (0,0), (2,0) and (1,1) has center (1,0) and radius 1.
            var circle = new CartCircle2d(new CartPoint2d(0, 0), new CartPoint2d(2, 0), new CartPoint2d(1, 1));
            Assert.Equal(1, circle.Radius, 9);
            Assert.True(circle.Contains(new CartPoint2d(1, 0.5)));
            Assert.False(circle.Contains(new CartPoint2d(3, 0)));
            // Points of radius 1 less than 1 apart: the circle encloses both whole.
            var sec = CartCircle2d.GenerateSec(new[] { new CartPoint2d(0, 0), new CartPoint2d(0.8, 0) }, 1);
            // Worked example: the centers lie 0.8 apart, so the circle sits at their midpoint 0.4
            // with radius 0.4 plus 1, giving 1.4.
            Assert.Equal(new CartPoint2d(0.4, 0), sec.Center);
            Assert.Equal(1.4, sec.Radius, 9);
        }
    }
}
