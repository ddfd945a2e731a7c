/*
 * Decodes an electromagnetic emitter system: a 20-byte header with counts, the emitter system at
 * bytes 4–7 and a location at 8–19, then a series of beams. A beam's length depends on its target
 * count, so the beams are parsed one at a time and the cursor moves on by each beam's own reported
 * size.
 */
using System;
using Util;

namespace DIS
{
    //electromagnetic emitter system record (page 213)
    public class ElectromagneticEmitterSystem
    {
        public byte systemDataLength
        {
            get; set;
        }
        public byte numberOfBeams { get; set; }
        public ushort padding { set { this._padding = value; } }
        public EmitterSystem emitterSystem
        {
            get; set;
         }
        public Vector3 location { get; set; }
        public EEBeam[] beams;

        private ushort _padding;

        public ElectromagneticEmitterSystem(Span<byte> d)
        {
            systemDataLength = d[0];
            numberOfBeams = d[1];
            padding = BigEndianConverter.ReadUInt16(d, 2);
            emitterSystem = new EmitterSystem(d, 4);
            location = DecoderFactory.decode<Vector3>(d, 8);

            beams = new EEBeam[numberOfBeams];
            int pos = 20;
            for(int i = 0; i < numberOfBeams; i++)
            {
                beams[i] = new EEBeam(d.Slice(pos));
                pos += beams[i].getSizeInBytes();
            }
        }

        /// <summary>
        /// Recomputes the total that the constructor walked: two beams with 1 and 0 targets give 20
        /// + 60 + 52 = 132.
        /// </summary>
        public int getSizeInBytes()
        {
            int memsize = 0;
            for(int i = 0; i < numberOfBeams; i++)
            {
                memsize += beams[i].getSizeInBytes();
            }

            return (20 + memsize);
        }
    }
}
