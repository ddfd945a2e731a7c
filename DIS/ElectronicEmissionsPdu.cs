/*
 * Decodes an Electronic Emissions PDU. The emitting entity and event identifiers are read through
 * DecoderFactory. The update indicator and system count are taken as raw bytes at 24 and 25. The
 * emitter systems are walked from byte 28, where each system's reported length decides where the
 * next one begins. Nothing is cached, so each get re-reads the datagram.
 */
using System;

namespace DIS
{
    public class ElectronicEmissionsPdu : Pdu
    {
        public static Pdu create(Datagram d) {
          return new ElectronicEmissionsPdu(d);
        }

        public ElectronicEmissionsPdu(Datagram d)
            : base(d)
        {
        }

        public EntityIdentifier emittingEntityID
        {
            get { return DecoderFactory.decode<EntityIdentifier>(myData.bytes, 12, 0); }
        }

        public EventIdentifier eventID
        {
            get { return DecoderFactory.decode<EventIdentifier>(myData.bytes, 18, 0); }
        }

        public byte stateUpdateIndicator
        {
            get { return myData.bytes[24]; }
        }

        public byte numberOfSystems
        {
            get { return myData.bytes[25]; }
        }

        public ElectromagneticEmitterSystem[] electromagneticEmitterSystems
        {
            get
            {
                ElectromagneticEmitterSystem[] rval = new ElectromagneticEmitterSystem[numberOfSystems];
                // Systems start at 28, skipping bytes 26–27. With system sizes 20 and 24, the
                // third system begins at 28 + 20 + 24 = 72.
                int offset = 28;
                for (int idx = 0; idx < numberOfSystems; idx++)
                {
                    rval[idx] = new ElectromagneticEmitterSystem(myData.bytes.AsSpan()[offset..]);
                    offset += rval[idx].getSizeInBytes();
                }
                return rval;
            }
        }
    }
}
