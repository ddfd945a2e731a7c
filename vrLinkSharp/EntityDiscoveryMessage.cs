/*
 * Announces a discovered entity: an id, an entity identifier and an EntityType whose seven parts
 * are packed into 8 bytes. Sizing, writing and reading all follow the same order after the base
 * Message fields. deserialize overwrites the parts of the current myType rather than creating a
 * new one.
 */
using System.IO;
using System.Text;
using lorsaRen;

public class EntityDiscoveryMessage : Message
{

    public const string theFullName = "EntityDiscoveryMessage";

    private string myId = "";
    private string myEntityIdentifier = "";
    private EntityType myType = new EntityType();


    public EntityDiscoveryMessage()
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

    public string entityIdentifier
    {
        get { return myEntityIdentifier; }
        set { myEntityIdentifier = value; }
    }

    public EntityType type
    {
        get { return myType; }
        set { myType = value; }
    }


    /// <summary>
    /// The fixed 8 covers kind, domain, category, subCategory, specific and extra at 1 byte each,
    /// plus country at 2 bytes. For id "ab" (4 UTF-16 bytes) and an empty identifier, the total is
    /// base + 1 + 4 + 1 + 0 + 8 = base + 14.
    /// </summary>
    protected override int messageSize()
    {
        return base.messageSize()
            + (Encoding.Unicode.GetByteCount(myId) < 128 ? 1 : 2)
            + Encoding.Unicode.GetByteCount(myId)
            + (Encoding.Unicode.GetByteCount(myEntityIdentifier) < 128 ? 1 : 2)
            + Encoding.Unicode.GetByteCount(myEntityIdentifier)
            + 8;
    }

    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myId);
        writer.Write(myEntityIdentifier);
        // Each part is narrowed to sbyte, and country to short, so only values within those ranges
        // read back unchanged.
        writer.Write((sbyte)myType.kind);
        writer.Write((sbyte)myType.domain);
        writer.Write((short)myType.country);
        writer.Write((sbyte)myType.category);
        writer.Write((sbyte)myType.subCategory);
        writer.Write((sbyte)myType.specific);
        writer.Write((sbyte)myType.extra);
    }

    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
        myId = reader.ReadString();
        myEntityIdentifier = reader.ReadString();
        myType.kind = reader.ReadSByte();
        myType.domain = reader.ReadSByte();
        myType.country = reader.ReadInt16();
        myType.category = reader.ReadSByte();
        myType.subCategory = reader.ReadSByte();
        myType.specific = reader.ReadSByte();
        myType.extra = reader.ReadSByte();
    }

    static EntityDiscoveryMessage() { }
}
