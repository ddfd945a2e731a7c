/*
 * Decodes an acoustic emitter system record. It reads a 20-byte header of counts, the emitter
 * system and a location vector, then a run of 24-byte beams whose count comes from the second
 * header byte.
 */
using System;
using Util;

namespace DIS
{
    public class AcousticEmitterSystem
    {
        public AcousticEmitterSystem(Span<byte> d)
        {
            dataLength = d[0];
            numberOfBeams = d[1];
            padding = BigEndianConverter.ReadUInt16(d, 2);
            emitterSystem = new EmitterSystem(d.Slice(4));
            location = DecoderFactory.decode<Vector3>(d, 8);

            beams = new UABeam[numberOfBeams];
            int pos = 20;
            for (int i = 0; i < numberOfBeams; i++)
            {
                beams[i] = new UABeam(d.Slice(pos));
                pos += 24;
            }
        }

        /// <summary>
        /// This follows the constructor's layout, so 3 beams give 20 + 72 = 92 bytes.
        /// </summary>
        public int getSizeInBytes()
        {
            return (20 + 24 * numberOfBeams);
        }

        public byte dataLength;
        public byte numberOfBeams;
        public ushort padding;
        public EmitterSystem emitterSystem;
        public Vector3 location;
        public UABeam[] beams;
    }
}
