using System.Text;
using System.IO;

/// <summary>
/// Body is the sender id, receiver id, request id, real time, sim time, then the two time stamp
/// types as 32-bit ints.
/// </summary>
public class StartResumeMessage : Message
{
    /// <summary>
    /// Sent as ints, so only the values 0 and 1 have names. Other numbers still survive the cast on
    /// read.
    /// </summary>
    public enum TimeStampType
    {
	   // Corresponds to the DIS enumeration for 'TimestampType'.
	   RELATIVE = 0,
	   ABSOLUTE = 1
    };

    // Unique class name key of this message type.
    public const string theFullName = "StartResumeMessage";

	// Attributes that are 'in the spec'
	private string mySenderId = "";
	private string myReceiverId = "";
	private uint myRequestId;
	private double myRealTime;
	private double mySimTime;
	private TimeStampType myRealTimeType;
	private TimeStampType mySimTimeType;
	
	// -------------------------------
    // Standard Constructor ----------
    // -------------------------------
    public StartResumeMessage()
	{
		myName = StartResumeMessage.theFullName;
	}

    static StartResumeMessage()
    {
    }

    // Returns the class name key without having to instantiate this class.
	public static string theName
	{
		get
		{
			return StartResumeMessage.theFullName;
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
                

	// This is the getter feature '.realTime' that returns a double representation of the desired message value.
	public double realTime
	{
		get
		{
			return myRealTime;
		}
		set
		{
			myRealTime = value;
		}
	}
                

	// This is the getter feature '.simTime' that returns a double representation of the desired message value.
	public double simTime
	{
		get
		{
			return mySimTime;
		}
		set
		{
			mySimTime = value;
		}
	}
                

	// This is the getter feature '.realTimeType' that returns the time stamp type of the real time.
	public TimeStampType realTimeType
	{
		get
		{
			return myRealTimeType;
		}
		set
		{
			myRealTimeType = value;
		}
	}
                

	// This is the getter feature '.simTimeType' that returns the time stamp type of the simulation time.
	public TimeStampType simTimeType
	{
		get
		{
			return mySimTimeType;
		}
		set
		{
			mySimTimeType = value;
		}
	}


	// Build out the body in response to these new data attributes
	protected override int messageSize()
	{
        // Example: sender "a" and receiver "bb" give (1 + 2) + (1 + 4) + 4 + 8 + 8 + 4 + 4 = 36
        // bytes beyond the base.
        return base.messageSize()
			// Define the length of the custom message body
			+ ((Encoding.Unicode.GetByteCount(mySenderId) < (1<<7)) ? 1: 2)  // because the strings are in unicode and take 2 bytes per character.
			+ Encoding.Unicode.GetByteCount(mySenderId)
			+ ((Encoding.Unicode.GetByteCount(myReceiverId) < (1<<7)) ? 1: 2)  // because the strings are in unicode and take 2 bytes per character.
			+ Encoding.Unicode.GetByteCount(myReceiverId)
			+ 4 // size of 32-bit UInt myRequestId
			+ 8 // size of double myRealTime
			+ 8 // size of double mySimTime
			+ 4 // size of int myRealTimeType
			+ 4 // size of int mySimTimeType
		;
	}


	protected override void serialize(ref BinaryWriter writer)
	{
		base.serialize(ref writer);

        // Write the custom message body
        writer.Write(mySenderId);
        writer.Write(myReceiverId);
        writer.Write(myRequestId);
        writer.Write(myRealTime);
        writer.Write(mySimTime);
        // Real time type goes before sim time type, matching the order of the two doubles above.
        writer.Write((int)myRealTimeType);
        writer.Write((int) mySimTimeType);

   }

	protected override void deserialize(ref BinaryReader reader)
	{
		base.deserialize(ref reader);

        // start by reading in the strings...
        mySenderId = reader.ReadString();
        myReceiverId = reader.ReadString();
        myRequestId = reader.ReadUInt32();
        myRealTime = reader.ReadDouble();
        mySimTime = reader.ReadDouble();
        // The casts do not check the value, so an out-of-range number is kept as is.
        myRealTimeType = (TimeStampType) reader.ReadInt32();
        mySimTimeType = (TimeStampType) reader.ReadInt32();

  }
}
