using UnityEngine;

public partial class PerlinNoise
{
    //number of chunks along x and z, and the number of quads along each side of a chunk
    public int xchunks = 4;
    public int zchunks = 4;
    public int chunksize = 16;

    //step between perlin noise samples, and the height the noise product is scaled to
    public float refinement = 0.05f;
    public float multiplier = 20f;

    //the water plane and the chunk prefab (MeshFilter, MeshRenderer and MeshGeneration)
    public GameObject water;
    public GameObject quadcreator;

    float perlinNoise;
    float perlinNoise2;
    float[,] terrain;
    MeshGeneration meshGeneration;
}
