using UnityEngine;

public partial class PerlinNoise : MonoBehaviour
{
    //whole-number multiplier to be applied to the mesh x and z lengths and positions
    public int sizemultiplier = 1;

    void Start()
    {
        
        //used to instantiate the size of the terrain
        int lengthofside = xchunks * chunksize;
        // The terrain is whole chunks only. For example, 4 chunks of 16 make 64 cells per side.
        int widthofside = zchunks * chunksize;

        //used to manage the centre of the terrain
        float centerx = lengthofside / 2;
        float centery = widthofside / 2;

        //2d dimension array that describes the heights of the terrain
        terrain = new float[lengthofside, widthofside];

        //changed the water prefab's scale to manage the size of the singular water plane
        water.transform.localScale = new Vector3(lengthofside * sizemultiplier/5, 1f, widthofside * sizemultiplier/5);
        Instantiate(water, new Vector3(centerx * sizemultiplier,-0.1f,centery * sizemultiplier) , Quaternion.identity);

        //nested for loop that cycles for every x and z value starting from {0,0} until the end of the terrain
        for (int i = 0; i < lengthofside; i++)
        {
            for (int j = 0; j < widthofside; j++)
            {
                //creates perlin noise data using mathf library from the current i and j, in addition using the next chunk
                //terrain position to account for the change in terrain
                perlinNoise = Mathf.PerlinNoise(i * refinement, j * refinement);
                // Shifting the sample by a full side length gives a second noise field that is
                // independent of the first. Their product gives sharper peaks than either field
                // alone.
                perlinNoise2 = Mathf.PerlinNoise((i + lengthofside) * refinement, (j+widthofside) * refinement);

                //initialise the height of the terrain to be subtracted from the overall height for the terrain to create the terrain curvature
                float distancex = Mathf.Abs(i - centerx);
                float distancey = Mathf.Abs(j - centery);
                float distancefromcenter = Mathf.Sqrt((distancex * distancex) + (distancey * distancey));

                //normalise the distance from center be dividing by the square root of squared center values to get the distance from centre to corner
                distancefromcenter /= (Mathf.Sqrt((centerx * centerx) + (centery * centery)) / (Mathf.Sqrt((centerx * centerx) + (centery * centery)) / 2));

                //terrain generation height algorithm
                //applies the multiplier to increase the variability of terrain height
                float allperlin = ((perlinNoise * perlinNoise2) * multiplier) -(distancefromcenter / 2 ) + (lengthofside + widthofside) / 2/16;
                // Heights snap to half units. For example, 3.3 becomes 6.6, rounds to 7, and gives
                // 3.5.
                allperlin *= 2;
                allperlin = Mathf.Round(allperlin);
                allperlin /= 2;
                terrain[i, j] = allperlin;



            }
        }

        //instantiate and applying the mesh generation to every chunk of terrain
        for (int i = 0; i < xchunks; i++)
        {
            for (int j = 0; j < zchunks; j++)
            {
                GameObject meshes = Instantiate(quadcreator, new Vector3(0, 0, 0), Quaternion.identity);
                meshGeneration = meshes.GetComponent<MeshGeneration>();
                // Start is called by hand because Unity would not run it until after this loop has
                // already called createMesh.
                meshGeneration.Start();
                for(int n = 0; n < chunksize; n++)
                {
                    for(int m = 0; m < chunksize; m++)
                    {
                        //calculates the i and j for each block by accounting for the chunk position
                        int modi = i * chunksize + n;
                        int modj = j * chunksize + m;

                        //calls the create mesh function within meshgenerator to create the quads that build up the terrain
                        meshGeneration.createMesh(modi * sizemultiplier, terrain[modi,modj], modj * sizemultiplier, sizemultiplier,0,sizemultiplier,false);

                        //creates the height component of the mesh, however optimising it so only the required mesh quads are projected to save on computation
                        //calculates whether the quad if projected will be hidden from view by using the heights of the terrain around that particular point

                        //the extra if statements allow the boundaries to the terrain to be accounted for and not throw any exceptions
                        if (i > 0 || n > 0)
                        {
                            //if the height of the terrain was larger than the one surrounded, the quadrangle can be projected
                            if (terrain[modi, modj] > terrain[modi - 1, modj])
                            {
                                // The height is the neighbour minus this cell, which is negative,
                                // so the wall drops from this cell's top down to the lower
                                // neighbour.
                                meshGeneration.createMesh(modi * sizemultiplier, terrain[modi, modj], modj * sizemultiplier, 0, terrain[modi - 1, modj] - terrain[modi, modj], sizemultiplier, false);
                            }
                            
                        }

                        if (j > 0 || m > 0)
                        {
                            if (terrain[modi, modj] > terrain[modi, modj - 1])
                            {
                                meshGeneration.createMesh(modi * sizemultiplier, terrain[modi, modj], modj * sizemultiplier, sizemultiplier, terrain[modi, modj - 1] - terrain[modi, modj], 0, true);
                            }

                        }
                        // This is true exactly when modi is below lengthofside-1, so modi+1 is
                        // still inside the array.
                        if (i < xchunks-1 || n < chunksize-1)
                        {
                            if (terrain[modi, modj] > terrain[modi + 1, modj])
                            {
                                meshGeneration.createMesh((modi + 1) * sizemultiplier, terrain[modi, modj], modj * sizemultiplier, 0, terrain[modi + 1, modj] - terrain[modi, modj], sizemultiplier, true);
                            }

                        }
                        if (j < zchunks-1 || m < chunksize-1)
                        {
                            if (terrain[modi, modj] > terrain[modi, modj + 1])
                            {
                                meshGeneration.createMesh(modi * sizemultiplier, terrain[modi, modj], (modj + 1) * sizemultiplier, sizemultiplier, terrain[modi, modj + 1] - terrain[modi, modj], 0, false);
                            }

                        }

                    }
                }

                //calls apply mesh once the meshes are done
                meshGeneration.applyMeshes();

            }
        }
    } 
    void Update()
    {
       
     

    }
}
