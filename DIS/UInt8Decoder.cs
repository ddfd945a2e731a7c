/*
 * Returns the byte at pos unchanged, boxed as a byte; len is ignored.
 */
using System;

namespace DIS
{
    public class UInt8Decoder : Decoder
    {
        public UInt8Decoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return d[pos];
        }
    }
}
