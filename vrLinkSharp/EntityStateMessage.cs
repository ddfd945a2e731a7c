/*
 * Defines a message that carries one entity's full state and converts it to bytes and back through
 * the Message base class. The state covers identity strings, type and guise records, kinematics,
 * orientation, markings, bit fields, part lists and constituent-part placement. messageSize,
 * serialize and deserialize each call their base version first and then handle this class's fields
 * in one fixed order. The binary form has no field tags and is read purely by position, so a
 * change in order or width in one of the three must be made in all three. Each list goes out as an
 * Int32 count followed by its items, and each nested part class has its own size, serialize and
 * deserialize methods.
 */
using System;
using System.IO;
using System.Collections.Generic;
using lorsaRen;

/// <summary>
/// Subclass of Message whose constructor stores theFullName in the inherited myName, so every
/// instance carries the same name string.
/// </summary>
public class EntityStateMessage : Message
{
    /// <summary>
    /// Constant shared by the constructor and the static theName property, so the name is available
    /// both on an instance and without one.
    /// </summary>
    public const string theFullName = "EntityStateMessage";

    /// <summary>
    /// Only the name is set here; other fields keep their declared initializers, so strings and
    /// lists start empty and enum fields start at their zero member (OTHER or NA).
    /// </summary>
    public EntityStateMessage()
    {
        myName = theFullName;
    }

    /// <summary>
    /// Static accessor returning theFullName, readable without creating a message.
    /// </summary>
    public static string theName
    {
        get
        {
            return theFullName;
        }
    }

    /// <summary>
    /// Written first after the base fields as a length-prefixed string; a null value makes both
    /// messageSize and serialize throw, because Encoding.GetByteCount and BinaryWriter.Write reject
    /// a null string.
    /// </summary>
    public string id
    {
        get { return myId; }
        set { myId = value; }
    }

    public string entityIdentifier
    {
        get { return myEntityIdentifier; }
        set { myEntityIdentifier = value; }
    }

    /// <summary>
    /// Entity type record whose seven members serialize writes in eight bytes: one byte each,
    /// except country, which takes two.
    /// </summary>
    public EntityType type
    {
        get { return myType; }
        set { myType = value; }
    }

    /// <summary>
    /// Second type record, written right after type in the same eight-byte layout.
    /// </summary>
    public EntityType guise
    {
        get { return myGuise; }
        set { myGuise = value; }
    }

    /// <summary>
    /// Sent as an 8-byte double just before the position.
    /// </summary>
    public double lastSetTime
    {
        get { return myLastSetTime; }
        set { myLastSetTime = value; }
    }

    /// <summary>
    /// Position takes three doubles (24 bytes), while velocity, acceleration and rotational
    /// velocity take three floats each (12 bytes).
    /// </summary>
    public Vector3d worldPosition
    {
        get { return myWorldPosition; }
        set { myWorldPosition = value; }
    }

    public Vector3f worldVelocity
    {
        get { return myWorldVelocity; }
        set { myWorldVelocity = value; }
    }

    public Vector3f worldAcceleration
    {
        get { return myWorldAcceleration; }
        set { myWorldAcceleration = value; }
    }

    /// <summary>
    /// Written as psi, theta, phi in that order and read back as doubles.
    /// </summary>
    public TaitBryan worldOrientation
    {
        get { return myWorldOrientation; }
        set { myWorldOrientation = value; }
    }

    public Vector3f rotationalVelocity
    {
        get { return myRotationalVelocity; }
        set { myRotationalVelocity = value; }
    }

    /// <summary>
    /// Sent as the Int32 value of the enum; on reading, the Int32 is cast back, and C# does not
    /// check that it names a listed member.
    /// </summary>
    public DeadReckoningAlgorithm deadReckoningType
    {
        get { return myDeadReckoningType; }
        set { myDeadReckoningType = value; }
    }

    /// <summary>
    /// BinaryWriter stores a bool as a single byte, which is what sizeof(bool) adds in messageSize.
    /// </summary>
    public bool frozenBit
    {
        get { return myFrozenBit; }
        set { myFrozenBit = value; }
    }

    public ForceType forceType
    {
        get { return myForceType; }
        set { myForceType = value; }
    }
    /// <summary>
    /// Length-prefixed string like id, so it must also not be null.
    /// </summary>
    public string markingText
    {
        get { return myMarkingText; }
        set { myMarkingText = value; }
    }

    /// <summary>
    /// Stored and sent as a raw 32-bit value; nothing in this class reads single bits from it or
    /// from capabilityBits.
    /// </summary>
    public uint appearanceBits
    {
        get { return myAppearanceBits; }
        set { myAppearanceBits = value; }
    }

    public uint capabilityBits
    {
        get { return myCapabilityBits; }
        set { myCapabilityBits = value; }
    }

    public LifeformState lifeformState
    {
        get { return myLifeformState; }
        set { myLifeformState = value; }
    }

    /// <summary>
    /// The setter replaces the list object itself; the list must stay non-null, because messageSize
    /// and serialize read its Count and deserialize adds to it.
    /// </summary>
    public List<ArtPart> articulatedParts
    {
        get { return myArticulatedParts; }
        set { myArticulatedParts = value; }
    }

    /// <summary>
    /// Same rule as articulatedParts: the setter swaps the list, which must not be null.
    /// </summary>
    public List<AttPart> attachedParts
    {
        get { return myAttachedParts; }
        set { myAttachedParts = value; }
    }

    /// <summary>
    /// The infrared index, acoustic index and measured speed are written back to back as three
    /// UInt16 values after the attached parts.
    /// </summary>
    public ushort infraredSignatureIndex
    {
        get { return myInfraredSignatureIndex; }
        set { myInfraredSignatureIndex = value; }
    }

    public ushort acousticSignatureIndex
    {
        get { return myAcousticSignatureIndex; }
        set { myAcousticSignatureIndex = value; }
    }

    public ushort liveEntityMeasuredSpeed
    {
        get { return myLiveEntityMeasuredSpeed; }
        set { myLiveEntityMeasuredSpeed = value; }
    }

    /// <summary>
    /// Length-prefixed string written after the three UInt16 values; null is rejected the same way
    /// as for id.
    /// </summary>
    public string hostGlobalId
    {
        get { return myHostGlobalId; }
        set { myHostGlobalId = value; }
    }

    /// <summary>
    /// partNature, partPosition and stationName are each sent as an Int32 and cast back on reading.
    /// </summary>
    public ConstituentPartNature partNature
    {
        get { return myPartNature; }
        set { myPartNature = value; }
    }

    public ConstituentPartPosition partPosition
    {
        get { return myPartPosition; }
        set { myPartPosition = value; }
    }

    public ConstituentPartStationName stationName
    {
        get { return myStationName; }
        set { myStationName = value; }
    }

    /// <summary>
    /// Sent as a UInt16 right after the three constituent-part enums.
    /// </summary>
    public ushort stationNumber
    {
        get { return myStationNumber; }
        set { myStationNumber = value; }
    }

    /// <summary>
    /// Three floats, followed on the wire by range and then bearing, also floats.
    /// </summary>
    public Vector3f relativePosition
    {
        get { return myRelativePosition; }
        set { myRelativePosition = value; }
    }

    public float range
    {
        get { return myRange; }
        set { myRange = value; }
    }

    public float bearing
    {
        get { return myBearing; }
        set { myBearing = value; }
    }

    /// <summary>
    /// Each entry adds 8 bytes; the setter's list must not be null.
    /// </summary>
    public List<PStruct> propulsionSystemsData
    {
        get { return myPropulsionSystemsData; }
        set { myPropulsionSystemsData = value; }
    }

    /// <summary>
    /// Each entry adds 8 bytes; the setter's list must not be null.
    /// </summary>
    public List<VNStruct> vectoringNozzleSystemsData
    {
        get { return myVectoringNozzleSystemsData; }
        set { myVectoringNozzleSystemsData = value; }
    }

    /// <summary>
    /// Adds this class's byte count to the base count, walking the fields in the order serialize
    /// writes them. A fixed-size field adds its sizeof. A string adds its UTF-16 byte count
    /// (System.Text.Encoding.Unicode) plus a prefix of 1 byte when that count is below 128 and 2
    /// otherwise, so an id of "abc" adds 6 + 1 = 7. A list adds 4 bytes for its count plus the
    /// size() of every item.
    /// </summary>
    protected override int messageSize()
    {
        int messageSize = base.messageSize();
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myId) < 128) ? 1 : 2;
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myId);
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myEntityIdentifier) < 128) ? 1 : 2;
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myEntityIdentifier);
        // Eight bytes for type: kind, domain, two-byte country, then category, subCategory,
        // specific and extra.
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(ushort);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        // The same eight-byte layout again, this time for guise.
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(ushort);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        // lastSetTime, followed by the three position doubles.
        messageSize += sizeof(double);
        messageSize += sizeof(double);
        messageSize += sizeof(double);
        messageSize += sizeof(double);
        // Six floats: velocity X, Y, Z, then acceleration X, Y, Z.
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        // Orientation as three doubles, then rotational velocity as three floats.
        messageSize += sizeof(double);
        messageSize += sizeof(double);
        messageSize += sizeof(double);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        // deadReckoningType as an Int32, frozenBit as one byte, then forceType as an Int32.
        messageSize += sizeof(int);
        messageSize += sizeof(bool);
        messageSize += sizeof(int);
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myMarkingText) < 128) ? 1 : 2;
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myMarkingText);
        // appearanceBits and capabilityBits, then lifeformState as an Int32.
        messageSize += sizeof(UInt32);
        messageSize += sizeof(UInt32);
        messageSize += sizeof(int);
        // Count of articulated parts; an empty list adds only these 4 bytes, while one ArtPart
        // holding two parameters adds 12 + 2 × 8 = 28 more.
        messageSize += sizeof(int);
        for (int i = 0; i < myArticulatedParts.Count; ++i)
        {
            messageSize += myArticulatedParts[i].size();
        }
        // Count of attached parts; every AttPart is a fixed 12 bytes, so three parts add 4 + 36 =
        // 40.
        messageSize += sizeof(int);
        for (int i = 0; i < myAttachedParts.Count; ++i)
        {
            messageSize += myAttachedParts[i].size();
        }
        // Infrared index, acoustic index and measured speed, 2 bytes each.
        messageSize += sizeof(UInt16);
        messageSize += sizeof(UInt16);
        messageSize += sizeof(UInt16);
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myHostGlobalId) < 128) ? 1 : 2;
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myHostGlobalId);
        // Part nature, position and station name as Int32 values, then the UInt16 station number.
        messageSize += sizeof(int);
        messageSize += sizeof(int);
        messageSize += sizeof(int);
        messageSize += sizeof(UInt16);
        // Relative position X, Y, Z, then range and bearing.
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        // Propulsion and nozzle lists each cost 4 + 8 × count bytes, so two propulsion entries add
        // 20.
        messageSize += sizeof(int);
        for (int i = 0; i < myPropulsionSystemsData.Count; ++i)
        {
            messageSize += myPropulsionSystemsData[i].size();
        }
        messageSize += sizeof(int);
        for (int i = 0; i < myVectoringNozzleSystemsData.Count; ++i)
        {
            messageSize += myVectoringNozzleSystemsData[i].size();
        }
        return messageSize;
    }

    /// <summary>
    /// Writes the base fields first, then this message's fields in exactly the order messageSize
    /// counts and deserialize reads them.
    /// </summary>
    protected override void serialize(ref System.IO.BinaryWriter writer)
    {
        base.serialize(ref writer);
        writer.Write(myId);
        writer.Write(myEntityIdentifier);
        // The casts fix the on-wire widths: every type member goes out as one signed byte except
        // country, which goes out as a two-byte short.
        writer.Write((sbyte)(myType.kind));
        writer.Write((sbyte)(myType.domain));
        writer.Write((short)(myType.country));
        writer.Write((sbyte)(myType.category));
        writer.Write((sbyte)(myType.subCategory));
        writer.Write((sbyte)(myType.specific));
        writer.Write((sbyte)(myType.extra));
        writer.Write((sbyte)(myGuise.kind));
        writer.Write((sbyte)(myGuise.domain));
        writer.Write((short)(myGuise.country));
        writer.Write((sbyte)(myGuise.category));
        writer.Write((sbyte)(myGuise.subCategory));
        writer.Write((sbyte)(myGuise.specific));
        writer.Write((sbyte)(myGuise.extra));
        // The BinaryWriter overloads write doubles as 8 bytes and floats as 4, matching the widths
        // messageSize adds.
        writer.Write(myLastSetTime);
        writer.Write(myWorldPosition.X);
        writer.Write(myWorldPosition.Y);
        writer.Write(myWorldPosition.Z);
        writer.Write(myWorldVelocity.X);
        writer.Write(myWorldVelocity.Y);
        writer.Write(myWorldVelocity.Z);
        writer.Write(myWorldAcceleration.X);
        writer.Write(myWorldAcceleration.Y);
        writer.Write(myWorldAcceleration.Z);
        writer.Write(myWorldOrientation.psi);
        writer.Write(myWorldOrientation.theta);
        writer.Write(myWorldOrientation.phi);
        writer.Write(myRotationalVelocity.X);
        writer.Write(myRotationalVelocity.Y);
        writer.Write(myRotationalVelocity.Z);
        // Enums are written as Int32 values, which deserialize casts back to the same enum types.
        writer.Write((Int32)(myDeadReckoningType));
        writer.Write(myFrozenBit);
        writer.Write((Int32)(myForceType));
        // BinaryWriter puts the string's encoded byte length in front of its characters, so the
        // reader knows where the string ends.
        writer.Write(myMarkingText);
        writer.Write(myAppearanceBits);
        writer.Write(myCapabilityBits);
        writer.Write((Int32)(myLifeformState));
        // The Int32 count goes first so the reader knows how many items follow; each item then
        // writes its own fields.
        writer.Write(myArticulatedParts.Count);
        for (int i = 0; i < myArticulatedParts.Count; ++i)
        {
            myArticulatedParts[i].serialize(ref writer);
        }
        writer.Write(myAttachedParts.Count);
        for (int i = 0; i < myAttachedParts.Count; ++i)
        {
            myAttachedParts[i].serialize(ref writer);
        }
        writer.Write(myInfraredSignatureIndex);
        writer.Write(myAcousticSignatureIndex);
        writer.Write(myLiveEntityMeasuredSpeed);
        // Length-prefixed like the other strings.
        writer.Write(myHostGlobalId);
        writer.Write((Int32)(myPartNature));
        writer.Write((Int32)(myPartPosition));
        writer.Write((Int32)(myStationName));
        writer.Write(myStationNumber);
        writer.Write(myRelativePosition.X);
        writer.Write(myRelativePosition.Y);
        writer.Write(myRelativePosition.Z);
        writer.Write(myRange);
        writer.Write(myBearing);
        // Count and items for the propulsion list, then the same for the nozzle list; each item
        // writes two floats.
        writer.Write(myPropulsionSystemsData.Count);
        for (int i = 0; i < myPropulsionSystemsData.Count; ++i)
        {
            myPropulsionSystemsData[i].serialize(ref writer);
        }
        writer.Write(myVectoringNozzleSystemsData.Count);
        for (int i = 0; i < myVectoringNozzleSystemsData.Count; ++i)
        {
            myVectoringNozzleSystemsData[i].serialize(ref writer);
        }
    }

    /// <summary>
    /// Reads the fields back in the order serialize wrote them; a mismatch in order or width on
    /// either side shifts every later field. Items read are appended with Add to the lists this
    /// instance already holds, so a freshly constructed message ends up with exactly the sent
    /// items.
    /// </summary>
    protected override void deserialize(ref System.IO.BinaryReader reader)
    {
        base.deserialize(ref reader);
        myId = reader.ReadString();
        myEntityIdentifier = reader.ReadString();
        // Each type member is read at the width it was written: one signed byte, except country,
        // which is an Int16.
        myType.kind = reader.ReadSByte();
        myType.domain = reader.ReadSByte();
        myType.country = reader.ReadInt16();
        myType.category = reader.ReadSByte();
        myType.subCategory = reader.ReadSByte();
        myType.specific = reader.ReadSByte();
        myType.extra = reader.ReadSByte();
        myGuise.kind = reader.ReadSByte();
        myGuise.domain = reader.ReadSByte();
        myGuise.country = reader.ReadInt16();
        myGuise.category = reader.ReadSByte();
        myGuise.subCategory = reader.ReadSByte();
        myGuise.specific = reader.ReadSByte();
        myGuise.extra = reader.ReadSByte();
        myLastSetTime = reader.ReadDouble();
        myWorldPosition.X = reader.ReadDouble();
        myWorldPosition.Y = reader.ReadDouble();
        myWorldPosition.Z = reader.ReadDouble();
        myWorldVelocity.X = reader.ReadSingle();
        myWorldVelocity.Y = reader.ReadSingle();
        myWorldVelocity.Z = reader.ReadSingle();
        myWorldAcceleration.X = reader.ReadSingle();
        myWorldAcceleration.Y = reader.ReadSingle();
        myWorldAcceleration.Z = reader.ReadSingle();
        myWorldOrientation.psi = reader.ReadDouble();
        myWorldOrientation.theta = reader.ReadDouble();
        myWorldOrientation.phi = reader.ReadDouble();
        myRotationalVelocity.X = reader.ReadSingle();
        myRotationalVelocity.Y = reader.ReadSingle();
        myRotationalVelocity.Z = reader.ReadSingle();
        // Each enum is rebuilt by casting the Int32 read, with no range check.
        myDeadReckoningType = (DeadReckoningAlgorithm)(reader.ReadInt32());
        myFrozenBit = reader.ReadBoolean();
        myForceType = (ForceType)(reader.ReadInt32());
        // ReadString consumes the length prefix and then that many bytes.
        myMarkingText = reader.ReadString();
        myAppearanceBits = reader.ReadUInt32();
        myCapabilityBits = reader.ReadUInt32();
        myLifeformState = (LifeformState)(reader.ReadInt32());
        {
            // Count first, then one new ArtPart per count, each reading its own fields; a zero or
            // negative count reads nothing and leaves the list as it was.
            int size = reader.ReadInt32();
            for (int i = 0; i < size; ++i)
            {
                ArtPart temp = new ArtPart();
                temp.deserialize(ref reader);
                myArticulatedParts.Add(temp);
            }
        }
        {
            // Same pattern for attached parts, each reading a fixed 12 bytes.
            int size = reader.ReadInt32();
            for (int i = 0; i < size; ++i)
            {
                AttPart temp = new AttPart();
                temp.deserialize(ref reader);
                myAttachedParts.Add(temp);
            }
        }
        myInfraredSignatureIndex = reader.ReadUInt16();
        myAcousticSignatureIndex = reader.ReadUInt16();
        myLiveEntityMeasuredSpeed = reader.ReadUInt16();
        // Host id string, followed by the three constituent-part enums and the station number.
        myHostGlobalId = reader.ReadString();
        myPartNature = (ConstituentPartNature)(reader.ReadInt32());
        myPartPosition = (ConstituentPartPosition)(reader.ReadInt32());
        myStationName = (ConstituentPartStationName)(reader.ReadInt32());
        myStationNumber = reader.ReadUInt16();
        myRelativePosition.X = reader.ReadSingle();
        myRelativePosition.Y = reader.ReadSingle();
        myRelativePosition.Z = reader.ReadSingle();
        myRange = reader.ReadSingle();
        myBearing = reader.ReadSingle();
        {
            // Propulsion entries follow the bearing; each reads two floats.
            int size = reader.ReadInt32();
            for (int i = 0; i < size; ++i)
            {
                PStruct temp = new PStruct();
                temp.deserialize(ref reader);
                myPropulsionSystemsData.Add(temp);
            }
        }
        {
            // Nozzle entries are the last data in the message.
            int size = reader.ReadInt32();
            for (int i = 0; i < size; ++i)
            {
                VNStruct temp = new VNStruct();
                temp.deserialize(ref reader);
                myVectoringNozzleSystemsData.Add(temp);
            }
        }
    }

    /// <summary>
    /// One articulated-part parameter: a float value and its ParameterTypes tag, written value
    /// first, 8 bytes in all.
    /// </summary>
    public class Parameter
    {
        public Parameter()
        {
        }
        public int size()
        {
            int messageSize = 0;
            messageSize += sizeof(float);
            messageSize += sizeof(int);
            return messageSize;
        }

        public void serialize(ref System.IO.BinaryWriter writer)
        {
            writer.Write(myValue);
            writer.Write((Int32)(myParameter));
        }

        public void deserialize(ref System.IO.BinaryReader reader)
        {
            myValue = reader.ReadSingle();
            // The Int32 read is cast straight to ParameterTypes without checking that it names a
            // member.
            myParameter = (ParameterTypes)(reader.ReadInt32());
        }

        public float myValue;
        public ParameterTypes myParameter;
    }

    /// <summary>
    /// One articulated part: two Int32 fields and a list of Parameter entries, written as id,
    /// attachedTo, parameter count, then each parameter.
    /// </summary>
    public class ArtPart
    {
        public ArtPart()
        {
        }
        /// <summary>
        /// Starts empty so that size and serialize can read Count on a new part.
        /// </summary>
        public List<Parameter> myParameters = new List<Parameter>();
        /// <summary>
        /// 12 fixed bytes (id, attachedTo and the count) plus 8 per parameter.
        /// </summary>
        public int size()
        {
            int messageSize = 0;
            messageSize += sizeof(int);
            messageSize += sizeof(int);
            messageSize += sizeof(int);
            for (int i = 0; i < myParameters.Count; ++i)
            {
                messageSize += myParameters[i].size();
            }
            return messageSize;
        }

        public void serialize(ref System.IO.BinaryWriter writer)
        {
            writer.Write(myId);
            writer.Write(myAttachedTo);
            writer.Write(myParameters.Count);
            for (int i = 0; i < myParameters.Count; ++i)
            {
                myParameters[i].serialize(ref writer);
            }
        }

        /// <summary>
        /// Parameters are appended to myParameters, which is empty on a new ArtPart.
        /// </summary>
        public void deserialize(ref System.IO.BinaryReader reader)
        {
            myId = reader.ReadInt32();
            myAttachedTo = reader.ReadInt32();
            {
                int size = reader.ReadInt32();
                for (int i = 0; i < size; ++i)
                {
                    Parameter temp = new Parameter();
                    temp.deserialize(ref reader);
                    myParameters.Add(temp);
                }
            }
        }

        public int myId;
        public int myAttachedTo;
    }

    /// <summary>
    /// One attached part: an entity type record in the same eight-byte layout as the message's
    /// type, then an Int32 station id.
    /// </summary>
    public class AttPart
    {
        public AttPart()
        {
        }
        /// <summary>
        /// Created here because deserialize assigns into its members rather than replacing it.
        /// </summary>
        public EntityType myType = new EntityType();
        /// <summary>
        /// 1 + 1 + 2 + 1 + 1 + 1 + 1 + 4 = 12, whatever the contents.
        /// </summary>
        public int size()
        {
            int messageSize = 0;
            messageSize += sizeof(byte);
            messageSize += sizeof(byte);
            messageSize += sizeof(UInt16);
            messageSize += sizeof(byte);
            messageSize += sizeof(byte);
            messageSize += sizeof(byte);
            messageSize += sizeof(byte);
            messageSize += sizeof(Int32);
            return messageSize;
        }

        public void serialize(ref System.IO.BinaryWriter writer)
        {
            writer.Write((sbyte)(myType.kind));
            writer.Write((sbyte)(myType.domain));
            writer.Write((short)(myType.country));
            writer.Write((sbyte)(myType.category));
            writer.Write((sbyte)(myType.subCategory));
            writer.Write((sbyte)(myType.specific));
            writer.Write((sbyte)(myType.extra));
            writer.Write(myStationId);
        }

        public void deserialize(ref System.IO.BinaryReader reader)
        {
            myType.kind = reader.ReadSByte();
            myType.domain = reader.ReadSByte();
            myType.country = reader.ReadInt16();
            myType.category = reader.ReadSByte();
            myType.subCategory = reader.ReadSByte();
            myType.specific = reader.ReadSByte();
            myType.extra = reader.ReadSByte();
            myStationId = reader.ReadInt32();
        }

        public int myStationId;
    }

    /// <summary>
    /// Propulsion entry of two floats, myPowerSetting then myEngineRMP, 8 bytes.
    /// </summary>
    public class PStruct
    {
        public PStruct()
        {
        }
        public int size()
        {
            int messageSize = 0;
            messageSize += sizeof(float);
            messageSize += sizeof(float);
            return messageSize;
        }

        public void serialize(ref System.IO.BinaryWriter writer)
        {
            writer.Write(myPowerSetting);
            writer.Write(myEngineRMP);
        }

        public void deserialize(ref System.IO.BinaryReader reader)
        {
            myPowerSetting = reader.ReadSingle();
            myEngineRMP = reader.ReadSingle();
        }

        public float myPowerSetting;
        public float myEngineRMP;
    }

    /// <summary>
    /// Nozzle entry of two floats, horizontal then vertical deflection angle, 8 bytes.
    /// </summary>
    public class VNStruct
    {
        public VNStruct()
        {
        }
        public int size()
        {
            int messageSize = 0;
            messageSize += sizeof(float);
            messageSize += sizeof(float);
            return messageSize;
        }

        public void serialize(ref System.IO.BinaryWriter writer)
        {
            writer.Write(myHorizontalDeflectionAngle);
            writer.Write(myVerticalDeflectionAngle);
        }

        public void deserialize(ref System.IO.BinaryReader reader)
        {
            myHorizontalDeflectionAngle = reader.ReadSingle();
            myVerticalDeflectionAngle = reader.ReadSingle();
        }

        public float myHorizontalDeflectionAngle;
        public float myVerticalDeflectionAngle;
    }

    /// <summary>
    /// Backing fields for the properties above; the empty strings and empty lists let the size and
    /// write paths run on a new message before any setter is called.
    /// </summary>
    string myId = "";
    string myEntityIdentifier = "";
    /// <summary>
    /// type and guise are allocated here because deserialize writes into their members one by one.
    /// </summary>
    EntityType myType = new EntityType();
    EntityType myGuise = new EntityType();
    double myLastSetTime;
    Vector3d myWorldPosition;
    Vector3f myWorldVelocity;
    Vector3f myWorldAcceleration;
    TaitBryan myWorldOrientation;
    Vector3f myRotationalVelocity;
    DeadReckoningAlgorithm myDeadReckoningType;
    bool myFrozenBit;
    ForceType myForceType;
    string myMarkingText = "";
    UInt32 myAppearanceBits;
    UInt32 myCapabilityBits;
    LifeformState myLifeformState;
    List<ArtPart> myArticulatedParts = new List<ArtPart>();
    List<AttPart> myAttachedParts = new List<AttPart>();
    UInt16 myInfraredSignatureIndex;
    UInt16 myAcousticSignatureIndex;
    UInt16 myLiveEntityMeasuredSpeed;
    string myHostGlobalId = "";
    ConstituentPartNature myPartNature;
    ConstituentPartPosition myPartPosition;
    ConstituentPartStationName myStationName;
    UInt16 myStationNumber;
    Vector3f myRelativePosition;
    float myRange;
    float myBearing;
    List<PStruct> myPropulsionSystemsData = new List<PStruct>();
    List<VNStruct> myVectoringNozzleSystemsData = new List<VNStruct>();
    //Enumerations
    public enum DeadReckoningAlgorithm
    {
        /// <summary>
        /// OTHER is zero, so it is the value a new message carries until deadReckoningType is set.
        /// </summary>
        OTHER =0,
        STATIC =1,
        FPW =2,
        RPW =3,
        RVW =4,
        FVW =5,
        FPB =6,
        RPB =7,
        RVB =8,
        FVB =9
    };
    public enum ForceType
    {
        /// <summary>
        /// Zero is OTHER, the default for a new message.
        /// </summary>
        OTHER =0,
        FRIENDLY =1,
        OPPOSING =2,
        NEUTRAL =3
    };
    public enum LifeformState
    {
        /// <summary>
        /// NA is zero and is the default lifeform state.
        /// </summary>
        NA = 0,
        STANDING = 1,
        WALKING = 2,
        RUNNING = 3,
        KNEELING = 4,
        PRONE = 5,
        CRAWLING = 6,
        SWIMMING = 7,
        PARACHUTING = 8,
        JUMPING = 9,
        SITTING = 10,
        SQUATTING = 11,
        CROUCHING = 12,
        WADING = 13,
        SURRENDERED = 14,
        DETAINED = 15
    };
    public enum ConstituentPartNature
    {
        /// <summary>
        /// Zero is OTHER, the default partNature; like partPosition and stationName, it travels as
        /// an Int32.
        /// </summary>
        OTHER =0,
        HOST_FIREABLE_MUNITION =1,
        MUNITION_CARRIED_AS_CARGO =2,
        FUEL_CARRIED_AS_CARGO =3,
        GUNMOUNT_ATTACHED_TO_HOST =4,
        COMPUTER_GENERATED_FORCES_CARRIED_AS_CARGO =5,
        VEHICLE_CARRIED_AS_CARGO =6,
        EMITTER_MOUNTED_ON_HOST =7,
        MOBILE_COMMAND_AND_CONTROL_ENTITY_CARRIED_ABOARD_HOST =8,
        ENTITY_STATIONED_AT =9,
        TEAM_MEMBER_IN_FORMATION_WITH =10
    };
    public enum ConstituentPartPosition
    {
        OTHER =0,
        ON_TOP_OF =1,
        INSIDE =2
    };
    public enum ConstituentPartStationName
    {
        OTHER = 0,
        AIRCRAFT_WINGSTATION = 1,
        SHIPS_FORWARD_GUNMOUNT_STARBOARD = 2,
        SHIPS_FORWARD_GUNMOUNT_PORT = 3,
        SHIPS_FORWARD_GUNMOUNT_CENTERLINE = 4,
        SHIPS_AFT_GUNMOUNT_STARBOARD = 5,
        SHIPS_AFT_GUNMOUNT_PORT = 6,
        SHIPS_AFT_GUNMOUNT_CENTERLINE = 7,
        FORWARD_TORPEDO_TUBE = 8,
        AFT_TORPEDO_TUBE = 9,
        BOMB_BAY = 10,
        CARGO_BAY = 11,
        TRUCK_BED = 12,
        TRAILER_BED = 13,
        WELL_DECk = 14,
        ON_STATION_RNG_BRG = 15,
        ON_STATION_XYZ = 16
    };
    public enum HatchState
    {
        NA = 0,
        CLOSED = 1,
        POPPED = 2,
        POPPEDANDPERSON = 3,
        OPEN = 4,
        OPENANDPERSON = 5
    };
    public enum ParameterTypes
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 of a new Parameter's myParameter matches
        /// none of these names.
        /// </summary>
        POSITION =1,
        POSITIONRATE =2,
        EXTENSION =3,
        EXTENSIONRATE =4,
        X =5,
        XRATE =6,
        Y =7,
        YRATE =8,
        Z =9,
        ZRATE =10,
        AZIMUTH =11,
        AZIMUTHRATE =12,
        ELEVATION =13,
        ELEVATIONRATE =14,
        ROTATION =15,
        ROTATIONRATE =16
    };

    public enum LightType
    {
        /// <summary>
        /// Several names share one value, for example LIGHTS through RUNNING_LIGHTS are all 12, so
        /// they compare equal, and turning a value into text gives only one of the names.
        /// </summary>
        LIGHTS = 12,
        HEAD_LIGHTS = 12,
        FLASH_LIGHTS = 12,
        LANDING_LIGHTS = 12,
        RUNNING_LIGHTS = 12,
        TAIL_LIGHTS =13,
        NAVIGATION_LIGHTS = 13,
        ANTI_COLLISION_LIGHTS =14,
        BRAKE_LIGHTS = 14,
        FORMATION_LIGHTS = 24,
        BLACK_OUT_LIGHTS =26,
        BLACK_OUT_BRAKE_LIGHTS = 27,
        SPOT_LIGHTS =28,
        EXTERIOR_LIGHTS =28,
        EXTERNAL_LIGHTS = 28,
        INTERIOR_LIGHTS =29,
        INTERNAL_LIGHTS = 29
    };

    public enum CamoflageType
    {
        DESERT =0,
        WINTER =1,
        FOREST =2
    };
    public enum DamageState
    {
        NONE =0,
        SLIGHT =1,
        MODERATE =2,
        DESTROYED =3
    };
    public enum ComplianceState
    {
        NA = 0,
        DETAINED = 1,
        SURRENDER = 2,
        USING_FISTS = 3,
        VERBAL_ABUSE1 = 4,
        VERBAL_ABUSE2 = 5,
        VERBAL_ABUSE3 = 6,
        PASSIVE_RESISTANCE1 = 7,
        PASSIVE_RESISTANCE2 = 8,
        PASSIVE_RESISTANCE3 = 9,
        NON_LETHAL_WEAPON1 = 10,
        NON_LETHAL_WEAPON2 = 11,
        NON_LETHAL_WEAPON3 = 12,
        NON_LETHAL_WEAPON4 = 13,
        NON_LETHAL_WEAPON5 = 14,
        NON_LETHAL_WEAPON6 = 15
    };
    public enum WeaponState
    {
        NOWEAPON = 0,
        STOWED = 1,
        DEPLOYED = 2,
        FIREPOSITION = 3
    };
    public enum TrailingEffects
    {
        NONE =0,
        SMALL =1,
        MEDIUM =2,
        LARGE =3
    };
};//EntityStateMessage
