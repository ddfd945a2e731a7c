namespace DIS
{
    /// <summary>
    /// One received UDP payload, with its sender and the time it was received (Util.TimeSource clock)
    /// </summary>
    public class Datagram
    {
        /// <summary>
        /// Keeps the given array without copying it. PDU readers index bytes directly, so length is
        /// not a bound on what they read.
        /// </summary>
        public Datagram(byte[] bytes, int length, Util.IPv4Address address, double timeStamp)
        {
            this.bytes = bytes;
            this.length = length;
            this.address = address;
            this.timeStamp = timeStamp;
        }

        public byte[] bytes { get; }
        public int length { get; }
        public Util.IPv4Address address { get; }
        public double timeStamp { get; }

        override public string ToString()
        {
            // For example, "144 bytes from <address> at 12.345"; the time is shown to three
            // decimals.
            return string.Format("{0} bytes from {1} at {2:0.000}", length, address, timeStamp);
        }
    }
}
