/*
 * Carries a list of object identifier strings and a list of named byte-valued attributes, and
 * converts them to and from binary after the common Message header. messageSize, serialize and
 * deserialize walk the fields in the same order: identifier count, each identifier, attribute
 * count, then each AttributePair, which writes its own name and count-prefixed bytes. deserialize
 * appends to the existing lists, so it expects a freshly constructed message, as createMessage
 * supplies.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class AttributeChangeRequestMessage : Message
{
    public const string theFullName = "AttributeChangeRequestMessage";

    public static string theName { get { return theFullName; } }


    private List<string> myObjectIdentifiers = new List<string>();
    public List<string> objectIdentifiers
    {
        get { return myObjectIdentifiers; }
        set { myObjectIdentifiers = value; }
    }


    private List<AttributePair> myAttributes = new List<AttributePair>();
    public List<AttributePair> attributes
    {
        get { return myAttributes; }
        set { myAttributes = value; }
    }


    // constructor...gotta set our name
    public AttributeChangeRequestMessage()
    {
        // Sets only the short name; the type tag written in the header comes from the runtime type
        // in the base constructor.
        myName = AttributeChangeRequestMessage.theFullName;
    }

    // calculate the serialized size (in bytes) of this message
    protected override int messageSize()
    {
        int n = base.messageSize();


        // Count prefix, then each identifier sized as its UTF-16 byte count plus one prefix byte
        // under 128 bytes or two otherwise; "ab" is 4 bytes, so it adds 5. encode uses the total
        // only as the stream's starting capacity.
        n += sizeof(int);
        for(int i=0; i<myObjectIdentifiers.Count; i++)
            n += (System.Text.Encoding.Unicode.GetByteCount(myObjectIdentifiers[i]) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myObjectIdentifiers[i]);


        n += sizeof(int);  // myAttributes.Count

        for (int i = 0; i < myAttributes.Count; i++)
            n += myAttributes[i].size();

        return n;
    }


    // serialize information
    protected override void serialize(ref BinaryWriter writer)
    {
        base.serialize(ref writer);

        // Each list is preceded by its count so deserialize knows how many entries to read;
        // reordering these writes breaks decoding.
        writer.Write(myObjectIdentifiers.Count);
        for(int i=0; i<myObjectIdentifiers.Count; i++)
            writer.Write(myObjectIdentifiers[i]);


        writer.Write(myAttributes.Count);
        for (int i = 0; i < myAttributes.Count; i++)
            myAttributes[i].serialize(ref writer);
    }


    // deserialize information
    protected override void deserialize(ref BinaryReader reader)
    {
        base.deserialize(ref reader);

        int objSize;
        // A zero count reads nothing and leaves the list unchanged.
        objSize = reader.ReadInt32();
        for(int i=0; i< objSize; i++)
        {
            string tmp = reader.ReadString();
            myObjectIdentifiers.Add(tmp);
        }

        int attSize;
        attSize = reader.ReadInt32();
        for (int i = 0; i < attSize; i++)
        {
            AttributePair tmp = new AttributePair();
            tmp.deserialize(ref reader);
            myAttributes.Add(tmp);
        }
    }

    public class AttributePair
    {
        public string myName = "";
        public List<byte> myValue = new List<byte>();

        // calculate the serialized size (in bytes) of this attribute
        public int size()
        {
            // Name string, then a four-byte count, then one byte per value; a name "x" with three
            // value bytes gives 1 + 2 + 4 + 3 = 10.
            int n = 0;

            n += (System.Text.Encoding.Unicode.GetByteCount(myName) < 128 ? 1 : 2) + System.Text.Encoding.Unicode.GetByteCount(myName);
            n += sizeof(int);  // myValue.Count

            for (int i = 0; i < myValue.Count; i++)
                n += sizeof(byte);

            return n;
        }

        public void serialize(ref BinaryWriter writer)
        {
            writer.Write(myName);
            writer.Write(myValue.Count);
            for (int i = 0; i < myValue.Count; i++)
                writer.Write(myValue[i]);
        }


        // deserialize the file back into our structures
        public void deserialize(ref BinaryReader reader)
        {
            myName = reader.ReadString();
            // Reads exactly as many bytes as serialize counted; a stream that ends early makes
            // ReadByte throw.
            int cnt = reader.ReadInt32();

            for (int i = 0; i < cnt; i++)
            {
                Byte tmp = reader.ReadByte();
                myValue.Add(tmp);
            }
        }


    }

}
