/*
 * Factory decoder that slices the buffer at pos and builds a SimulationAddress from it; len is
 * ignored.
 */
using System;

namespace DIS
{
    public class SimulationAddressDecoder : Decoder
    {
        public SimulationAddressDecoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return new SimulationAddress(d.Slice(pos));
        }
    }
}
