namespace DIS {

  public class CollisionPdu : Pdu {

    /// <summary>
    /// PduFactory registers this as the creator for type byte 4.
    /// </summary>
    public static Pdu create(Datagram d) {
      return new CollisionPdu(d);
    }

    public CollisionPdu(Datagram d) : base(d) { }
  }
}
