namespace DIS {

  public class CommentReliablePdu : Pdu {

    /// <summary>
    /// PduFactory registers this as the creator for type byte 62.
    /// </summary>
    public static Pdu create(Datagram d) {
      return new CommentReliablePdu(d);
    }

    public CommentReliablePdu(Datagram d) : base(d) { }
  }
}
