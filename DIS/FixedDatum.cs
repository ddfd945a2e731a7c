/*
 * Decodes an eight-byte fixed datum as two unsigned 32-bit values, an id and its data, through the
 * factory's UInt32 decoder.
 */
using System;
using Util;

namespace DIS
{
    public class FixedDatum
    {
        public uint id { get; set; }
        public uint data { get; set; }
        public int size{get{return 8;}}

        public FixedDatum(Span<byte> d)
        {
            id = DecoderFactory.decode<UInt32>(d, 0);
            data = DecoderFactory.decode<UInt32>(d, 4);
        }
    }
}
