/*
 * Single-precision vector with length, normalization, dot product and exact component-wise
 * equality; the equality test and the hash both use all three components, so equal vectors hash
 * alike.
 */
using System;

namespace Util
{
    /// <summary>
    /// Single precision vector of DIS records (velocities, accelerations, orientations, dimensions)
    /// </summary>
    public struct Vector3 : IEquatable<Vector3>
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public float Length
        {
            get { return (float)Math.Sqrt(Dot(this, this)); }
        }

        public Vector3 Normalized()
        {
            float len = Length;
            // A zero-length vector gives 0/0, so every component becomes NaN.
            return new Vector3(X / len, Y / len, Z / len);
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        public static bool operator ==(Vector3 a, Vector3 b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !a.Equals(b);
        }

        public bool Equals(Vector3 other)
        {
            // Floats are compared exactly, so a NaN component makes a vector unequal even to
            // itself.
            return X == other.X && Y == other.Y && Z == other.Z;
        }

        override public bool Equals(object obj)
        {
            return obj is Vector3 && Equals((Vector3)obj);
        }

        override public int GetHashCode()
        {
            // Shifting Y left and Z right before the XOR means that swapped components usually
            // hash differently.
            return X.GetHashCode() ^ (Y.GetHashCode() << 2) ^ (Z.GetHashCode() >> 2);
        }

        override public string ToString()
        {
            return string.Format("({0}, {1}, {2})", X, Y, Z);
        }
    }
}
