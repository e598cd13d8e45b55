// Stand-in for the Unity engine: a rotation.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A rotation as a unit quaternion.
    /// </summary>
    public struct Quaternion
    {
        public float x;    // Vector part, x.
        public float y;    // Vector part, y.
        public float z;    // Vector part, z.
        public float w;    // Scalar part.

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>
        /// Rotation by these angles in degrees: about z, then x, then y.
        /// </summary>
        public static Quaternion Euler(Vector3 euler)
        {
            // Sines and cosines of the half angles.
            float half = MathF.PI / 360.0f;
            float sx = MathF.Sin(euler.x * half), cx = MathF.Cos(euler.x * half);
            float sy = MathF.Sin(euler.y * half), cy = MathF.Cos(euler.y * half);
            float sz = MathF.Sin(euler.z * half), cz = MathF.Cos(euler.z * half);

            // The product of the y, x and z rotations.
            return new Quaternion(
                sx * cy * cz + cx * sy * sz,
                cx * sy * cz - sx * cy * sz,
                cx * cy * sz - sx * sy * cz,
                cx * cy * cz + sx * sy * sz);
        }

        /// <summary>
        /// Becomes the rotation that turns +z toward forward, with +y as near to up as it can.
        /// </summary>
        public void SetLookRotation(Vector3 forward, Vector3 up)
        {
            // The rotated axes are the columns of the rotation matrix.
            Vector3 zAxis = forward.normalized;
            Vector3 xAxis = Cross(up, zAxis).normalized;
            Vector3 yAxis = Cross(zAxis, xAxis);

            // Turn the matrix into a quaternion, from its largest diagonal part for precision.
            float trace = xAxis.x + yAxis.y + zAxis.z;
            if (trace > 0)
            {
                float s = MathF.Sqrt(trace + 1.0f) * 2.0f;
                this = new Quaternion((yAxis.z - zAxis.y) / s, (zAxis.x - xAxis.z) / s, (xAxis.y - yAxis.x) / s, s / 4.0f);
            }
            else if (xAxis.x > yAxis.y && xAxis.x > zAxis.z)
            {
                float s = MathF.Sqrt(1.0f + xAxis.x - yAxis.y - zAxis.z) * 2.0f;
                this = new Quaternion(s / 4.0f, (yAxis.x + xAxis.y) / s, (zAxis.x + xAxis.z) / s, (yAxis.z - zAxis.y) / s);
            }
            else if (yAxis.y > zAxis.z)
            {
                float s = MathF.Sqrt(1.0f + yAxis.y - xAxis.x - zAxis.z) * 2.0f;
                this = new Quaternion((yAxis.x + xAxis.y) / s, s / 4.0f, (zAxis.y + yAxis.z) / s, (zAxis.x - xAxis.z) / s);
            }
            else
            {
                float s = MathF.Sqrt(1.0f + zAxis.z - xAxis.x - yAxis.y) * 2.0f;
                this = new Quaternion((zAxis.x + xAxis.z) / s, (zAxis.y + yAxis.z) / s, s / 4.0f, (xAxis.y - yAxis.x) / s);
            }
        }

        /// <summary>
        /// Rotates the vector.
        /// </summary>
        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            // v + w t + q x t, with t = 2 (q x v).
            Vector3 axis = new Vector3(rotation.x, rotation.y, rotation.z);
            Vector3 twice = Cross(axis, point) * 2.0f;
            return point + twice * rotation.w + Cross(axis, twice);
        }

        private static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }
}
