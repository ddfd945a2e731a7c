using System.Text;
using System.IO;

/// <summary>
/// Body is the host global identifier string followed by the 16-bit embedded index. The layout is
/// the same as TransmitterDiscoveryMessage, and only the message name tells the two apart.
/// </summary>
public class TransmitterRemovedMessage : Message
{
    // Unique class name key of this message type.
    public const string theFullName = "TransmitterRemovedMessage";

	// Attributes that are 'in the spec'
	private ushort myEmbeddedIndex;
	private string myHostGlobalIdentifier = "";
	
	// -------------------------------
    // Standard Constructor ----------
    // -------------------------------
    public TransmitterRemovedMessage()
	{
		myName = TransmitterRemovedMessage.theFullName;
	}

    static TransmitterRemovedMessage()
    {
    }

    // Returns the class name key without having to instantiate this class.
	public static string theName
	{
		get
		{
			return TransmitterRemovedMessage.theFullName;
		}
	}
			  

	// ------------------------------------
	// SUPPORT CODE -----------------------
	// ------------------------------------///

	// This is the getter feature '.hostGlobalIdentifier' that returns the host global identifier string.
	public string hostGlobalIdentifier
	{
		get
		{
			return myHostGlobalIdentifier;
		}
		set
		{
			myHostGlobalIdentifier = value;
		}
	}
                

	// This is the getter feature '.embeddedIndex' that returns a 16-bit UShort representation of the desired message value.
	public ushort embeddedIndex
	{
		get
		{
			return myEmbeddedIndex;
		}
		set
		{
			myEmbeddedIndex = value;
		}
	}


	// Build out the body in response to these new data attributes
	protected override int messageSize()
	{
        // Example: an empty identifier gives 1 + 0 + 2 = 3 bytes beyond the base.
        return base.messageSize()
			// Define the length of the custom message body
			+ ((Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) < (1<<7)) ? 1: 2)  // because the strings are in unicode and take 2 bytes per character.
			+ Encoding.Unicode.GetByteCount(myHostGlobalIdentifier)
			+ 2 // size of 16-bit UShort myEmbeddedIndex
		;
	}


	protected override void serialize(ref BinaryWriter writer)
	{
		base.serialize(ref writer);

        // Write the custom message body
        writer.Write(myHostGlobalIdentifier);
        writer.Write(myEmbeddedIndex);
        
	}

	protected override void deserialize(ref BinaryReader reader)
	{
		base.deserialize(ref reader);

        // start by reading in the strings...
        myHostGlobalIdentifier = reader.ReadString();
        myEmbeddedIndex = reader.ReadUInt16();

	}
}
