namespace DIS {

  public class CreateEntityReliablePdu : Pdu {

    /// <summary>
    /// PduFactory registers this as the creator for type byte 51.
    /// </summary>
    public static Pdu create(Datagram d) {
      return new CreateEntityReliablePdu(d);
    }

    public CreateEntityReliablePdu(Datagram d) : base(d) { }
  }
}
