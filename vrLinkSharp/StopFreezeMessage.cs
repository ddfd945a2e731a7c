using System.Text;
using System.IO;

/// <summary>
/// Body is the sender id, receiver id, request id, real time, stop reason as a 32-bit int, then
/// three one-byte bools.
/// </summary>
public class StopFreezeMessage : Message
{
    /// <summary>
    /// Sent as ints, so changing these numbers changes what peers read.
    /// </summary>
    public enum StopReason
    {
    	// Corresponds to the DIS enumeration 'StopReason'.
    	OTHER = 0,
    	RECESS = 1,
    	TERMINATION = 2,
    	SYSTEMFAILURE = 3,
    	SECURITYFAILURE = 4,
    	ENTITYRECONSTRUCTION = 5
    };

    // Unique class name key of this message type.
    public const string theFullName = "StopFreezeMessage";

	// Attributes that are 'in the spec'
	private string mySenderId = "";
	private string myReceiverId = "";
	private uint myRequestId;
	private double myRealTime;
	private StopReason myStopReason;
	private bool myReflectWhenFrozen;
	private bool myRunClockWhenFrozen;
	private bool myUpdateWhenFrozen;
	
	// -------------------------------
    // Standard Constructor ----------
    // -------------------------------
    public StopFreezeMessage()
	{
		myName = StopFreezeMessage.theFullName;
	}

    static StopFreezeMessage()
    {
    }

    // Returns the class name key without having to instantiate this class.
	public static string theName
	{
		get
		{
			return StopFreezeMessage.theFullName;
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
                

	// This is the getter feature '.stopReason' that returns the reason for stopping.
	public StopReason stopReason
	{
		get
		{
			return myStopReason;
		}
		set
		{
			myStopReason = value;
		}
	}
                

	// This is the getter feature '.reflectWhenFrozen' that returns a bool representation of the desired message value.
	public bool reflectWhenFrozen
	{
		get
		{
			return myReflectWhenFrozen;
		}
		set
		{
			myReflectWhenFrozen = value;
		}
	}
                

	// This is the getter feature '.runClockWhenFrozen' that returns a bool representation of the desired message value.
	public bool runClockWhenFrozen
	{
		get
		{
			return myRunClockWhenFrozen;
		}
		set
		{
			myRunClockWhenFrozen = value;
		}
	}
                

	// This is the getter feature '.updateWhenFrozen' that returns a bool representation of the desired message value.
	public bool updateWhenFrozen
	{
		get
		{
			return myUpdateWhenFrozen;
		}
		set
		{
			myUpdateWhenFrozen = value;
		}
	}


	// Build out the body in response to these new data attributes
	protected override int messageSize()
	{
        // Example: empty sender and receiver give 1 + 1 + 4 + 8 + 4 + 1 + 1 + 1 = 21 bytes beyond
        // the base.
        return base.messageSize()
			+ ((Encoding.Unicode.GetByteCount(mySenderId) < (1<<7)) ? 1: 2)  // because the strings are in unicode and take 2 bytes per character.
			+ Encoding.Unicode.GetByteCount(mySenderId)
			+ ((Encoding.Unicode.GetByteCount(myReceiverId) < (1<<7)) ? 1: 2)  // because the strings are in unicode and take 2 bytes per character.
			+ Encoding.Unicode.GetByteCount(myReceiverId)
			+ 4 // size of 32-bit UInt myRequestId
			+ 8 // size of double myRealTime
			+ 4 // size of int myStopReason
			+ 1 // size of bool myReflectWhenFrozen
			+ 1 // size of bool myRunClockWhenFrozen
			+ 1 // size of bool myUpdateWhenFrozen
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
        // The cast to int fixes the reason at 4 bytes, as messageSize counts it.
        writer.Write((int) myStopReason);
        writer.Write(myReflectWhenFrozen);
        writer.Write(myRunClockWhenFrozen);
        writer.Write(myUpdateWhenFrozen);

    }

	protected override void deserialize(ref BinaryReader reader)
	{
		base.deserialize(ref reader);

        // start by reading in the strings...
        mySenderId = reader.ReadString();
        myReceiverId = reader.ReadString();
        myRequestId = reader.ReadUInt32();
        myRealTime = reader.ReadDouble();
        myStopReason =  (StopReason) reader.ReadInt32();
        // The three bools are only told apart by position, so their order here must match
        // serialize.
        myReflectWhenFrozen = reader.ReadBoolean();
        myRunClockWhenFrozen = reader.ReadBoolean();
        myUpdateWhenFrozen = reader.ReadBoolean();

   }
}
