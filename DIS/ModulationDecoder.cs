/*
 * Factory decoder that builds a ModulationType from the eight bytes at pos; len is unused.
 */
using System;

namespace DIS
{
    public class ModulationDecoder : Decoder
    {
        public ModulationDecoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return new ModulationType(d.Slice(pos));
        }
    }
}
