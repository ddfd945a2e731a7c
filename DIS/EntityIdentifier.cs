/*
 * Reads an entity identifier as three big-endian 16-bit values from the first six bytes of a span,
 * and orders identifiers by site, then application, then entity.
 */
using System;
using Util;

namespace DIS
{
    /// <summary>
    /// Entity identifier record: site, application and entity, 16 bits each
    /// </summary>
    public class EntityIdentifier : IComparable<EntityIdentifier>
    {
        public EntityIdentifier(Span<byte> d)
        {
            site = BigEndianConverter.ReadUInt16(d, 0);
            application = BigEndianConverter.ReadUInt16(d, 2);
            entity = BigEndianConverter.ReadUInt16(d, 4);
        }

        public ushort site { get; }
        public ushort application { get; }
        public ushort entity { get; }

        /// <summary>
        /// The number of bytes the record takes in a PDU, so a caller can add it to its position to
        /// step past the record.
        /// </summary>
        public int size
        {
            get { return 6; }
        }

        /// <summary>
        /// Example: 1:2:3 sorts before 1:3:0 because the sites tie and application 2 is lower;
        /// entity decides only when both earlier fields tie.
        /// </summary>
        public int CompareTo(EntityIdentifier other)
        {
            int rval = site.CompareTo(other.site);
            if (rval == 0)
                rval = application.CompareTo(other.application);
            if (rval == 0)
                rval = entity.CompareTo(other.entity);
            return rval;
        }

        override public string ToString()
        {
            return string.Format("{0}:{1}:{2}", site, application, entity);
        }
    }
}
