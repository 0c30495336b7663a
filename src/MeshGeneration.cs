/*
 * Collects quads for one terrain chunk into three submeshes, each drawn with its own material.
 * Start must run before createMesh, since it creates the mesh and the per-submesh triangle lists.
 * Each createMesh call appends four vertices, normals and UVs and six indices, and picks the
 * submesh from the quad's y. applyMeshes then copies every list into the mesh in one step.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MeshGeneration : MonoBehaviour
{
    public void Start()
    {
        meshRenderer = GetComponent<MeshRenderer>();
        meshFilter = GetComponent<MeshFilter>();
        // Material order fixes what each submesh means: index 0 is grass, 1 stone and 2 sand,
        // matching the triangle lists chosen in createMesh.
        meshRenderer.materials = new Material[] {grass, stone, sand };
        mesh = new Mesh();
        vertices = new List<Vector3>();
        triangles = new List<int>[3];
        for(int i = 0; i < triangles.Length; i++)
        {
            triangles[i] = new List<int>();
        }
        normals = new List<Vector3>();
        uv = new List<Vector2>();
        faces = 0;
        // The three submeshes must be declared before applyMeshes calls SetTriangles with indices
        // 1 and 2.
        mesh.subMeshCount = 3;
    }

    public int[,] layers = new int[2, 2];
    public void createMesh(float x, float y, float z, float xlength, float height, float zlength, bool reversenormals = false)
    {
        //initialise the mesh positions with input x,y,z
        if(height == 0)
        {
            // Zero height gives a flat quad of xlength by zlength at height y.
            vertices.Add(new Vector3(x, y, z));
            vertices.Add(new Vector3(x + xlength, y, z));
            vertices.Add(new Vector3(x, y, z + zlength));
            vertices.Add(new Vector3(x + xlength, y, z + zlength));
        }
        else if(zlength == 0)
        {
            // Zero zlength gives a wall in the XY plane; a negative height extends it downward
            // from y.
            vertices.Add(new Vector3(x, y, z));
            vertices.Add(new Vector3(x + xlength, y, z));
            vertices.Add(new Vector3(x, y + height, z));
            vertices.Add(new Vector3(x + xlength, y + height, z));
        }
        else
        {
            // In any other case the wall lies in the YZ plane at fixed x, and xlength is not used.
            vertices.Add(new Vector3(x, y, z));
            vertices.Add(new Vector3(x, y, z + zlength));
            vertices.Add(new Vector3(x, y + height, z));
            vertices.Add(new Vector3(x, y + height, z + zlength));
        }

        //initialise and create the triangles to apply with mesh, reversenormals (i.e, vertices that make up the neighbouring side to make wall) determines whether the triangles are the mirror
        //image that are seen when the mesh is double sided
        if(y > 6)
        {
            // Here y is above 6, so the quad goes to submesh 1, stone; reversenormals swaps the
            // winding so the quad faces the other way.
            if (reversenormals == true)
            {
                // Each face owns vertices faces*4 to faces*4+3; the third face (faces 2) uses
                // 8–11.
                triangles[1].Add(faces * 4 + 1);
                triangles[1].Add(faces * 4 + 2);
                triangles[1].Add(faces * 4);
                triangles[1].Add(faces * 4 + 1);
                triangles[1].Add(faces * 4 + 3);
                triangles[1].Add(faces * 4 + 2);
            }
            else
            {
                triangles[1].Add(faces * 4);
                triangles[1].Add(faces * 4 + 2);
                triangles[1].Add(faces * 4 + 1);
                triangles[1].Add(faces * 4 + 2);
                triangles[1].Add(faces * 4 + 3);
                triangles[1].Add(faces * 4 + 1);

            }

        }
        else if(y < 2)
        {
            // A y below 2 selects submesh 2, sand.
            if (reversenormals == true)
            {
                triangles[2].Add(faces * 4 + 1);
                triangles[2].Add(faces * 4 + 2);
                triangles[2].Add(faces * 4);
                triangles[2].Add(faces * 4 + 1);
                triangles[2].Add(faces * 4 + 3);
                triangles[2].Add(faces * 4 + 2);
            }
            else
            {
                triangles[2].Add(faces * 4);
                triangles[2].Add(faces * 4 + 2);
                triangles[2].Add(faces * 4 + 1);
                triangles[2].Add(faces * 4 + 2);
                triangles[2].Add(faces * 4 + 3);
                triangles[2].Add(faces * 4 + 1);

            }
        }
        else
        {
            // A y from 2 to 6 inclusive selects submesh 0, grass.
            if (reversenormals == true)
            {
                triangles[0].Add(faces * 4 + 1);
                triangles[0].Add(faces * 4 + 2);
                triangles[0].Add(faces * 4);
                triangles[0].Add(faces * 4 + 1);
                triangles[0].Add(faces * 4 + 3);
                triangles[0].Add(faces * 4 + 2);
            }
            else
            {
                triangles[0].Add(faces * 4);
                triangles[0].Add(faces * 4 + 2);
                triangles[0].Add(faces * 4 + 1);
                triangles[0].Add(faces * 4 + 2);
                triangles[0].Add(faces * 4 + 3);
                triangles[0].Add(faces * 4 + 1);

            }
        }

        //increment the number of faces
            faces += 1;

        //initialise normals and uv(not used for this so not used in future calls)
        normals.Add(-Vector3.forward);
        normals.Add(-Vector3.forward);
        normals.Add(-Vector3.forward);
        normals.Add(-Vector3.forward);
        // The UVs map the four vertices, in the order added, to the corners of the unit square.
        uv.Add(new Vector2(0, 0));
        uv.Add(new Vector2(1, 0));
        uv.Add(new Vector2(0, 1));
        uv.Add(new Vector2(1, 1));

        //apply changes
        meshFilter.mesh = mesh;
    }

    public void applyMeshes()
    {
        // Vertices are set before SetTriangles so each index points at an existing vertex. Normals
        // and uv match the vertex count because createMesh adds four of each per quad.
        mesh.vertices = vertices.ToArray();
        //using submesh to act as layers:
        mesh.SetTriangles(triangles[0].ToArray(), 0);
        mesh.SetTriangles(triangles[1].ToArray(), 1);
        mesh.SetTriangles(triangles[2].ToArray(), 2);
        mesh.normals = normals.ToArray();
        mesh.uv = uv.ToArray();
    }
}
