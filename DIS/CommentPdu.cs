namespace DIS {

  public class CommentPdu : Pdu {

    /// <summary>
    /// PduFactory registers this as the creator for type byte 22.
    /// </summary>
    public static Pdu create(Datagram d) {
      return new CommentPdu(d);
    }

    public CommentPdu(Datagram d) : base(d) { }
  }
}
