/*
 * Checks that RoleAttr5D.Draw builds a fan of triangles and moves each child point onto its
 * vertex.
 */
using System;
using UnityEngine;
using Xunit;

public class RoleAttr5DTests
{
    [Fact]
    public void DrawBuildsPentagonAndMovesPoints()
    {
        GameObject chart = new GameObject("chart");
        for (int i = 0; i < 5; i++)
        {
            new GameObject("p" + i).transform.SetParent(chart.transform);
        }
        RoleAttr5D radar = chart.AddComponent<RoleAttr5D>();
        // With 0.5 the first vertex sits on the y axis at 44.5. With 1 the second lies 95 from the
        // centre at 167.7 degrees.
        radar.Draw(0.5f, 1, 1, 1, 1);

        Vector3 v0 = radar.mesh.vertices[0], v1 = radar.mesh.vertices[1];
        Assert.Equal(0, v0.x, 3);
        Assert.Equal(44.5, v0.y, 3);
        Assert.Equal(95 * Math.Cos(167.7 * Math.PI / 180), v1.x, 3);
        Assert.Equal(95 * Math.Sin(167.7 * Math.PI / 180), v1.y, 3);
        int id = 0;
        // Children enumerate in the order they were parented, so child i must match vertex i.
        foreach (Transform child in chart.transform)
        {
            Assert.Equal(radar.mesh.vertices[id++], child.localPosition);
        }
        // Three triangles all share vertex 0: (0,1,2), (0,2,3), (0,3,4).
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3, 0, 3, 4 }, radar.mesh.indices);

        // A chart with no child points must draw an empty mesh.
        RoleAttr5D empty = new GameObject("empty").AddComponent<RoleAttr5D>();
        empty.Draw(1, 1, 1, 1, 1);
        Assert.Empty(empty.mesh.vertices);
    }
}
