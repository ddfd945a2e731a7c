using System;
using System.IO;
using System.Text;

/// <summary>
/// A message arising from a response to interrogation or a periodic
/// process with the system type. It identifies the embedded system's
/// host's global identifier.
/// </summary>
public class IffDiscoveryMessage : Message
{
    /// <summary>Name of this message for use in message ontologies</summary>
    public const string theFullName = "IffDiscoveryMessage";

    /// <summary>System Type</summary>
    public enum SystemType
    {
        /// <summary>Other</summary>
        OtherSysType = 0,
        /// <summary>Transponder</summary>
        Transponder = 1,
        /// <summary>Interrogator</summary>
        Interrogator = 2,
        /// <summary>Soviet Transponder</summary>
        SovietTransponder = 3,
        /// <summary>Soviet Interrogator</summary>
        SovietInterrogator = 4
    };


    public static string theName
    {
        get { return theFullName; }
    }

    private string myHostGlobalIdentifier = "";

    public string hostGlobalIdentifier
    {
        set { myHostGlobalIdentifier = value; }
        get { return myHostGlobalIdentifier; }
    }

    private ushort myEmbeddedIndex = 0;

    public ushort embeddedIndex
    {
        set { myEmbeddedIndex = value; }
        get { return myEmbeddedIndex; }
    }

    private SystemType mySystemType = SystemType.OtherSysType;

    public SystemType systemType
    {
        set { mySystemType = value; }
        get { return mySystemType; }
    }

    /// <summary>IffDiscoveryMessage constructor</summary>
    public IffDiscoveryMessage()
    {
        myName = theFullName;
    }

    /// <summary>
    /// Assumes strings are written as UTF-16: a length prefix of one byte below 128 bytes (two up
    /// to 16383), plus the text bytes. Then 2 bytes for the embedded index and 4 for the system
    /// type.
    /// </summary>
    protected override int messageSize()
    {
        return base.messageSize() +
            (Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) < 128 ? 1 : 2) +
            Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) +
            2 + 4;
    }


    /// <summary>
    /// Order must match deserialize. The system type goes out as a 32-bit int.
    /// </summary>
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myHostGlobalIdentifier);
        writer.Write(myEmbeddedIndex);
        writer.Write((int)mySystemType);
    }


    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);
        myHostGlobalIdentifier = reader.ReadString();
        myEmbeddedIndex = reader.ReadUInt16();
        // Codes not listed in SystemType are kept as undefined values, not rejected.
        mySystemType = (SystemType)(reader.ReadInt32());
    }
}
