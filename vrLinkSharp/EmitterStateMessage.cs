/*
 * Carries one emitter's state as a message: host identifiers, an embedded index, a position
 * relative to the host, an event id, an emitter function and a numeric emitter name. The base
 * Message handles its own part first. messageSize, serialize and deserialize then size, append and
 * read these fields in one fixed order, so any field change must be made in all three at once. The
 * constructor stamps each instance with its type name.
 */
using System.IO;
using System.Text;
using lorsaRen;

public class EmitterStateMessage : Message
{

    /// <summary>
    /// The constructor also stores this string into the inherited myName, so an instance carries
    /// the same string as theName.
    /// </summary>
    public const string theFullName = "EmitterStateMessage";

    /// <summary>
    /// Values go on the wire as 32-bit integers through the casts in serialize and deserialize, so
    /// the numbers, not the names, are what is exchanged. Gaps such as 53 to 55 have no name here,
    /// yet a received value in a gap still casts to an unnamed EmitterFunc without error.
    /// </summary>
    public enum EmitterFunc
    {
        Other = 0,
        MultiFunction = 1,
        EarlyWarningSurveillance = 2,
        HeightFinding = 3,
        FireControl = 4,
        AcquisitionDetection = 5,
        Tracking = 6,
        GuidanceIllumination = 7,
        FiringPointLaunchPointLocation = 8,
        Ranging = 9,
        RadarAltimeter = 10,
        Imaging = 11,
        MotionDetection = 12,
        Navigation = 13,
        Weather = 14,
        Instrumentation = 15,
        IdentificationClassification = 16,
        AAAFireControl = 17,
        AirSearchBomb = 18,
        AirIntercept = 19,
        Altimeter = 20,
        AirMapping = 21,
        AirTrafficControl = 22,
        Beacon = 23,
        BattlefieldSurveillance = 24,
        GroundControlApproach = 25,
        GroundControlIntercept = 26,
        CoastalSurveillance = 27,
        DecoyMimic = 28,
        DataTransmission = 29,
        EarthSurveillance = 30,
        GunLayBeacon = 31,
        GroundMapping = 32,
        HarborSurveillance = 33,
        IFF = 34,
        ILS = 35,
        IonosphericSound = 36,
        Interrogator = 37,
        BarrageJamming = 38,
        ClickJamming = 39,
        DeceptiveJamming = 40,
        FrequencySweptJamming = 41,
        Jammer = 42,
        NoiseJamming = 43,
        PulsedJamming = 44,
        RepeaterJamming = 45,
        SpotNoiseJamming = 46,
        MissileAcquisition = 47,
        MissileDownlink = 48,
        Meterological = 49,
        Space = 50,
        SurfaceSearch = 51,
        ShellTracking = 52,
        Television = 56,
        Unknown = 57,
        VideoRemoting = 58,
        ExperimentalOrTraining = 59,
        MissileGuidance = 60,
        MissileHoming = 61,
        MissileTracking = 62,
        JammingNoise = 64,
        JammingDeception = 65,
        Decoy = 66,
        NavigationDistanceMeasuringEquipment = 71,
        TerrainFollowing = 72,
        WeatherAvoidance = 73,
        ProximityFuse = 74,
        Radiosonde = 76,
        Sonobouy = 77,
        BathythermalSensor = 78,
        TowedCounterMeasure = 79,
        WeaponNonLethal = 96,
        WeaponLethal = 97
    }

    private string myHostGlobalIdentifier = "";
    private ushort myEmbeddedIndex;
    private string myHostEntityIdentifier = "";
    private Vector3f myRelativePosition;
    private string myEventId = "";
    private EmitterFunc myEmitterFunction;
    private int myEmitterName;


    public EmitterStateMessage()
        : base()
    {
        myName = theFullName;
    }

    public static string theName { get { return theFullName; } }

    public string hostGlobalIdentifier
    {
        get { return myHostGlobalIdentifier; }
        set { myHostGlobalIdentifier = value; }
    }

    public ushort embeddedIndex
    {
        get { return myEmbeddedIndex; }
        set { myEmbeddedIndex = value; }
    }

    public string hostEntityIdentifier
    {
        get { return myHostEntityIdentifier; }
        set { myHostEntityIdentifier = value; }
    }

    public Vector3f relativePosition
    {
        get { return myRelativePosition; }
        set { myRelativePosition = value; }
    }

    public string eventId
    {
        get { return myEventId; }
        set { myEventId = value; }
    }

    public EmitterFunc emitterFunction
    {
        get { return myEmitterFunction; }
        set { myEmitterFunction = value; }
    }

    public int emitterName
    {
        get { return myEmitterName; }
        set { myEmitterName = value; }
    }


    /// <summary>
    /// Predicts the byte length of the serialized form. Each string counts its UTF-16 byte count
    /// plus a length prefix of 1 byte below 128 bytes and 2 bytes otherwise. The fixed terms are 2
    /// for the ushort index, 12 for three floats, and 4 each for the function and name ints.
    /// Example: with all three strings empty, the total is base + 1 + 0 + 2 + 1 + 0 + 12 + 1 + 0 +
    /// 4 + 4 = base + 25.
    /// </summary>
    protected override int messageSize()
    {
        return base.messageSize()
            + (Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) < 128 ? 1 : 2)
            + Encoding.Unicode.GetByteCount(myHostGlobalIdentifier)
            + 2
            + (Encoding.Unicode.GetByteCount(myHostEntityIdentifier) < 128 ? 1 : 2)
            + Encoding.Unicode.GetByteCount(myHostEntityIdentifier)
            + 12
            + (Encoding.Unicode.GetByteCount(myEventId) < 128 ? 1 : 2)
            + Encoding.Unicode.GetByteCount(myEventId)
            + 4
            + 4;
    }

    protected override void serialize(ref BinaryWriter writer)
    {
        // Base fields go first, and deserialize reads them first too. The field order below must
        // match deserialize exactly, or every later read lands on the wrong bytes.
        base.serialize(ref writer);
        writer.Write(myHostGlobalIdentifier);
        writer.Write(myEmbeddedIndex);
        writer.Write(myHostEntityIdentifier);
        // The position is written as three separate floats, X then Y then Z.
        writer.Write(myRelativePosition.X);
        writer.Write(myRelativePosition.Y);
        writer.Write(myRelativePosition.Z);
        writer.Write(myEventId);
        // The enum is written as its int value, 4 bytes.
        writer.Write((int)myEmitterFunction);
        writer.Write(myEmitterName);
    }

    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
        myHostGlobalIdentifier = reader.ReadString();
        myEmbeddedIndex = reader.ReadUInt16();
        myHostEntityIdentifier = reader.ReadString();
        myRelativePosition.X = reader.ReadSingle();
        myRelativePosition.Y = reader.ReadSingle();
        myRelativePosition.Z = reader.ReadSingle();
        myEventId = reader.ReadString();
        // Any int is accepted here, including values that have no EmitterFunc name.
        myEmitterFunction = (EmitterFunc)reader.ReadInt32();
        myEmitterName = reader.ReadInt32();
    }

    static EmitterStateMessage() { }
}
