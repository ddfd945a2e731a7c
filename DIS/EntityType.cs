/*
 * Holds a seven-part entity type (kind, domain, country, category, subcategory, specific, extra)
 * that is either decoded from an eight-byte big-endian buffer or given directly. It offers indexed
 * access through EnumFields and a colon-joined text form. The byte-array constructor wraps the
 * array in a stream reader and hands it to decode, which reads the fields in wire order.
 */
namespace DIS
{
    public class EntityType
    {
        public enum EnumFields { KIND, DOMAIN, COUNTRY, CATEGORY, SUBCATEGORY, SPECIFIC, EXTRA };

        public EntityType(byte[] d)
        {
            Util.BigEndianBinaryReader reader = new Util.BigEndianBinaryReader(new System.IO.MemoryStream(d));
            decode(ref reader);
        }

        public EntityType(int kind, int domain, int country, int category, 
            int subCategory, int specific, int extra)
        {
            this.kind = kind;
            this.domain = domain;
            this.country = country;
            this.category = category;
            this.subCategory = subCategory;
            this.specific = specific;
            this.extra = extra;
        }

        /// <summary>
        /// Returns -1 for any value outside the seven enum members, such as an out-of-range integer
        /// cast to EnumFields.
        /// </summary>
        public int field(EnumFields f)
        {
            switch (f)
            {
            case EnumFields.KIND:
                return kind;
            case EnumFields.DOMAIN:
                return domain;
            case EnumFields.COUNTRY:
                return country;
            case EnumFields.CATEGORY:
                return category;
            case EnumFields.SUBCATEGORY:
                return subCategory;
            case EnumFields.SPECIFIC:
                return specific;
            case EnumFields.EXTRA:
                return extra;
            }
            return -1;
        }

        /// <summary>
        /// Consumes exactly eight bytes from the reader's current position, one byte per field
        /// except country, which takes two; the reading order must match the wire layout.
        /// </summary>
        public void decode(ref Util.BigEndianBinaryReader d)
        {
            kind = d.ReadByte();
            domain = d.ReadByte();
            country = d.ReadUInt16();
            category = d.ReadByte();
            subCategory = d.ReadByte();
            specific = d.ReadByte();
            extra = d.ReadByte();
        }

        public int kind { get; set; }
        public int domain { get; set; }
        public int country { get; set; }
        public int category { get; set; }
        public int subCategory { get; set; }
        public int specific { get; set; }
        public int extra { get; set; }

        /// <summary>
        /// For example, fields 1, 2, 10, 1, 2, 3, 0 print as "1:2:10:1:2:3:0".
        /// </summary>
        override public string ToString() {
            return string.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}", kind, domain, country, category, subCategory, specific, extra);
        }
    }
}
