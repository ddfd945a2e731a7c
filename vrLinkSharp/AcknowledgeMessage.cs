using System.IO;



/// <summary>
/// Acknowledges a create, remove, start or stop event between two entities; its fields follow the
/// common header in the order serialize writes them.
/// </summary>
public class AcknowledgeMessage : Message
{
    // the types of acknowledgement events
    public enum AcknowledgeFlag {
                                   CREATE=1,
                                   REMOVE=2,
                                   START=3,
                                   STOP=4};


    // kind of a response?
    public enum ResponseFlag { NOWAY = 0,
                               SURETHING =1};


    public const string theFullName = "AcknowledgeMessage";

    public static string theName { get { return theFullName; } }

    // the identifier of the simulation entity sending the message
    private string mySenderId = "";
    public string senderId
    {
        get { return mySenderId; }
        set { mySenderId = value; }
    }

    // the identifier of the simulation entity receiving the message
    private string myReceiverId = "";
    public string receiverId
    {
        get { return myReceiverId; }
        set { myReceiverId = value; }
    }


    // unique identifier for this message
    private uint myRequestId = 0;
    public uint requestId
    {
        get { return myRequestId; }
        set { myRequestId = value; }
    }

    // flags the type of acknowlegde message
    private AcknowledgeFlag myAckFlag = AcknowledgeFlag.CREATE;
    public AcknowledgeFlag ackFlag
    {
        get { return myAckFlag; }
        set { myAckFlag = value; }
    }


    private ResponseFlag myRespFlag = ResponseFlag.NOWAY;
    public ResponseFlag respFlag
    {
        get { return myRespFlag; }
        set { myRespFlag = value; }
    }


    // constructor w/ no parameters
    public AcknowledgeMessage()
    {
        myName = AcknowledgeMessage.theFullName;
    }

    // calculate our serialized size (in bytes)
    protected override int messageSize()
    {
        // Each string adds a 7-bit length prefix (one byte below 128, two from there) plus its
        // UTF-16 byte count; a 10-character id counts 1 + 20 = 21.
        int n = base.messageSize();

        // 2 because 2 byte counter for unicode encoding...
        n += (System.Text.Encoding.Unicode.GetByteCount(mySenderId) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(mySenderId);

        // 2 because 2 byte counter for unicode encoding...
        n += (System.Text.Encoding.Unicode.GetByteCount(myReceiverId) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myReceiverId);

        n += sizeof(uint);
        n += sizeof(int);        
        n += sizeof(int);

        return n;
    }

    // serialize the information into a binary form
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);

        writer.Write(mySenderId);
        writer.Write(myReceiverId);
        writer.Write(myRequestId);
        // Both enums travel as 4-byte ints, matching the two sizeof(int) terms in messageSize.
        writer.Write((int)myAckFlag);
        writer.Write((int)myRespFlag);
    }

    // deserialize the information from a binary form
    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);

        // Reads must mirror the write order exactly; both ids are strings, so swapping these two
        // lines would exchange them without any error.
        mySenderId = reader.ReadString();
        myReceiverId = reader.ReadString();

        myRequestId = reader.ReadUInt32();
        // The casts do no range check, so a number outside AcknowledgeFlag or ResponseFlag is kept
        // as an unnamed value.
        myAckFlag = (AcknowledgeMessage.AcknowledgeFlag)reader.ReadInt32();
        myRespFlag = (AcknowledgeMessage.ResponseFlag)reader.ReadInt32();    
    }
}
