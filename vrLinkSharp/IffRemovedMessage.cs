/*
 * Carries the host global identifier and embedded index of an Iff system that has been removed,
 * and converts them to and from a binary stream after the base message fields.
 */
using System.IO;
using System.Text;

public class IffRemovedMessage : Message
{
    /// <summary>Name of this message for use in message ontologies</summary>
    public const string theFullName = "IffRemovedMessage";

    public static string theName
    {
        get { return theFullName; }
    }

    private string myHostGlobalIdentifier = "";

    public string hostGlobalIdentifier
    {
        set { myHostGlobalIdentifier = value; }
        get { return myHostGlobalIdentifier; }
    }

    private ushort myEmbeddedIndex = 0;

    public ushort embeddedIndex
    {
        set { myEmbeddedIndex = value; }
        get { return myEmbeddedIndex; }
    }

    /// <summary>IffRemovedMessage constructor</summary>
    public IffRemovedMessage()
    {
        myName = theFullName;
    }

    /// <summary>
    /// Adds a one-byte prefix when the identifier's UTF-16 byte count is under 128 and a two-byte
    /// prefix otherwise, then that byte count, then 2 for the ushort index. For example, "X1" gives
    /// 1+4+2=7 bytes.
    /// </summary>
    protected override int messageSize()
    {
        return base.messageSize() +
            (Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) < 128 ? 1 : 2) +
            Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) +
            2;
    }


    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myHostGlobalIdentifier);
        writer.Write(myEmbeddedIndex);
    }


    /// <summary>
    /// Reads the identifier and then the index, the same order serialize writes them, so both
    /// methods must change together.
    /// </summary>
    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
        myHostGlobalIdentifier = reader.ReadString();
        myEmbeddedIndex = reader.ReadUInt16();
    }
}
