/*
 * Double-precision vector for locations, with length, normalization, subtraction and an explicit
 * narrowing to Vector3.
 */
using System;

namespace Util
{
    /// <summary>
    /// Double precision vector, used for geocentric locations
    /// </summary>
    public struct Vector3d
    {
        public double X;
        public double Y;
        public double Z;

        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double Length
        {
            get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public Vector3d Normalized()
        {
            double len = Length;
            return new Vector3d(X / len, Y / len, Z / len);
        }

        public static Vector3d operator -(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        /// <summary>
        /// Each component is cast to float, which keeps about seven significant digits, so large
        /// coordinates lose their fine detail; the conversion is explicit, so a caller must write
        /// the cast.
        /// </summary>
        public static explicit operator Vector3(Vector3d v)
        {
            return new Vector3((float)v.X, (float)v.Y, (float)v.Z);
        }

        override public string ToString()
        {
            // Prints up to three decimals with trailing zeros dropped, so 1.5 prints as 1.5.
            return string.Format("({0:0.###}, {1:0.###}, {2:0.###})", X, Y, Z);
        }
    }
}
