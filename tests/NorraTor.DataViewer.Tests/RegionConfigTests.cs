/*
 * Checks that region 1 maps to 北京 and that the map has one entry per source-table row.
 */
using NorraTor.DataViewer;
using Xunit;

namespace NorraTor.DataViewer.Tests
{
    public class RegionConfigTests
    {
        [Fact]
        public void RegionMap_ComesFromTheEmbeddedRegionFile()
        {
            var map = RegionConfig.GetInstance().GetMap();

            Assert.Equal("北京", map[1]);
            Assert.Equal(RegionConfig.GetInstance().SourceTable.Rows.Count, map.Count);
        }
    }
}
