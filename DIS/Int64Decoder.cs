/*
 * Decodes a big-endian signed 64-bit integer by copying the eight bytes starting at pos in reverse
 * into a stack buffer and reinterpreting them in host order.
 */
using System;
using System.Runtime.InteropServices;

namespace DIS
{
    public class Int64Decoder : Decoder
    {
        public Int64Decoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            // All eight bytes from pos onward must exist in the span, or the indexer throws.
            Span<byte> dout = stackalloc byte[sizeof(Int64)];
            dout[0] = d[pos + 7];
            dout[1] = d[pos + 6];
            dout[2] = d[pos + 5];
            dout[3] = d[pos + 4];
            dout[4] = d[pos + 3];
            dout[5] = d[pos + 2];
            dout[6] = d[pos + 1];
            dout[7] = d[pos + 0];
            return MemoryMarshal.Cast<byte, Int64>(dout)[0];
        }
    }
}
