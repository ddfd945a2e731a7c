using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Requests an action from one entity to another, carrying lists of fixed 4-byte datums and
/// variable-length byte datums after the common header.
/// </summary>
public class ActionRequestMessage : Message
{
    public const string theFullName = "ActionRequestMessage";

    public static string theName { get { return theFullName; } }


    // this should be an enumeration but there are proprietary extensions to the action
    // codes, so can't just rely on standard MIL-STD-3011 values
    private uint myActionId = 0;
    /// <summary>
    /// A plain uint passes codes outside any enumeration through unchanged.
    /// </summary>
    public uint actionId
    {
        get { return myActionId; }
        set { myActionId = value; }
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
    public ActionRequestMessage()
    {
        myName = ActionRequestMessage.theFullName;
    }



    // some sort of request ID?
    private uint myRequestId = 0;
    public uint requestId
    {
        get { return myRequestId; }
        set { myRequestId = value; }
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
        // Estimate of the encoded bytes; encode uses it only as the stream's starting capacity.
        int n = base.messageSize();

        // 2 because 16-bit counter is used in encoding
        n += (System.Text.Encoding.Unicode.GetByteCount(mySenderId) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(mySenderId);

        // 2 because 16-bit counter is used in encoding
        n += (System.Text.Encoding.Unicode.GetByteCount(myReceiverId) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myReceiverId);

        n += sizeof(uint); // myRequestId
        n += sizeof(uint); // myActionId
        n += sizeof(int);  // myFixedData.Count

        // Every FixedData adds 8 bytes, so three of them add 24.
        for(int i=0; i<myFixedData.Count; i++)
            n += myFixedData[i].size();

        n += sizeof(int);  // myVariableData.Count

        for (int i = 0; i < myVariableData.Count; i++)
            n += myVariableData[i].size();
    
        return n;
    }


    // serialize data as binary file
    protected override void serialize(ref BinaryWriter writer)
    {
        // Wire order is sender, receiver, request id, action id, then each list as a count
        // followed by its items; deserialize must read in this same order.
        base.serialize(ref writer);

        writer.Write(mySenderId); 
        writer.Write(myReceiverId);
        writer.Write(myRequestId);
        writer.Write(myActionId);
        // An empty list writes just the 4-byte zero count.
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
        myActionId = reader.ReadUInt32();

        // A count of zero or below reads no items; the count's own bytes are consumed either way.
        int cnt;
        cnt = reader.ReadInt32();
        for (int i = 0; i < cnt; i++)
        {
            FixedData tmp = new ActionRequestMessage.FixedData();
            tmp.deserialize(ref reader);
            // Items are appended to the current lists, so deserialize expects the empty lists of a
            // freshly constructed message, as createMessage supplies.
            myFixedData.Add(tmp);
        }

        cnt = reader.ReadInt32();
        for (int i = 0; i < cnt; i++)
        {
            VariableData tmp = new ActionRequestMessage.VariableData();
            tmp.deserialize(ref reader);
            myVariableData.Add(tmp);
        }
    }


    // --------------- structures we need for fixed/variable data structures

    public class VariableData 
    {
        /// <summary>
        /// Serialized as datum id, byte count, then the bytes one at a time.
        /// </summary>
        public int myDatumId;
        public List<Byte> myData = new List<byte>();


        // calculate the serialized size (in bytes) of this datum
        public int size()
        {
            // 4 for the id, 4 for the count, one per byte: 3 data bytes give 11.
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
            for(int i=0; i<myData.Count; i++)
                writer.Write(myData[i]);
        }


        // deserialize the file back into our structures
        public void deserialize(ref BinaryReader reader)
        {
            myDatumId = reader.ReadInt32();
            // The count comes from the wire; a negative value reads no bytes.
            int cnt = reader.ReadInt32();

            for (int i = 0; i < cnt; i++)
            {
                Byte tmp = reader.ReadByte();
                myData.Add(tmp);
            }
        }
    }

    /// <summary>
    /// Always 8 bytes: two 4-byte ints, id then value.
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
