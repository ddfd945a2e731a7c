/*
 * Decodes an eight-byte shaft speed record: signed 16-bit current and ordered values, then a
 * signed 32-bit rate of change, all big-endian.
 */
using System;
using Util;

namespace DIS
{
    public class ShaftRPM
    {
        public ShaftRPM(Span<byte> d)
        {
            current = BigEndianConverter.ReadInt16(d, 0);
            ordered = BigEndianConverter.ReadInt16(d, 2);
            rateOfChange = BigEndianConverter.ReadInt32(d, 4);
        }
        public short current;
        public short ordered;
        public Int32 rateOfChange;
    }
}
