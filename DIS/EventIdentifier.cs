/*
 * Decodes a six-byte event identifier: a simulation address in bytes 0–3, then a signed big-endian
 * event number at offset 4.
 */
using System;
using Util;

namespace DIS
{
    public class EventIdentifier
    {
        public SimulationAddress simulationAddress;
        public Int16 eventId;

        public EventIdentifier(Span<byte> d)
        {
            simulationAddress = new SimulationAddress(d);
            eventId = BigEndianConverter.ReadInt16(d, 4);
        }
    }
}
