/*
 * Reads signed and unsigned 16, 32 and 64-bit integers and IEEE floats in big-endian order from a
 * span at a byte offset, which is how the DIS fields are laid out. Each call slices the span from
 * pos, and BinaryPrimitives throws if fewer bytes remain than the value needs.
 */
using System;
using System.Buffers.Binary;

namespace Util
{
    /// <summary>
    /// Reads big-endian (network order) values at a position of a byte span
    /// </summary>
    public static class BigEndianConverter
    {
        public static ushort ReadUInt16(ReadOnlySpan<byte> d, int pos)
        {
            return BinaryPrimitives.ReadUInt16BigEndian(d.Slice(pos));
        }

        public static short ReadInt16(ReadOnlySpan<byte> d, int pos)
        {
            return BinaryPrimitives.ReadInt16BigEndian(d.Slice(pos));
        }

        public static uint ReadUInt32(ReadOnlySpan<byte> d, int pos)
        {
            return BinaryPrimitives.ReadUInt32BigEndian(d.Slice(pos));
        }

        public static int ReadInt32(ReadOnlySpan<byte> d, int pos)
        {
            return BinaryPrimitives.ReadInt32BigEndian(d.Slice(pos));
        }

        public static ulong ReadUInt64(ReadOnlySpan<byte> d, int pos)
        {
            return BinaryPrimitives.ReadUInt64BigEndian(d.Slice(pos));
        }

        public static long ReadInt64(ReadOnlySpan<byte> d, int pos)
        {
            return BinaryPrimitives.ReadInt64BigEndian(d.Slice(pos));
        }

        public static float ReadSingle(ReadOnlySpan<byte> d, int pos)
        {
            // The four bytes are read as a big-endian int, and those 32 bits are then
            // reinterpreted as a float rather than converted numerically; the pointer cast needs
            // unsafe code to be enabled.
            int bits = ReadInt32(d, pos);
            unsafe
            {
                return *(float*)&bits;
            }
        }

        public static double ReadDouble(ReadOnlySpan<byte> d, int pos)
        {
            return BitConverter.Int64BitsToDouble(ReadInt64(d, pos));
        }
    }
}
