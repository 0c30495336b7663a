/*
 * Drives the two camera scripts through the stub host. The constructor builds a fresh scene, calls
 * Start on the camera alone and fixes each frame at 0.1 seconds. Frame returns the position after
 * one frame of input.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    GameObject camera;

    public CameraTests()
    {
        Host.NewScene();
        new GameObject("QuadTerrain").AddComponent<PerlinNoise>();
        camera = new GameObject("Main Camera");
        camera.AddComponent<camerascript>();
        camera.AddComponent<Cam>();
        camera.SendMessage("Start");
        Time.deltaTime = 0.1f;
    }

    (float, float, float) Frame(float mouseY, params KeyCode[] keys)
    {
        Host.Frame(keys, 0, mouseY);
        Vector3 p = camera.transform.position;
        return (p.x, p.y, p.z);
    }

    [Fact]
    public void CamerascriptStartsOverTheCentreAndTheNewestKeyOfAnAxisWins()
    {
        Assert.False(Cursor.visible);
        Assert.Equal((32f, 20f, 33f), Frame(0, KeyCode.W));
        Assert.Equal((32f, 20f, 32f), Frame(0, KeyCode.W, KeyCode.S));
        Assert.Equal((32f, 20f, 33f), Frame(0, KeyCode.W));
        camera.transform.eulerAngles = new Vector3(30, 0, 0);
        // Even when pitched 30 degrees, Space raises y by exactly 1 and leaves z alone, so
        // vertical moves ignore the tilt.
        Assert.Equal((32f, 21f, 33f), Frame(0, KeyCode.Space));
    }

    [Fact]
    public void CamPitchesWithMouseYAndStopsAtEightyDegrees()
    {
        // Mouse y 10 at Cam.speed 2 pitches by -20 degrees, read back as 340; six such frames
        // would reach 240 but stop at 280, that is -80.
        Frame(10);
        Assert.Equal(340, camera.transform.eulerAngles.x, 3);
        for (int i = 0; i < 5; i++)
        {
            Frame(10);
        }
        Assert.Equal(280, camera.transform.eulerAngles.x, 3);
        for (int i = 0; i < 10; i++)
        {
            Frame(-10);
        }
        Assert.Equal(80, camera.transform.eulerAngles.x, 3);
    }
}
