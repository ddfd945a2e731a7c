/*
 * Holds a fixed set of named settings (strings, numbers, flags and a list of FOM module strings)
 * as a Message subclass and turns them into bytes and back. The constructor stamps myName with the
 * class's fixed name, and properties expose each field. messageSize estimates the byte count,
 * serialize writes the base fields and then this class's fields, and deserialize reads them back
 * in the same order. All three overrides must keep one shared field order, because the stream
 * carries no field tags and a reader that skips or swaps a field misreads everything after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

public class InitHLA1516eMessage : Message
{
    public const String theFullName = "InitHLA1516eMessage";
    public static String theName { get { return theFullName;} }
    private String myFederateName = "";
    private String myFederateType = "";
    private String myFederationName = "";
    private Double myRprVersion = 0.0;
    private Int32 myRprRevision = 0;
    private String myFedFilename = "";
    private String myFomMapper = "";
    private String myMIM = "";
    /// <summary>
    /// The getter hands out this same list, so callers can add modules in place; the setter
    /// replaces it, and a null list would make all three overrides throw on Count.
    /// </summary>
    private List<String> myFomModules = new List<String> { };
    private Boolean myUseAbsoluteTimestamps = false;
    private Int32 myNotifyLevel = 0;
    private Boolean myNetworkBigEndian = false;
    private Boolean myEnableGenericAttributes = false;
    public InitHLA1516eMessage()
    {
        myName = theFullName;
    }
    public String federateName { get { return myFederateName; } set {myFederateName = value;} }
    public String federateType { get { return myFederateType; } set {myFederateType = value;} }
    public String federationName { get { return myFederationName; } set {myFederationName = value;} }
    public Double rprVersion { get { return myRprVersion; } set {myRprVersion = value;} }
    public Int32 rprRevision { get { return myRprRevision; } set {myRprRevision = value;} }
    public String fedFilename { get { return myFedFilename; } set {myFedFilename = value;} }
    public String fomMapper { get { return myFomMapper; } set {myFomMapper = value;} }
    public String MIM { get { return myMIM; } set {myMIM = value;} }
    public List<String> fomModules { get { return myFomModules; } set {myFomModules = value;} }
    public Boolean useAbsoluteTimestamps { get { return myUseAbsoluteTimestamps; } set {myUseAbsoluteTimestamps = value;} }
    public Int32 notifyLevel { get { return myNotifyLevel; } set {myNotifyLevel = value;} }
    public Boolean networkBigEndian { get { return myNetworkBigEndian; } set {myNetworkBigEndian = value;} }
    public Boolean enableGenericAttributes { get { return myEnableGenericAttributes; } set {myEnableGenericAttributes = value;} }
    /// <summary>
    /// Adds this class's share to the base size. Each string counts its UTF-16 byte length plus a
    /// 1-byte prefix below 128 bytes or a 2-byte prefix otherwise. For example, a federate name
    /// "Fed1" is 8 bytes, so it adds 1 + 8 = 9, and a 70-character name is 140 bytes, so it adds 2
    /// + 140 = 142. Numbers and flags add their fixed widths.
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
        size += Encoding.Unicode.GetByteCount(myFedFilename) < 128 ? 1 : 2;
        size += Encoding.Unicode.GetByteCount(myFedFilename);
        size += Encoding.Unicode.GetByteCount(myFomMapper) < 128 ? 1 : 2;
        size += Encoding.Unicode.GetByteCount(myFomMapper);
        size += Encoding.Unicode.GetByteCount(myMIM) < 128 ? 1 : 2;
        size += Encoding.Unicode.GetByteCount(myMIM);
        // The count is always 4 bytes, so an empty module list still adds 4 here and nothing in
        // the loop.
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
        // Writes after the base so the base fields lead the stream. Strings go out
        // length-prefixed, the double as 8 bytes, Int32 values as 4 and each Boolean as 1, which
        // are the widths messageSize adds for those fields.
        base.serialize(ref writer);
        writer.Write(myFederateName);
        writer.Write(myFederateType);
        writer.Write(myFederationName);
        writer.Write(myRprVersion);
        writer.Write(myRprRevision);
        writer.Write(myFedFilename);
        writer.Write(myFomMapper);
        writer.Write(myMIM);
        // The count precedes the entries so deserialize knows how many strings to read.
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
        // Reads in exactly the order serialize wrote; any change to one method has to be mirrored
        // in the other and in messageSize.
        base.deserialize(ref reader);
        myFederateName = reader.ReadString();
        myFederateType = reader.ReadString();
        myFederationName = reader.ReadString();
        myRprVersion = reader.ReadDouble();
        myRprRevision = reader.ReadInt32();
        myFedFilename = reader.ReadString();
        myFomMapper = reader.ReadString();
        myMIM = reader.ReadString();
        // Reads the count and then that many strings; a count of 0 reads none, and a negative
        // count also skips the loop.
        int count = reader.ReadInt32();
        for (int i = 0; i < count; i++) {
            String module = reader.ReadString();
            // Modules are appended to the list already held, so a fresh instance ends with exactly
            // the decoded entries, while a reused one keeps its earlier entries ahead of them.
            myFomModules.Add(module);
        }
        myUseAbsoluteTimestamps = reader.ReadBoolean();
        myNotifyLevel = reader.ReadInt32();
        myNetworkBigEndian = reader.ReadBoolean();
        myEnableGenericAttributes = reader.ReadBoolean();
    }
}
