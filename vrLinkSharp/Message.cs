using System;
using System.IO;
using System.Reflection;

// base class of every message; writes and reads the common header
// (type name and timestamp) and rebuilds messages from their bytes
public class Message
{
    // short name of the message type
    protected string myName;

    // runtime type of the message, its full name tags the binary form
    protected Type myTypeInfo;

    // time stamp of the message (-1 when not set)
    protected double myTimeStamp = -1;

    // constructor...remember what we are
    public Message()
    {
        // GetType gives the derived class, so its full name, not myName, is what tags the bytes.
        myTypeInfo = GetType();
    }

    public string name
    {
        get { return myName; }
    }

    public double timeStamp
    {
        get { return myTimeStamp; }
        set { myTimeStamp = value; }
    }

    // turn the message into bytes
    public virtual byte[] encode()
    {
        // ToArray copies out exactly the bytes written, so an inexact size estimate costs memory
        // but not correctness.
        MemoryStream stream = new MemoryStream(messageSize());
        BinaryWriter writer = new BinaryWriter(stream);
        serialize(ref writer);
        return stream.ToArray();
    }

    // turn bytes back into the right kind of message
    public static Message decode(ref byte[] bytes)
    {
        return createMessage(ref bytes);
    }

    // calculate the serialized size (in bytes) of the header
    protected virtual int messageSize()
    {
        // For type name "AcknowledgeMessage": 4 + 36 + 8 = 48 bytes.
        return sizeof(int) + System.Text.Encoding.Unicode.GetByteCount(myTypeInfo.FullName) + sizeof(double);
    }

    // serialize the header
    protected virtual void serialize(ref BinaryWriter writer)
    {
        // The type name must come first, since createMessage reads it before knowing which class
        // to build; renaming a class or giving it a namespace changes this tag.
        writer.Write(myTypeInfo.FullName);
        writer.Write(myTimeStamp);
    }

    // deserialize the header (the type name is skipped)
    protected virtual void deserialize(ref BinaryReader reader)
    {
        reader.ReadString();
        myTimeStamp = reader.ReadDouble();
    }

    // find the message class named in the bytes, create it and fill it in
    protected static Message createMessage(ref byte[] bytes)
    {
        MemoryStream stream = new MemoryStream(bytes);
        BinaryReader reader = new BinaryReader(stream);
        string typeName = reader.ReadString();

        // look through all loaded assemblies for the class
        Type messageType = null;
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            // Passing false makes a missing type return null instead of throwing, so the search
            // moves on to the next assembly.
            messageType = assembly.GetType(typeName, false);
            if (messageType != null)
                break;
        }

        // Rejects a name that resolves to an abstract or non-message class, which could not be
        // built here.
        if (messageType == null || messageType.IsAbstract || !typeof(Message).IsAssignableFrom(messageType))
        {
            Console.WriteLine(string.Format("Error getting type of message class: {0}", typeName));
            return null;
        }

        // Requires a public parameterless constructor; each message class shown has one, which
        // also sets myName.
        Message msg = Activator.CreateInstance(messageType) as Message;
        if (msg == null)
        {
            Console.WriteLine(string.Format("Error creating instance of message class: {0}", typeName));
            return null;
        }

        // start over so the message reads its own header
        stream.Seek(0, SeekOrigin.Begin);
        // The base deserialize reads the type name again and discards it; each subclass then reads
        // its fields after the timestamp.
        msg.deserialize(ref reader);
        return msg;
    }
}
