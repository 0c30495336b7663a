using UnityEngine;

public partial class PerlinTerrainScript
{
    //must equal the heightmap resolution of the terrain's data
    public int dimensions = 513;
    public float refinement = 0.02f;
    //keeps the heights within 0 to 1 of the terrain's height
    public float multiplier = 0.1f;

    float perlinNoise;
    float[,] terrainHeightData;
    Terrain terrain;
}
