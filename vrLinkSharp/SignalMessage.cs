using System.Collections.Generic;  
using System.Text;
using System.IO;

/// <summary>
/// Body is the entity id, radio id, three enums as 32-bit ints, sample rate, sample count, then a
/// byte count and the raw data bytes.
/// </summary>
public class SignalMessage : Message
{
    /// <summary>
    /// The enums travel as their numeric values, so renumbering a member changes what peers
    /// receive.
    /// </summary>
    public enum EncodingClass
    {
        ENCODED_AUDIO = 0,                  
        RAW_BINARY = 1,            
        APPLICATION_SPECIFIC = 2,   
        DATABASE_INDEX = 3          
    };

   
    public enum EncodingType
    {
        EIGHTBIT_MU_LAW = 0, 
        CVSD = 1,            
        ADPCM = 2,           
        LINEAR_16_BIT = 3,  
        LINEAR_8_BIT = 4,    
        VECTOR_QUANTIZATION = 5 
    }
    
   /// <summary>
   /// Values jump from 65 to 99, and only the listed numbers have names. Any int read back is still
   /// kept by the cast.
   /// </summary>
   public enum TDLType
    {
        OTHER = 0,   
        PADIL = 1,    
        NATO_LINK_1 = 2, 
        ATDL_1 = 3, 
        LINK_11B = 4, 
        SADL = 5, 
        TADIL_J = 6, 
        FDL_TADIL_J = 7, 
        LINK_11A = 8, 
        IJMS = 9, 
        LINK_4A = 10, 
        LINK_4C = 11, 
        TIBS = 12, 
        ATL = 13, 
        CONSTANT_SOUCE = 14, 
        ABBREVIATED_COMMAND_AND_CONTROL = 15, 
        MILSTAR_ATHS = 16, 
        OTHGOLD = 17, 
        TACELINK = 18, 
        AWW_13 = 19,
        ABBREVIATED_COMMAND_AND_CONTROL_2 = 20, 
        EPLRS = 21, 
        PLRS = 22, 
        SINCGARS = 23, 
        HQ = 24, 
        HQII = 25, 
        HQIIA = 26, 
        IFDL1 = 27, 
        IFDL2 = 28, 
        IDM = 29, 
        AFAPD = 30, 
        CEC = 31,  
        FAAD_FDL = 32,  
        BDL = 33, 
        IVIS = 34, 
        MTS = 35, 
        TACFIRE = 36, 
        IBS = 37, 
        ABIT = 38, 
        ATARS = 39, 
        BGPHES = 40, 
        CHBDL = 41, 
        IDL = 42, 
        CSS1 = 43, 
        CSS2 = 44, 
        MRDL = 45, 
        DASR = 46, 
        LOS = 47, 
        LWCDL = 48, 
        SR_71 = 49, 
        RIVET_REACH = 50,
        SENIOR_SPAN = 51, 
        SENIOR_SPUR = 52, 
        SENIOR_STRETCH = 53, 
        SENIOR_YEAR = 54, 
        SPACE_CDL = 55, 
        TR_1 = 56, 
        KU_BAND = 57, 
        MECDL = 58, 
        RADAR_DATA = 59, 
        SCDL = 60, 
        TACTICAL_UAV = 61, 
        UHF_SATCOM = 62, 
        TCDL = 63, 
        LLAPI = 64, 
        WEAPON_DATA_LINK = 65, 
        GC3 = 99, 
        LINK_16_STANDARD = 100,
        LINK_16_ENHANCED = 101,
        TIMS_TOMS = 102, 
        LINK_22 = 103, 
        AFIWC = 104 
    }

    public enum UserProtocolIdentification
    {
        CCSIL = 1, 
        A2ATD = 5, 
        A2ATD_CAC2 = 6, 
        BATTLE_COMMAND = 20, 
        AFIWC_TRACK_REPORT = 30, 
        AFIWC_COMM = 31, 
        AFIWC_GROUND = 32, 
        AFIWC_VOICE = 35, 
        MODSAF_TEXT = 117, 
        SINCGARS_LOCKOUT = 200, 
        SINCGARS_HOPSET = 201, 
        SINCGARS_OTAR = 202, 
        SINCGARS_DATA = 203, 
        MODSAF_FAC = 546, 
        MODSAF_ADA = 832, 
        F_16_AFAPD = 1000, 
        F_16_IDL = 1100,
        MODSAF_ARTILLERY = 4570, 
        AGTS = 5361, 
        GC3 = 6000, 
        WNPC = 6010,  
        SPOKEN_TEXT = 6020, 
        LONGBOW_IDM = 6661,
        COMANCHE_IDM = 6662, 
        LONGBOW_AIRBORN_TACFIRE = 6663, 
        LONGBOW_GROUND_TACFIRE = 6664, 
        LONGBOW_AFAPD = 6665, 
        LONGBOW_ERF = 6666  
    }

    // Unique class name key of this message type.
    public const string theFullName = "SignalMessage";

    // Attributes that are 'in the spec'
    private string myEntityId = "";
    private ushort myRadioId;
    private EncodingClass myEncodingClass;
    private EncodingType myEncodingType;
    private TDLType myTdlType;
    private uint mySampleRate;
    /// <summary>
    /// Sent as given. It is never derived from data.Count, so callers keep the two consistent
    /// themselves.
    /// </summary>
    private uint myNumSamples;

    // Custom Marshalling stuff --------------
    private List<byte> myData = new List<byte>();  
    // ---------------------------------------
    
	
	// -------------------------------
    // Standard Constructor ----------
    // -------------------------------
    public SignalMessage()
	{
		myName = SignalMessage.theFullName;
	}

    static SignalMessage()
    {
    }

    // Returns the class name key without having to instantiate this class.
	public static string theName
	{
		get
		{
            return SignalMessage.theFullName;
		}
	}
			  

	// ------------------------------------
	// SUPPORT CODE -----------------------
	// ------------------------------------///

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
                

	// This is the getter feature '.radioId' that returns a 16-bit UShort representation of the desired message value.
	public ushort radioId
	{
		get
		{
			return myRadioId;
		}
		set
		{
			myRadioId = value;
		}
	}

    public EncodingClass encodingClass
    {
        get
        {
            return myEncodingClass;
        }

        set
        {
            myEncodingClass = value;
        }
    }

    public EncodingType encodingType
    {
        get
        {
            return myEncodingType;
        }

        set
        {
            myEncodingType = value;
        }
    }

    public TDLType tdlType
    {
        get
        {
            return myTdlType;
        }

        set
        {
            myTdlType = value;
        }
    }

    public uint sampleRate
    {
        get
        {
            return mySampleRate;
        }

        set
        {
            mySampleRate = value;
        }
    }

    public uint numSamples
    {
        get
        {
            return myNumSamples;
        }

        set
        {
            myNumSamples = value;
        }
    }

    /// <summary>
    /// The list is stored by reference, not copied.
    /// </summary>
    public List<byte> data
    {
        get
        {
            return myData;
        }

        set
        {
            myData = value;
        }
    }
    // ---------------------------

	// Build out the body in response to these new data attributes
	protected override int messageSize()
	{
        // Example: a 4-character entity id and 160 data bytes give (1 + 8) + 2 + 20 + 4 + 160 =
        // 195 bytes beyond the base.
        int length = base.messageSize();

		// Define the length of the custom message body
        length += (Encoding.Unicode.GetByteCount(myEntityId) < (1<<7)) ? 1: 2;  // because the strings are in unicode and take 2 bytes per character.
        length += Encoding.Unicode.GetByteCount(myEntityId);
        length += 2;  // ushort radio Id; 
        length += 4;  // constant for encoding class 
        length += 4;  // constant for encoding type
        length += 4;  // constant for tdl type
        length += 4;  // int for sample rate
        length += 4;  // int for number of samples
        length += 4;  // Because we store the audio byte code as a List (which has a length int)
        for (int i =0; i < myData.Count; ++i)
        {
            length++;
        }

        return length;
	}


	protected override void serialize(ref BinaryWriter writer)
	{
		base.serialize(ref writer);

        // Write the custom message body
        writer.Write(myEntityId);
        writer.Write(myRadioId);
        // Each enum is cast to int so it takes a fixed 4 bytes, as messageSize assumes.
        writer.Write((int) myEncodingClass);
        writer.Write((int)myEncodingType);
        writer.Write((int)myTdlType);
        writer.Write(mySampleRate);
        writer.Write(myNumSamples);
        
        // The count goes first so the reader knows how many bytes follow.
        writer.Write(myData.Count);
        for (int i =0; i < myData.Count; ++i)
        {
            writer.Write(myData[i]);
        }
    }

	protected override void deserialize(ref BinaryReader reader)
	{
		base.deserialize(ref reader);

        // start by reading in the strings...
        myEntityId = reader.ReadString();
        myRadioId = reader.ReadUInt16();
        // The casts accept any int, including values with no named member.
        myEncodingClass = (EncodingClass) reader.ReadInt32();
        myEncodingType = (EncodingType) reader.ReadInt32();
        myTdlType = (TDLType) reader.ReadInt32();
        mySampleRate = reader.ReadUInt32();
        myNumSamples = reader.ReadUInt32();

        // A count of zero or less reads no bytes. Bytes are appended to the current list.
        int dataCount = reader.ReadInt32();
        for (int i = 0; i < dataCount; ++i)
        {
            byte temp = reader.ReadByte();
            myData.Add(temp);
        }
    }
}
