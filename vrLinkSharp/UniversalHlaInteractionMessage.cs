/*
 * Carries an HLA interaction as an object class name plus a dictionary of named byte-array
 * attributes, after the base Message fields. messageSize counts what serialize writes: the class
 * string, a 4-byte attribute count, then for each attribute its name string, a 4-byte length and
 * the raw bytes. deserialize reads that layout back, and readAttributeValue checks each length
 * before copying bytes.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

public class UniversalHlaInteractionMessage : Message
{
    public UniversalHlaInteractionMessage()
    {
        myName = UniversalHlaInteractionMessage.theFullName;
    }

    static UniversalHlaInteractionMessage()
    {
    }

    public static string theName
    {
        get { return UniversalHlaInteractionMessage.theFullName; }
    }

    public string objClass
    {
        set { myObjClass = value; }
        get { return myObjClass; }
    }

    public byte[] getAttribute(string attrName)
    {
        // A missing name makes the Dictionary indexer throw KeyNotFoundException.
        return myAttributes[attrName];
    }

    public void setAttribute(string attrName, byte[] val)
    {
        // Overwrites any value already stored under the name.
        myAttributes[attrName] = val;
    }

    // Required: size of serialized data
    protected override int messageSize()
    {
        int mySize = base.messageSize();

        // objClass
        mySize += Encoding.Unicode.GetByteCount(myObjClass) < 128 ? 1 : 2;
        mySize += Encoding.Unicode.GetByteCount(myObjClass);

        // a 4-byte integer for Attribute count
        mySize += 4;

        // AttributeName and AttributeValue
        foreach (KeyValuePair<string, byte[]> attribute in myAttributes)
        {
            mySize += Encoding.Unicode.GetByteCount(attribute.Key) < 128 ? 1 : 2;
            mySize += Encoding.Unicode.GetByteCount(attribute.Key);
            mySize += 4; // a 4-byte integer for values of the attribute length
            // For example, a 4-byte UTF-16 name with a 10-byte value counts 1 + 4 + 4 + 10 = 19.
            mySize += attribute.Value.Length;
        }

        return mySize;
    }

    protected override void serialize(ref BinaryWriter writer)
    {
        // serialize the inherited
        base.serialize(ref writer);

        // objClass
        writer.Write(myObjClass);

        // Serialize number of attributes
        writer.Write(myAttributes.Count);

        //Serialize attributes
        foreach (KeyValuePair<string, byte[]> attribute in myAttributes)
        {
            // Dictionary enumeration order sets the attribute order on the wire; the reader keys
            // by name, so it does not depend on that order.
            writer.Write(attribute.Key);
            writer.Write(attribute.Value.Length);
            foreach (var myChar in attribute.Value)
                writer.Write(myChar);
        }
    }

    protected override void deserialize(ref BinaryReader reader)
    {
        // deserialize the inherited
        base.deserialize(ref reader);

        // objClass
        myObjClass = reader.ReadString();

        //Deserialize number of attributes
        for (int numAttributes = reader.ReadInt32(); numAttributes > 0; --numAttributes)
        {
            //Deserialize attribute's name
            string attrName = reader.ReadString();

            //Deserialize length of value (in bytes) of attribute
            int len = reader.ReadInt32();

            //Deserialize attribute's value
            byte[] strBuffer = readAttributeValue(reader, len); //content

            // Add throws ArgumentException if the name is already present, whether it is repeated
            // in the stream or left from an earlier deserialize on this instance.
            myAttributes.Add(attrName, strBuffer);
        }
    }

    private static byte[] readAttributeValue(BinaryReader reader, int len)
    {
        // A negative length is rejected outright; a length of zero returns an empty array.
        if (len < 0)
            throw new InvalidDataException("Attribute length is negative");

        Stream stream = reader.BaseStream;
        // Only seekable streams can be checked ahead: with 5 bytes left and len 10 this throws
        // before reading, while other streams fail inside ReadByte.
        if (stream.CanSeek && len > stream.Length - stream.Position)
            throw new EndOfStreamException();

        using (MemoryStream value = new MemoryStream())
        {
            for (int n = 0; n < len; n++)
            {
                value.WriteByte(reader.ReadByte());
            }
            return value.ToArray();
        }
    }

    public const string theFullName = "UniversalHlaInteractionMessage";

    private string myObjClass = "";
    protected Dictionary<string, byte[]> myAttributes = new Dictionary<string, byte[]>();
}
