using System;
using ALRITRA.Frameworks.Core.Geometry;
using ALRITRA.Frameworks.Core.Geometry.Projections;
using Xunit;

namespace Tests
{
    // Reference eastings/northings from PROJ 9.1 (Debian proj-bin), the PROJ string on each row.
    public class ProjectionTests
    {
        private static Projection Create(string name)
        {
            switch (name)
            {
                case "UTM 60G": return new UtmProjection();
                case "UTM 32V": var utm = new UtmProjection(); utm.SetParameters("32V"); return utm;
                case "NZTM": return new Nztm2000Projection();
                case "NZMG": return new NzmgProjection();
                case "NZCS2000": return new Nzcs2000Projection();
                case "LCC": return new LambertConformalConicProjection();
                case "Mercator": var m = new MercatorProjection(); m.SetParameters(Wgs84Datum.Instance, 0, 0, 40, 0); return m;
                case "SphericalMercator": return new SphericalMercatorProjection();
                case "Miller": return new MillerCylindricalProjection();
                case "StereoSouth": return new PolarStereographicProjection();
                case "StereoNorth": var n = new PolarStereographicProjection(); n.SetParameters(Wgs84Datum.Instance, 0, 0, 70, -45); return n;
                case "LaeaSouth": var ls = new LambertAzimuthalEqualAreaProjection(); ls.SetParameters(Wgs84Datum.Instance, -90, 0); return ls;
                case "LaeaOblique": var lo = new LambertAzimuthalEqualAreaProjection(); lo.SetParameters(Wgs84Datum.Instance, 52, 10); return lo;
                case "LaeaAcross180": var la = new LambertAzimuthalEqualAreaProjection(); la.SetParameters(Wgs84Datum.Instance, -20, 140); return la;
                default: return new GeographicProjection();
            }
        }

        // outLat/outLon: a point the projection refuses (NaN where its area is the whole globe).
        [Theory]
        [InlineData("UTM 60G", -41.29, 174.78, 314109.2391, 5426672.3510, -41, 170)]              // +proj=utm +zone=60 +south
        [InlineData("UTM 32V", 60.39, 5.32, 297230.2202, 6700510.1753, 60.39, 2)]                  // +proj=utm +zone=32
        [InlineData("NZTM", -41.29, 174.78, 1749045.8029, 5427521.3834, -41, 150)]                 // +proj=tmerc +lon_0=173 +k=0.9996 +x_0=1600000 +y_0=10000000 +ellps=GRS80
        [InlineData("NZMG", -41.29, 174.78, 2659087.5720, 5989424.6788, -30, 174)]                 // +proj=nzmg +lat_0=-41 +lon_0=173 +x_0=2510000 +y_0=6023150 +ellps=intl
        [InlineData("NZCS2000", -44.0, -176.5, 3839713.6596, 6616649.8274, 88, 0)]                 // +proj=lcc +lat_0=-41 +lon_0=173 +lat_1=-37.5 +lat_2=-44.5 +x_0=3000000 +y_0=7000000 +ellps=GRS80
        [InlineData("LCC", 25.2, 55.3, 131009.8077, 78146.0103, -88, 54)]                          // +proj=lcc +lat_0=24.5 +lon_0=54 +lat_1=23.5 +lat_2=25.5 +ellps=WGS84
        [InlineData("Mercator", 51.5, -0.12, -10247.2628, 5121781.3928, 87, 0)]                    // +proj=merc +lat_ts=40 +ellps=WGS84
        [InlineData("SphericalMercator", 51.5, -0.12, -13358.3389, 6710219.0832, 87, 0)]           // +proj=merc +a=6378137 +b=6378137
        [InlineData("Miller", 51.5, -0.12, -13343.4062, 6295313.0484, double.NaN, double.NaN)]     // +proj=mill +ellps=WGS84 +R_A
        [InlineData("StereoSouth", -77.85, 166.67, 305467.1627, -1289201.5377, 86, 0)]             // +proj=stere +lat_0=-90 +lat_ts=-71 +ellps=WGS84
        [InlineData("StereoNorth", 72.58, -38.46, 216534.5464, -1888774.8282, -86, 0)]             // +proj=stere +lat_0=90 +lat_ts=70 +lon_0=-45 +ellps=WGS84
        [InlineData("LaeaSouth", -77.85, 166.67, 312255.0815, -1317849.4462, double.NaN, double.NaN)] // +proj=laea +lat_0=-90 +ellps=WGS84
        [InlineData("LaeaOblique", 48.85, 2.35, -560463.1771, -321228.9791, double.NaN, double.NaN)] // +proj=laea +lat_0=52 +lon_0=10 +ellps=WGS84
        [InlineData("LaeaAcross180", -15, -170, 5162945.0675, -214017.5089, double.NaN, double.NaN)] // +proj=laea +lat_0=-20 +lon_0=140 +ellps=WGS84
        [InlineData("Geographic", 51.5, -0.12, -13358.3389, 5732953.7759, double.NaN, double.NaN)] // +proj=eqc +ellps=WGS84
        public void ForwardInverseAndRefusal(string name, double lat, double lon, double e, double n, double outLat, double outLon)
        {
            var p = Create(name);
            Assert.True(p.DatumToWorld(lat, lon, out double x, out double y));
            Assert.Equal(e, x, 2);
            Assert.Equal(n, y, 2);
            Assert.True(p.WorldToDatum(e, n, out double bLat, out double bLon));
            Assert.Equal(lat, bLat, 7);
            Assert.Equal(lon, bLon, 7);

            if (!double.IsNaN(outLat))
            {
                Assert.False(p.DatumToWorld(outLat, outLon, out x, out y));
                Assert.Equal(0, x);
            }
            Assert.False(p.WorldToDatum(p.WorldBounds.Right + 1e6, n, out bLat, out bLon));
        }

        [Fact]
        public void UtmWidenedZonesKeepTheStandardCentralMeridian()
        {
            var utm = new UtmProjection();
            utm.SetParameters("31V");
            Assert.Equal(3, utm.ReferenceLon);
            Assert.True(utm.DatumToWorld(60.5, 1.5, out double x, out double y)); // +proj=utm +zone=31
            Assert.Equal(417604.0271, x, 2);
            Assert.Equal(6708035.9794, y, 2);
            Assert.False(utm.DatumToWorld(60.5, 3.5, out x, out y));
            utm.SetParameters("31X");
            Assert.True(utm.DatumToWorld(78.0, 7.0, out x, out y));
            Assert.Equal(592770.3678, x, 2);
            Assert.Equal(8661538.5165, y, 2);
            Assert.Throws<ArgumentException>(() => utm.SetParameters("32X"));
        }

        [Fact]
        public void OutlineAreaAndIntersection()
        {
            // A 100 km geodesic circle in an equal-area projection encloses about pi r^2.
            var laea = Create("LaeaOblique");
            var gen = new ProjGeometry2dGenerator(laea, GeoReferenceFrames.DATUM, 8, -1);
            var centre = new GeoPoint2d(52, 10);
            var ring = gen.GenerateCircle(centre, new PolarVector2d(0, 100000), Ellipsoid.PathTypes.GREAT_CIRCLE);
            Assert.Equal(257, ring.Count);
            Assert.Equal(Math.PI * 1e10, ring.CalcArea(), 1e7);

            var hits = ring.Intersect(new CartPoint2d(-200000, 0), new CartPoint2d(200000, 0));
            Assert.Equal(2, hits.Count);
            Assert.Equal(100000, Math.Abs(hits[0].X), 100.0);
            Assert.Equal(-hits[0].X, hits[1].X, 100.0);

            // The outline of a geographic box in UTM runs round all four sides and closes.
            var utm = Create("UTM 60G");
            var edge = new ProjGeometry2dGenerator(utm, GeoReferenceFrames.DATUM, 2, -1).GeneratePerimiter(new GeoBox2d(-42, 174, -41, 175));
            Assert.Equal(edge[0].X, edge[edge.Count - 1].X);
            Assert.True(edge.IsSimple());
            Assert.True(edge.CalcWorldBounds().Contains(314109.2391, 5426672.3510));

            // A world box across 180 in NZCS2000 (central meridian 173) maps back to a narrow geo box.
            var nzcs = Create("NZCS2000");
            Assert.True(nzcs.DatumToWorld(-45, 178, out double x1, out double y1));
            Assert.True(nzcs.DatumToWorld(-42, -176, out double x2, out double y2));
            var geo = new ProjGeometry2dGenerator(nzcs, GeoReferenceFrames.DATUM, 8, -1).GenerateBounds(new CartBox2d(x1, y1, x2, y2));
            Assert.InRange(geo.Width, 6, 7);

            // Reducing with a grid re-projects only points whose geo side was valid.
            var parts = new[] { new ProjPolyline2d(new[] { new ProjPoint2d(GeoPoint2d.Origin, false, new CartPoint2d(314109.4, 5426672.6), true) }) };
            var reduced = ProjPolyline2d.Reduce(parts, 1.0, utm, GeoReferenceFrames.DATUM, false);
            Assert.False(reduced[0].IsValidGeoPoint);
            Assert.Equal(314109, reduced[0].X);
        }
    }
}
