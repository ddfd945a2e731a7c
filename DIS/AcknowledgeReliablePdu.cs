/*
 * Wraps a datagram as an Acknowledge Reliable PDU; PduFactory maps type 55 here.
 */
namespace DIS {

  public class AcknowledgeReliablePdu : Pdu {

    public static Pdu create(Datagram d) {
      return new AcknowledgeReliablePdu(d);
    }

    public AcknowledgeReliablePdu(Datagram d) : base(d) { }
  }
}
