/*
 * Writes a small point file to the temp folder and reads it into a point cloud node linked both
 * ways to its cloud object. It then checks the point count, the scaled coordinates and the lookup
 * of a point by its id.
 */
using System;
using System.IO;
using DRARINIX.MelveTor;
using Xunit;

namespace Tests.MelveTor
{
    // A point cloud read from a text file: every three numbers make a point, divided by the unit
    // factor; each point is picked by its own id.
    public class PointCloudTests
    {
        [Fact]
        public void PointsAreReadScaledAndPickedById()
        {
            string file = Path.Combine(Path.GetTempPath(), "cloud" + Guid.NewGuid().ToString("N") + ".xyz");
            // Commas, spaces and both kinds of line break separate the numbers, and the stray x is
            // expected to be skipped, so six numbers give two points.
            File.WriteAllText(file, "10,20,30\r\n40 x 50 60\n");
            try
            {
                PointcloudItemNode node = new PointcloudItemNode();
                PointcloudItemObject cloud = new PointcloudItemObject();
                node.OriginalDataObject = cloud;
                cloud.TreeNodes.Add(node);
                // Each coordinate is divided by the factor 10, so 40, 50, 60 become 4, 5, 6.
                node.ReadPointCloudFile(file, 10.0, null);

                uint count = 0;
                node.GetPointCloudCount(ref count);
                Assert.Equal(2u, count);
                double x = 0, y = 0, z = 0;
                node.GetPointCloudData(1, ref x, ref y, ref z);
                Assert.Equal(new[] { 4.0, 5, 6 }, new[] { x, y, z });

                int id = cloud.POINT_UNIQUE_IDS[1];
                DRARINIX_CLDPointData picked = cloud.GetEntityData(id) as DRARINIX_CLDPointData;
                Assert.Equal(4.0, picked.Pnt.x);
                // An id that belongs to no point gives null.
                Assert.Null(cloud.GetEntityData(-1));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
