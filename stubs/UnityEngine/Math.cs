// Stand-in for the Unity engine: the vector and rotation values the scripts in src/ use.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";

        /// <summary>
        /// Eases current toward target as a critically damped spring that settles in about smoothTime,
        /// solved exactly over this step's Time.deltaTime; currentVelocity carries the spring's speed.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float omega = 2f / Math.Max(smoothTime, 0.0001f);
            float decay = MathF.Exp(-omega * Time.deltaTime);
            Vector3 offset = current - target;
            Vector3 drift = (currentVelocity + offset * omega) * Time.deltaTime;
            currentVelocity = (currentVelocity - drift * omega) * decay;
            return target + (offset + drift) * decay;
        }
    }

    /// <summary>Keeps the angles it was made from, so two rotations of the same angles are equal.</summary>
    public struct Quaternion
    {
        Vector3 eulerAngles { get; init; }

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }
}
