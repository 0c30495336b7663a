/*
 * Wires the scene by hand: the water object and the chunk template go to PerlinNoise, and the five
 * scripts in the array take argument values before Start. It then prints what generation made: the
 * quad chunks' heights and triangles per layer, the water copy, the heightmap and the single
 * chunk's mesh. After that it prints the camera's place after each input line.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Does the engine's part: makes the scene, sets the fields given as Class.field=value, calls Start,
// then runs one frame for each line of input.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

//the prefabs: a water plane, and a chunk with the three layer materials (blank placeholders)
GameObject water = new GameObject("Water");
GameObject quad = new GameObject("Quad");
quad.AddComponent<MeshFilter>();
quad.AddComponent<MeshRenderer>();
MeshGeneration prefabGeneration = quad.AddComponent<MeshGeneration>();
prefabGeneration.grass = new Material();
prefabGeneration.stone = new Material();
prefabGeneration.sand = new Material();

GameObject quadTerrain = new GameObject("QuadTerrain");
PerlinNoise perlin = quadTerrain.AddComponent<PerlinNoise>();
perlin.water = water;
perlin.quadcreator = quad;

GameObject camera = new GameObject("Main Camera");
GameObject chunk = new GameObject("Chunk");
chunk.AddComponent<MeshFilter>();
chunk.AddComponent<MeshCollider>();
GameObject heightmap = new GameObject("Terrain");
Terrain terrain = heightmap.AddComponent<Terrain>();
PerlinTerrainScript heightScript = heightmap.AddComponent<PerlinTerrainScript>();
// Arguments name these by exact class name, as in PerlinNoise.xchunks=2; an unknown class makes
// First throw.
MonoBehaviour[] scripts = { perlin, camera.AddComponent<camerascript>(), camera.AddComponent<Cam>(), chunk.AddComponent<Chunk>(), heightScript };

//sets each public field given, as the inspector would
foreach (string arg in args)
{
    string[] parts = arg.Split('=', 2);
    string[] name = parts[0].Split('.');
    MonoBehaviour script = scripts.First(s => s.GetType().Name == name[0]);
    System.Reflection.FieldInfo field = script.GetType().GetField(name[1]);
    // ChangeType parses with the current culture, which was made invariant above, so 0.05 reads
    // the same on every machine.
    field.SetValue(script, System.Convert.ChangeType(parts[1], field.FieldType));
}
// Set after the arguments and before Start, so an overridden dimensions also sizes the heightmap
// that Start fills.
terrain.terrainData.heightmapResolution = heightScript.dimensions;

// Reaches only objects that exist now; copies made during Start get no Start call from here.
Host.Start();

// The template is left out, since FindObjectsOfType finds it too.
Mesh[] chunks = Object.FindObjectsOfType<MeshGeneration>().Where(m => m != prefabGeneration).Select(m => m.GetComponent<MeshFilter>().mesh).ToArray();
float[] tops = chunks.SelectMany(m => m.vertices).Select(v => v.y).ToArray();
System.Console.WriteLine($"quad terrain: {chunks.Length} chunks, top faces from {tops.Min()} to {tops.Max()}");
// Submeshes 0, 1 and 2 count as grass, stone and sand, and every three indices make one triangle.
int[] layers = Enumerable.Range(0, 3).Select(k => chunks.Sum(m => m.GetTriangles(k).Length / 3)).ToArray();
System.Console.WriteLine($"triangles: grass {layers[0]}, stone {layers[1]}, sand {layers[2]}");
// Copies are named with (Clone); Find gives null if no water copy exists.
Transform waterCopy = GameObject.Find("Water(Clone)").transform;
System.Console.WriteLine($"water at {waterCopy.position}, scale {waterCopy.localScale}");

int resolution = terrain.terrainData.heightmapResolution;
float[] heights = terrain.terrainData.GetHeights(0, 0, resolution, resolution).Cast<float>().ToArray();
System.Console.WriteLine($"heightmap terrain: resolution {resolution}, heights from {heights.Min()} to {heights.Max()}");

Mesh chunkMesh = chunk.GetComponent<MeshFilter>().mesh;
System.Console.WriteLine($"chunk: vertices {string.Join(" ", chunkMesh.vertices)}");
System.Console.WriteLine($"chunk: uv {string.Join(" ", chunkMesh.uv)}, triangles {string.Join(" ", chunkMesh.triangles)}");

//each line is one frame: the keys held, and mx=N / my=N for the mouse axes
Time.deltaTime = 0.1f;
string line;
while ((line = System.Console.ReadLine()) != null)
{
    List<KeyCode> keys = new List<KeyCode>();
    float mx = 0, my = 0;
    foreach (string word in line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
    {
        if (word.StartsWith("mx="))
        {
            mx = float.Parse(word.Substring(3));
        }
        else if (word.StartsWith("my="))
        {
            my = float.Parse(word.Substring(3));
        }
        else
        {
            keys.Add(System.Enum.Parse<KeyCode>(word, true));
        }
    }
    // Time.deltaTime stays 0.1, so each line is a tenth of a second. A key must be on every line
    // for as long as it is held, and leaving it out releases it.
    Host.Frame(keys, mx, my);
    System.Console.WriteLine($"camera at {camera.transform.position}, euler angles {camera.transform.eulerAngles}");
}
