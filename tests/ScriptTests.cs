/*
 * Checks two scripts alone in fresh scenes: the heightmap must hold noise times multiplier in
 * every cell, and Chunk must build one flat quad.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptTests
{
    public ScriptTests()
    {
        Host.NewScene();
    }

    [Fact]
    public void PerlinTerrainScriptFillsTheHeightmapWithScaledNoise()
    {
        GameObject heightmap = new GameObject("Terrain");
        Terrain terrain = heightmap.AddComponent<Terrain>();
        PerlinTerrainScript script = heightmap.AddComponent<PerlinTerrainScript>();
        // Set before Start so that the heightmap has the size the test reads back; the stub's
        // default is 33 by 33.
        terrain.terrainData.heightmapResolution = script.dimensions;
        Host.Start();
        float[,] heights = terrain.terrainData.GetHeights(0, 0, script.dimensions, script.dimensions);
        for (int i = 0; i < script.dimensions; i++)
        {
            for (int j = 0; j < script.dimensions; j++)
            {
                // Noise in 0 to 1 times 0.1 stays within the clamp that SetHeights applies, so the
                // values come back unchanged.
                Assert.Equal(Mathf.PerlinNoise(i * script.refinement, j * script.refinement) * script.multiplier, heights[i, j]);
            }
        }
        Assert.NotEqual(heights[0, 0], heights[7, 300]);
    }

    [Fact]
    public void ChunkBuildsOneUpwardQuadOnTheStoneTile()
    {
        GameObject chunk = new GameObject("Chunk");
        chunk.AddComponent<MeshFilter>();
        chunk.AddComponent<MeshCollider>();
        chunk.AddComponent<Chunk>();
        Host.Start();
        Mesh mesh = chunk.GetComponent<MeshFilter>().mesh;
        Assert.Equal("(0.00, 0.00, 1.00) (1.00, 0.00, 1.00) (1.00, 0.00, 0.00) (0.00, 0.00, 0.00)", string.Join(" ", mesh.vertices));
        // For the first triangle, RecalculateNormals crosses (1,0,0) and (1,0,-1), giving (0,1,0),
        // so every normal points up.
        Assert.Equal(new[] { 0, 1, 2, 0, 2, 3 }, mesh.triangles);
        Assert.Equal("(0.50, 0.00) (0.50, 0.25) (0.25, 0.25) (0.25, 0.00)", string.Join(" ", mesh.uv));
        Assert.All(mesh.normals, n => Assert.Equal((0f, 1f, 0f), (n.x, n.y, n.z)));
    }
}
