/*
 * Decodes one attribute record: a 32-bit type, then a 16-bit length that counts the 6-byte header,
 * then the remaining bytes as raw data.
 */
using System;
using Util;

namespace DIS
{
    public class AttributeRecord
    {
        public int size
        {
            get { return 6 + data.Length; }
        }

        public AttributeRecord(Span<byte> d)
        {
            recordType = BigEndianConverter.ReadUInt32(d, 0);
            // The stored length leaves out the header, so a wire length of 10 yields 4 data bytes.
            recordLength = (ushort)(BigEndianConverter.ReadUInt16(d, 4) - 6);
            data = DecoderFactory.decode<byte[]>(d, 6, recordLength);
        }
        public uint recordType { get; set; }
        public ushort recordLength { get; set; }
        public byte[] data { get; set; }
    }
}
