/*
 * Reads five big-endian 32-bit floats from 20 consecutive bytes at a base offset the caller gives:
 * frequency, frequency range, effective radiated power, pulse repetition frequency and pulse
 * width.
 */
using System;
using Util;

namespace DIS
{
    //EE fundamental parameter data
    public class EEFundamentalParameterData
    {
        /// <summary>
        /// EEBeam passes its own buffer with base 4, so these fields fill bytes 4 to 23 of the
        /// beam.
        /// </summary>
        public EEFundamentalParameterData(Span<byte> d, int basei)
        {
            frequency = BigEndianConverter.ReadSingle(d, basei + 0);
            frequencyRange = BigEndianConverter.ReadSingle(d, basei + 4);
            effectiveRadiatedPower = BigEndianConverter.ReadSingle(d, basei + 8);
            pulseRepetitionFrequency = BigEndianConverter.ReadSingle(d, basei + 12);
            pulseWidth = BigEndianConverter.ReadSingle(d, basei + 16);

        }


        public float frequency;
        public float frequencyRange;
        public float effectiveRadiatedPower;
        public float pulseRepetitionFrequency;
        public float pulseWidth;


    }
}
