/*
 * Announces a discovered HLA object by class name and object name, written after the base Message
 * fields as two strings and read back in the same order; messageSize counts each as a 1- or 2-byte
 * length prefix plus its UTF-16 byte count.
 */
using System.IO;
using System.Text;

public class UniversalHlaObjDiscoveryMessage : Message
{
    public UniversalHlaObjDiscoveryMessage()
    {
        myName = UniversalHlaObjDiscoveryMessage.theFullName;
    }

    static UniversalHlaObjDiscoveryMessage()
    {
    }

    public static string theName
    {
        get { return UniversalHlaObjDiscoveryMessage.theFullName; }
    }

    public string objClass
    {
        set { myObjClass = value; }
        get { return myObjClass; }
    }

    public string objName
    {
        set { myObjName = value; }
        get { return myObjName; }
    }


    // Required: size of serialized data
    protected override int messageSize()
    {
        // For example, a class name of "Tank" is 8 UTF-16 bytes, so it adds 1 + 8 = 9.
        int mySize = base.messageSize() + (Encoding.Unicode.GetByteCount(myObjClass) < 128 ? 1 : 2);
        mySize += Encoding.Unicode.GetByteCount(myObjClass);
        mySize += Encoding.Unicode.GetByteCount(myObjName) < 128 ? 1 : 2;
        mySize += Encoding.Unicode.GetByteCount(myObjName);

        return mySize;
    }

    protected override void serialize(ref BinaryWriter writer)
    {
        // serialize the inherited
        base.serialize(ref writer);

        // The class name must come before the object name here and in deserialize.
        writer.Write(myObjClass);
        writer.Write(myObjName);
    }

    protected override void deserialize(ref BinaryReader reader)
    {
        // deserialize the inherited
        base.deserialize(ref reader);

        myObjClass = reader.ReadString();
        myObjName = reader.ReadString();
    }

    public const string theFullName = "UniversalHlaObjDiscoveryMessage";

    private string myObjClass = "";
    private string myObjName = "";
}
