/*
 * Decodes a UaPdu on demand from the datagram bytes. Fixed fields sit at bytes 12 to 31, and three
 * variable lists follow in order: shafts, then APAs, then emitter systems. Each list's count is a
 * byte at 29, 30 or 31. The start of each later list is computed from the earlier counts, so those
 * counts must match the data for the later lists to be read at the right place.
 */
using System;

namespace DIS
{
    public class UaPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new UaPdu(d);
        }

        public UaPdu(Datagram d): base(d) {}

        public EntityIdentifier emittingEntityID
        {
            get { return DecoderFactory.decode <EntityIdentifier> (myData.bytes, 12); }
        }

        public EntityIdentifier eventId
        {
            get { return DecoderFactory.decode<EntityIdentifier>(myData.bytes, 18); }
        }

        /// <summary>
        /// Casting to sbyte makes bytes 128 to 255 negative, so 0xFF reads as -1.
        /// </summary>
        public sbyte stateChangeIndicator
        {
            get { return (sbyte)myData.bytes[24]; }
        }

        /// <summary>
        /// Byte 25 is skipped; the index occupies bytes 26 and 27.
        /// </summary>
        public ushort passiveParameterIndex
        {
            get { return Util.BigEndianConverter.ReadUInt16(myData.bytes, 26); }
        }

        public byte propulsionPlantConfiguration
        {
            get { return myData.bytes[28]; }
        }

        public byte numberOfShafts
        {
            get { return myData.bytes[29]; }
        }

        public byte numberOfAPAs
        {
            get { return myData.bytes[30]; }
        }

        public byte numberOfUAEmitterSystems
        {
            get { return myData.bytes[31]; }
        }

        /// <summary>
        /// Shaft entries start at byte 32 and are stepped 8 bytes at a time.
        /// </summary>
        public ShaftRPM[] shafts
        {
            get
            {
                ShaftRPM[] temp = new ShaftRPM[numberOfShafts];
                int offsetPosition = 32;
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = new ShaftRPM(myData.bytes.AsSpan(offsetPosition));
                    offsetPosition += 8;
                }
                return temp;
            }
        }

        public APA[] APAs
        {
            get
            {
                APA[] temp = new APA[numberOfAPAs];
                int offsetPosition = apaDataOffset;
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = new APA(myData.bytes.AsSpan(offsetPosition));
                    offsetPosition += 4;
                }
                return temp;
            }
        }

        /// <summary>
        /// Emitter systems vary in size, so each one's getSizeInBytes moves the offset to the start
        /// of the next.
        /// </summary>
        public AcousticEmitterSystem[] emitterSystems
        {
            get
            {
                AcousticEmitterSystem[] temp = new AcousticEmitterSystem[numberOfUAEmitterSystems];
                int offsetPosition = emitterSystemsOffset;
                for (int i = 0; i < temp.Length; i++)
                {
                    temp[i] = new AcousticEmitterSystem(myData.bytes.AsSpan().Slice(offsetPosition));
                    offsetPosition += temp[i].getSizeInBytes();
                }
                return temp;
            }
        }

        /// <summary>
        /// With 2 shafts this gives 32 + 16 = 48.
        /// </summary>
        private int apaDataOffset
        {
            get { return 32 + (8 * numberOfShafts); }
        }

        private int emitterSystemsOffset
        {
            // Adds 4 bytes per APA after the shafts, so 2 shafts and 3 APAs give 48 + 12 = 60.
            get { return 32 + (8 * numberOfShafts) + (4 * numberOfAPAs); }
        }
    }
}
