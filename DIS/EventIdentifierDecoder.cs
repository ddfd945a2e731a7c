/*
 * Factory decoder that slices the buffer at pos and builds an EventIdentifier; len is unused.
 */
using System;

namespace DIS
{
    public class EventIdentifierDecoder : Decoder
    {
        public EventIdentifierDecoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return new EventIdentifier(d.Slice(pos));
        }
    }
}
