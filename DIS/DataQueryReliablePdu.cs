namespace DIS {

  public class DataQueryReliablePdu : Pdu {

    /// <summary>
    /// PduFactory registers this as the creator for type byte 58.
    /// </summary>
    public static Pdu create(Datagram d) {
      return new DataQueryReliablePdu(d);
    }

    public DataQueryReliablePdu(Datagram d) : base(d) { }
  }
}
