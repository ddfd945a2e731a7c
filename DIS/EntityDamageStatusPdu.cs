namespace DIS {

  public class EntityDamageStatusPdu : Pdu {

    /// <summary>
    /// PduFactory registers this as the creator for type byte 69.
    /// </summary>
    public static Pdu create(Datagram d) {
      return new EntityDamageStatusPdu(d);
    }

    public EntityDamageStatusPdu(Datagram d) : base(d) { }
  }
}
