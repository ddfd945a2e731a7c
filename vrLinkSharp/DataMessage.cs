/// <summary>
/// Carries a request from a sender id to a receiver id, with a request number and two lists of
/// datums. FixedData entries pair an int id with an int value, and VariableData entries hold an id
/// with a byte payload. Each nested class sizes, writes and reads itself. The message writes a
/// count before each list so deserialize knows how many items to read back, and messageSize sums
/// the base size, the two strings, the request id, both counts and each datum's own size.
/// </summary>
public class DataMessage : Message
{
    public class FixedData
    {
        public int myDatumId;
        public int myData;

        /// <summary>
        /// Always 8 bytes: the id and the value, each a 4-byte int.
        /// </summary>
        public int size()
        {
            int size = 0;
            size += sizeof(int);
            size += sizeof(int);
            return size;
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
    }

    public class VariableData
    {
        public int myDatumId;
        public System.Collections.Generic.List<byte> myData = new System.Collections.Generic.List<byte>();

        /// <summary>
        /// The id and the byte count take 4 bytes each, then one byte per payload entry; a 3-byte
        /// payload gives 4 + 4 + 3 = 11.
        /// </summary>
        public int size()
        {
            int size = 0;
            size += sizeof(int);
            size += sizeof(int);
            for (int i = 0; i < myData.Count; i++)
            {
                size += 1;
            }
            return size;
        }

        /// <summary>
        /// The count goes ahead of the bytes so deserialize knows how many to read. An empty
        /// payload still writes 8 bytes.
        /// </summary>
        public void serialize(ref System.IO.BinaryWriter writer)
        {
            writer.Write(myDatumId);
            writer.Write(myData.Count);
            for (int i = 0; i < myData.Count; i++)
            {
                writer.Write(myData[i]);
            }
        }

        /// <summary>
        /// Adds to myData rather than replacing it, so an instance that already holds bytes keeps
        /// those bytes in front of the new ones.
        /// </summary>
        public void deserialize(ref System.IO.BinaryReader reader)
        {
            myDatumId = reader.ReadInt32();
            int numValues = reader.ReadInt32();
            for (int i = 0; i < numValues; i++)
            {
                byte value = reader.ReadByte();
                myData.Add(value);
            }
        }
    }

    public static string theName { get { return theFullName; } }
    public string senderId { get { return mySenderId; } set { mySenderId = value; } }
    public string receiverId { get { return myReceiverId; } set { myReceiverId = value; } }
    public uint requestId { get { return myRequestId; } set { myRequestId = value; } }
    public System.Collections.Generic.List<FixedData> fixedData { get { return myFixedData; } set { myFixedData = value; } }
    public System.Collections.Generic.List<VariableData> variableData { get { return myVariableData; } set { myVariableData = value; } }
    public const string theFullName = "DataMessage";
    public DataMessage() : base()
    {
        myName = theFullName;
    }

    protected override int messageSize()
    {
        int size = base.messageSize();
        // Each string adds its UTF-16 byte count plus a 1-byte prefix below 128 bytes, else 2; a
        // 5-character sender id adds 10 + 1 = 11.
        size += System.Text.Encoding.Unicode.GetByteCount(mySenderId) < 128 ? 1 : 2;
        size += System.Text.Encoding.Unicode.GetByteCount(mySenderId);
        size += System.Text.Encoding.Unicode.GetByteCount(myReceiverId) < 128 ? 1 : 2;
        size += System.Text.Encoding.Unicode.GetByteCount(myReceiverId);
        size += sizeof(uint);
        // This int and the one after the fixed-data loop are the two list counts that serialize
        // writes.
        size += sizeof(int);
        for (int i = 0; i < myFixedData.Count; i++)
        {
            size += myFixedData[i].size();
        }
        size += sizeof(int);
        for (int i = 0; i < myVariableData.Count; i++)
        {
            size += myVariableData[i].size();
        }
        return size;
    }

    protected override void serialize(ref System.IO.BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(mySenderId);
        writer.Write(myReceiverId);
        writer.Write(myRequestId);
        writer.Write(myFixedData.Count);
        for (int i = 0; i < myFixedData.Count; i++)
        {
            myFixedData[i].serialize(ref writer);
        }
        writer.Write(myVariableData.Count);
        for (int i = 0; i < myVariableData.Count; i++)
        {
            myVariableData[i].serialize(ref writer);
        }
    }

    /// <summary>
    /// Reads in the same order serialize writes: the strings, the request id, then each count
    /// followed by that many datums. Items are added to the current lists, so any entries already
    /// present are kept.
    /// </summary>
    protected override void deserialize(ref System.IO.BinaryReader reader)
    {
        base.deserialize(ref reader);
        mySenderId = reader.ReadString();
        myReceiverId = reader.ReadString();
        myRequestId = reader.ReadUInt32();
        int numFixedData;
        numFixedData = reader.ReadInt32();
        for (int i = 0; i < numFixedData; i++)
        {
            FixedData fixedDatum = new FixedData();
            fixedDatum.deserialize(ref reader);
            myFixedData.Add(fixedDatum);
        }
        int numVariableData;
        numVariableData = reader.ReadInt32();
        for (int i = 0; i < numVariableData; i++)
        {
            VariableData variableDatum = new VariableData();
            variableDatum.deserialize(ref reader);
            myVariableData.Add(variableDatum);
        }
    }

    /// <summary>
    /// Empty rather than null so messageSize and serialize can measure and write them before they
    /// are assigned.
    /// </summary>
    private string mySenderId = "";
    private string myReceiverId = "";
    private uint myRequestId;
    private System.Collections.Generic.List<FixedData> myFixedData = new System.Collections.Generic.List<FixedData>();
    private System.Collections.Generic.List<VariableData> myVariableData = new System.Collections.Generic.List<VariableData>();
}
