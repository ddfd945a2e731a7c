/*
 * Builds a SilentEntitySystem from the bytes starting at pos; len is not used.
 */
using System;

namespace DIS
{
    public class SilentEntitySystemDecoder : Decoder
    {
        public SilentEntitySystemDecoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return new SilentEntitySystem(d.Slice(pos));
        }
    }
}
