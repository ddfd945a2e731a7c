/*
 * Decodes an eight-byte modulation type as four big-endian unsigned 16-bit fields: spread
 * spectrum, major modulation, detail and radio system.
 */
using System;
using Util;

namespace DIS
{
    // modulation type
    public class ModulationType
    {
        public ushort spreadSpectrum { set { this._spreadSpectrum = value; } }
        public ushort majorModulation { set { this._majorModulation = value; } }
        public ushort detail { set { this._detail = value; } }
        public ushort radioSystem { set { this._radioSystem = value; } }

        /// <summary>
        /// The offsets are fixed at 0, 2, 4 and 6, so the span must hold at least eight bytes from
        /// its start.
        /// </summary>
        public ModulationType(Span<byte> d)
        {
            spreadSpectrum = BigEndianConverter.ReadUInt16(d, 0);
            majorModulation = BigEndianConverter.ReadUInt16(d, 2);
            detail = BigEndianConverter.ReadUInt16(d, 4);
            radioSystem = BigEndianConverter.ReadUInt16(d, 6);
        }

        private ushort _spreadSpectrum;
        private ushort _majorModulation;
        private ushort _detail;
        private ushort _radioSystem;
    }
}
