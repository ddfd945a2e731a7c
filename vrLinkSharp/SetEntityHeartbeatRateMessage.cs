using System.Text;
using System.IO;

/// <summary>
/// Body is the bool, the entity id, then the rate float. This is not the declaration order, so keep
/// serialize, deserialize and messageSize in that sequence.
/// </summary>
public class SetEntityHeartbeatRateMessage : Message
{
    // Unique class name key of this message type.
    public const string theFullName = "SetEntityHeartbeatRateMessage";

	// Attributes that are 'in the spec'
	private bool mySingleEntity;
	private float myRate;
	private string myEntityId = "";
	
	// -------------------------------
    // Standard Constructor ----------
    // -------------------------------
    public SetEntityHeartbeatRateMessage()
	{
		myName = SetEntityHeartbeatRateMessage.theFullName;
	}

    static SetEntityHeartbeatRateMessage()
    {
    }

    // Returns the class name key without having to instantiate this class.
	public static string theName
	{
		get
		{
			return SetEntityHeartbeatRateMessage.theFullName;
		}
	}
			  

	// ------------------------------------
	// SUPPORT CODE -----------------------
	// ------------------------------------///

	// This is the getter feature '.singleEntity' that returns a bool representation of the desired message value.
	public bool singleEntity
	{
		get
		{
			return mySingleEntity;
		}
		set
		{
			mySingleEntity = value;
		}
	}
                

	// This is the getter feature '.entityId' that returns the entity id string.
	public string entityId
	{
		get
		{
			return myEntityId;
		}
		set
		{
			myEntityId = value;
		}
	}
                

	// This is the getter feature '.rate' that returns a float representation of the desired message value.
	public float rate
	{
		get
		{
			return myRate;
		}
		set
		{
			myRate = value;
		}
	}


	// Build out the body in response to these new data attributes
	protected override int messageSize()
	{
        // Example: an 8-character id gives 1 + (1 + 16) + 4 = 22 bytes beyond the base.
        return base.messageSize()
			+ 1 // size of bool mySingleEntity
			+ ((Encoding.Unicode.GetByteCount(myEntityId) < (1<<7)) ? 1: 2)  // because the strings are in unicode and take 2 bytes per character.
			+ Encoding.Unicode.GetByteCount(myEntityId)
			+ 4 // size of float myRate
		;
	}


	protected override void serialize(ref BinaryWriter writer)
	{
		base.serialize(ref writer);

        // Write the custom message body
        writer.Write(mySingleEntity);
        writer.Write(myEntityId);
        writer.Write(myRate);

     }

	protected override void deserialize(ref BinaryReader reader)
	{
		base.deserialize(ref reader);

        // Read the custom message body
        mySingleEntity = reader.ReadBoolean();
        myEntityId = reader.ReadString();
        myRate = reader.ReadSingle();

      }
}
