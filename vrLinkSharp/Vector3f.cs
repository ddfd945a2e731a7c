/*
 * A mutable single-precision 3-vector with index access and a double-valued length.
 */
using System;

namespace lorsaRen
{
    /// <summary>
    /// Single precision vector (velocities, accelerations, rates, relative positions)
    /// </summary>
    public struct Vector3f
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3f(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3f Zero
        {
            get { return new Vector3f(0.0f, 0.0f, 0.0f); }
        }

        public float this[int i]
        {
            // As with Vector3d, any index other than 0 or 1 maps to Z.
            get { return i == 0 ? X : i == 1 ? Y : Z; }
            set
            {
                if (i == 0) X = value;
                else if (i == 1) Y = value;
                else Z = value;
            }
        }

        public double Length
        {
            // The sum of squares is a float expression, widened to double only for Math.Sqrt.
            get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public override string ToString()
        {
            return string.Format("({0:0.000}, {1:0.000}, {2:0.000})", X, Y, Z);
        }
    }
}
