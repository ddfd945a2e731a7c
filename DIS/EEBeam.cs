/*
 * Decodes an electromagnetic emitter beam: a fixed 52-byte block of header bytes, fundamental
 * parameters, beam geometry, status bytes and jamming technique, then one 8-byte track/jam entry
 * per target. The target count at byte 45 drives both the loop and getSizeInBytes, and
 * ElectromagneticEmitterSystem uses that size to find the next beam.
 */
using System;
using Util;

namespace DIS
{
    /// <summary>
    /// EE Beam Data, page 215
    /// </summary>
    public class EEBeam
    {
        public EEBeam(Span<byte> d)
        {
            beamDataLength = d[0];
            beamNumber = d[1];
            beamParameterIndex = BigEndianConverter.ReadUInt16(d, 2);
            // The sub-records read the unsliced buffer at absolute offsets: parameters at 4–23,
            // geometry at 24–43 and jamming at 48–51.
            fundamentalParameterData = new EEFundamentalParameterData(d, 4);
            data = new BeamData(d, 24);
            beamFunction = d[44];
            numberOfTargets = d[45];
            highDensityTrackJam = d[46];
            beamStatus = d[47];
            jammingTechnique = new JammingTechnique(d, 48);
            trackJamDatum = new TrackJamData[numberOfTargets];
            int pos = 52;
            for (int i = 0; i < numberOfTargets; i++)
            {
                trackJamDatum[i] = new TrackJamData(d.Slice(pos, 8));
                pos += 8;
            }
        }

        /// <summary>
        /// With 3 targets this gives 52 + 24 = 76 bytes.
        /// </summary>
        public int getSizeInBytes()
        {
            return (52 + 8 * numberOfTargets);
        }

        public byte beamDataLength;
        public byte beamNumber;
        public ushort beamParameterIndex;
        public EEFundamentalParameterData fundamentalParameterData;
        public BeamData data;
        public byte beamFunction;
        public byte numberOfTargets;
        public byte highDensityTrackJam;
        public byte beamStatus;
        public JammingTechnique jammingTechnique;
        public TrackJamData[] trackJamDatum;
    }
}
