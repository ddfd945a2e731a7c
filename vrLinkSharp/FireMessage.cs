/*
 * Holds the data of a munition firing (firing, target and munition ids, world position, velocity,
 * range, event and fire-mission numbers, munition entity type, fuze, warhead, quantity and rate)
 * and converts it to and from a binary stream. serialize writes the base message fields first and
 * then these fields in a fixed order, and deserialize reads them back in exactly that order, so
 * the two methods must always change together. messageSize adds this class's byte count to the
 * base size: a length prefix and byte count for each string plus 76 bytes for the numeric fields.
 */
using lorsaRen;
using System.IO;
using System.Text;

/// <summary>
/// DIS message that describes the firing of a munition.
/// </summary>
public class FireMessage : Message
{
    /// <summary>Name of this message for use in message ontologies</summary>
    public const string theFullName = "FireMessage";

    /// <summary>
    /// Values are grouped by thousands, with subtypes in the hundreds under a parent
    /// (CONTACTINSTANT 1100 and CONTACTDELAYED 1200 under CONTACT 1000); the numeric value is what
    /// goes on the wire.
    /// </summary>
    public enum FuzeType
    {
        OTHER = 0,
        CONTACT = 1000,
        CONTACTINSTANT = 1100,
        CONTACTDELAYED = 1200,
        TIMED = 2000,
        PROXIMITY = 3000,
        COMMAND = 4000,
        ALTITUDE = 5000,
        DEPTH = 6000,
        ACOUSTIC = 7000
    }

    /// <summary>
    /// Uses the same numbering scheme as FuzeType: a parent in the thousands and subtypes in the
    /// hundreds, such as CHEMICALNERVE 8300 under CHEMICALGENERAL 8000. Each value is sent as a
    /// 32-bit int.
    /// </summary>
    public enum WarheadType
    {
        OTHER = 0,
        HIGHEXPLOSIVE = 1000,
        HIGHEXPLOSIVEPLATIC = 1100,
        HIGHEXPLOSIVEINCENDIARY = 1200,
        HIGHEXPLOSIVEFRAGMENTATION = 1300,
        HIGHEXPLOSIVEANTITANK = 1400,
        HIGHEXPLOSIVEBOMBLETS = 1500,
        HIGHEXPLOSIVESHAPEDCHARGE = 1600,
        SMOKE = 2000,
        ILLUMINATION = 3000,
        PRACTICE = 4000,
        KINETIC = 5000,
        UNUSED = 6000,
        NUCLEAR = 7000,
        CHEMICALGENERAL = 8000,
        CHEMICALBLISTER = 8100,
        CHEMICALBLOOD = 8200,
        CHEMICALNERVE = 8300,
        BIOLOGICALGENERAL = 9000
    };

    public static string theName
    {
        get { return theFullName; }
    }


    /// <summary>
    /// Starts as an empty string because BinaryWriter.Write throws on a null string, so each id
    /// must be non-null when serialize runs.
    /// </summary>
    private string myFiringId = "";

    public string firingId
    {
        set { myFiringId = value; }
        get { return myFiringId; }
    }


    private string myTargetId = "";

    public string targetId
    {
        set { myTargetId = value; }
        get { return myTargetId; }
    }


    private string myMunitionId = "";

    public string munitionId
    {
        set { myMunitionId = value; }
        get { return myMunitionId; }
    }

    private Vector3d myWorldPosition = new Vector3d();

    public Vector3d worldPosition
    {
        set { myWorldPosition = value; }
        get { return myWorldPosition; }
    }

    private Vector3f myVelocity = new Vector3f();

    public Vector3f velocity
    {
        set { myVelocity = value; }
        get { return myVelocity; }
    }

    private double myRange = 0.0;
    
    public double range
    {
        set { myRange = value; }
        get { return myRange; }
    }

    private int myEventId = 0;

    public int eventId
    {
        set { myEventId = value; }
        get { return myEventId; }
    }

    private uint myFireMissionIndex = 0;

    public uint fireMissionIndex
    {
        set { myFireMissionIndex = value; }
        get { return myFireMissionIndex; }
    }

    private EntityType myMunitionType = new EntityType();

    public EntityType munitionType
    {
        set { myMunitionType = value; }
        get { return myMunitionType; }
    }

    private FuzeType myFuzeType = FuzeType.OTHER;

    public FuzeType fuzeType
    {
        set { myFuzeType = value; }
        get { return myFuzeType; }
    }

    private WarheadType myWarheadType = WarheadType.OTHER;

    public WarheadType warheadType
    {
        set { myWarheadType = value; }
        get { return myWarheadType; }
    }

    private int myQuantity = 0;

    public int quantity
    {
        set { myQuantity = value; }
        get { return myQuantity; }
    }

    private int myRate = 0;

    public int rate
    {
        set { myRate = value; }
        get { return myRate; }
    }


    /// <summary>FireMessage constructor</summary>
    public FireMessage()
    {
        myName = theFullName;
    }

    /// <summary>
    /// For each string, adds one prefix byte if its UTF-16 byte count is under 128 and two
    /// otherwise, then adds that byte count. The fixed part is 24 for position, 12 for velocity, 8
    /// for range, 4+4 for the event and mission numbers, 8 for the munition type and 16 for the
    /// last four ints, which is 76. For example, a firingId of "AB" counts 1+4=5 bytes.
    /// </summary>
    protected override int messageSize()
    {
        return base.messageSize() +
            (Encoding.Unicode.GetByteCount(myFiringId) < 128 ? 1 : 2) +
            Encoding.Unicode.GetByteCount(myFiringId) +
            (Encoding.Unicode.GetByteCount(myTargetId) < 128 ? 1 : 2) +
            Encoding.Unicode.GetByteCount(myTargetId) +
            (Encoding.Unicode.GetByteCount(myMunitionId) < 128 ? 1 : 2) +
            Encoding.Unicode.GetByteCount(myMunitionId) +
            3*8 +
            3*4 +
            1*8 +
            4 + 4 + 1*8 + 4 + 4 + 4 + 4;
    }


    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myFiringId);
        writer.Write(myTargetId);
        writer.Write(myMunitionId);

        writer.Write(myWorldPosition.X);
        writer.Write(myWorldPosition.Y);
        writer.Write(myWorldPosition.Z);

        writer.Write(myVelocity.X);
        writer.Write(myVelocity.Y);
        writer.Write(myVelocity.Z);

        writer.Write(myRange);

        writer.Write(myEventId);
        writer.Write(myFireMissionIndex);

        // Packs the entity type into 8 bytes: six signed single-byte fields plus a 16-bit country.
        writer.Write((sbyte)myMunitionType.kind);
        writer.Write((sbyte)myMunitionType.domain);
        writer.Write((short)myMunitionType.country);
        writer.Write((sbyte)myMunitionType.category);
        writer.Write((sbyte)myMunitionType.subCategory);
        writer.Write((sbyte)myMunitionType.specific);
        writer.Write((sbyte)myMunitionType.extra);

        // Enums go out as their underlying int values so that deserialize can cast them back.
        writer.Write((int)myFuzeType);
        writer.Write((int)myWarheadType);
        writer.Write(myQuantity);
        writer.Write(myRate);
    }



    /// <summary>
    /// Reads each field in the same order and with the same width that serialize wrote it.
    /// Reordering any step would shift every later field.
    /// </summary>
    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
        myFiringId = reader.ReadString();
        myTargetId = reader.ReadString();
        myMunitionId = reader.ReadString();

        // Assigns into the existing position, velocity and munition type objects instead of
        // creating new ones.
        myWorldPosition.X = reader.ReadDouble();
        myWorldPosition.Y = reader.ReadDouble();
        myWorldPosition.Z = reader.ReadDouble();

        myVelocity.X = reader.ReadSingle();
        myVelocity.Y = reader.ReadSingle();
        myVelocity.Z = reader.ReadSingle();

        myRange = reader.ReadDouble();

        myEventId = reader.ReadInt32();
        myFireMissionIndex = reader.ReadUInt32();

        myMunitionType.kind = reader.ReadSByte();
        myMunitionType.domain = reader.ReadSByte();
        myMunitionType.country = reader.ReadInt16();
        myMunitionType.category = reader.ReadSByte();
        myMunitionType.subCategory = reader.ReadSByte();
        myMunitionType.specific = reader.ReadSByte();
        myMunitionType.extra = reader.ReadSByte();

        // A cast from int does not check the value, so an unlisted number becomes an unnamed enum
        // value.
        myFuzeType = (FuzeType)reader.ReadInt32();
        myWarheadType = (WarheadType)reader.ReadInt32();
        myQuantity = reader.ReadInt32();
        myRate = reader.ReadInt32();
    }

}  
