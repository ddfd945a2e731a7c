/*
 * Reads five consecutive big-endian 32-bit floats (azimuth centre and sweep, elevation centre and
 * sweep, sweep sync) starting at a base offset the caller gives.
 */
using System;
using Util;

namespace DIS
{
    //beam data fields
    public class BeamData
    {
        /// <summary>
        /// With basei the caller can pass its whole buffer: EEBeam passes 24, so these floats fill
        /// bytes 24 to 43.
        /// </summary>
        public BeamData(Span<byte> d, int basei)
        {
            beamAzimuthCenter = BigEndianConverter.ReadSingle(d, basei + 0);
            beamAzimuthSweep = BigEndianConverter.ReadSingle(d, basei + 4);
            beamElevationCenter = BigEndianConverter.ReadSingle(d, basei + 8);
            beamElevationSweep = BigEndianConverter.ReadSingle(d, basei + 12);
            beamSweepSync = BigEndianConverter.ReadSingle(d, basei + 16);
        }

        public float beamAzimuthCenter { get; set; }
        public float beamAzimuthSweep { get; set; }
        public float beamElevationCenter { get; set; }
        public float beamElevationSweep { get; set; }
        public float beamSweepSync { get; set; }
    }
}
