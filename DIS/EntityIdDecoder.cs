/*
 * Factory decoder that builds an EntityIdentifier from the bytes starting at pos, ignoring len.
 */
using System;

namespace DIS
{
    public class EntityIdDecoder : Decoder
    {
        public EntityIdDecoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return new EntityIdentifier(d.Slice(pos));
        }
    }
}
