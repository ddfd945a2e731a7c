/// <summary>
/// Reports the removal of an emitter identified by its host's global identifier and embedded index.
/// Its layout and sizing match EmitterDiscoveryMessage field for field, so both are read with the
/// same steps.
/// </summary>
public class EmitterRemovedMessage : Message
{
    public static string theName { get { return theFullName; } }
    public string hostGlobalIdentifier { get { return myHostGlobalIdentifier; } set { myHostGlobalIdentifier = value; } }
    public ushort embeddedIndex { get { return myEmbeddedIndex; } set { myEmbeddedIndex = value; } }
    public const string theFullName = "EmitterRemovedMessage";
    public EmitterRemovedMessage() : base()
    {
        myName = theFullName;
    }

    protected override int messageSize()
    {
        // Same sizing as the discovery message: a 20-character identifier gives 40 + 1 + 2 = 43
        // extra bytes.
        return base.messageSize() + (System.Text.Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) + 2;
    }

    protected override void serialize(ref System.IO.BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myHostGlobalIdentifier);
        writer.Write(myEmbeddedIndex);
    }

    protected override void deserialize(ref System.IO.BinaryReader reader)
    {
        base.deserialize(ref reader);
        myHostGlobalIdentifier = reader.ReadString();
        myEmbeddedIndex = reader.ReadUInt16();
    }

    /// <summary>
    /// Starts empty so messageSize and serialize can run before an identifier is assigned.
    /// </summary>
    private string myHostGlobalIdentifier = "";
    private ushort myEmbeddedIndex;
}
