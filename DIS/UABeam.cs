/*
 * Decodes an acoustic beam: a data length byte, a beam id byte and two padding bytes, then a
 * fundamental parameter block from offset 4.
 */
using System;
using Util;

namespace DIS
{
    public class UABeam
    {
        public byte dataLength { get; set; }
        public byte id { get; set; }
        public ushort padding { set { this._padding = value; } }
        public UAFundamentalParameterData fundamentalParameter { get; set; }

        private ushort _padding;

        public UABeam(Span<byte> d)
        {
            dataLength = d[0];
            id = d[1];
            padding = BigEndianConverter.ReadUInt16(d, 2);
            // The parameter block spans 20 bytes, so each beam is 24 bytes, which its container
            // relies on.
            fundamentalParameter = new UAFundamentalParameterData(d.Slice(4));
        }
    }
}
