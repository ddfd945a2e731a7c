namespace DIS {

  public class DataQueryPdu : Pdu {

    /// <summary>
    /// PduFactory registers this as the creator for type byte 18.
    /// </summary>
    public static Pdu create(Datagram d) {
      return new DataQueryPdu(d);
    }

    public DataQueryPdu(Datagram d) : base(d) { }
  }
}
