using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Reply to an action request, matched to it by requestId; the layout mirrors ActionRequestMessage
/// with a status in place of the action id.
/// </summary>
public class ActionResponseMessage : Message
{
    public const string theFullName = "ActionResponseMessage";

    public static string theName { get { return theFullName; } }


    // the status of the response
    public enum RequestStatus {
                                /// <summary>
                                /// Values travel as 4-byte ints, so gaps in the numbering cost
                                /// nothing on the wire.
                                /// </summary>
                                OTHER = 0,
                                PENDING=1,
                                EXECUTING=2,
                                PARTIAL=3,
                                COMPLETE=4,
                                REJECTED=5,
                                RETRANSMITNOW=6,
                                RETRANSMITLATER=7,
                                INVALIDTIMEPARAMETERS=8,
                                SIMULATIONTIMEEXCEEDED=9,
                                REQUESTDONE=10,

      // some VR-Forces defined extensions to the enumeration...
TACCSF_LOS_REPLY_TYPE1 = 100,
/// <summary>
/// Extension values sit well above the standard ones; any other number read from the wire is still
/// accepted by the cast in deserialize.
/// </summary>
TACCSF_LOS_REPLY_TYPE2 = 101,
JOINEXERCISEREQUESTREJECTED = 201
    };


    // identifier of the request being answered
    private uint myRequestId = 0;
    public uint requestId
    {
        get { return myRequestId; }
        set { myRequestId = value; }
    }



    // the status of the request
    private RequestStatus myRequestStatus = RequestStatus.OTHER;
    public RequestStatus requestStatus
    {
        get { return myRequestStatus; }
        set { myRequestStatus = value; }
    }


    // who sent us this message
    private string mySenderId = "";
    public string senderId
    {
        get { return mySenderId; }
        set { mySenderId = value; }
    }

    // who should get it
    private string myReceiverId = "";
    public string receiverId
    {
        get { return myReceiverId; }
        set { myReceiverId = value; }
    }


    // constructor...gotta set our name
    public ActionResponseMessage()
    {
        myName = ActionResponseMessage.theFullName;
    }



    // weird stuff ? description of this in dis spec...
    private List<FixedData> myFixedData = new List<FixedData>();
    public List<FixedData> fixedData
    {
        get { return myFixedData; }
        set { myFixedData = value; }
    }


    // more weirdness...
    private List<VariableData> myVariableData = new List<VariableData>();
    public List<VariableData> variableData
    {
        get { return myVariableData; }
        set { myVariableData = value; }
    }


    // calculate the serialized size (in bytes) of this message
    protected override int messageSize()
    {
        // Only a starting capacity for encode's stream; if it is off, the stream grows or keeps
        // spare room, and ToArray returns just the written bytes.
        int n = base.messageSize();

        // 2 because 16-bit counter is used in encoding
        n += (System.Text.Encoding.Unicode.GetByteCount(mySenderId) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(mySenderId);

        // 2 because 16-bit counter is used in encoding
        n += (System.Text.Encoding.Unicode.GetByteCount(myReceiverId) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myReceiverId);

        n += sizeof(uint); // myRequestId
        // Status is cast to int when written, hence 4 bytes.
        n += sizeof(int);  // myRequestStatus
        n += sizeof(int);  // myFixedData.Count

        for (int i = 0; i < myFixedData.Count; i++)
            n += myFixedData[i].size();

        n += sizeof(int);  // myVariableData.Count

        for (int i = 0; i < myVariableData.Count; i++)
            n += myVariableData[i].size();

        return n;
    }


    // serialize data as binary file
    protected override void serialize(ref BinaryWriter writer)
    {
        // Order here must match deserialize: sender, receiver, request id, status, fixed list,
        // variable list; it differs from the order the properties are declared.
        base.serialize(ref writer);

        writer.Write(mySenderId);
        writer.Write(myReceiverId);
        writer.Write(myRequestId);
        writer.Write((int)myRequestStatus);
        writer.Write(myFixedData.Count);
        for (int i = 0; i < myFixedData.Count; i++)
            myFixedData[i].serialize(ref writer);
        writer.Write(myVariableData.Count);
        for (int i = 0; i < myVariableData.Count; i++)
            myVariableData[i].serialize(ref writer);

    }


    // deserialize the file back into our structures
    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);

        mySenderId = reader.ReadString();
        myReceiverId = reader.ReadString();

        myRequestId = reader.ReadUInt32();
        // No range check: an unknown status number is kept as an unnamed RequestStatus.
        myRequestStatus = (ActionResponseMessage.RequestStatus)reader.ReadInt32();

        int cnt;
        cnt = reader.ReadInt32();
        // Appends to the current lists, so this relies on the empty lists of a new instance.
        for (int i = 0; i < cnt; i++)
        {
            FixedData tmp = new ActionResponseMessage.FixedData();
            tmp.deserialize(ref reader);
            myFixedData.Add(tmp);
        }

        // The count variable is reused; the second count follows the last fixed item directly.
        cnt = reader.ReadInt32();
        for (int i = 0; i < cnt; i++)
        {
            VariableData tmp = new ActionResponseMessage.VariableData();
            tmp.deserialize(ref reader);
            myVariableData.Add(tmp);
        }
    }


    // --------------- structures we need for fixed/variable data structures

    public class VariableData
    {
        /// <summary>
        /// A type of its own, separate from ActionRequestMessage.VariableData though laid out
        /// identically: id, byte count, bytes.
        /// </summary>
        public int myDatumId = 0;
        public List<Byte> myData = new List<byte>();


        // calculate the serialized size (in bytes) of this datum
        public int size()
        {
            // 8 bytes of id and count plus one per data byte; an empty datum is 8.
            int n = 0;

            n += sizeof(int);  // myDatumId
            n += sizeof(int);  // myData.Count

            for (int i = 0; i < myData.Count; i++)
                n += sizeof(byte);

            return n;
        }

        public void serialize(ref BinaryWriter writer)
        {
            writer.Write(myDatumId);
            writer.Write(myData.Count);
            for (int i = 0; i < myData.Count; i++)
                writer.Write(myData[i]);
        }


        // deserialize the file back into our structures
        public void deserialize(ref BinaryReader reader)
        {
            myDatumId = reader.ReadInt32();
            // A negative count reads nothing; a count past the end of the bytes makes ReadByte
            // throw EndOfStreamException.
            int cnt = reader.ReadInt32();

            for (int i = 0; i < cnt; i++)
            {
                Byte tmp = reader.ReadByte();
                myData.Add(tmp);
            }
        }
    }

    /// <summary>
    /// Fixed at 8 bytes, id then value, each a 4-byte int.
    /// </summary>
    public class FixedData
    {
        public int myDatumId = 0;
        public int myData = 0;

        // calculate the serialized size (in bytes) of this datum
        public int size()
        {
            int n = 0;

            n += sizeof(int);  // myDatumId
            n += sizeof(int);  // myData

            return n;
        }


        // serialize data as binary file
        public void serialize(ref BinaryWriter writer)
        {
            writer.Write(myDatumId);
            writer.Write(myData);
        }

        // deserialize the file back into our structures
        public void deserialize(ref BinaryReader reader)
        {
            myDatumId = reader.ReadInt32();
            myData = reader.ReadInt32();
        }
    }

}
