/*
 * Builds a Vector3 from three consecutive big-endian 32-bit floats at pos, pos+4 and pos+8, twelve
 * bytes in all.
 */
using System;
using Util;

namespace DIS
{
    public class Vector3Decoder : Decoder
    {
        public Vector3Decoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return new Vector3(BigEndianConverter.ReadSingle(d, pos), BigEndianConverter.ReadSingle(d, pos + 4), BigEndianConverter.ReadSingle(d, pos + 8));
        }
    }
}
