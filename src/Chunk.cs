/*
 * Builds one upward-facing quad at the origin on start and textures it from a single tile of a 4×4
 * atlas. CubeTop appends vertices, triangle indices and UVs to the shared lists. UpdateMesh copies
 * those lists into the mesh, then empties them and resets the face count, so faces must be added
 * before each UpdateMesh call.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class Chunk : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
        mesh = GetComponent<MeshFilter>().mesh;
        col = GetComponent<MeshCollider>();
        CubeTop(0, 0, 0, 0);
        UpdateMesh();
    }

    List<Vector3> newVertices = new List<Vector3>();
    List<int> newTriangles = new List<int>();
    List<Vector2> newUV = new List<Vector2>();

    float tUnit = 0.25f;
    Vector2 tStone = new Vector2(1, 0);
    Vector2 tGrass = new Vector2(0, 1);

    void CubeTop(int x, int y, int z, byte block)
    {
        newVertices.Add(new Vector3(x + 0, y, z + 1));
        newVertices.Add(new Vector3(x + 1, y, z + 1));
        newVertices.Add(new Vector3(x + 1, y, z + 0));
        newVertices.Add(new Vector3(x + 0, y, z + 0));

        // faceCount * 4 is the index of this face's first vertex; with faceCount 0 the quad uses
        // triangles 0,1,2 and 0,2,3.
        newTriangles.Add(faceCount * 4); //1
        newTriangles.Add(faceCount * 4 + 1); //2
        newTriangles.Add(faceCount * 4 + 2); //3
        newTriangles.Add(faceCount * 4);//1
        newTriangles.Add(faceCount * 4 + 2);//3
        newTriangles.Add(faceCount * 4 + 3);//4

        Vector2 texturePos;
        texturePos = tStone;
        // With tStone (1,0) and tUnit 0.25 the UVs span x 0.25–0.5 and y 0–0.25, the tile one step
        // along from the atlas corner.
        newUV.Add(new Vector2(tUnit * texturePos.x + tUnit, tUnit * texturePos.y));
        newUV.Add(new Vector2(tUnit * texturePos.x + tUnit, tUnit * texturePos.y + tUnit));
        newUV.Add(new Vector2(tUnit * texturePos.x, tUnit * texturePos.y + tUnit));
        newUV.Add(new Vector2(tUnit * texturePos.x, tUnit * texturePos.y));


    }

    void UpdateMesh()
    {
        mesh.Clear();
        mesh.vertices = newVertices.ToArray();
        mesh.uv = newUV.ToArray();
        mesh.triangles = newTriangles.ToArray();
        mesh.Optimize();
        mesh.RecalculateNormals();

        newVertices.Clear();
        newUV.Clear();
        newTriangles.Clear();
        faceCount = 0;

 
    }

}
