// Stands in for the Unity engine: meshes, the components that hold them, and terrain heights.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Mesh
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        List<int[]> submeshes = new List<int[]> { new int[0] };

        public int subMeshCount
        {
            get { return submeshes.Count; }
            set { submeshes = Enumerable.Range(0, value).Select(i => i < submeshes.Count ? submeshes[i] : new int[0]).ToList(); }
        }

        // Setting it makes the mesh one submesh; reading it gives every submesh's triangles.
        public int[] triangles
        {
            get { return submeshes.SelectMany(t => t).ToArray(); }
            set
            {
                submeshes = new List<int[]> { new int[0] };
                SetTriangles(value, 0);
            }
        }

        // Refuses a submesh past subMeshCount and a triangle index past the vertices, as the engine does.
        public void SetTriangles(int[] triangles, int submesh)
        {
            if (submesh >= submeshes.Count)
            {
                throw new IndexOutOfRangeException("submesh " + submesh + " is past subMeshCount " + submeshes.Count);
            }
            if (triangles.Any(t => t >= vertices.Length))
            {
                throw new ArgumentException("a triangle index is past the " + vertices.Length + " vertices");
            }
            submeshes[submesh] = triangles;
        }

        public int[] GetTriangles(int submesh)
        {
            return submeshes[submesh];
        }

        public void Clear()
        {
            vertices = new Vector3[0];
            normals = new Vector3[0];
            uv = new Vector2[0];
            submeshes = submeshes.Select(t => new int[0]).ToList();
        }

        /// <summary>
        /// Does nothing here, while Unity's Optimize may reorder vertices and triangle indices for
        /// rendering.
        /// </summary>
        public void Optimize()
        {
        }

        // Each vertex gets the sum of its triangles' normals, with clockwise triangles facing the viewer.
        public void RecalculateNormals()
        {
            System.Numerics.Vector3[] sum = new System.Numerics.Vector3[vertices.Length];
            int[] t = triangles;
            for (int i = 0; i < t.Length; i += 3)
            {
                System.Numerics.Vector3 a = Numeric(vertices[t[i]]), b = Numeric(vertices[t[i + 1]]), c = Numeric(vertices[t[i + 2]]);
                System.Numerics.Vector3 n = System.Numerics.Vector3.Cross(b - a, c - a);
                sum[t[i]] += n;
                sum[t[i + 1]] += n;
                sum[t[i + 2]] += n;
            }
            normals = sum.Select(n => System.Numerics.Vector3.Normalize(n)).Select(n => new Vector3(n.X, n.Y, n.Z)).ToArray();
        }

        static System.Numerics.Vector3 Numeric(Vector3 v) => new System.Numerics.Vector3(v.x, v.y, v.z);
    }

    public class Material
    {
    }

    public class MeshFilter : Component
    {
        Mesh current;

        public Mesh mesh
        {
            // Makes a mesh when none is set, as Unity does, but never duplicates a shared one.
            // Filters holding the same Mesh therefore change one object, where Unity's mesh
            // property would give each filter its own.
            get { return current ??= new Mesh(); }
            set { current = value; }
        }
    }

    public class MeshRenderer : Component
    {
        public Material[] materials = new Material[0];
    }

    public class MeshCollider : Component
    {
    }

    public class Terrain : Component
    {
        public TerrainData terrainData = new TerrainData();
    }

    public class TerrainData
    {
        float[,] heights = new float[33, 33];

        public int heightmapResolution
        {
            get { return heights.GetLength(0); }
            // Takes any size; Unity rounds the resolution to a power of two plus one.
            set { heights = new float[value, value]; }
        }

        // Heights are kept as given, clamped to 0..1 of the terrain's height.
        public void SetHeights(int xBase, int yBase, float[,] heights)
        {
            for (int i = 0; i < heights.GetLength(0); i++)
            {
                for (int j = 0; j < heights.GetLength(1); j++)
                {
                    this.heights[yBase + i, xBase + j] = Math.Clamp(heights[i, j], 0, 1);
                }
            }
        }

        public float[,] GetHeights(int xBase, int yBase, int width, int height)
        {
            float[,] h = new float[height, width];
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    h[i, j] = heights[yBase + i, xBase + j];
                }
            }
            return h;
        }
    }
}
