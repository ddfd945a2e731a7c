/*
 * Decodes a big-endian unsigned 16-bit value by swapping its two bytes into a stack buffer and
 * reinterpreting them; bytes 01 00 yield 256.
 */
using System;
using System.Runtime.InteropServices;

namespace DIS
{
    public class UInt16Decoder : Decoder
    {
        public UInt16Decoder()
        {}

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            Span<byte> dout = stackalloc byte[sizeof(UInt16)];
            dout[0] = d[pos + 1];
            dout[1] = d[pos + 0];
            return MemoryMarshal.Cast<byte, UInt16>(dout)[0];
        }
    }
}
