/*
 * Tests PerlinNoise's island through the stub host. Each test gets a new scene with a quad
 * template holding MeshGeneration and three materials, a PerlinNoise pointed at it, and a water
 * object. ChunkVertices gathers the generated chunk meshes, checks them and returns their
 * vertices. Parallel runs are off for the assembly because all tests share the static scene, input
 * and time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class QuadTerrainTests
{
    GameObject quad;
    PerlinNoise perlin;

    public QuadTerrainTests()
    {
        Host.NewScene();
        quad = new GameObject("Quad");
        quad.AddComponent<MeshFilter>();
        quad.AddComponent<MeshRenderer>();
        MeshGeneration generation = quad.AddComponent<MeshGeneration>();
        generation.grass = new Material();
        generation.stone = new Material();
        generation.sand = new Material();
        perlin = new GameObject("QuadTerrain").AddComponent<PerlinNoise>();
        perlin.water = new GameObject("Water");
        perlin.quadcreator = quad;
    }

    Vector3[] ChunkVertices()
    {
        Mesh[] chunks = Object.FindObjectsOfType<MeshGeneration>().Where(m => m.gameObject != quad).Select(m => m.GetComponent<MeshFilter>().mesh).ToArray();
        Assert.Equal(perlin.xchunks * perlin.zchunks, chunks.Length);
        Assert.All(chunks, m => Assert.Equal(3, m.subMeshCount));
        // Each layer must be used by at least one chunk, not by every chunk.
        Assert.All(Enumerable.Range(0, 3), k => Assert.Contains(chunks, m => m.GetTriangles(k).Length > 0));
        return chunks.SelectMany(m => m.vertices).ToArray();
    }

    [Fact]
    public void StartBuildsAnIslandOfChunksInThreeLayersWithWater()
    {
        Host.Start();
        Vector3[] vertices = ChunkVertices();
        // Every height must be a multiple of 0.5, so y times 2 is whole.
        Assert.DoesNotContain(vertices, v => v.y * 2 % 1 != 0);
        float Top(float x, float z) => vertices.Where(v => v.x == x && v.z == z).Max(v => v.y);
        // The tops at the four corners of the 0 to 64 area must lie at least 1 below the top at
        // the centre (32, 32); Top throws if no vertex has that x and z.
        Assert.All(new[] { Top(0, 0), Top(64, 0), Top(0, 64), Top(64, 64) }, corner => Assert.InRange(corner, -100, Top(32, 32) - 1));
        Transform water = GameObject.Find("Water(Clone)").transform;
        Assert.Equal((32f, -0.1f, 32f), (water.position.x, water.position.y, water.position.z));
        Assert.Equal((12f, 1f, 12f), (water.localScale.x, water.localScale.y, water.localScale.z));
    }

    [Fact]
    public void WallsStandAtTheCellEdgesWhenScaled()
    {
        // Doubling the size puts every vertex x and z on an even number and moves the water centre
        // from 32 to 64.
        perlin.sizemultiplier = 2;
        Host.Start();
        Assert.DoesNotContain(ChunkVertices(), v => v.x % 2 != 0 || v.z % 2 != 0);
        Transform water = GameObject.Find("Water(Clone)").transform;
        Assert.Equal((64f, 25f), (water.position.x, water.localScale.z));
    }

    [Fact]
    public void CreateMeshPicksThePlaneByTheZeroLengthTheLayerByHeightAndTheFrontFace()
    {
        MeshGeneration generation = quad.GetComponent<MeshGeneration>();
        generation.Start();
        generation.createMesh(0, 3, 0, 1, 0, 1);
        generation.createMesh(0, 7, 0, 1, -1, 0, true);
        generation.createMesh(0, 7, 0, 1, -1, 0);
        generation.createMesh(0, 1, 0, 0, -1, 1);
        generation.applyMeshes();
        Mesh mesh = quad.GetComponent<MeshFilter>().mesh;
        // Each call adds four vertices and two triangles; the calls with second argument 3, 7, 7
        // and 1 land in grass, stone, stone and sand.
        Assert.Equal(new[] { 0, 2, 1, 2, 3, 1 }, mesh.GetTriangles(0));
        Assert.Equal(new[] { 5, 6, 4, 5, 7, 6, 8, 10, 9, 10, 11, 9 }, mesh.GetTriangles(1));
        Assert.Equal(new[] { 12, 14, 13, 14, 15, 13 }, mesh.GetTriangles(2));
        mesh.RecalculateNormals();
        // With the true flag the second quad faces -z, while the same call without it faces +z.
        Assert.Equal("(0.00, 1.00, 0.00) (0.00, 0.00, -1.00) (0.00, 0.00, 1.00) (-1.00, 0.00, 0.00)", string.Join(" ", new[] { 0, 4, 8, 12 }.Select(i => mesh.normals[i])));
    }
}
