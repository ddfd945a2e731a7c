/*
 * Builds a TaitBryan from three consecutive big-endian 32-bit floats at pos, pos+4 and pos+8, in
 * that order.
 */
using System;
using Util;

namespace DIS
{
    public class TaitBryanDecoder : Decoder
    {
        public TaitBryanDecoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return new TaitBryan(BigEndianConverter.ReadSingle(d, pos), BigEndianConverter.ReadSingle(d, pos + 4), BigEndianConverter.ReadSingle(d, pos + 8));
        }
    }
}
