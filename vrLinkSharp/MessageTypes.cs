/*
 * Defines further Message subclasses, each with a fixed name string, private fields behind public
 * properties, and three overrides that size, write and read those fields. Three initialization
 * variants differ in which fields they carry. The two plain ones share one layout, while the
 * longer one adds a federate name, a second version/revision pair, a MIM string and a counted list
 * of module strings. A print message, three receiver messages built on a host identifier and
 * index, and three field-less rediscover requests complete the set. In every class, serialize and
 * deserialize handle the base first and then the same field sequence, and messageSize adds widths
 * in that sequence.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
/// <summary>
/// Carries two names, a version/revision pair, a file name, a mapper string and four trailing
/// settings. It has no list, so its wire size depends only on the four string lengths.
/// </summary>
public class InitHLA13Message : Message
{
    public const String theFullName = "InitHLA13Message";
    public static String theName { get { return theFullName;} }
    private String myFederateType = "";
    private String myFederationName = "";
    private Double myRprVersion = 0.0;
    private Int32 myRprRevision = 0;
    private String myFedFilename = "";
    private String myFomMapper = "";
    private Boolean myUseAbsoluteTimestamps = false;
    private Int32 myNotifyLevel = 0;
    private Boolean myNetworkBigEndian = false;
    private Boolean myEnableGenericAttributes = false;
    public InitHLA13Message()
    {
        myName = theFullName;
    }
    public String federateType { get { return myFederateType; } set {myFederateType = value;} }
    public String federationName { get { return myFederationName; } set {myFederationName = value;} }
    public Double rprVersion { get { return myRprVersion; } set {myRprVersion = value;} }
    public Int32 rprRevision { get { return myRprRevision; } set {myRprRevision = value;} }
    public String fedFilename { get { return myFedFilename; } set {myFedFilename = value;} }
    public String fomMapper { get { return myFomMapper; } set {myFomMapper = value;} }
    public Boolean useAbsoluteTimestamps { get { return myUseAbsoluteTimestamps; } set {myUseAbsoluteTimestamps = value;} }
    public Int32 notifyLevel { get { return myNotifyLevel; } set {myNotifyLevel = value;} }
    public Boolean networkBigEndian { get { return myNetworkBigEndian; } set {myNetworkBigEndian = value;} }
    public Boolean enableGenericAttributes { get { return myEnableGenericAttributes; } set {myEnableGenericAttributes = value;} }
    protected override int messageSize()
    {
        // Computes the size in one expression: the base size, then for each string a 1-byte prefix
        // when its UTF-16 byte count is under 128 and 2 otherwise, plus that count. With every
        // string empty the result is the base size plus four 1-byte prefixes and 8 + 4 + 1 + 4 + 1
        // + 1 = 19 fixed bytes, that is base + 23.
        return (base.messageSize() +
            (Encoding.Unicode.GetByteCount(myFederateType) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myFederateType) +
            (Encoding.Unicode.GetByteCount(myFederationName) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myFederationName) +
            8 +     // myRprVersion
            4 +     // myRprRevision
            (Encoding.Unicode.GetByteCount(myFedFilename) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myFedFilename) +
            (Encoding.Unicode.GetByteCount(myFomMapper) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myFomMapper) +
            1 +     // myUseAbsoluteTimestamps 
            4 +     // myNotifyLevel
            1 +     // myNetworkBigEndian
            1);     // myEnableGenericAttributes
    }
    /// <summary>
    /// Field order here defines the wire layout: two strings, a double, an Int32, two strings, a
    /// Boolean, an Int32 and two Booleans. deserialize depends on exactly this sequence.
    /// </summary>
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myFederateType);
        writer.Write(myFederationName);
        writer.Write(myRprVersion);
        writer.Write(myRprRevision);
        writer.Write(myFedFilename);
        writer.Write(myFomMapper);
        writer.Write(myUseAbsoluteTimestamps);
        writer.Write(myNotifyLevel);
        writer.Write(myNetworkBigEndian);
        writer.Write(myEnableGenericAttributes);
    }
    protected override void deserialize(ref BinaryReader reader)
    {
        // Base fields are consumed first so the reader is positioned at this class's first string.
        base.deserialize(ref reader);
        myFederateType = reader.ReadString();
        myFederationName = reader.ReadString();
        myRprVersion = reader.ReadDouble();
        myRprRevision = reader.ReadInt32();
        myFedFilename = reader.ReadString();
        myFomMapper = reader.ReadString();
        myUseAbsoluteTimestamps = reader.ReadBoolean();
        myNotifyLevel = reader.ReadInt32();
        myNetworkBigEndian = reader.ReadBoolean();
        myEnableGenericAttributes = reader.ReadBoolean();
    }
}
/// <summary>
/// Has the same fields and the same byte layout as InitHLA13Message; only the name stamped into
/// myName differs between them.
/// </summary>
public class InitHLA1516Message : Message
{
    public const String theFullName = "InitHLA1516Message";
    public static String theName { get { return theFullName;} }
    private String myFederateType = "";
    private String myFederationName = "";
    private Double myRprVersion = 0.0;
    private Int32 myRprRevision = 0;
    private String myFedFilename = "";
    private String myFomMapper = "";
    private Boolean myUseAbsoluteTimestamps = false;
    private Int32 myNotifyLevel = 0;
    private Boolean myNetworkBigEndian = false;
    private Boolean myEnableGenericAttributes = false;
    public InitHLA1516Message()
    {
        myName = theFullName;
    }
    public String federateType { get { return myFederateType; } set {myFederateType = value;} }
    public String federationName { get { return myFederationName; } set {myFederationName = value;} }
    public Double rprVersion { get { return myRprVersion; } set {myRprVersion = value;} }
    public Int32 rprRevision { get { return myRprRevision; } set {myRprRevision = value;} }
    public String fedFilename { get { return myFedFilename; } set {myFedFilename = value;} }
    public String fomMapper { get { return myFomMapper; } set {myFomMapper = value;} }
    public Boolean useAbsoluteTimestamps { get { return myUseAbsoluteTimestamps; } set {myUseAbsoluteTimestamps = value;} }
    public Int32 notifyLevel { get { return myNotifyLevel; } set {myNotifyLevel = value;} }
    public Boolean networkBigEndian { get { return myNetworkBigEndian; } set {myNetworkBigEndian = value;} }
    public Boolean enableGenericAttributes { get { return myEnableGenericAttributes; } set {myEnableGenericAttributes = value;} }
    protected override int messageSize()
    {
        // Same sum as InitHLA13Message, so an all-empty instance comes to the base size plus 23.
        return (base.messageSize() +
            (Encoding.Unicode.GetByteCount(myFederateType) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myFederateType) +
            (Encoding.Unicode.GetByteCount(myFederationName) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myFederationName) +
            8 +     // myRprVersion
            4 +     // myRprRevision
            (Encoding.Unicode.GetByteCount(myFedFilename) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myFedFilename) +
            (Encoding.Unicode.GetByteCount(myFomMapper) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myFomMapper) +
            1 +     // myUseAbsoluteTimestamps 
            4 +     // myNotifyLevel
            1 +     // myNetworkBigEndian
            1);     // myEnableGenericAttributes
    }
    /// <summary>
    /// Writes the identical sequence InitHLA13Message writes, so the field bytes of the two classes
    /// are interchangeable.
    /// </summary>
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myFederateType);
        writer.Write(myFederationName);
        writer.Write(myRprVersion);
        writer.Write(myRprRevision);
        writer.Write(myFedFilename);
        writer.Write(myFomMapper);
        writer.Write(myUseAbsoluteTimestamps);
        writer.Write(myNotifyLevel);
        writer.Write(myNetworkBigEndian);
        writer.Write(myEnableGenericAttributes);
    }
    protected override void deserialize(ref BinaryReader reader)
    {
        // Mirrors serialize; a stream cut short throws when a read runs past its end.
        base.deserialize(ref reader);
        myFederateType = reader.ReadString();
        myFederationName = reader.ReadString();
        myRprVersion = reader.ReadDouble();
        myRprRevision = reader.ReadInt32();
        myFedFilename = reader.ReadString();
        myFomMapper = reader.ReadString();
        myUseAbsoluteTimestamps = reader.ReadBoolean();
        myNotifyLevel = reader.ReadInt32();
        myNetworkBigEndian = reader.ReadBoolean();
        myEnableGenericAttributes = reader.ReadBoolean();
    }
}
/// <summary>
/// Carries the InitHLA1516eMessage field set with a second version/revision pair inserted right
/// after the first, so the two layouts diverge from that point on.
/// </summary>
public class InitHLA1516_2025Message : Message
{
    public const String theFullName = "InitHLA1516_2025Message";
    public static String theName { get { return theFullName;} }
    private String myFederateName = "";
    private String myFederateType = "";
    private String myFederationName = "";
    private Double myRprVersion = 0.0;
    private Int32 myRprRevision = 0;
    /// <summary>
    /// Second version/revision pair, serialized directly after myRprRevision and before the file
    /// name.
    /// </summary>
    private Double myNetnVersion = 0.0;
    private Int32 myNetnRevision = 0;
    private String myFedFilename = "";
    private String myFomMapper = "";
    private String myMIM = "";
    /// <summary>
    /// The getter exposes this list for in-place edits, and deserialize appends to it rather than
    /// replacing it.
    /// </summary>
    private List<String> myFomModules = new List<String> { };
    private Boolean myUseAbsoluteTimestamps = false;
    private Int32 myNotifyLevel = 0;
    private Boolean myNetworkBigEndian = false;
    private Boolean myEnableGenericAttributes = false;
    public InitHLA1516_2025Message()
    {
        myName = theFullName;
    }
    public String federateName { get { return myFederateName; } set {myFederateName = value;} }
    public String federateType { get { return myFederateType; } set {myFederateType = value;} }
    public String federationName { get { return myFederationName; } set {myFederationName = value;} }
    public Double rprVersion { get { return myRprVersion; } set {myRprVersion = value;} }
    public Int32 rprRevision { get { return myRprRevision; } set {myRprRevision = value;} }
    public Double netnVersion { get { return myNetnVersion; } set {myNetnVersion = value;} }
    public Int32 netnRevision { get { return myNetnRevision; } set {myNetnRevision = value;} }
    public String fedFilename { get { return myFedFilename; } set {myFedFilename = value;} }
    public String fomMapper { get { return myFomMapper; } set {myFomMapper = value;} }
    public String MIM { get { return myMIM; } set {myMIM = value;} }
    public List<String> fomModules { get { return myFomModules; } set {myFomModules = value;} }
    public Boolean useAbsoluteTimestamps { get { return myUseAbsoluteTimestamps; } set {myUseAbsoluteTimestamps = value;} }
    public Int32 notifyLevel { get { return myNotifyLevel; } set {myNotifyLevel = value;} }
    public Boolean networkBigEndian { get { return myNetworkBigEndian; } set {myNetworkBigEndian = value;} }
    public Boolean enableGenericAttributes { get { return myEnableGenericAttributes; } set {myEnableGenericAttributes = value;} }
    /// <summary>
    /// Uses the same per-string rule as the other overrides. With all strings empty and no modules
    /// there are six 1-byte prefixes, 8 + 4 + 8 + 4 for the numbers, 4 for the count and 1 + 4 + 1
    /// + 1 for the tail, so the total is base + 41. Adding one module "A" (2 UTF-16 bytes) makes it
    /// base + 44.
    /// </summary>
    protected override int messageSize()
    {
        int size = base.messageSize();
        size += Encoding.Unicode.GetByteCount(myFederateName) < 128 ? 1 : 2;
        size += Encoding.Unicode.GetByteCount(myFederateName);
        size += Encoding.Unicode.GetByteCount(myFederateType) < 128 ? 1 : 2;
        size += Encoding.Unicode.GetByteCount(myFederateType);
        size += Encoding.Unicode.GetByteCount(myFederationName) < 128 ? 1 : 2;
        size += Encoding.Unicode.GetByteCount(myFederationName);
        size += 8;  // myRprVersion
        size += 4;  // myRprRevision
        size += 8;  // myNetnVersion
        size += 4;  // myNetnRevision
        size += Encoding.Unicode.GetByteCount(myFedFilename) < 128 ? 1 : 2;
        size += Encoding.Unicode.GetByteCount(myFedFilename);
        size += Encoding.Unicode.GetByteCount(myFomMapper) < 128 ? 1 : 2;
        size += Encoding.Unicode.GetByteCount(myFomMapper);
        size += Encoding.Unicode.GetByteCount(myMIM) < 128 ? 1 : 2;
        size += Encoding.Unicode.GetByteCount(myMIM);
        // Counted once regardless of list length. The loop then adds each module's prefix and
        // bytes; for example, modules "A" and "BC" add 1 + 2 and 1 + 4.
        size += 4; // number of FOM modules 
        for (int i = 0; i < myFomModules.Count; i++) {
            size += Encoding.Unicode.GetByteCount(myFomModules[i]) < 128 ? 1 : 2;
            size += Encoding.Unicode.GetByteCount(myFomModules[i]);
        }
        size += 1;  // myUseAbsoluteTimestamps
        size += 4;  // myNotifyLevel
        size += 1;  // myNetworkBigEndian
        size += 1;  // myEnableGenericAttributes
        return (size);
    }
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myFederateName);
        writer.Write(myFederateType);
        writer.Write(myFederationName);
        writer.Write(myRprVersion);
        writer.Write(myRprRevision);
        writer.Write(myNetnVersion);
        writer.Write(myNetnRevision);
        writer.Write(myFedFilename);
        writer.Write(myFomMapper);
        writer.Write(myMIM);
        // Count first, then each module string, matching the loop in deserialize.
        writer.Write(myFomModules.Count);
        for (int i = 0; i < myFomModules.Count; i++) {
            writer.Write(myFomModules[i]);
        }
        writer.Write(myUseAbsoluteTimestamps);
        writer.Write(myNotifyLevel);
        writer.Write(myNetworkBigEndian);
        writer.Write(myEnableGenericAttributes);
    }
    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
        myFederateName = reader.ReadString();
        myFederateType = reader.ReadString();
        myFederationName = reader.ReadString();
        myRprVersion = reader.ReadDouble();
        myRprRevision = reader.ReadInt32();
        myNetnVersion = reader.ReadDouble();
        myNetnRevision = reader.ReadInt32();
        myFedFilename = reader.ReadString();
        myFomMapper = reader.ReadString();
        myMIM = reader.ReadString();
        // Reads exactly count strings; the loop reads nothing for a zero or negative count.
        int count = reader.ReadInt32();
        for (int i = 0; i < count; i++) {
            String module = reader.ReadString();
            // Appends rather than replaces, so a reused instance keeps its earlier modules ahead
            // of the decoded ones.
            myFomModules.Add(module);
        }
        myUseAbsoluteTimestamps = reader.ReadBoolean();
        myNotifyLevel = reader.ReadInt32();
        myNetworkBigEndian = reader.ReadBoolean();
        myEnableGenericAttributes = reader.ReadBoolean();
    }
}
/// <summary>
/// Pairs a text string with an Int32 level. Empty text sizes as base + 1 + 0 + 4 = base + 5.
/// </summary>
public class PrintMessage : Message
{
    public const String theFullName = "PrintMessage";
    public static String theName { get { return theFullName;} }
    private String myText = "";
    private Int32 myNotifyLevel = 0;
    public PrintMessage()
    {
        myName = theFullName;
    }
    public String text { get { return myText; } set {myText = value;} }
    public Int32 notifyLevel { get { return myNotifyLevel; } set {myNotifyLevel = value;} }
    /// <summary>
    /// For a 100-character text the UTF-16 count is 200, which is at least 128, so the prefix
    /// counts 2 and the text adds 202 before the 4-byte level.
    /// </summary>
    protected override int messageSize()
    {
        return (base.messageSize() +
            (Encoding.Unicode.GetByteCount(myText) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myText) +
            4);     // myNotifyLevel
    }
    /// <summary>
    /// Text is written first and then the level; deserialize reads them in that order.
    /// </summary>
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myText);
        writer.Write(myNotifyLevel);
    }
    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
        myText = reader.ReadString();
        myNotifyLevel = reader.ReadInt32();
    }
}
/// <summary>
/// Identifies one receiver by a host identifier string plus a 16-bit index. The removal message
/// below uses the identical layout, and the state message begins with the same two fields.
/// </summary>
public class ReceiverDiscoveryMessage : Message
{
    public const String theFullName = "ReceiverDiscoveryMessage";
    public static String theName { get { return theFullName;} }
    private String myHostGlobalIdentifier = "";
    private UInt16 myEmbeddedIndex = 0;
    public ReceiverDiscoveryMessage()
    {
        myName = theFullName;
    }
    public String hostGlobalIdentifier { get { return myHostGlobalIdentifier; } set {myHostGlobalIdentifier = value;} }
    public UInt16 embeddedIndex { get { return myEmbeddedIndex; } set {myEmbeddedIndex = value;} }
    /// <summary>
    /// The index is a UInt16, so it counts 2 bytes; an empty identifier sizes as base + 1 + 0 + 2 =
    /// base + 3.
    /// </summary>
    protected override int messageSize()
    {
        return (base.messageSize() +
            (Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) +
            2);     // myEmbeddedIndex
    }
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myHostGlobalIdentifier);
        // Written as 2 bytes because the field is UInt16; changing its type would change the
        // layout and the width messageSize adds.
        writer.Write(myEmbeddedIndex);
    }
    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
        myHostGlobalIdentifier = reader.ReadString();
        myEmbeddedIndex = reader.ReadUInt16();
    }
}
/// <summary>
/// Same fields and bytes as ReceiverDiscoveryMessage; only the stamped name distinguishes it.
/// </summary>
public class ReceiverRemovedMessage : Message
{
    public const String theFullName = "ReceiverRemovedMessage";
    public static String theName { get { return theFullName;} }
    private String myHostGlobalIdentifier = "";
    private UInt16 myEmbeddedIndex = 0;
    public ReceiverRemovedMessage()
    {
        myName = theFullName;
    }
    public String hostGlobalIdentifier { get { return myHostGlobalIdentifier; } set {myHostGlobalIdentifier = value;} }
    public UInt16 embeddedIndex { get { return myEmbeddedIndex; } set {myEmbeddedIndex = value;} }
    protected override int messageSize()
    {
        return (base.messageSize() +
            (Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) +
            2);     // myEmbeddedIndex
    }
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myHostGlobalIdentifier);
        writer.Write(myEmbeddedIndex);
    }
    /// <summary>
    /// Mirrors serialize: the identifier string, then two bytes read back as UInt16.
    /// </summary>
    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
        myHostGlobalIdentifier = reader.ReadString();
        myEmbeddedIndex = reader.ReadUInt16();
    }
}
/// <summary>
/// Extends the discovery pair with a host entity string, a state, a Single power value, and a
/// transmitter string and radio number.
/// </summary>
public class ReceiverStateMessage : Message
{
    public const String theFullName = "ReceiverStateMessage";
    public static String theName { get { return theFullName;} }
    /// <summary>
    /// Backed by int so the state travels as a 4-byte integer: OFF is 0, ON_NOT_RECEIVING is 1 and
    /// ON_RECEIVING is 2.
    /// </summary>
    public enum ReceiverState : int {OFF=0, ON_NOT_RECEIVING=1, ON_RECEIVING=2};
    /// <summary>
    /// Declared first but written after myPower. The wire order is the one in serialize, not the
    /// field declaration order.
    /// </summary>
    private string myTransmitterEntityId = "";
    private String myHostGlobalIdentifier = "";
    private UInt16 myEmbeddedIndex = 0;
    private String myHostEntityIdentifier = "";
    private ReceiverState myReceiverState = ReceiverState.OFF;
    private Single myPower = 0.0f;
    private UInt16 myTransmitterRadioId = 0;
    public ReceiverStateMessage()
    {
        myName = theFullName;
    }
    public String hostGlobalIdentifier { get { return myHostGlobalIdentifier; } set {myHostGlobalIdentifier = value;} }
    public UInt16 embeddedIndex { get { return myEmbeddedIndex; } set {myEmbeddedIndex = value;} }
    public String hostEntityIdentifier { get { return myHostEntityIdentifier; } set {myHostEntityIdentifier = value;} }
    public ReceiverState receiverState { get { return myReceiverState; } set {myReceiverState = value;} }
    public Single power { get { return myPower; } set {myPower = value;} }
    public String transmitterEntityId { get { return myTransmitterEntityId; } set { myTransmitterEntityId = value; } }
    public UInt16 transmitterRadioId { get { return myTransmitterRadioId; } set { myTransmitterRadioId = value; } }
    protected override int messageSize()
    {
        // Three strings and four fixed fields. With all strings empty this is base + 3 prefixes +
        // 2 + 4 + 4 + 2 = base + 15.
        return (base.messageSize() +
            (Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) +
            2 +     // myEmbeddedIndex
            (Encoding.Unicode.GetByteCount(myHostEntityIdentifier) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myHostEntityIdentifier) +
            4 +     // myReceiverState
            4 +     // myPower
            (Encoding.Unicode.GetByteCount(myTransmitterEntityId) < 128 ? 1 : 2) + Encoding.Unicode.GetByteCount(myTransmitterEntityId) + 
            2);     // myTransmitterRadioId
    }
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myHostGlobalIdentifier);
        writer.Write(myEmbeddedIndex);
        writer.Write(myHostEntityIdentifier);
        // The enum is cast to int so BinaryWriter picks its 4-byte Int32 overload.
        writer.Write((int)myReceiverState);
        writer.Write(myPower);
        writer.Write(myTransmitterEntityId);
        writer.Write(myTransmitterRadioId);
    }
    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
        myHostGlobalIdentifier = reader.ReadString();
        myEmbeddedIndex = reader.ReadUInt16();
        myHostEntityIdentifier = reader.ReadString();
        // The cast accepts any Int32, so a value outside 0 to 2 yields an enum value with no named
        // member.
        myReceiverState = (ReceiverState)reader.ReadInt32();
        myPower = reader.ReadSingle();
        myTransmitterEntityId = reader.ReadString();
        myTransmitterRadioId = reader.ReadUInt16();
    }
}
/**
 * Request all senders to resubmit their entity state PDU
 */
public class RediscoverEntitiesMessage : Message
{
    /// <summary>
    /// Assigned by the static constructor, which the runtime runs before the first instance
    /// constructor, so myName receives the filled-in name.
    /// </summary>
    private static String theFullName;
    public RediscoverEntitiesMessage()
    {
        myName = theFullName;
    }
    static RediscoverEntitiesMessage()
    {
        theFullName = "RediscoverEntitiesMessage";
    }
    public static String theName
    {
        get
        {
            return theFullName;
        }
    }
    /// <summary>
    /// Adds no fields of its own, so size, writing and reading are exactly the base's; the message
    /// differs from others only through its name.
    /// </summary>
    protected override Int32 messageSize()
    {
        return (base.messageSize());
    }
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
    }
    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
    }
}
/// <summary>
/// Same shape as RediscoverEntitiesMessage: no fields beyond the base, with its name supplied by
/// the static constructor.
/// </summary>
public class RediscoverRecieversMessage : Message
{
    private static String theFullName;
    public RediscoverRecieversMessage()
    {
        myName = theFullName;
    }
    static RediscoverRecieversMessage()
    {
        // Both theName and the myName stamped by the instance constructor read this string, so
        // changing it here changes both.
        theFullName = "RediscoverRecieversMessage";
    }
    public static String theName
    {
        get
        {
            return theFullName;
        }
    }
    protected override Int32 messageSize()
    {
        return (base.messageSize());
    }
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
    }
    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
    }
}
/// <summary>
/// Same shape as the other rediscover messages: no fields beyond the base, with its name set before
/// any instance exists.
/// </summary>
public class RediscoverTransmittersMessage : Message
{
    private static String theFullName;
    public RediscoverTransmittersMessage()
    {
        myName = theFullName;
    }
    static RediscoverTransmittersMessage()
    {
        theFullName = "RediscoverTransmittersMessage";
    }
    public static String theName
    {
        get
        {
            return theFullName;
        }
    }
    /// <summary>
    /// Returns the base size unchanged because nothing is written after the base fields.
    /// </summary>
    protected override Int32 messageSize()
    {
        return (base.messageSize());
    }
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
    }
    protected override void deserialize(ref BinaryReader reader)
    {
        // Only base fields are read, matching serialize, which writes nothing extra.
        base.deserialize(ref reader);
    }
}
