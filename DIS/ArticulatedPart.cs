/*
 * Reads a 16-byte variable parameter as an articulated part, laying named big-endian fields over
 * the same bytes that the base class copies raw.
 */
using System;
using Util;

namespace DIS
{
    public class ArticulatedPart : VariableParameter
    {
        public int size { 
            get { return 16; }
        }
        public byte changeIndicator { get; }
        public ushort partAttachedTo { get; }
        public uint parameterType { get; }
        public ulong parameterValue { get; }

        /// <summary>
        /// These offsets overlap the base copy: byte 1, bytes 2–3, 4–7 and 8–15.
        /// </summary>
        public ArticulatedPart(Span<byte> d) : base(d)
        {
            changeIndicator = d[1];
            partAttachedTo = BigEndianConverter.ReadUInt16(d, 2);
            parameterType = BigEndianConverter.ReadUInt32(d, 4);
            parameterValue = BigEndianConverter.ReadUInt64(d, 8);
        }
    }
}
