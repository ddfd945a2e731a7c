/*
 * Decodes a four-byte big-endian record holding an unsigned 16-bit parameter index and a signed
 * 16-bit value.
 */
using System;
using Util;

namespace DIS
{
    public class APA
    {
        public APA(Span<byte> d)
        {
            parameterIndex = BigEndianConverter.ReadUInt16(d, 0);
            value = BigEndianConverter.ReadInt16(d, 2);
        }

        public ushort parameterIndex;
        public short value;
    }
}
