/*
 * Decodes an eight-byte track/jam entry: a six-byte entity identifier through the factory, then an
 * emitter number byte and a beam number byte.
 */
using System;
using Util;

namespace DIS
{
    public class TrackJamData
    {
        public EntityIdentifier entityID { get; set; }
        public byte emitterNumber { get; set; }
        public byte beamNumber { get; set; }

        public TrackJamData(Span<byte> d)
        {
            entityID = DecoderFactory.decode<EntityIdentifier>(d, 0);
            emitterNumber = d[6];
            beamNumber = d[7];
        }
    }
}
