using System;
using System.Text.RegularExpressions;

namespace lorsaRen
{
    public static class MathHelper
    {
        public static double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        public static float DegreesToRadians(float degrees)
        {
            return (float)(degrees * Math.PI / 180.0);
        }

        /// <summary>
        /// value modulo period, in [0, period)
        /// </summary>
        public static double ModPerZero(double value, double period)
        {
            // C# % keeps the sign of value, so -30 % 360 is -30, which becomes 330. period must be
            // positive; zero gives NaN.
            double r = value % period;
            return r < 0 ? r + period : r;
        }

        /// <summary>
        /// The unit axis of a rotational velocity; theta is set to its rate in radians per second
        /// </summary>
        public static Vector3f directedRotRateFromVec(Vector3f rates, out double theta)
        {
            DirectedRotRate drr = new DirectedRotRate(new Vector3d(rates.X, rates.Y, rates.Z));
            theta = drr.thetaDot;
            return new Vector3f((float)drr.n[0], (float)drr.n[1], (float)drr.n[2]);
        }
    }

    public static class StringHelper
    {
        /// <summary>
        /// Every integer in the string, in order ("-1" is a number)
        /// </summary>
        public static int[] getAllNumbersInString(string s)
        {
            // A null string counts as empty. A minus sign binds to the digits after it, so "1-2"
            // gives [1, -2]. int.Parse throws OverflowException for a number outside int range.
            MatchCollection matches = Regex.Matches(s ?? "", @"-?\d+");
            int[] result = new int[matches.Count];
            for (int i = 0; i < matches.Count; i++)
                result[i] = int.Parse(matches[i].Value);
            return result;
        }
    }
}
