using System.Collections.Generic;  
using System.Text; 
using System.IO;

/// <summary>
/// Body layout after the base header: sender id, receiver id, request id, fixed datum count and
/// entries, then variable datum count and entries. This is not the field declaration order, so
/// serialize, deserialize and messageSize must all follow this sequence.
/// </summary>
public class SetDataMessage : Message
{
    // Unique class name key of this message type.
    public const string theFullName = "SetDataMessage";

	// Attributes that are 'in the spec'
	private uint myRequestId;
	private string mySenderId = "";
	private string myReceiverId = "";
	
    // Custom Marshalling stuff --------------
    private List<FixedData> myFixedData = new List<FixedData>(); 
    /// <summary>
    /// Both lists start empty, so a new message writes two zero counts. The setters store the
    /// caller's list by reference, so later changes to that list show up in the next serialize.
    /// </summary>
    private List<VariableData> myVariableData = new List<VariableData>();  
	// ---------------------------------------
    
	
	// This class is the object that will be exchanged and has a public FixedData class that is comprised of a datumId
    // and datum value.
	public class FixedData
    {
        /// <summary>
        /// A fixed datum is always 8 bytes on the wire: the id, then the value, each a 32-bit int.
        /// </summary>
        public int myDatumId;
        public int myData;

        // SUPPORT CODE ------------

        public int size()
        {
            int length = 0;

            // Define the length of the custom message body
            length += 4; // myDatumId  
            length += 4; // myData

            return length;
        }

        /// <summary>
        /// Write order must match deserialize: id first, then value.
        /// </summary>
        public void serialize(ref BinaryWriter writer)
        {
            // Write the datum
            writer.Write(myDatumId);
            writer.Write(myData);
        }

        public void deserialize(ref BinaryReader reader)
        {
            // Read the datum
            myDatumId = reader.ReadInt32();
            myData = reader.ReadInt32();
        }
    };

    // This class is the object that will be exchanged and has a public VariablyData class that is comprised of a 
    // datumId and datumData (array of bytes)
    public class VariableData
    {
        public int myDatumId;
        /// <summary>
        /// Wire form is the id, a 32-bit byte count, then the raw bytes. A datum holding 3 bytes
        /// takes 4 + 4 + 3 = 11.
        /// </summary>
        public List<byte> myData = new List<byte>();

        // SUPPORT CODE ------------

        public int size()
        {
            int length = 0;

            // Define the length of the custom message body
            length += 4;  
            length += 4;  
            // Adds one per byte, so the total equals myData.Count.
            for (int i = 0; i < myData.Count; ++i)
            {
                ++length;  
            }

            return length;
        }

        public void serialize(ref BinaryWriter writer)
        {
            // Write the datum id, the byte count and the bytes
            writer.Write(myDatumId);  
            writer.Write(myData.Count);
            for (int i = 0; i < myData.Count; ++i)
            {
                writer.Write(myData[i]);
            }
        }

        public void deserialize(ref BinaryReader reader)
        {
            // Read the datum id, the byte count and the bytes
            myDatumId = reader.ReadInt32();

            // A count of zero or less reads nothing. Bytes are appended, so reading into a datum
            // that already holds data keeps the old bytes in front.
            int dataCount = reader.ReadInt32();
            for (int i = 0; i < dataCount; ++i)
            {
                byte temp = reader.ReadByte();
                myData.Add(temp);
            }
        }
    };

    // -------------------------------

    // -------------------------------
    // Standard Constructor ----------
    // -------------------------------
    public SetDataMessage()
	{
		// Every instance carries theFullName as its name, the same value the static theName
		// returns.
		myName = SetDataMessage.theFullName;
	}

    static SetDataMessage()
    {
    }

    // Returns the class name key without having to instantiate this class.
	public static string theName
	{
		get
		{
			return SetDataMessage.theFullName;
		}
	}
			  

	// ------------------------------------
	// SUPPORT CODE -----------------------
	// ------------------------------------///

	// This is the getter feature '.senderId' that returns the sender id string.
	public string senderId
	{
		get
		{
			return mySenderId;
		}
		set
		{
			mySenderId = value;
		}
	}
                

	// This is the getter feature '.receiverId' that returns the receiver id string.
	public string receiverId
	{
		get
		{
			return myReceiverId;
		}
		set
		{
			myReceiverId = value;
		}
	}
                

	// This is the getter feature '.requestId' that returns a 32-bit UInt representation of the desired message value.
	public uint requestId
	{
		get
		{
			return myRequestId;
		}
		set
		{
			myRequestId = value;
		}
	}


    // Accessors for the custom marshalled data ---
    public List<FixedData> fixedData
    {
        get 
        {
            return myFixedData;
        }

        set
        {
            myFixedData = value;
        }
    }

    public List<VariableData> variableData
    {
        get
        {
            return myVariableData;
        }

        set
        {
            myVariableData = value;
        }
    }
    // ---------------------------

	// Build out the body in response to these new data attributes
	protected override int messageSize()
	{
        // Example: sender "ab" (4 bytes), empty receiver, two fixed datums and one variable datum
        // of 3 bytes give 5 + 1 + 4 + 4 + 16 + 4 + 11 = 45 bytes on top of the base.
        int length = base.messageSize();

		// Define the length of the custom message body
        length += (Encoding.Unicode.GetByteCount(mySenderId) < (1<<7)) ? 1: 2;  // because the strings are in unicode and take 2 bytes per character.
        length += Encoding.Unicode.GetByteCount(mySenderId);
        length += (Encoding.Unicode.GetByteCount(myReceiverId) < (1 << 7)) ? 1 : 2;  // because the strings are in unicode and take 2 bytes per character.;
        length += Encoding.Unicode.GetByteCount(myReceiverId);
		length += 4; // myRequestId
        length += 4; // size of myFixedData
        for (int i = 0; i < myFixedData.Count; ++i)
        {
            length += myFixedData[i].size();
        }

        length += 4; // size of myVariableData
        for (int i = 0; i < myVariableData.Count; ++i)
        {
            length += myVariableData[i].size();
        }

        return length;
	}


	protected override void serialize(ref BinaryWriter writer)
	{
		base.serialize(ref writer);

        // Write the custom message body
        writer.Write(mySenderId);
        writer.Write(myReceiverId);
        writer.Write(myRequestId);
        // Each count goes before its entries so the reader knows how many to read.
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

	protected override void deserialize(ref BinaryReader reader)
	{
		base.deserialize(ref reader);

        // start by reading in the strings...
        mySenderId = reader.ReadString();
        myReceiverId = reader.ReadString();
        myRequestId = reader.ReadUInt32();

        // Entries are appended to the current lists. A count of zero or less adds none.
        int fixedCount = reader.ReadInt32();
        for (int i = 0; i < fixedCount; ++i)
        {
            FixedData temp = new FixedData();
            temp.deserialize(ref reader);
            myFixedData.Add(temp);
        }

        int variableCount = reader.ReadInt32();
        for (int i = 0; i < variableCount; ++i)
        {
            VariableData temp = new VariableData();
            temp.deserialize(ref reader);
            myVariableData.Add(temp);
        }
    }
}
