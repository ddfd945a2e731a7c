/*
 * Keeps a transmitter's state as named, boxed attributes in the base dictionary, with each typed
 * property reading and writing one key. The constructor seeds every key with a default, so each
 * getter finds an entry. update copies a received TransmitterStateMessage into the attributes, and
 * getStateMessage builds a new message from them. Both directions convert between the message's
 * nested enum types and the standalone enums by numeric value.
 */
namespace lorsaRen;

using System.Collections.Generic;
/// <summary>
/// Specific state repository for TransmitterMessages.
/// </summary>
public class TransmitterStateRepository : StateRepository
{
    /// <summary>
    /// Simple Constructor, sets attributes to default values and
    /// generally corresponding to the old values in the Transmitter Message
    /// before TransmitterMessages were updated to be compliant with later
    /// versions of DIS, and implement methods that keep track of modulation and 
    /// antenna pattern parameters.
    /// </summary>
    public TransmitterStateRepository()
    {
        // Each default is stored with the exact type its property unboxes to: radioId and
        // cryptoKey as ushort, frequency as ulong, bandwidth and power as float. A value of
        // another numeric type, such as an int 0, would make the getter's cast throw
        // InvalidCastException.
        setAttribute("radioId", (ushort)0);
        setAttribute("hostGlobalIdentifier", "");
        setAttribute("hostEntityIdentifier", "");
        setAttribute("radioEntityType", new EntityType()); // Default Constructor
        setAttribute("transmitState", TransmitState.OFF);
        setAttribute("inputSource", InputSource.OTHER);

        setAttribute("worldAntennaLocation", Vector3d.Zero);
        setAttribute("relativeAntennaLocation", new Vector3f());
        setAttribute("antennaPatternType", AntennaPatternType.OMNIDIRECTIONAL);
        setAttribute("frequency", (ulong)0);
        setAttribute("transmitBandwidth", (float)0);
        setAttribute("power", (float)0);

        setAttribute("modulationType", new TransmitterStateMessage.ModulationType());
        setAttribute("cryptoMode", CryptoMode.BASEBAND);
        setAttribute("cryptoSystem", CryptoSystem.OTHER);
        setAttribute("cryptoKey", (ushort)0);

        // Each repository starts with its own empty byte lists, which the setters later replace by
        // reference.
        setAttribute("modulationParameters", new List<byte>());
        setAttribute("antennaPatternParameters", new List<byte>());
        setAttribute("freqHopInUse", false);
        setAttribute("pseudoNoiseInUse", false);
        setAttribute("timeHopInUse", false);
    }

    //Accessors
    public ushort radioId
    {
        // Getters unbox with a direct cast, so the stored object must have exactly this type; the
        // typed setters ensure that.
        get { return (ushort)getAttribute("radioId"); }
        set { setAttribute("radioId", value); }
    }
    public string hostGlobalIdentifier
    {
        get { return (string)getAttribute("hostGlobalIdentifier");}
        set { setAttribute("hostGlobalIdentifier", value); }
    }
    public string hostEntityIdentifier
    {
        get { return (string)getAttribute("hostEntityIdentifier"); }
        set { setAttribute("hostEntityIdentifier", value); }
    }
    public EntityType radioEntityType
    {
        get { return (EntityType)getAttribute("radioEntityType"); }
        set { setAttribute("radioEntityType", value); }
    }
    public TransmitState transmitState
    {
        get { return (TransmitState)getAttribute("transmitState"); }
        set { setAttribute("transmitState", value); }
    }
    public InputSource inputSource
    {
        get { return (InputSource)getAttribute("inputSource"); }
        set { setAttribute("inputSource", value); }
    }
    public Vector3d worldAntennaLocation
    {
        get { return (Vector3d)getAttribute("worldAntennaLocation"); }
        set { setAttribute("worldAntennaLocation", value); }
    }
    public Vector3f relativeAntennaLocation
    {
        get { return (Vector3f)getAttribute("relativeAntennaLocation"); }
        set { setAttribute("relativeAntennaLocation", value); }
    }
    public AntennaPatternType antennaPatternType
    {
        get { return (AntennaPatternType)getAttribute("antennaPatternType"); }
        set { setAttribute("antennaPatternType", value); }
    }
    public ulong frequency  //unsigned
    {
        get { return (ulong)getAttribute("frequency"); }
        set { setAttribute("frequency", value); }
    }
    public float transmitBandwidth
    {
        get { return (float)getAttribute("transmitBandwidth"); }
        set { setAttribute("transmitBandwidth", value); }
    }
    public float power
    {
        get { return (float)getAttribute("power"); }
        set { setAttribute("power", value); }
    }
    public TransmitterStateMessage.ModulationType modulationType
    {
        get { return (TransmitterStateMessage.ModulationType)getAttribute("modulationType"); }
        set { setAttribute("modulationType", value); }
    }
    public CryptoMode cryptoMode
    {
        get { return (CryptoMode)getAttribute("cryptoMode"); }
        set { setAttribute("cryptoMode", value); }
    }
    public CryptoSystem cryptoSystem
    {
        get { return (CryptoSystem)getAttribute("cryptoSystem"); }
        set { setAttribute("cryptoSystem", value); }
    }
    public ushort cryptoKey
    {
        get { return (ushort)getAttribute("cryptoKey"); }
        set { setAttribute("cryptoKey", value); }
    }
    public List<byte> modulationParameters
    {
        // Returns the stored list itself, so changes made through it change the repository's
        // state.
        get { return (List<byte>)getAttribute("modulationParameters"); }
        set { setAttribute("modulationParameters", value); }
    }
    public List<byte> antennaPatternParameters
    {
        get { return (List<byte>)getAttribute("antennaPatternParameters"); }
        set { setAttribute("antennaPatternParameters", value); }
    }
    public bool freqHopInUse
    {
        get { return (bool)getAttribute("freqHopInUse"); }
        set { setAttribute("freqHopInUse", value); }
    }
    public bool pseudoNoiseInUse
    {
        get { return (bool)getAttribute("pseudoNoiseInUse"); }
        set { setAttribute("pseudoNoiseInUse", value); }
    }
    public bool timeHopInUse
    {
        get { return (bool)getAttribute("timeHopInUse"); }
        set { setAttribute("timeHopInUse", value); }
    }
    /// <summary>
    /// Overwrites every attribute from the message, including the base timeStamp, with the
    /// message's embeddedIndex becoming radioId.
    /// </summary>
    internal void update(TransmitterStateMessage sm)
    {
        timeStamp = sm.timeStamp;
        hostGlobalIdentifier = sm.hostGlobalIdentifier;
        hostEntityIdentifier = sm.hostEntityIdentifier;
        radioEntityType = sm.radioEntityType;
        radioId = sm.embeddedIndex;
        // Enum casts convert by underlying number, so a value keeps its number, not its name, if
        // the two enum types differ.
        transmitState = (TransmitState)sm.transmitState;
        inputSource = (InputSource)sm.inputSource;
        worldAntennaLocation = sm.worldAntennaLocation;
        relativeAntennaLocation = sm.relativeAntennaLocation;
        antennaPatternType = (AntennaPatternType)sm.antennaPatternType;
        frequency = sm.Frequency;
        transmitBandwidth = sm.transmitBandwidth;
        power = sm.power;
        modulationType = sm.modulationType;
        cryptoMode = (CryptoMode)sm.cryptoMode;
        cryptoSystem = (CryptoSystem)sm.cryptoSystem;
        cryptoKey = sm.cryptoKey;
        // The byte lists are assigned by reference, so the repository and the message share them
        // afterwards.
        modulationParameters = sm.modulationParameters;
        antennaPatternParameters = sm.antennaPatternParameters;
        freqHopInUse = sm.freqHopInUse;
        pseudoNoiseInUse = sm.pseudoNoiseInUse;
        timeHopInUse = sm.timeHopInUse;

    }
    /// <summary>
    /// Builds a new message on each call from the current attributes, mapping radioId back to
    /// embeddedIndex.
    /// </summary>
    internal TransmitterStateMessage getStateMessage()
    {
        TransmitterStateMessage sm = new TransmitterStateMessage();
        sm.timeStamp = timeStamp;
        sm.hostGlobalIdentifier = hostGlobalIdentifier;
        sm.embeddedIndex = radioId;
        sm.hostEntityIdentifier = hostEntityIdentifier;
        sm.radioEntityType = radioEntityType;
        sm.embeddedIndex = radioId;
        sm.transmitState = (TransmitterStateMessage.TransmitState)transmitState;
        sm.inputSource = (TransmitterStateMessage.InputSource)inputSource;
        sm.worldAntennaLocation = worldAntennaLocation;
        sm.relativeAntennaLocation = relativeAntennaLocation;
        sm.antennaPatternType = (TransmitterStateMessage.AntennaPatternType)antennaPatternType;
        sm.Frequency = frequency;
        sm.transmitBandwidth = transmitBandwidth;
        sm.power = power;
        sm.modulationType = modulationType;
        sm.cryptoMode = (TransmitterStateMessage.CryptoMode)cryptoMode;
        sm.cryptoSystem = (TransmitterStateMessage.CryptoSystem)cryptoSystem;
        sm.cryptoKey = cryptoKey;
        // The message receives the repository's own lists, not copies, so later edits through
        // either side reach the other.
        sm.modulationParameters = modulationParameters;
        sm.antennaPatternParameters = antennaPatternParameters;
        sm.freqHopInUse = freqHopInUse;
        sm.pseudoNoiseInUse = pseudoNoiseInUse;
        sm.timeHopInUse = timeHopInUse;
        return sm;
    }
}
