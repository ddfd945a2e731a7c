using System;

namespace Util
{
    public static class Util
    {
        public static unsafe void memcpy(IntPtr dst, IntPtr src, int byteCount)
        {
            Buffer.MemoryCopy((void*)src, (void*)dst, byteCount, byteCount);
        }
    }

    public static class Embedded
    {
        /// <summary>
        /// A resource embedded in DIS Spy, by its manifest name
        /// </summary>
        public static System.IO.Stream getStream(string resourceName)
        {
            return typeof(Embedded).Assembly.GetManifestResourceStream(resourceName);
        }
    }

    public static class MathHelper
    {
        public static float RadiansToDegrees(float radians)
        {
            return (float)(radians * 180.0 / Math.PI);
        }

        public static double RadiansToDegrees(double radians)
        {
            return radians * 180.0 / Math.PI;
        }
    }

    public static class MathExt
    {
        public static float clamp(float v, float min, float max)
        {
            return v < min ? min : v > max ? max : v;
        }
    }

    public static class ColorExt
    {
        public static System.Numerics.Vector4 toVec4(this OpenTK.Graphics.Color4 c)
        {
            return new System.Numerics.Vector4(c.R, c.G, c.B, c.A);
        }
    }
}
