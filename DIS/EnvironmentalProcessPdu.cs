/*
 * Decodes an environmental process PDU on demand: each property reads its field from a fixed
 * offset in the datagram bytes every time it is called. Fixed fields fill bytes 12 to 31.
 * Environment records follow from byte 32, and their count is read from the 16-bit value at 28.
 */
using System;

namespace DIS
{
    public class EnvironmentalProcessPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new EnvironmentalProcessPdu(d);
        }

        public EnvironmentalProcessPdu(Datagram d): base(d) {}

        public EntityIdentifier environmentalProcessId
        {
            get { return DecoderFactory.decode <EntityIdentifier> (myData.bytes, 12); }
        }

        public EntityType environmentType
        {
            get { return DecoderFactory.decode<EntityType>(myData.bytes, 18); }
        }

        public byte modelType
        {
            get { return myData.bytes[26]; }
        }

        public byte environmentStatus
        {
            get { return myData.bytes[27]; }
        }

        public ushort numberOfEnvironmentalRecords
        {
            get { return Util.BigEndianConverter.ReadUInt16(myData.bytes, 28); }
        }

        public ushort sequenceNumber
        {
            get { return Util.BigEndianConverter.ReadUInt16(myData.bytes, 30); }
        }

        public EnvironmentRecord[] environmentRecords
        {
            get
            {
                EnvironmentRecord[] temp = new EnvironmentRecord[numberOfEnvironmentalRecords];
                int offset = 32; //start of environmental records
                for (int i = 0; i < numberOfEnvironmentalRecords; i++)
                {
                    // Records vary in length, so each record's own size sets where the next one
                    // starts; sizes 12 and 20 would place records at 32, 44 and 64.
                    temp[i] = new EnvironmentRecord(myData.bytes.AsSpan().Slice(offset));
                    offset += temp[i].size;
                }
                return temp;
            }
        }
    }
}
