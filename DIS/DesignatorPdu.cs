/*
 * Decodes a Designator PDU, exposing only the designating entity's identifier read at byte 12.
 */
namespace DIS {

/// <summary>
/// 28.3
/// </summary>
  public class DesignatorPdu : Pdu {

    public static Pdu create(Datagram d) {
      return new DesignatorPdu(d);
    }

    public DesignatorPdu(Datagram d) : base(d) { }

    public EntityIdentifier designatingEntityID
    {
        get { return DecoderFactory.decode<EntityIdentifier>(myData.bytes, 12, 0); }
    }
    
  }
}
