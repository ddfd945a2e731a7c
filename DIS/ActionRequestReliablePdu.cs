/*
 * Wraps a datagram as an Action Request Reliable PDU; PduFactory maps type 56 here.
 */
namespace DIS {

  public class ActionRequestReliablePdu : Pdu {

    public static Pdu create(Datagram d) {
      return new ActionRequestReliablePdu(d);
    }

    public ActionRequestReliablePdu(Datagram d) : base(d) { }
  }
}
