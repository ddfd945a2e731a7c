using System.IO;

/// <summary>
/// Body is a single 8-byte double after the base header.
/// </summary>
public class SetSimTimeMessage : Message
{
    // Unique class name key of this message type.
    public const string theFullName = "SetSimTimeMessage";

	// Attributes that are 'in the spec'
	private double myTime;
	
	// -------------------------------
    // Standard Constructor ----------
    // -------------------------------
    public SetSimTimeMessage()
	{
		myName = SetSimTimeMessage.theFullName;
	}

    static SetSimTimeMessage()
    {
    }

    // Returns the class name key without having to instantiate this class.
	public static string theName
	{
		get
		{
			return SetSimTimeMessage.theFullName;
		}
	}
			  

	// ------------------------------------
	// SUPPORT CODE -----------------------
	// ------------------------------------///

	// This is the getter feature '.time' that returns a double representation of the desired message value.
	public double time
	{
		get
		{
			return myTime;
		}
		set
		{
			myTime = value;
		}
	}


	// Build out the body in response to these new data attributes
	protected override int messageSize()
	{
        // A double is always 8 bytes on the wire.
        return base.messageSize()
			+ 8 // size of double myTime
		;
	}


	protected override void serialize(ref BinaryWriter writer)
	{
		base.serialize(ref writer);

        // Write the custom message body
        writer.Write(myTime);

     }

	protected override void deserialize(ref BinaryReader reader)
	{
		base.deserialize(ref reader);

        // Read the custom message body
        myTime = reader.ReadDouble();

      }
}
