/*
 * A 3x3 double matrix held as nine fields and read or written through a [row, column] indexer. It
 * offers products, exact equality, transposes and an axis-angle rotation built in row-vector
 * layout; PostMultiplyTransform applies a matrix to a column vector. As a struct it is passed by
 * value, so the static Transpose works on a copy.
 */
using System;

namespace lorsaRen
{
    /// <summary>
    /// 3x3 double matrix, [row, column]; a rotation maps a column vector v to M * v
    /// </summary>
    public struct Matrix3d
    {
        private double m00, m01, m02, m10, m11, m12, m20, m21, m22;

        public double this[int row, int col]
        {
            get
            {
                // The flat index is row * 3 + col, e.g. [1, 2] → 5 → m12; flat indexes outside
                // 0..8 throw.
                switch (row * 3 + col)
                {
                    case 0: return m00;
                    case 1: return m01;
                    case 2: return m02;
                    case 3: return m10;
                    case 4: return m11;
                    case 5: return m12;
                    case 6: return m20;
                    case 7: return m21;
                    case 8: return m22;
                }
                throw new IndexOutOfRangeException();
            }
            set
            {
                switch (row * 3 + col)
                {
                    case 0: m00 = value; break;
                    case 1: m01 = value; break;
                    case 2: m02 = value; break;
                    case 3: m10 = value; break;
                    case 4: m11 = value; break;
                    case 5: m12 = value; break;
                    case 6: m20 = value; break;
                    case 7: m21 = value; break;
                    case 8: m22 = value; break;
                    default: throw new IndexOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// The default struct, with all nine elements zero.
        /// </summary>
        public static Matrix3d Zero
        {
            get { return new Matrix3d(); }
        }

        public static Matrix3d Identity
        {
            get
            {
                Matrix3d m = new Matrix3d();
                m.m00 = m.m11 = m.m22 = 1.0;
                return m;
            }
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            Matrix3d r = new Matrix3d();
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    r[i, j] = a[i, 0] * b[0, j] + a[i, 1] * b[1, j] + a[i, 2] * b[2, j];
            return r;
        }

        public static bool operator ==(Matrix3d a, Matrix3d b)
        {
            // Exact comparison of all nine elements, with no tolerance.
            for (int i = 0; i < 9; i++)
                if (a[i / 3, i % 3] != b[i / 3, i % 3])
                    return false;
            return true;
        }

        public static bool operator !=(Matrix3d a, Matrix3d b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is Matrix3d && this == (Matrix3d)obj;
        }

        public override int GetHashCode()
        {
            // HashCode.Combine takes at most eight values, so the last two are combined first.
            return HashCode.Combine(m00, m01, m02, m10, m11, m12, m20, HashCode.Combine(m21, m22));
        }

        public static Matrix3d Transpose(Matrix3d m)
        {
            // m is a copy, so the caller's matrix is unchanged.
            m.Transpose();
            return m;
        }

        public void Transpose()
        {
            (m01, m10) = (m10, m01);
            (m02, m20) = (m20, m02);
            (m12, m21) = (m21, m12);
        }

        /// <summary>
        /// Rotation by angle about axis, laid out for a row vector (v * result), as OpenTK does:
        /// for a column vector it is the rotation by -angle
        /// </summary>
        public static void CreateFromAxisAngle(Vector3f axis, double angle, out Matrix3d result)
        {
            double len = axis.Length;
            // A zero-length axis leaves x, y and z at 0, and the result is then cos(angle) times
            // the identity.
            double x = len > 0 ? axis.X / len : 0, y = len > 0 ? axis.Y / len : 0, z = len > 0 ? axis.Z / len : 0;
            // Using −angle gives the transpose of the column-vector rotation: axis z, angle π/2
            // makes m01 = 1 and m10 = −1, so M * (1, 0, 0) = (0, −1, 0).
            double c = Math.Cos(-angle), s = Math.Sin(-angle), t = 1.0 - c;
            result = new Matrix3d();
            result.m00 = t * x * x + c;     result.m01 = t * x * y - s * z; result.m02 = t * x * z + s * y;
            result.m10 = t * x * y + s * z; result.m11 = t * y * y + c;     result.m12 = t * y * z - s * x;
            result.m20 = t * x * z - s * y; result.m21 = t * y * z + s * x; result.m22 = t * z * z + c;
        }

        public static Vector3d PostMultiplyTransform(Vector3d v, Matrix3d m)
        {
            // Each result component is a row of m dotted with v, which treats v as a column
            // vector.
            return new Vector3d(m.m00 * v.X + m.m01 * v.Y + m.m02 * v.Z,
                                m.m10 * v.X + m.m11 * v.Y + m.m12 * v.Z,
                                m.m20 * v.X + m.m21 * v.Y + m.m22 * v.Z);
        }

        public static Vector3f PostMultiplyTransform(Vector3f v, Matrix3d m)
        {
            // The float vector is widened to double, transformed, then narrowed back to float.
            Vector3d r = PostMultiplyTransform(new Vector3d(v.X, v.Y, v.Z), m);
            return new Vector3f((float)r.X, (float)r.Y, (float)r.Z);
        }
    }
}
