/*
 * Copies len bytes starting at pos into a new array; the default len of zero gives an empty array.
 */
using System;

namespace DIS
{
    public class ByteArrayDecoder : Decoder
    {
        public ByteArrayDecoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return d.Slice(pos, len).ToArray();
        }
    }
}
