/*
 * Plain stand-in for the Unity engine: vectors, rotations, colors, Mathf and Random, with the
 * math handed to System.Numerics.
 */
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        static N.Vector3 V (Vector3 v) { return new N.Vector3 (v.x, v.y, v.z); }
        static Vector3 U (N.Vector3 v) { return new Vector3 (v.X, v.Y, v.Z); }

        public static Vector3 operator + (Vector3 a, Vector3 b) { return U (V (a) + V (b)); }
        public static Vector3 operator - (Vector3 a, Vector3 b) { return U (V (a) - V (b)); }
        public static Vector3 operator * (float d, Vector3 a) { return U (d * V (a)); }
        public static Vector3 operator * (Vector3 a, float d) { return U (V (a) * d); }

        public static float Distance (Vector3 a, Vector3 b) { return N.Vector3.Distance (V (a), V (b)); }

        public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var d = V (target) - V (current);
            float length = d.Length ();
            return length <= maxDistanceDelta ? target : U (V (current) + d / length * maxDistanceDelta);
        }

        public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return U (N.Vector3.Lerp (V (a), V (b), Mathf.Clamp01 (t))); }

        public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity { get { return U (N.Quaternion.Identity); } }

        static N.Quaternion V (Quaternion q) { return new N.Quaternion (q.x, q.y, q.z, q.w); }
        static Quaternion U (N.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }

        public static Quaternion LookRotation (Vector3 forward)
        {
            float length = Vector3.Distance (forward, new Vector3 ());
            if (length == 0)
                return identity;
            return U (N.Quaternion.CreateFromYawPitchRoll ((float)Math.Atan2 (forward.x, forward.z), (float)-Math.Asin (forward.y / length), 0));
        }

        public static Quaternion Lerp (Quaternion a, Quaternion b, float t) { return U (N.Quaternion.Lerp (V (a), V (b), Mathf.Clamp01 (t))); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color Lerp (Color a, Color b, float t)
        {
            t = Mathf.Clamp01 (t);
            return new Color (Mathf.Lerp (a.r, b.r, t), Mathf.Lerp (a.g, b.g, t), Mathf.Lerp (a.b, b.b, t), Mathf.Lerp (a.a, b.a, t));
        }
    }

    public static class Mathf
    {
        public static float Clamp01 (float value) { return Math.Clamp (value, 0f, 1f); }
        public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
        public static float Round (float f) { return MathF.Round (f); }
        public static int FloorToInt (float f) { return (int)MathF.Floor (f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random ();

        public static int Range (int min, int max) { return random.Next (min, max); }
        /// <summary>
        /// max is never returned here, since NextDouble stays below 1, whereas Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }

        public static Vector3 insideUnitSphere {
            get {
                while (true) {
                    var v = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
                    if (Vector3.Distance (v, new Vector3 ()) <= 1f)
                        return v;
                }
            }
        }
    }
}
