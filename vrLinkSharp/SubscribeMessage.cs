using System.Text;
using System.IO;

/// <summary>
/// Body is the subscribed bool, the subscription type as a 32-bit int, then the class name.
/// </summary>
public class SubscribeMessage : Message
{
    /// <summary>
    /// Interaction takes the value 1 implicitly, and that number is what goes on the wire.
    /// </summary>
    public enum SubscribeType
    {
	   Object = 0, 
	   Interaction
    };

    // Unique class name key of this message type.
    public const string theFullName = "SubscribeMessage";

	// Attributes that are 'in the spec'
	private bool mySubscribed;
	private SubscribeType mySubscriptionType;
	private string myClassName = "";
	
	// -------------------------------
    // Standard Constructor ----------
    // -------------------------------
    public SubscribeMessage()
	{
		myName = SubscribeMessage.theFullName;
	}

    static SubscribeMessage()
    {
    }

    // Returns the class name key without having to instantiate this class.
	public static string theName
	{
		get
		{
			return SubscribeMessage.theFullName;
		}
	}
			  

	// ------------------------------------
	// SUPPORT CODE -----------------------
	// ------------------------------------///

	// This is the getter feature '.subscribed' that returns a bool representation of the desired message value.
	public bool subscribed
	{
		get
		{
			return mySubscribed;
		}
		set
		{
			mySubscribed = value;
		}
	}
                

	// This is the getter feature '.subscriptionType' that returns the type of the subscription.
	public SubscribeType subscriptionType
	{
		get
		{
			return mySubscriptionType;
		}
		set
		{
			mySubscriptionType = value;
		}
	}
                

	// This is the getter feature '.className' that returns the class name string.
	public string className
	{
		get
		{
			return myClassName;
		}
		set
		{
			myClassName = value;
		}
	}


	// Build out the body in response to these new data attributes
	protected override int messageSize()
	{
        // Example: a 6-character class name gives 1 + 4 + (1 + 12) = 18 bytes beyond the base.
        return base.messageSize()
			+ 1 // size of bool mySubscribed
			+ 4 // size of int mySubscriptionType
			+ ((Encoding.Unicode.GetByteCount(myClassName) < (1<<7)) ? 1: 2)  // because the strings are in unicode and take 2 bytes per character.
			+ Encoding.Unicode.GetByteCount(myClassName)
		;
	}


	protected override void serialize(ref BinaryWriter writer)
	{
		base.serialize(ref writer);

        // Write the custom message body
        writer.Write(mySubscribed);
        writer.Write((int) mySubscriptionType);
        writer.Write(myClassName);
				
	}

	protected override void deserialize(ref BinaryReader reader)
	{
		base.deserialize(ref reader);

        // Read the custom message body
        mySubscribed = reader.ReadBoolean();
        // The cast accepts any int, not just 0 or 1.
        mySubscriptionType = (SubscribeType) reader.ReadInt32();
        myClassName = reader.ReadString();

	}
}
