namespace Util
{
    /// <summary>
    /// An IPv4 address as a number (a.b.c.d is a&lt;&lt;24 | b&lt;&lt;16 | c&lt;&lt;8 | d); 0 is unset
    /// </summary>
    public class IPv4Address
    {
        /// <summary>
        /// val stays 0 here, which means unset.
        /// </summary>
        public IPv4Address()
        { }

        public IPv4Address(uint val)
        {
            this.val = val;
        }

        public uint val { get; }

        override public string ToString()
        {
            // The most significant byte prints first, so 0x01020304 prints as 1.2.3.4.
            return string.Format("{0}.{1}.{2}.{3}", val >> 24, (val >> 16) & 0xff, (val >> 8) & 0xff, val & 0xff);
        }
    }
}
