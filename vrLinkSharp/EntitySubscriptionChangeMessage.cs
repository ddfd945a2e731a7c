/*
 * Carries one flag saying whether an entity subscription is on, placed after the Message base
 * fields: messageSize adds one byte for it, serialize writes it after the base data, and
 * deserialize reads it back from that same position.
 */
using System.IO;

public class EntitySubscriptionChangeMessage : Message
{
    public const string theFullName = "EntitySubscriptionChangeMessage";

    public EntitySubscriptionChangeMessage()
    {
        myName = theFullName;
    }

    public static string theName
    {
        get
        {
            return theFullName;
        }
    }
    public bool subscribed
    {
        get { return mySubscribed; }
        set { mySubscribed = value; }
    }

    protected override int messageSize()
    {
        // BinaryWriter stores a bool as one byte, matching sizeof(bool).
        return base.messageSize() + sizeof(bool);
    }

    protected override void serialize(ref System.IO.BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(mySubscribed);
    }

    protected override void deserialize(ref System.IO.BinaryReader reader)
    {
        base.deserialize(ref reader);
        mySubscribed = reader.ReadBoolean();
    }

    bool mySubscribed;
}
