using ALRITRA.Frameworks.Core.Geometry;
using ALRITRA.Frameworks.Core.Geometry.Projections;
using Xunit;

namespace Tests
{
    public class BuildTests
    {
        [Fact]
        public void Nzgd49PointConvertsToWgs84ThroughSimilarityTransform()
        {
            var p = new Nzgd49Datum().ToWgs84(new GeoPoint2d(-41.0, 174.0));
            Assert.Equal(-40.998279, p.Lat, 5);
            Assert.Equal(174.000156, p.Lon, 5);
        }
    }
}
