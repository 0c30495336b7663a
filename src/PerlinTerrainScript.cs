using UnityEngine;

public partial class PerlinTerrainScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        terrainHeightData = new float[dimensions, dimensions];
        terrain = GetComponent<Terrain>();

        for(int i = 0; i < dimensions; i++)
        {
            for(int j = 0; j < dimensions; j++)
            {
                // Every sample is a whole-number coordinate times refinement. With a refinement of
                // 0, the whole array would hold one value.
                perlinNoise = Mathf.PerlinNoise(i * refinement, j * refinement);
                terrainHeightData[i, j] = perlinNoise * multiplier;
            }
        }
        // SetHeights takes heights scaled 0 to 1 of the terrain's height, so the product with
        // multiplier should stay in that range.
        terrain.terrainData.SetHeights(0, 0, terrainHeightData);

    }



    // Update is called once per frame
    void Update()
    {
        
    }

}
