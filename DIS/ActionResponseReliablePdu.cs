/*
 * Wraps a datagram as an Action Response Reliable PDU; PduFactory maps type 57 to create.
 */
namespace DIS {

  public class ActionResponseReliablePdu : Pdu {

    public static Pdu create(Datagram d) {
      return new ActionResponseReliablePdu(d);
    }

    public ActionResponseReliablePdu(Datagram d) : base(d) { }
  }
}
