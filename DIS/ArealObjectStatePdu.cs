/*
 * Wraps a datagram as an Areal Object State PDU; PduFactory maps type 45 here.
 */
namespace DIS {

  public class ArealObjectStatePdu : Pdu {

    public static Pdu create(Datagram d) {
      return new ArealObjectStatePdu(d);
    }

    public ArealObjectStatePdu(Datagram d) : base(d) { }
  }
}
