/*
 * Decodes a silent entity system from the start of the buffer: two 16-bit counts, an eight-byte
 * entity type at offset 4, then one 32-bit appearance record per count from offset 12.
 */
using System;
using Util;

namespace DIS
{
    /// <summary>
    /// Silent entity system record (DIS 7, 6.2.79): number of entities, number of appearance records, entity type, appearance records
    /// </summary>
    public class SilentEntitySystem
    {
        public SilentEntitySystem(Span<byte> d)
        {
            numberOfEntities = BigEndianConverter.ReadUInt16(d, 0);
            numberOfAppearanceRecords = BigEndianConverter.ReadUInt16(d, 2);
            // Calls the EntityType decoder directly instead of going through DecoderFactory,
            // passing pos 4 into the unsliced buffer.
            entityType = (EntityType)new EntityTypeDecoder().decode(d, 4);
            appearanceRecords = new uint[numberOfAppearanceRecords];
            for (int idx = 0; idx < numberOfAppearanceRecords; idx++)
            {
                appearanceRecords[idx] = BigEndianConverter.ReadUInt32(d, 12 + 4 * idx);
            }
        }

        public ushort numberOfEntities { get; }
        public ushort numberOfAppearanceRecords { get; }
        public EntityType entityType { get; }
        public uint[] appearanceRecords { get; }

        /// <summary>
        /// Mirrors the layout read above, so 3 appearance records give 12 + 12 = 24 bytes.
        /// </summary>
        public int size
        {
            get { return 12 + 4 * numberOfAppearanceRecords; }
        }

    }
}
