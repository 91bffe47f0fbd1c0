// Stands in for Unity's math types; the math itself is handed on to System.Numerics and System.Random.
using System;
using N = System.Numerics;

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

        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }

        internal N.Vector3 Numerics => new N.Vector3(x, y, z);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => Numerics.Length();

        /// <summary>
        /// A zero vector becomes NaN here, unlike Unity, which sets a vector too small to normalize
        /// to zero.
        /// </summary>
        public void Normalize() => this = new Vector3(N.Vector3.Normalize(Numerics));
        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.Numerics, b.Numerics);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.Numerics + b.Numerics);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.Numerics - b.Numerics);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.Numerics * f);
        public static Vector3 operator *(float f, Vector3 v) => v * f;

        public override string ToString() => string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    public struct Quaternion
    {
        private N.Quaternion _q;

        private Quaternion(N.Quaternion q) => _q = q;

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        /// <summary>
        /// Turns z degrees about z, then x about x, then y about y, as Unity does.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => YawPitchRoll(y * Math.PI / 180, x * Math.PI / 180, z * Math.PI / 180);

        internal static Quaternion YawPitchRoll(double yaw, double pitch, double roll = 0) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll((float)yaw, (float)pitch, (float)roll));

        public static Quaternion Slerp(Quaternion from, Quaternion to, float t) => new Quaternion(N.Quaternion.Slerp(from._q, to._q, Math.Clamp(t, 0, 1)));

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a._q * b._q);
        public static Vector3 operator *(Quaternion r, Vector3 v) => new Vector3(N.Vector3.Transform(v.Numerics, r._q));
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Random
    {
        private static readonly System.Random Source = new System.Random();

        /// <summary>
        /// An int from min up to, not including, max.
        /// </summary>
        public static int Range(int min, int max) => Source.Next(min, max);
    }
}
