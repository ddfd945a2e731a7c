using System.Text;
using System.IO;

/// <summary>
/// Body is the bool, the entity id, the rotation threshold, then the translation threshold. The two
/// floats are told apart only by position, so swapping them on one side swaps the values with no
/// error.
/// </summary>
public class SetEntityThresholdsMessage : Message
{
    // Unique class name key of this message type.
    public const string theFullName = "SetEntityThresholdsMessage";

	// Attributes that are 'in the spec'
	private bool mySingleEntity;
	private float myRotationThreshold;
	private float myTranslationTheshold;
	private string myEntityId = "";
	
	// -------------------------------
    // Standard Constructor ----------
    // -------------------------------
    public SetEntityThresholdsMessage()
	{
		myName = SetEntityThresholdsMessage.theFullName;
	}

    static SetEntityThresholdsMessage()
    {
    }

    // Returns the class name key without having to instantiate this class.
	public static string theName
	{
		get
		{
			return SetEntityThresholdsMessage.theFullName;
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
                

	// This is the getter feature '.rotationThreshold' that returns a float representation of the desired message value.
	public float rotationThreshold
	{
		get
		{
			return myRotationThreshold;
		}
		set
		{
			myRotationThreshold = value;
		}
	}
                

	// This is the getter feature '.translationTheshold' that returns a float representation of the desired message value.
	public float translationTheshold
	{
		get
		{
			return myTranslationTheshold;
		}
		set
		{
			myTranslationTheshold = value;
		}
	}


	// Build out the body in response to these new data attributes
	protected override int messageSize()
	{
        // Example: an empty id gives 1 + 1 + 0 + 4 + 4 = 10 bytes beyond the base.
        return base.messageSize()
			+ 1 // size of bool mySingleEntity
			+ ((Encoding.Unicode.GetByteCount(myEntityId) < (1<<7)) ? 1: 2)  // because the strings are in unicode and take 2 bytes per character.
			+ Encoding.Unicode.GetByteCount(myEntityId)
			+ 4 // size of float myRotationThreshold
			+ 4 // size of float myTranslationTheshold
		;
	}


	protected override void serialize(ref BinaryWriter writer)
	{
		base.serialize(ref writer);

        // Write the custom message body
        writer.Write(mySingleEntity);
        writer.Write(myEntityId);
        writer.Write(myRotationThreshold);
        writer.Write(myTranslationTheshold);

	}

	protected override void deserialize(ref BinaryReader reader)
	{
		base.deserialize(ref reader);

        // Read the custom message body
        mySingleEntity = reader.ReadBoolean();
        myEntityId = reader.ReadString();
        // Rotation must be read before translation to match serialize.
        myRotationThreshold = reader.ReadSingle();
        myTranslationTheshold = reader.ReadSingle();

	}
}
