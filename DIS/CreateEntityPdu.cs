namespace DIS {

  public class CreateEntityPdu : Pdu {

    /// <summary>
    /// PduFactory registers this as the creator for type byte 11.
    /// </summary>
    public static Pdu create(Datagram d) {
      return new CreateEntityPdu(d);
    }

    public CreateEntityPdu(Datagram d) : base(d) { }
  }
}
