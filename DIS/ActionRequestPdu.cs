/*
 * Wraps a datagram as an Action Request PDU; PduFactory maps type 16 here.
 */
namespace DIS {

  public class ActionRequestPdu : Pdu {

    public static Pdu create(Datagram d) {
      return new ActionRequestPdu(d);
    }

    public ActionRequestPdu(Datagram d) : base(d) { }
  }
}
