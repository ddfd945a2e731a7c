/*
 * Builds an EntityType from the eight bytes at pos; every field is one byte except country, a
 * big-endian 16-bit value at pos+2.
 */
using System;
using Util;

namespace DIS
{
    public class EntityTypeDecoder : Decoder
    {
        public EntityTypeDecoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return new EntityType(d[pos], d[pos+1], BigEndianConverter.ReadUInt16(d, pos+2), d[pos+4], d[pos+5], d[pos+6], d[pos+7]);
        }
    }
}
