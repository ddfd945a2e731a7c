/// <summary>
/// Carries one collision between two objects as a named message: the colliding and issuing object
/// ids, the collision point, an elastic or inelastic kind, an event id, and the issuing object's
/// mass and velocity. The constructor stamps the inherited name with theFullName. messageSize,
/// serialize and deserialize each call the base version first, so the base fields always come
/// before these in the byte stream. All three walk the same fields in the same fixed order, so a
/// change to one needs the matching change in the other two.
/// </summary>
public class CollisionMessage : Message
{
    public static string theName { get { return theFullName; } }
    public string collidingObjectId { get { return myCollidingObjectId; } set { myCollidingObjectId = value; } }
    public lorsaRen.Vector3d collisionLocation { get { return myCollisionLocation; } set { myCollisionLocation = value; } }
    public CollisionType collisionType { get { return myCollisionType; } set { myCollisionType = value; } }
    public int eventId { get { return myEventId; } set { myEventId = value; } }
    public float issuingObjectMass { get { return myIssuingObjectMass; } set { myIssuingObjectMass = value; } }
    public string issuingObjectId { get { return myIssuingObjectId; } set { myIssuingObjectId = value; } }
    public lorsaRen.Vector3d issuingObjectVelocity { get { return myIssuingObjectVelocity; } set { myIssuingObjectVelocity = value; } }
    public const string theFullName = "CollisionMessage";
    public CollisionMessage() : base()
    {
        myName = theFullName;
    }

    /// <summary>
    /// Written as its int value in 4 bytes; deserialize casts any int it reads back without
    /// checking that it is 0 or 1.
    /// </summary>
    public enum CollisionType
    {
        INELASTIC = 0,
        ELASTIC = 1,
    }

    protected override int messageSize()
    {
        // Each string counts its UTF-16 byte length plus a 1-byte prefix below 128 bytes, else 2,
        // so a 10-character id adds 20 + 1 = 21. Each 24 is a vector's three doubles, and the
        // three 4s are collision type, event id and mass.
        return base.messageSize() + (System.Text.Encoding.Unicode.GetByteCount(myCollidingObjectId) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myCollidingObjectId) + 24 + 4 + 4 + 4 + (System.Text.Encoding.Unicode.GetByteCount(myIssuingObjectId) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myIssuingObjectId) + 24;
    }

    protected override void serialize(ref System.IO.BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myCollidingObjectId);
        writer.Write(myCollisionLocation.X);
        writer.Write(myCollisionLocation.Y);
        writer.Write(myCollisionLocation.Z);
        writer.Write((int) myCollisionType);
        writer.Write(myEventId);
        writer.Write(myIssuingObjectMass);
        writer.Write(myIssuingObjectId);
        writer.Write(myIssuingObjectVelocity.X);
        writer.Write(myIssuingObjectVelocity.Y);
        writer.Write(myIssuingObjectVelocity.Z);
    }

    protected override void deserialize(ref System.IO.BinaryReader reader)
    {
        base.deserialize(ref reader);
        myCollidingObjectId = reader.ReadString();
        myCollisionLocation.X = reader.ReadDouble();
        myCollisionLocation.Y = reader.ReadDouble();
        myCollisionLocation.Z = reader.ReadDouble();
        myCollisionType = (CollisionType) reader.ReadInt32();
        myEventId = reader.ReadInt32();
        myIssuingObjectMass = reader.ReadSingle();
        myIssuingObjectId = reader.ReadString();
        myIssuingObjectVelocity.X = reader.ReadDouble();
        myIssuingObjectVelocity.Y = reader.ReadDouble();
        myIssuingObjectVelocity.Z = reader.ReadDouble();
    }

    /// <summary>
    /// Starts as an empty string so messageSize and serialize have a string to measure and write
    /// before an id is assigned.
    /// </summary>
    private string myCollidingObjectId = "";
    private lorsaRen.Vector3d myCollisionLocation;
    private CollisionType myCollisionType;
    private int myEventId;
    private float myIssuingObjectMass;
    private string myIssuingObjectId = "";
    private lorsaRen.Vector3d myIssuingObjectVelocity;
}
