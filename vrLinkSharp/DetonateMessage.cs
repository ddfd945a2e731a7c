/// <summary>
/// Describes a munition detonation. It holds firing, target and munition ids, world position,
/// velocity, event id and the munition's entity type. It also holds fuze and warhead kinds,
/// quantity, rate, a location relative to the entity, a result kind and a list of articulated
/// parts. Each ArtPart holds an id, what it is attached to and a list of Parameter values, each a
/// float tagged with a ParameterTypes kind, and parts and parameters size, write and read
/// themselves. serialize and deserialize walk the fields in one fixed order after the base fields,
/// and messageSize adds up the same layout.
/// </summary>
public class DetonateMessage : Message
{
    /// <summary>
    /// Holds one float value tagged with what it measures; on the wire the value comes before the
    /// tag.
    /// </summary>
    public class Parameter
    {
        public float myValue;
        public ParameterTypes myParameter;

        /// <summary>
        /// 4 bytes for the float plus 4 for the tag written as an int, 8 in all.
        /// </summary>
        public int size()
        {
            return 4 + sizeof(int);
        }
        public void serialize(ref System.IO.BinaryWriter writer)
        {
            writer.Write(myValue);
            writer.Write((int) myParameter);
        }
        public void deserialize(ref System.IO.BinaryReader reader)
        {
            myValue = reader.ReadSingle();
            myParameter = (ParameterTypes) reader.ReadInt32();
        }
    }

    public class ArtPart
    {
        public int myId;
        public int myAttachedTo;
        public System.Collections.Generic.List<Parameter> myParameters = new System.Collections.Generic.List<Parameter>();
        /// <summary>
        /// Three ints (id, attachment and parameter count) and then 8 bytes per parameter, so a
        /// part with two parameters sizes to 12 + 16 = 28.
        /// </summary>
        public int size()
        {
            int size = 0;
            size += sizeof(int);
            size += sizeof(int);
            size += sizeof(int);
            for (int i = 0; i < myParameters.Count; i++)
            {
                size += myParameters[i].size();
            }
            return size;
        }
        public void serialize(ref System.IO.BinaryWriter writer)
        {
            writer.Write(myId);
            writer.Write(myAttachedTo);
            writer.Write(myParameters.Count);
            for (int i = 0; i < myParameters.Count; i++)
            {
                myParameters[i].serialize(ref writer);
            }
        }

        /// <summary>
        /// Parameters read here are appended to myParameters, so a part read a second time keeps
        /// the earlier ones.
        /// </summary>
        public void deserialize(ref System.IO.BinaryReader reader)
        {
            myId = reader.ReadInt32();
            myAttachedTo = reader.ReadInt32();
            int paramCount;
            paramCount = reader.ReadInt32();
            for (int i = 0; i < paramCount; i++)
            {
                Parameter param = new Parameter();
                param.deserialize(ref reader);
                myParameters.Add(param);
            }
        }
    }

    public static string theName { get { return theFullName; } }
    public string firingId { get { return myFiringId; } set { myFiringId = value; } }
    public string targetId { get { return myTargetId; } set { myTargetId = value; } }
    public string munitionId { get { return myMunitionId; } set { myMunitionId = value; } }
    public lorsaRen.Vector3d worldPosition { get { return myWorldPosition; } set { myWorldPosition = value; } }
    public lorsaRen.Vector3f velocity { get { return myVelocity; } set { myVelocity = value; } }
    public int eventId { get { return myEventId; } set { myEventId = value; } }
    public lorsaRen.EntityType munitionType { get { return myMunitionType; } set { myMunitionType = value; } }
    public FuzeType fuzeType { get { return myFuzeType; } set { myFuzeType = value; } }
    public WarheadType warheadType { get { return myWarheadType; } set { myWarheadType = value; } }
    public int quantity { get { return myQuantity; } set { myQuantity = value; } }
    public int rate { get { return myRate; } set { myRate = value; } }
    public lorsaRen.Vector3f entityLocation { get { return myEntityLocation; } set { myEntityLocation = value; } }
    public ResultType result { get { return myResult; } set { myResult = value; } }
    public System.Collections.Generic.List<ArtPart> ArticulatedParts { get { return myArticulatedParts; } set { myArticulatedParts = value; } }
    /// <summary>
    /// Starts at 1, so a 0 read from the stream casts to an unnamed value rather than failing.
    /// </summary>
    public enum ParameterTypes
    {
        POSITION = 1,
        POSITIONRATE = 2,
        EXTENSION = 3,
        EXTENSIONRATE = 4,
        X = 5,
        XRATE = 6,
        Y = 7,
        YRATE = 8,
        Z = 9,
        ZRATE = 10,
        AZIMUTH = 11,
        AZIMUTHRATE = 12,
        ELEVATION = 13,
        ELEVATIONRATE = 14,
        ROTATION = 15,
        ROTATIONRATE = 16,
    }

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
        ACOUSTIC = 7000,
    }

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
        BIOLOGICALGENERAL = 9000,
    }

    /// <summary>
    /// Numbered from 0 upward in declaration order, so inserting a member shifts every later value
    /// and changes what stored ints mean.
    /// </summary>
    public enum ResultType
    {
        OTHER = 0,
        ENTITYIMPACT,
        ENTITYPROXIMATE,
        GROUNDIMPACT,
        GROUNDPROXIMATE,
        DETONATION,
        NONE,
        HE_SMALL,
        HE_MEDIUM,
        HE_LARGE,
        ARMORPEIRCING,
        DIRTBLAST_SMALL,
        DIRTBLAST_MEDIUM,
        DIRTBLAST_LARGE,
        WATERBLAST_SMALL,
        WATERBLAST_MEDIUM,
        WATERBLAST_LARGE,
        CLEARINGLINECHARGE,
        ENVIRONMENTALOBJECTIMPACT,
        ENVIRONMENTALOBJECTPROXIMATE,
        WATERIMPACT,
        AIRBURST
    }

    /// <summary>
    /// Empty strings let the size and write paths measure and write the ids before they are
    /// assigned.
    /// </summary>
    private string myFiringId = "";
    private string myTargetId = "";
    private string myMunitionId = "";
    private lorsaRen.Vector3d myWorldPosition;
    private lorsaRen.Vector3f myVelocity;
    private int myEventId;
    /// <summary>
    /// Constructed here because deserialize fills in its fields in place rather than assigning a
    /// new value.
    /// </summary>
    private lorsaRen.EntityType myMunitionType = new lorsaRen.EntityType();
    private FuzeType myFuzeType;
    private WarheadType myWarheadType;
    private int myQuantity;
    private int myRate;
    private lorsaRen.Vector3f myEntityLocation;
    private ResultType myResult;
    private System.Collections.Generic.List<ArtPart> myArticulatedParts = new System.Collections.Generic.List<ArtPart>();
    public const string theFullName = "DetonateMessage";
    public DetonateMessage() : base()
    {
        myName = theFullName;
    }

    protected override int messageSize()
    {
        int size = base.messageSize();
        size += System.Text.Encoding.Unicode.GetByteCount(myFiringId) < 128 ? 1 : 2;
        size += System.Text.Encoding.Unicode.GetByteCount(myFiringId);
        size += System.Text.Encoding.Unicode.GetByteCount(myTargetId) < 128 ? 1 : 2;
        size += System.Text.Encoding.Unicode.GetByteCount(myTargetId);
        size += System.Text.Encoding.Unicode.GetByteCount(myMunitionId) < 128 ? 1 : 2;
        size += System.Text.Encoding.Unicode.GetByteCount(myMunitionId);
        // Position is three doubles (24 bytes), and velocity is three floats (12 bytes).
        size += 8 * 3;
        size += 4 * 3;
        // The event id is written as an int, which is the same 4-byte size.
        size += sizeof(uint);
        size += (sizeof(sbyte) * 6) + (sizeof(ushort) * 1); // myMunitionType; 1 short and 6 other bytes
        // Fuze, warhead, quantity and rate take 4 bytes each, then 12 for the entity-relative
        // location floats, 4 for the result and 4 for the part count.
        size += 4 + 4 + 4 + 4;
        size += 12;
        size += 4;
        size += sizeof(int);
        for (int i = 0; i < myArticulatedParts.Count; i++)
        {
            size += myArticulatedParts[i].size();
        }
        return size;
    }

    protected override void serialize(ref System.IO.BinaryWriter writer)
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
        writer.Write(myEventId);
        // Entity type fields are written as one-byte signed values, except country, which is a
        // 2-byte short; this gives the 8 bytes messageSize counts.
        writer.Write((sbyte) myMunitionType.kind);
        writer.Write((sbyte) myMunitionType.domain);
        writer.Write((short) myMunitionType.country);
        writer.Write((sbyte) myMunitionType.category);
        writer.Write((sbyte) myMunitionType.subCategory);
        writer.Write((sbyte) myMunitionType.specific);
        writer.Write((sbyte) myMunitionType.extra);
        writer.Write((int) myFuzeType);
        writer.Write((int) myWarheadType);
        writer.Write(myQuantity);
        writer.Write(myRate);
        writer.Write(myEntityLocation.X);
        writer.Write(myEntityLocation.Y);
        writer.Write(myEntityLocation.Z);
        writer.Write((int) myResult);
        // The count goes first so deserialize knows how many parts follow.
        writer.Write(myArticulatedParts.Count);
        for (int i = 0; i < myArticulatedParts.Count; i++)
        {
            myArticulatedParts[i].serialize(ref writer);
        }
    }

    /// <summary>
    /// Reads in exactly serialize's order. Parts are appended to myArticulatedParts, so existing
    /// entries stay.
    /// </summary>
    protected override void deserialize(ref System.IO.BinaryReader reader)
    {
        base.deserialize(ref reader);
        myFiringId = reader.ReadString();
        myTargetId = reader.ReadString();
        myMunitionId = reader.ReadString();
        myWorldPosition.X = reader.ReadDouble();
        myWorldPosition.Y = reader.ReadDouble();
        myWorldPosition.Z = reader.ReadDouble();
        myVelocity.X = reader.ReadSingle();
        myVelocity.Y = reader.ReadSingle();
        myVelocity.Z = reader.ReadSingle();
        myEventId = reader.ReadInt32();
        // Reads with the same widths serialize used: two signed bytes, a short, then four signed
        // bytes.
        myMunitionType.kind = reader.ReadSByte();
        myMunitionType.domain = reader.ReadSByte();
        myMunitionType.country = reader.ReadInt16();
        myMunitionType.category = reader.ReadSByte();
        myMunitionType.subCategory = reader.ReadSByte();
        myMunitionType.specific = reader.ReadSByte();
        myMunitionType.extra = reader.ReadSByte();
        myFuzeType = (FuzeType) reader.ReadInt32();
        myWarheadType = (WarheadType) reader.ReadInt32();
        myQuantity = reader.ReadInt32();
        myRate = reader.ReadInt32();
        myEntityLocation.X = reader.ReadSingle();
        myEntityLocation.Y = reader.ReadSingle();
        myEntityLocation.Z = reader.ReadSingle();
        myResult = (ResultType) reader.ReadInt32();
        int numParts;
        numParts = reader.ReadInt32();
        for (int i = 0; i < numParts; i++)
        {
            ArtPart artPart = new ArtPart();
            artPart.deserialize(ref reader);
            myArticulatedParts.Add(artPart);
        }
    }
}
