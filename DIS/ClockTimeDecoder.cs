/*
 * Factory decoder that builds a ClockTime from the bytes starting at pos; len is ignored.
 */
using System;

namespace DIS
{
    public class ClockTimeDecoder : Decoder
    {
        public ClockTimeDecoder()
        {}

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return new ClockTime(d.Slice(pos));
        }
    }
}
