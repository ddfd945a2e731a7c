/*
 * Reinterprets the byte at pos as signed, so 0xFF decodes to -1.
 */
using System;

namespace DIS
{
    public class Int8Decoder : Decoder
    {
        public Int8Decoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return (sbyte)d[pos];
        }
    }
}
