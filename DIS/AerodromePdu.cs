/*
 * Wraps a datagram as an Aerodrome PDU; PduFactory maps type 222 to create.
 */
namespace DIS {

  public class AerodromePdu : Pdu {

    public static Pdu create(Datagram d) {
      return new AerodromePdu(d);
    }

    public AerodromePdu(Datagram d) : base(d) { }
  }
}
