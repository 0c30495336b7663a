// Stands in for the Unity engine: vectors, rotations and Mathf, with real Perlin noise.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
    }

    public struct Quaternion
    {
        internal System.Numerics.Quaternion q;

        public static Quaternion identity => new Quaternion { q = System.Numerics.Quaternion.Identity };

        // Turns z degrees about z, then x about x, then y about y.
        public static Quaternion Euler(float x, float y, float z)
        {
            float r = (float)System.Math.PI / 180;
            return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r) };
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
        public static float Sqrt(float f) => (float)System.Math.Sqrt(f);
        public static float Round(float f) => (float)System.Math.Round(f);

        // A fixed shuffle of 0 to 255, written twice, picks the gradient at each whole-number corner.
        static readonly int[] perm = Shuffle();

        static int[] Shuffle()
        {
            int[] p = new int[512];
            System.Random random = new System.Random(0);
            for (int i = 0; i < 256; i++)
            {
                p[i] = i;
            }
            for (int i = 255; i > 0; i--)
            {
                int j = random.Next(i + 1);
                (p[i], p[j]) = (p[j], p[i]);
            }
            System.Array.Copy(p, 0, p, 256, 256);
            return p;
        }

        // 2D gradient noise: each corner's gradient dotted with the offset to the point, blended with
        // a smooth fade, and moved from -1..1 into 0..1.
        public static float PerlinNoise(float x, float y)
        {
            int xi = (int)System.Math.Floor(x), yi = (int)System.Math.Floor(y);
            float xf = x - xi, yf = y - yi;
            xi &= 255;
            yi &= 255;
            float u = Fade(xf), v = Fade(yf);
            float bottom = Lerp(Gradient(perm[perm[xi] + yi], xf, yf), Gradient(perm[perm[xi + 1] + yi], xf - 1, yf), u);
            float top = Lerp(Gradient(perm[perm[xi] + yi + 1], xf, yf - 1), Gradient(perm[perm[xi + 1] + yi + 1], xf - 1, yf - 1), u);
            return (Lerp(bottom, top, v) + 1) / 2;
        }

        static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);
        static float Lerp(float a, float b, float t) => a + t * (b - a);
        static float Gradient(int hash, float x, float y) => ((hash & 1) == 0 ? x : -x) + ((hash & 2) == 0 ? y : -y);
    }
}
