/*
 * Decodes a DiGuy PDU, exposing one entity identifier read at byte 16, not 12.
 */
namespace DIS {

/// <summary>
/// SISO-REF-010-2022, 5.5.5.26
/// </summary>
  public class DiGuyPdu : Pdu {

    public static Pdu create(Datagram d) {
      return new DiGuyPdu(d);
    }

    public DiGuyPdu(Datagram d) : base(d) { }

    public EntityIdentifier entityId {
      get { return DecoderFactory.decode<EntityIdentifier>(myData.bytes, 16, 0); }
    }
  }
}
