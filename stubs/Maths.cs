// Stand-in for the game engine's maths types (UnityEngine: Vector2, Vector3, Quaternion, Color,
// Mathf, Random, Plane, Ray). Not the engine's code: a plain version of what the game calls.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            Vector2 d = target - current;
            float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y);
            if (length <= maxDistanceDelta || length == 0) return target;
            return current + d * (maxDistanceDelta / length);
        }

        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        /// <summary>
        /// Prints x and y only, to at most two decimals; Unity's Vector3 prints z as well.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion Axis(float degrees, float ax, float ay, float az)
        {
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        /// <summary>Rotates about z, then x, then y, as the engine does.</summary>
        public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color Lerp(Color a, Color b, float t) => new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));
        /// <summary>
        /// Compares exactly; Unity's Color equality also counts colours within a tiny distance as
        /// equal.
        /// </summary>
        public static bool operator ==(Color a, Color b) => a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
        public static bool operator !=(Color a, Color b) => !(a == b);
        public override bool Equals(object o) => o is Color c && c == this;
        public override int GetHashCode() => (r, g, b, a).GetHashCode();
        /// <summary>
        /// Names white, red and yellow and prints any other colour as three components; Unity
        /// prints every colour as its four RGBA values.
        /// </summary>
        public override string ToString() => this == white ? "white" : this == red ? "red" : this == yellow ? "yellow" : $"({r:0.##}, {g:0.##}, {b:0.##})";
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0, 1);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);

        static readonly int[] permutation = MakePermutation();

        static int[] MakePermutation()
        {
            var table = new int[512];
            var order = new int[256];
            for (int i = 0; i < 256; i++) order[i] = i;
            var shuffle = new System.Random(1);
            for (int i = 255; i > 0; i--)
            {
                int j = shuffle.Next(i + 1);
                (order[i], order[j]) = (order[j], order[i]);
            }
            for (int i = 0; i < 512; i++) table[i] = order[i & 255];
            return table;
        }

        static float Fade(float t) => t * t * t * (t * (t * 6 - 15) + 10);

        static float Gradient(int hash, float x, float y)
        {
            switch (hash & 3)
            {
                case 0: return x + y;
                case 1: return -x + y;
                case 2: return x - y;
                default: return -x - y;
            }
        }

        /// <summary>Smooth gradient noise in the plane, between 0 and 1, 0.5 at whole numbers.</summary>
        public static float PerlinNoise(float x, float y)
        {
            int xi = (int)Math.Floor(x) & 255, yi = (int)Math.Floor(y) & 255;
            float xf = x - (float)Math.Floor(x), yf = y - (float)Math.Floor(y);
            float u = Fade(xf), v = Fade(yf);
            int aa = permutation[permutation[xi] + yi], ab = permutation[permutation[xi] + yi + 1];
            int ba = permutation[permutation[xi + 1] + yi], bb = permutation[permutation[xi + 1] + yi + 1];
            float bottom = Lerp(Gradient(aa, xf, yf), Gradient(ba, xf - 1, yf), u);
            float top = Lerp(Gradient(ab, xf, yf - 1), Gradient(bb, xf - 1, yf - 1), u);
            // Clamped to 0..1; Unity's noise may come out slightly below 0 or above 1.
            return Clamp01((Lerp(bottom, top, v) + 1) / 2);
        }
    }

    /// <summary>Seeded, so every run of the game is the same.</summary>
    public static class Random
    {
        /// <summary>
        /// InitState with a given seed yields System.Random's sequence, not the numbers Unity gives
        /// for that seed.
        /// </summary>
        static System.Random generator = new System.Random(12345);
        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>Whole numbers: the max is left out, whichever way round the bounds are.</summary>
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return min < max ? min + generator.Next(max - min) : min - generator.Next(min - max);
        }

        /// <summary>Fractions: both bounds may come out, in either order.</summary>
        public static float Range(float min, float max) => min + (max - min) * (float)generator.NextDouble();

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    var p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (Vector3.Dot(p, p) <= 1) return p;
                }
            }
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct Plane
    {
        public Vector3 normal;
        public float distance;
        /// <summary>
        /// Keeps inNormal as given, whereas Unity normalises it. A longer normal scales normal and
        /// distance alike. That leaves Raycast's enter unchanged, because both sides of its
        /// division scale together.
        /// </summary>
        public void SetNormalAndPosition(Vector3 inNormal, Vector3 inPoint) { normal = inNormal; distance = -Vector3.Dot(inNormal, inPoint); }

        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            // Only an exact zero counts as parallel; Unity also treats a product near zero as
            // parallel.
            if (along == 0) { enter = 0; return false; }
            enter = -(Vector3.Dot(ray.origin, normal) + distance) / along;
            return enter > 0;
        }
    }
}
