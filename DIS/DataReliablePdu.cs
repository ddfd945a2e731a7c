namespace DIS {

  public class DataReliablePdu : Pdu {

    /// <summary>
    /// PduFactory registers this as the creator for type byte 60.
    /// </summary>
    public static Pdu create(Datagram d) {
      return new DataReliablePdu(d);
    }

    public DataReliablePdu(Datagram d) : base(d) { }
  }
}
