/*
 * Wraps a datagram as an Action Response PDU; PduFactory maps type 17 here.
 */
namespace DIS {

  public class ActionResponsePdu : Pdu {

    public static Pdu create(Datagram d) {
      return new ActionResponsePdu(d);
    }

    public ActionResponsePdu(Datagram d) : base(d) { }
  }
}
