namespace DIS {

  public class DirectedEnergyFirePdu : Pdu {

    /// <summary>
    /// PduFactory registers this as the creator for type byte 68.
    /// </summary>
    public static Pdu create(Datagram d) {
      return new DirectedEnergyFirePdu(d);
    }

    public DirectedEnergyFirePdu(Datagram d) : base(d) { }
  }
}
