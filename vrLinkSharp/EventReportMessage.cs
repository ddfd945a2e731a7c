/*
 * Carries an event report: sender and receiver id strings, an EventType, and two lists of datum
 * records, FixedData holding one Int32 and VariableData holding raw bytes. messageSize, serialize
 * and deserialize first delegate to the base class and then handle the same fields in the same
 * order, because the stream is read purely by position. Each list goes out as an Int32 count
 * followed by its items, and each item sizes, writes and reads itself.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class EventReportMessage : Message
{
    public const string theFullName = "EventReportMessage";

    public EventReportMessage()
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

    public string senderId
    {
        get { return mySenderId; }
        set { mySenderId = value; }
    }

    public string receiverId
    {
        get { return myReceiverId; }
        set { myReceiverId = value; }
    }

    public EventType eventType
    {
        get { return myEventType; }
        set { myEventType = value; }
    }

    public List<FixedData> fixedData
    {
        get { return myFixedData; }
        set { myFixedData = value; }
    }

    public List<VariableData> variableData
    {
        get { return myVariableData; }
        set { myVariableData = value; }
    }

    /// <summary>
    /// A string adds its UTF-16 byte count plus a prefix of 1 byte when that count is below 128 and
    /// 2 otherwise; eventType and each list count add 4. For example, with empty ids, one FixedData
    /// and one VariableData holding 3 bytes, the total is base + 1 + 1 + 4 + 4 + 8 + 4 + 11 = base
    /// + 33.
    /// </summary>
    protected override int messageSize()
    {
        int messageSize = base.messageSize();
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(mySenderId) < 128) ? 1 : 2;
        messageSize += System.Text.Encoding.Unicode.GetByteCount(mySenderId);
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myReceiverId) < 128) ? 1 : 2;
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myReceiverId);
        messageSize += sizeof(Int32);
        // Counted as a UInt32, which has the same 4-byte width as the Int32 count that serialize
        // writes.
        messageSize += sizeof(UInt32);
        for(int i = 0; i < myFixedData.Count; ++i)
        {
            messageSize += myFixedData[i].size();
        }
        messageSize += sizeof(Int32);
        for (int i = 0; i < myVariableData.Count; ++i)
        {
            messageSize += myVariableData[i].size();
        }
        return messageSize;
    }

    protected override void serialize(ref System.IO.BinaryWriter writer)
    {
        base.serialize(ref writer);
        // BinaryWriter rejects a null string, so both ids must be non-null; they start as empty
        // strings.
        writer.Write(mySenderId);
        writer.Write(myReceiverId);
        writer.Write((Int32)(myEventType));
        // The count precedes the items so deserialize knows how many to read.
        writer.Write(myFixedData.Count);
        for (int i = 0; i < myFixedData.Count; ++i)
        {
            myFixedData[i].serialize(ref writer);
        }
        writer.Write(myVariableData.Count);
        for (int i = 0; i < myVariableData.Count; ++i)
        {
            myVariableData[i].serialize(ref writer);
        }
    }

    /// <summary>
    /// Reads in the order serialize wrote; new items are appended to the lists already held, which
    /// are empty on a new message.
    /// </summary>
    protected override void deserialize(ref System.IO.BinaryReader reader)
    {
        base.deserialize(ref reader);
        mySenderId = reader.ReadString();
        myReceiverId = reader.ReadString();
        myEventType = (EventType)(reader.ReadInt32());
        {
            // A zero or negative count reads no items.
            int size = reader.ReadInt32();
            for(int i = 0; i < size; ++i)
            {
                FixedData temp = new FixedData();
                temp.deserialize(ref reader);
                myFixedData.Add(temp);
            }
        }
        {
            int size = reader.ReadInt32();
            for (int i = 0; i < size; ++i)
            {
                VariableData temp = new VariableData();
                temp.deserialize(ref reader);
                myVariableData.Add(temp);
            }
        }
    }

    /// <summary>
    /// Datum with an Int32 id and any number of raw bytes, written as id, byte count, then each
    /// byte; size is 8 plus the byte count, so five bytes give 13.
    /// </summary>
    public class VariableData
    {
        public VariableData()
        {
        }
        public int myDatumId;
        public List<byte> myData = new List<byte>();
        public int size()
        {
            int messageSize = 0;
            messageSize += sizeof(int);
            messageSize += sizeof(int);
            for (int i = 0; i < myData.Count; ++i)
            {
                messageSize += sizeof(byte);
            }
            return messageSize;
        }

        public void serialize(ref System.IO.BinaryWriter writer)
        {
            writer.Write(myDatumId);
            writer.Write(myData.Count);
            for (int i = 0; i < myData.Count; ++i) 
            { 
                writer.Write(myData[i]); 
            }
        }

        public void deserialize(ref System.IO.BinaryReader reader)
        { 
            myDatumId = reader.ReadInt32();
            // The count is read once in the loop initializer, and each byte is appended to myData;
            // a zero or negative count reads nothing.
            for (int size = reader.ReadInt32(), i = 0; i < size; ++i)
            {
                byte temp = reader.ReadByte();
                myData.Add(temp);
            }
        }

    };

    /// <summary>
    /// Datum with an Int32 id and one Int32 value, always 8 bytes.
    /// </summary>
    public class FixedData
    {
        public FixedData()
        {
        }
        public int myDatumId;
        public int myData;
        public int size()
        {
            int messageSize = 0; 
            messageSize += sizeof(int); 
            messageSize += sizeof(int);
            return messageSize;
        }

        public void serialize(ref System.IO.BinaryWriter writer)
        {
            writer.Write(myDatumId);
            writer.Write(myData);
        }

        public void deserialize(ref System.IO.BinaryReader reader)
        {
            myDatumId = reader.ReadInt32();
            myData = reader.ReadInt32();
        }

    };

    /// <summary>
    /// Written as an Int32 and cast back on reading, so an unlisted number passes through as a bare
    /// value.
    /// </summary>
    public enum EventType
    {
        OTHER = 0,
        UNUSED = 1,
        RAN_OUT_OF_AMMUNITION = 2,
        KILLED_IN_ACTION = 3,
        DAMAGE = 4,
        MOBILITY_DISABLED = 5,
        FIRE_DISABLED = 6,
        RAN_OUT_OF_FUEL = 7,
        ENTITY_INITIALIZATION = 8,
        REQUEST_FOR_INDIRECT_FIRE_OR_CAS_MISSION = 9,
        INDIRECT_FIRE_OR_CAS_MISSION = 10,
        MINEFILE_ENTRY = 11,
        MINEFIELD_DETONATION = 12,
        VEHICLE_MASTER_POWER_ON = 13,
        VEHICLE_MASTER_POWER_OFF = 14,
        AGGREGATE_STATE_CHANGE_REQUESTED = 15,
        PREVENT_COLLISION_DETONATION = 16,
        OWNERSHIP_REPORT = 17
    };

    /// <summary>
    /// The ids start empty and the lists start empty, so a new message can be sized and written
    /// before anything is set.
    /// </summary>
    string mySenderId = "";
    string myReceiverId = "";
    EventType myEventType;
    List<FixedData> myFixedData = new List<FixedData>();
    List<VariableData> myVariableData = new List<VariableData>();
}
