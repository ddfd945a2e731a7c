/*
 * Wraps a single strategy string as a named message. The base Message part is written and read
 * first, then the string. messageSize accounts for the string by its UTF-16 byte count plus a 1-
 * or 2-byte length prefix.
 */
using System.IO;
using System.Text;
using lorsaRen;

public class EnableStrategyMessage : Message
{

    public const string theFullName = "EnableStrategyMessage";

    private string myStrategy = "";


    public EnableStrategyMessage()
        : base()
    {
        myName = theFullName;
    }

    public static string theName { get { return theFullName; } }

    public string strategy
    {
        get { return myStrategy; }
        set { myStrategy = value; }
    }


    /// <summary>
    /// An empty strategy adds 1 byte, the prefix alone.
    /// </summary>
    protected override int messageSize()
    {
        return base.messageSize()
            + (Encoding.Unicode.GetByteCount(myStrategy) < 128 ? 1 : 2)
            + Encoding.Unicode.GetByteCount(myStrategy);
    }

    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myStrategy);
    }

    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
        myStrategy = reader.ReadString();
    }

    static EnableStrategyMessage() { }
}
