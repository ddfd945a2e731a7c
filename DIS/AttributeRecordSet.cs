/*
 * Decodes the attribute records for one object: a 6-byte entity identifier, a 16-bit count, then
 * that many variable-length records packed back to back. The records are walked in order because
 * each record's own size fixes where the next one begins. The set's size adds the same sizes to
 * the 8-byte header.
 */
using System;
using Util;

namespace DIS
{
    public class AttributeRecordSet
    {
        public int size
        {
            get { 
                int ret = 8;//fixed index: objectId (6 bytes), attrRecordCount (2 bytes)

                foreach(AttributeRecord attr in attributeRecords)
                {
                    ret += attr.size;
                }

                return ret; 
            }
        }

        public AttributeRecordSet(Span<byte> d)
        {
            objectId = DecoderFactory.decode<EntityIdentifier>(d, 0);
            attributeRecordCount = DecoderFactory.decode<ushort>(d, 6);
            // The count must already be set here, because building the records reads it.
            attributeRecords = createAttributeRecords(d.Slice(8));
        }

        public EntityIdentifier objectId { get; set; }
        public ushort attributeRecordCount { get; set; }
        public AttributeRecord[] attributeRecords { get; set; }

        private AttributeRecord[] createAttributeRecords(Span<byte> d)
        {
            AttributeRecord[] ret = new AttributeRecord[attributeRecordCount];
            int pos = 0;
            for(int i = 0; i < attributeRecordCount; i++)
            {
                ret[i] = new AttributeRecord(d.Slice(pos));
                pos += ret[i].size;
            }

            return ret;
        }
    }
}
