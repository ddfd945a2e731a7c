/*
 * Names a removed entity by a single id string. After the base Message fields, the id is sized,
 * written and read in that one position. Its size is its UTF-16 byte count plus a length prefix of
 * 1 byte below 128 bytes, or 2 bytes from 128 on.
 */
using System.IO;
using System.Text;
using lorsaRen;

public class EntityRemovedMessage : Message
{

    public const string theFullName = "EntityRemovedMessage";

    private string myId = "";


    public EntityRemovedMessage()
        : base()
    {
        myName = theFullName;
    }

    public static string theName { get { return theFullName; } }

    public string id
    {
        get { return myId; }
        set { myId = value; }
    }


    protected override int messageSize()
    {
        return base.messageSize()
            + (Encoding.Unicode.GetByteCount(myId) < 128 ? 1 : 2)
            + Encoding.Unicode.GetByteCount(myId);
    }

    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myId);
    }

    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
        myId = reader.ReadString();
    }

    static EntityRemovedMessage() { }
}
