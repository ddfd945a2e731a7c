namespace DIS {

  public class EntityStateUpdatePdu : Pdu {

    /// <summary>
    /// PduFactory registers this as the creator for type byte 67.
    /// </summary>
    public static Pdu create(Datagram d) {
      return new EntityStateUpdatePdu(d);
    }

    public EntityStateUpdatePdu(Datagram d) : base(d) { }
  }
}
