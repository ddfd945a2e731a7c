/*
 * Wraps a datagram as an Acknowledge PDU; PduFactory maps type 15 to create.
 */
namespace DIS {

  public class AcknowledgePdu : Pdu {

    public static Pdu create(Datagram d) {
      return new AcknowledgePdu(d);
    }

    public AcknowledgePdu(Datagram d) : base(d) { }
  }
}
