// Stands in for the Unity engine: objects, their components and transforms.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // Makes a copy of the object with a copy of each component, each joined to the copy.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                // No Awake runs on the copies, while Unity calls it on each copied script.
                copy.components.Add(c.CopyTo(copy));
            }
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return GameObject.all.SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string name;
        public Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.name == name);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake and OnEnable on a new script at once; this stub calls neither.
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the named method on every component that has one, as the engine calls Start and Update.
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
            {
                // A component without the method is skipped silently; Unity's SendMessage by
                // default logs an error when no component receives it.
                c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject copy)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = copy;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public enum Space { World, Self }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Degrees, each read back in 0 to 360, applied z first, then x, then y.
        public Vector3 eulerAngles
        {
            get
            {
                System.Numerics.Vector3 f = Turn(0, 0, 1), r = Turn(1, 0, 0), u = Turn(0, 1, 0);
                return new Vector3(Degrees(System.Math.Asin(System.Math.Clamp(-f.Y, -1, 1))), Degrees(System.Math.Atan2(f.X, f.Z)), Degrees(System.Math.Atan2(r.Y, u.Y)));
            }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public void Rotate(Vector3 eulers)
        {
            rotation.q *= Quaternion.Euler(eulers.x, eulers.y, eulers.z).q;
        }

        public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
        {
            System.Numerics.Vector3 d = relativeTo == Space.Self ? Turn(x, y, z) : new System.Numerics.Vector3(x, y, z);
            position = new Vector3(position.x + d.X, position.y + d.Y, position.z + d.Z);
        }

        System.Numerics.Vector3 Turn(float x, float y, float z)
        {
            return System.Numerics.Vector3.Transform(new System.Numerics.Vector3(x, y, z), rotation.q);
        }

        static float Degrees(double radians)
        {
            return ((float)(radians * 180 / System.Math.PI) + 360) % 360;
        }
    }
}
