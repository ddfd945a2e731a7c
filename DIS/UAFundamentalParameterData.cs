/*
 * Reads 20 bytes of acoustic beam parameters: two big-endian unsigned 16-bit fields (emission
 * parameter index and scan pattern), then four 32-bit floats for centre azimuth, azimuthal
 * beamwidth, beamCenterDE and beamwidthDE.
 */
using System;
using Util;

namespace DIS
{
    //UA fundamental parameter data page 279
    public class UAFundamentalParameterData
    {
        public UAFundamentalParameterData(Span<byte> d)
        {
            activeEmissionParameterIndex = BigEndianConverter.ReadUInt16(d, 0);
            scanPattern = BigEndianConverter.ReadUInt16(d, 2);
            centerAzimuth = BigEndianConverter.ReadSingle(d, 4);
            azimuthalBeamwidth = BigEndianConverter.ReadSingle(d, 8);
            beamCenterDE = BigEndianConverter.ReadSingle(d, 12);
            beamwidthDE = BigEndianConverter.ReadSingle(d, 16);
        }

        public ushort activeEmissionParameterIndex{get;set;}
        public ushort scanPattern { get; set; }
        public float centerAzimuth { get; set; }
        public float azimuthalBeamwidth { get; set; }
        public float beamCenterDE { get; set; }
        public float beamwidthDE { get; set; }
    }
}
