/*
 * Decodes a big-endian signed 32-bit integer by reversing its four bytes and reinterpreting them
 * in host order; bytes FF FF FF FE yield -2 on a little-endian host.
 */
using System;
using System.Runtime.InteropServices;

namespace DIS
{
    public class Int32Decoder : Decoder
    {
        public Int32Decoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            Span<byte> dout = stackalloc byte[sizeof(Int32)];
            dout[0] = d[pos + 3];
            dout[1] = d[pos + 2];
            dout[2] = d[pos + 1];
            dout[3] = d[pos + 0];
            return MemoryMarshal.Cast<byte, Int32>(dout)[0];
        }
    }
}
