/*
 * Reads a four-byte emitter system record (16-bit name, function byte, ID byte) at an optional
 * offset loc. Callers can therefore pass either a slice or the parent buffer with a base, as the
 * two emitter systems do.
 */
using System;
using Util;

namespace DIS
{
    //emitter system record (page 209)
    public class EmitterSystem
    {
        public EmitterSystem(Span<byte> d, int loc = 0)
        {
            emitterName = BigEndianConverter.ReadUInt16(d, loc + 0);
            emitterFunction = d[loc + 2];
            emitterIDNumber = d[loc + 3];
        }
        public ushort emitterName { set { this._emitterName = value; } }
        public byte emitterFunction { set { this._emitterFunction = value; } }
        public byte emitterIDNumber { set { this._emitterIDNumber = value; } }

        private ushort _emitterName;
        private byte _emitterFunction;
        private byte _emitterIDNumber;
    }
}
