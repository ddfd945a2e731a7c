using System;
using System.IO;



/// <summary>
/// Announces a beam; host id, embedded index and beam id number are the same three fields, in the
/// same order, as BeamRemovedMessage.
/// </summary>
public class BeamDiscoveryMessage : Message
{
    public const string theFullName = "BeamDiscoveryMessage";

    public static string theName { get { return theFullName; } }

    // the identifier of the simulation entity whose beam this is
    private string myHostGlobalIdentifier = "";
    public string hostGlobalIdentifier
    {
        get { return myHostGlobalIdentifier; }
        set { myHostGlobalIdentifier = value; }
    }

    // index of this beam in the host's beam array on the simulation side
    // (poor unique id for the beam, as a rule)
    private UInt16 myEmbeddedIndex = 0;
    public UInt16 embeddedIndex
    {
        get { return myEmbeddedIndex; }
        set { myEmbeddedIndex = value; }
    }

    // ID of the beam parameter set used for this beam, which identifies what kind of 
    // beam it is by pointing to the particular set of characteristics
    private Byte myBeamIdNumber = 0;
    public Byte beamIdNumber
    {
        get { return myBeamIdNumber; }
        set { myBeamIdNumber = value; }
    }


    // constructor...gotta set our name
    public BeamDiscoveryMessage()
    {
        myName = BeamDiscoveryMessage.theFullName;
    }

    // calculate the serialized size (in bytes) of this message
    protected override int messageSize() {
        // The 2 and 1 match the UInt16 and Byte written below; changing either field's type means
        // changing these sizes.
        return base.messageSize()
            + (System.Text.Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myHostGlobalIdentifier)
            + 2  // myEmbeddedIndex
            + 1; // myBeamIdNumber
    }

    // serialize information
    protected override void serialize(ref BinaryWriter writer) {
        base.serialize(ref writer);

        writer.Write(myHostGlobalIdentifier);
        writer.Write(myEmbeddedIndex);
        writer.Write(myBeamIdNumber);
    }

    // deserialize information
    protected override void deserialize(ref BinaryReader reader) {
        // Reads must follow the write order: string, then 2 bytes, then 1 byte.
        base.deserialize(ref reader);

        myHostGlobalIdentifier = reader.ReadString();
        myEmbeddedIndex = reader.ReadUInt16();
        myBeamIdNumber = reader.ReadByte();
    }

}
