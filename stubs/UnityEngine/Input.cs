// Stands in for the Unity engine: input, time and the cursor, with a Host that runs a scene's frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Space, W, A, S, D, LeftShift }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        static Dictionary<string, float> axes = new Dictionary<string, float> { ["Mouse X"] = 0, ["Mouse Y"] = 0 };

        public static float GetAxis(string axisName) => axes[axisName];
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !held.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
        public static bool GetKeyUp(string name) => GetKeyUp(Enum.Parse<KeyCode>(name, true));

        // The keys held in the new frame and its mouse axes. A key goes down in the first frame that
        // holds it, and up in the first that doesn't.
        internal static void SetFrame(IEnumerable<KeyCode> keys, float mouseX, float mouseY)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
            axes["Mouse X"] = mouseX;
            axes["Mouse Y"] = mouseY;
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    // Not an engine class: the host's part, which the engine would do.
    public static class Host
    {
        // Starts an empty scene with no keys held.
        public static void NewScene()
        {
            GameObject.all.Clear();
            Input.SetFrame(new KeyCode[0], 0, 0);
            Input.SetFrame(new KeyCode[0], 0, 0);
            Cursor.visible = true;
        }

        // Calls Start on every object the scene has so far.
        public static void Start()
        {
            SendToAll("Start");
        }

        // Sets one frame's input, then calls Update on every object.
        public static void Frame(IEnumerable<KeyCode> keys, float mouseX, float mouseY)
        {
            Input.SetFrame(keys, mouseX, mouseY);
            SendToAll("Update");
        }

        static void SendToAll(string methodName)
        {
            foreach (GameObject g in GameObject.all.ToArray())
            {
                g.SendMessage(methodName);
            }
        }
    }
}
