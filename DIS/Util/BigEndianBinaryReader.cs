using System;

namespace Util
{
    /// <summary>
    /// A BinaryReader that reads multi-byte values big-endian (network order)
    /// </summary>
    public class BigEndianBinaryReader : System.IO.BinaryReader
    {
        public BigEndianBinaryReader(System.IO.Stream s) : base(s)
        { }

        /// <summary>
        /// Only this read is overridden. The other reads keep BinaryReader's little-endian order.
        /// </summary>
        public override ushort ReadUInt16()
        {
            return BigEndianConverter.ReadUInt16(ReadBytes(2), 0);
        }
    }
}
