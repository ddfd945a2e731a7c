/*
 * Carries DIS network setup values and converts them to and from binary, using the same
 * size/serialize/deserialize pattern as the other messages. The values are device and destination
 * addresses, port, exercise, site, application, version, multicast addresses, subnet mask, a
 * notify level, a TTL and some flags. serialize writes the base data and then the fields in
 * declaration order. The multicast list is written as an Int32 count followed by one
 * length-prefixed string per entry. deserialize reads that layout back, and messageSize predicts
 * its length.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

public class InitDISMessage : Message
{

    public const string theFullName = "InitDISMessage";

    public InitDISMessage()
    {
        myName = theFullName;
    }

    public static string theName { get { return theFullName; } }

    public string deviceAddress { get { return myDeviceAddress; } set { myDeviceAddress = value; } }
    public string destinationAddress { get { return myDestinationAddress; } set { myDestinationAddress = value; } }
    public int port { get { return myPort; } set { myPort = value; } }
    public int exercise { get { return myExercise; } set { myExercise = value; } }
    public int site { get { return mySite; } set { mySite = value; } }
    public int application { get { return myApplication; } set { myApplication = value; } }
    public int disVersion { get { return myDisVersion; } set { myDisVersion = value; } }
    /// <summary>
    /// The setter replaces the whole list. A null list makes all three conversion methods throw
    /// when they touch it.
    /// </summary>
    public System.Collections.Generic.List<string> multicastAddresses { get { return myMulticastAddresses; } set { myMulticastAddresses = value; } }
    public string subnetMask { get { return mySubnetMask; } set { mySubnetMask = value; } }
    public bool useAbsoluteTimestamps { get { return myUseAbsoluteTimestamps; } set { myUseAbsoluteTimestamps = value; } }
    public int notifyLevel { get { return myNotifyLevel; } set { myNotifyLevel = value; } }
    public bool networkBigEndian { get { return myNetworkBigEndian; } set { myNetworkBigEndian = value; } }
    public int mcastTtl { get { return myMcastTtl; } set { myMcastTtl = value; } }
    /// <summary>
    /// Adds to the base size the same sequence that serialize writes. The fixed part is 34 bytes:
    /// six 4-byte ints (port, exercise, site, application, disVersion and the list count), two
    /// 1-byte bools, and notifyLevel and mcastTtl at 4 bytes each. Strings add their UTF-16 byte
    /// count plus a 1- or 2-byte prefix. For example, two 9-character multicast addresses add (18 +
    /// 1) × 2 = 38 bytes.
    /// </summary>
    protected override int messageSize()
    {
        int messageSize = base.messageSize();
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myDeviceAddress) < 128? 1 : 2);
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myDeviceAddress);
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myDestinationAddress) < 128? 1 : 2);
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myDestinationAddress);
        messageSize += 4;
        messageSize += 4;
        messageSize += 4;
        messageSize += 4;
        messageSize += 4;
        // This sixth 4-byte term is the Int32 count that serialize writes before the multicast
        // strings.
        messageSize += 4;
        // Each entry is counted as its own length-prefixed string. An empty list adds nothing
        // beyond the count above.
        for(int i = 0; i < myMulticastAddresses.Count; ++i)
        {
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myMulticastAddresses[i]) < 128? 1 : 2);
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myMulticastAddresses[i]);
        }
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(mySubnetMask) < 128? 1 : 2);
        messageSize += System.Text.Encoding.Unicode.GetByteCount(mySubnetMask);
        messageSize += sizeof(byte);
        messageSize += 4;
        messageSize += sizeof(byte);
        messageSize += 4;
        return messageSize;
    }

    protected override void serialize(ref System.IO.BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myDeviceAddress);
        writer.Write(myDestinationAddress);
        writer.Write(myPort);
        writer.Write(myExercise);
        writer.Write(mySite);
        writer.Write(myApplication);
        writer.Write(myDisVersion);
        // The count goes out first so that deserialize knows how many strings to read before
        // mySubnetMask.
        writer.Write(myMulticastAddresses.Count);
        for(int i = 0; i < myMulticastAddresses.Count; ++i)
        {
            writer.Write(myMulticastAddresses[i]);
        }
        writer.Write(mySubnetMask);
        writer.Write(myUseAbsoluteTimestamps);
        writer.Write(myNotifyLevel);
        writer.Write(myNetworkBigEndian);
        writer.Write(myMcastTtl);
    }

    protected override void deserialize(ref System.IO.BinaryReader reader)
    {
        base.deserialize(ref reader);
        myDeviceAddress = reader.ReadString();
        myDestinationAddress = reader.ReadString();
        myPort = reader.ReadInt32();
        myExercise = reader.ReadInt32();
        mySite = reader.ReadInt32();
        myApplication = reader.ReadInt32();
        myDisVersion = reader.ReadInt32();
        // A count of zero or less skips the loop, and reading continues at mySubnetMask.
        int count = reader.ReadInt32();
        for(int i = 0; i < count; ++i)
        {
            // Add appends to the list already held. Deserializing into an instance that already
            // has addresses keeps them in front of the newly read ones.
            myMulticastAddresses.Add(reader.ReadString());
        }
        mySubnetMask = reader.ReadString();
        myUseAbsoluteTimestamps = reader.ReadBoolean();
        myNotifyLevel = reader.ReadInt32();
        myNetworkBigEndian = reader.ReadBoolean();
        myMcastTtl = reader.ReadInt32();
    }



    private string myDeviceAddress = "";
    private string myDestinationAddress = "";
    private int myPort;
    private int myExercise;
    private int mySite;
    private int myApplication;
    private int myDisVersion;
    /// <summary>
    /// Created up front so a fresh message can be sized and serialized, and so deserialize has a
    /// list to add to.
    /// </summary>
    private System.Collections.Generic.List<string> myMulticastAddresses = new System.Collections.Generic.List<string>();
    private string mySubnetMask = "";
    private bool myUseAbsoluteTimestamps;
    private int myNotifyLevel;
    private bool myNetworkBigEndian;
    private int myMcastTtl;
}
