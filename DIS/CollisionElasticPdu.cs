namespace DIS {

  public class CollisionElasticPdu : Pdu {

    /// <summary>
    /// PduFactory registers this as the creator for type byte 66.
    /// </summary>
    public static Pdu create(Datagram d) {
      return new CollisionElasticPdu(d);
    }

    public CollisionElasticPdu(Datagram d) : base(d) { }
  }
}
