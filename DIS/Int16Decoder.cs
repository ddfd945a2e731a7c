/*
 * Decodes a big-endian signed 16-bit value by swapping its two bytes into a stack buffer and
 * reinterpreting them; bytes 12 34 yield 0x1234.
 */
using System;
using System.Runtime.InteropServices;

namespace DIS
{
    public class Int16Decoder : Decoder
    {
        public Int16Decoder()
        {}

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            Span<byte> dout = stackalloc byte[sizeof(Int16)];
            dout[0] = d[pos + 1];
            dout[1] = d[pos + 0];
            return MemoryMarshal.Cast<byte, Int16>(dout)[0];
        }
    }
}
