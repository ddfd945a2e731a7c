/// <summary>
/// Carries a single strategy name as a message. It is written and read after the base fields, and
/// messageSize counts its UTF-16 byte length plus a 1-byte prefix below 128 bytes, else 2.
/// </summary>
public class DisableStrategyMessage : Message
{
    public static string theName { get { return theFullName; } }
    public string strategy { get { return myStrategy; } set { myStrategy = value; } }
    public const string theFullName = "DisableStrategyMessage";
    public DisableStrategyMessage() : base()
    {
        myName = theFullName;
    }

    protected override int messageSize()
    {
        return base.messageSize() + (System.Text.Encoding.Unicode.GetByteCount(myStrategy) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myStrategy);
    }

    protected override void serialize(ref System.IO.BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myStrategy);
    }

    protected override void deserialize(ref System.IO.BinaryReader reader)
    {
        base.deserialize(ref reader);
        myStrategy = reader.ReadString();
    }

    /// <summary>
    /// Starts empty so sizing and writing work before a strategy is set.
    /// </summary>
    private string myStrategy = "";
}
