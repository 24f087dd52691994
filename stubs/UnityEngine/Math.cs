// A plain stand-in for the Unity engine, which can't run here: vectors, rotations and the maths
// the scripts call, handed on to System.Numerics where it does the work.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// == and Equals compare exactly in this stub; Unity's == on Vector3 counts vectors within
    /// about 1e-5 of each other as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);

        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal N.Vector3 V => new N.Vector3(x, y, z);

        public Vector3 normalized => V.Length() > 1e-5f ? new Vector3(N.Vector3.Normalize(V)) : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.V + b.V);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.V - b.V);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.V * d);
        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.V, b.V);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    // Angles in degrees, applied as Unity does: z, then x, then y; +Z is forward and Y is up.
    public record struct Quaternion(N.Quaternion q)
    {
        const float Rad = MathF.PI / 180f;

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

        /// <summary>
        /// The upwards argument is ignored and roll is always 0 in this stub, whereas Unity's
        /// LookRotation aligns the rotation's up with it.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) => Euler(new Vector3(
            MathF.Atan2(-forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) / Rad,
            MathF.Atan2(forward.x, forward.z) / Rad, 0));

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp(t, 0, 1)));

        internal static Quaternion Euler(Vector3 angles) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(angles.y * Rad, angles.x * Rad, angles.z * Rad));

        internal Vector3 eulerAngles
        {
            get
            {
                N.Vector3 forward = N.Vector3.Transform(N.Vector3.UnitZ, q), right = N.Vector3.Transform(N.Vector3.UnitX, q),
                    up = N.Vector3.Transform(N.Vector3.UnitY, q);
                return new Vector3(Degrees(MathF.Asin(Mathf.Clamp(-forward.Y, -1, 1))),
                    Degrees(MathF.Atan2(forward.X, forward.Z)), Degrees(MathF.Atan2(right.Y, up.Y)));
            }
        }

        static float Degrees(float radians) => (radians / Rad + 360f) % 360f;
    }

    public static class Mathf
    {
        public static float Log10(float f) => MathF.Log10(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int RoundToInt(float f) => (int)MathF.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The maximum is left out.
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }
}
