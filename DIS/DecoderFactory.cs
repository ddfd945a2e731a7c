/*
 * Keeps a static registry that maps a type's short name to a decoder, filled once by the static
 * constructor. Its generic decode looks up the decoder for T and casts the boxed result back to T.
 * Records across the namespace call decode<T>(buffer, offset) instead of reading the bytes
 * themselves, so supporting a new field type means registering a decoder here.
 */
using System;
using System.Collections.Generic;
using Util;

namespace DIS
{
    public static class DecoderFactory
    {
        static DecoderFactory()
        {
            addDecoder(typeof(byte).Name, new UInt8Decoder());
            addDecoder(typeof(sbyte).Name, new Int8Decoder());
            addDecoder(typeof(ushort).Name, new UInt16Decoder());
            addDecoder(typeof(short).Name, new Int16Decoder());
            addDecoder(typeof(uint).Name, new UInt32Decoder());
            addDecoder(typeof(int).Name, new Int32Decoder());
            addDecoder(typeof(ulong).Name, new UInt64Decoder());
            addDecoder(typeof(long).Name, new Int64Decoder());
            addDecoder(typeof(float).Name, new FloatDecoder());
            addDecoder(typeof(double).Name, new DoubleDecoder());
            addDecoder(typeof(String).Name, new StringDecoder());
            addDecoder(typeof(Vector3).Name, new Vector3Decoder());
            addDecoder(typeof(Vector3d).Name, new Vector3dDecoder());
            addDecoder(typeof(EntityIdentifier).Name, new EntityIdDecoder());
            addDecoder(typeof(EntityType).Name, new EntityTypeDecoder());
            addDecoder(typeof(SimulationAddress).Name, new SimulationAddressDecoder());
            addDecoder(typeof(EventIdentifier).Name, new EventIdentifierDecoder());
            addDecoder(typeof(ClockTime).Name, new ClockTimeDecoder());
            addDecoder(typeof(TaitBryan).Name, new TaitBryanDecoder());
            addDecoder(typeof(ModulationType).Name, new ModulationDecoder());
            addDecoder(typeof(byte[]).Name, new ByteArrayDecoder());
            addDecoder(typeof(SilentEntitySystem).Name, new SilentEntitySystemDecoder());

        }

        /// <summary>
        /// A later registration under the same name replaces the earlier one, so a caller can
        /// override a built-in decoder after the static constructor has run.
        /// </summary>
        public static void addDecoder(string name, Decoder decoder)
        {
            if (!myDecoders.ContainsKey(name))
            {
                myDecoders.Add(name, decoder);
            } else
            {
                myDecoders[name] = decoder;//reassign, latest assignment preference
            }
        }

        /// <summary>
        /// The lookup key is Type.Name, which leaves out the namespace, so two types with the same
        /// short name share one slot; byte[] is keyed as "Byte[]".
        /// </summary>
        public static T decode<T>(Span<byte> d, int pos, int len = 0)
        {
            Decoder decoder = null;
            if (!myDecoders.TryGetValue(typeof(T).Name, out decoder))
            {
                // An unregistered T fails here instead of returning a default value. A decoder
                // that returns some other type fails at the cast below.
                throw new Exception(String.Format("Unknown Attribute type: {0}", typeof(T).Name));
            }

            return (T)decoder.decode(d, pos, len);
        }

        static private Dictionary<string, Decoder> myDecoders = new Dictionary<string, Decoder>();
    }
}
