/*
 * State that Chunk's methods share: mesh, collider and a face count.
 */
using UnityEngine;

public partial class Chunk
{
    Mesh mesh;
    MeshCollider col;
    int faceCount;
}
