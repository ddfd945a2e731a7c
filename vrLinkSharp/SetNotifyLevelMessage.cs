using System.IO;

/// <summary>
/// Body is a single 32-bit int, so messageSize adds exactly 4 to the base.
/// </summary>
public class SetNotifyLevelMessage : Message
{
    // Unique class name key of this message type.
    public const string theFullName = "SetNotifyLevelMessage";

	// Attributes that are 'in the spec'
	private int myLevel;
	
	// -------------------------------
    // Standard Constructor ----------
    // -------------------------------
    public SetNotifyLevelMessage()
	{
		myName = SetNotifyLevelMessage.theFullName;
	}

    static SetNotifyLevelMessage()
    {
    }

    // Returns the class name key without having to instantiate this class.
	public static string theName
	{
		get
		{
			return SetNotifyLevelMessage.theFullName;
		}
	}
			  

	// ------------------------------------
	// SUPPORT CODE -----------------------
	// ------------------------------------///

	// This is the getter feature '.level' that returns a 32-bit Int representation of the desired message value.
	public int level
	{
		get
		{
			return myLevel;
		}
		set
		{
			myLevel = value;
		}
	}


	// Build out the body in response to these new data attributes
	protected override int messageSize()
	{
        return base.messageSize()
			+ 4 // size of int myLevel
		;
	}


	protected override void serialize(ref BinaryWriter writer)
	{
		base.serialize(ref writer);

        // Write the custom message body
        writer.Write(myLevel);

     }

	protected override void deserialize(ref BinaryReader reader)
	{
		// The base header comes first, so the level sits right after it, where serialize put it.
		base.deserialize(ref reader);

        // Read the custom message body
        myLevel = reader.ReadInt32();

      }
}
