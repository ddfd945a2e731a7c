/*
 * Builds a Vector3d from three big-endian 64-bit doubles at pos, pos+8 and pos+16, twenty-four
 * bytes in all.
 */
using System;
using Util;

namespace DIS
{
    public class Vector3dDecoder : Decoder
    {
        public Vector3dDecoder()
        { }

        public override object decode(Span<byte> d, int pos, int len = 0)
        {
            return new Vector3d(BigEndianConverter.ReadDouble(d, pos), BigEndianConverter.ReadDouble(d, pos + 8), BigEndianConverter.ReadDouble(d, pos + 16));
        }
    }
}
