/*
 * A mutable double-precision 3-vector with index access, length, subtraction and exact
 * component-wise equality.
 */
using System;

namespace lorsaRen
{
    /// <summary>
    /// Double precision vector (geocentric positions)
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

        public static Vector3d Zero
        {
            get { return new Vector3d(0.0, 0.0, 0.0); }
        }

        public double this[int i]
        {
            // Any index other than 0 or 1 reads Z, and the setter likewise writes Z, so 2, 3 and
            // -1 all reach Z with no range check.
            get { return i == 0 ? X : i == 1 ? Y : Z; }
            set
            {
                if (i == 0) X = value;
                else if (i == 1) Y = value;
                else Z = value;
            }
        }

        public double LengthSquared
        {
            get { return X * X + Y * Y + Z * Z; }
        }

        public double Length
        {
            get { return Math.Sqrt(LengthSquared); }
        }

        public static Vector3d operator -(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static bool operator ==(Vector3d a, Vector3d b)
        {
            // The comparison is exact with no tolerance, and a NaN component makes a vector
            // unequal to itself. Equals uses this operator, so it follows the same rule.
            return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        }

        public static bool operator !=(Vector3d a, Vector3d b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Vector3d && this == (Vector3d)obj;
        }

        public override int GetHashCode()
        {
            // Hashes the same three doubles that equality compares, so equal vectors hash alike.
            return HashCode.Combine(X, Y, Z);
        }

        public override string ToString()
        {
            return string.Format("({0:0.000}, {1:0.000}, {2:0.000})", X, Y, Z);
        }
    }
}
