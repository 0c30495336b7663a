using System.Collections.Generic;
using UnityEngine;

public partial class MeshGeneration
{
    //the materials for the grass, stone and sand layers, set on the prefab
    public Material grass;
    public Material stone;
    public Material sand;

    MeshRenderer meshRenderer;
    MeshFilter meshFilter;
    Mesh mesh;
    List<Vector3> vertices;
    List<int>[] triangles;
    List<Vector3> normals;
    List<Vector2> uv;
    int faces;
}
