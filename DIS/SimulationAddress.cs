/*
 * Decodes a four-byte simulation address as two big-endian signed 16-bit numbers, site then
 * application, and prints them as "site:application", for example "1:3".
 */
using System;
using Util;

namespace DIS
{
    public class SimulationAddress
    {
        public Int16 site;
        public Int16 application;

        public override String ToString()
        {
            return String.Format("{0}:{1}", site, application);
        }

        public SimulationAddress(Span<byte> d)
        {
            site = BigEndianConverter.ReadInt16(d, 0);
            application = BigEndianConverter.ReadInt16(d, 2);
        }
    }
}
