using System.IO;

/// <summary>
/// Body is a single 4-byte float written after the base header.
/// </summary>
public class SetReflectedEntityHeartbeatThresholdMessage : Message
{
    // Unique class name key of this message type.
    public const string theFullName = "SetReflectedEntityHeartbeatThresholdMessage";

	// Attributes that are 'in the spec'
	private float myRate;
	
	// -------------------------------
    // Standard Constructor ----------
    // -------------------------------
    public SetReflectedEntityHeartbeatThresholdMessage()
	{
		myName = SetReflectedEntityHeartbeatThresholdMessage.theFullName;
	}

    static SetReflectedEntityHeartbeatThresholdMessage()
    {
    }

    // Returns the class name key without having to instantiate this class.
	public static string theName
	{
		get
		{
			return SetReflectedEntityHeartbeatThresholdMessage.theFullName;
		}
	}
			  

	// ------------------------------------
	// SUPPORT CODE -----------------------
	// ------------------------------------///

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
        // A float always takes 4 bytes here, whatever its value, including NaN or infinity.
        return base.messageSize()
			+ 4 // size of float myRate
		;
	}


	protected override void serialize(ref BinaryWriter writer)
	{
		base.serialize(ref writer);

        // Write the custom message body
        writer.Write(myRate);

     }

	protected override void deserialize(ref BinaryReader reader)
	{
		base.deserialize(ref reader);

        // Read the custom message body
        myRate = reader.ReadSingle();

      }
}
