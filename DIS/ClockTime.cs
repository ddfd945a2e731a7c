/*
 * Decodes an eight-byte time record as two big-endian unsigned 32-bit values, the hour and then
 * the time past the hour, stored in private fields behind properties.
 */
using System;
using Util;

namespace DIS
{
    public class ClockTime
    {
        public ClockTime(Span<byte> d)
        {
            hour = BigEndianConverter.ReadUInt32(d, 0);
            timePastHour = BigEndianConverter.ReadUInt32(d, 4);
        }
        public uint hour { get { return this._hour; } set { this._hour = value; } }
        public uint timePastHour { get { return this._timePastHour; } set { this._timePastHour = value; } }

        private uint _hour;
        private uint _timePastHour;
    }
}
