/*
 * Holds the state of an Iff system and converts it to and from a flat binary stream. Callers set
 * values through get/set properties, and each property wraps one private field. serialize writes
 * the base class's data and then every field in a fixed order. deserialize reads the fields back
 * in that same order, and messageSize predicts how many bytes serialize produces. These three
 * methods must stay in step: adding, dropping or reordering a field in one of them but not the
 * others shifts every later value on read and makes the predicted size wrong. The nested
 * SimulationAddress uses the same size/serialize/deserialize pattern and is embedded partway
 * through the stream.
 */
using System;
using System.Text;
using System.IO;

public class IffStateMessage : Message
{

    /// <summary>
    /// A pair of UInt16 values written one after the other with no header, 4 bytes in all. The
    /// outer message calls its size, serialize and deserialize at matching positions in its own
    /// methods, so the pair always occupies the same spot in the stream.
    /// </summary>
    public class SimulationAddress
    {
        public SimulationAddress()
        {
        }

        public UInt16 mySiteId;
        public UInt16 myApplicationId; 
        /// <summary>
        /// Returns a constant 2 + 2 = 4, whatever the field values are. This must equal what
        /// serialize writes, because the outer messageSize adds this result directly.
        /// </summary>
        public int size()
        {
            int messageSize = 0;
            messageSize += sizeof(UInt16);
            messageSize += sizeof(UInt16);
            return messageSize;
        }

        /// <summary>
        /// Writes mySiteId before myApplicationId, each as 2 little-endian bytes, which is
        /// BinaryWriter's fixed byte order. deserialize reads them back in this order, so swapping
        /// either method alone swaps the two values on the receiving side.
        /// </summary>
        public void serialize(ref BinaryWriter writer)
        {
            writer.Write(mySiteId);
            writer.Write(myApplicationId);
        }

        /// <summary>
        /// Overwrites both fields on the existing instance rather than creating a new object. The
        /// outer message relies on this to fill the SimulationAddress it already holds.
        /// </summary>
        public void deserialize(ref BinaryReader reader)
        {
            mySiteId = reader.ReadUInt16();
            myApplicationId = reader.ReadUInt16();
        }
    }
    //        Enumerations
    public enum OperationalParameter1 {
        /// <summary>
        /// serialize writes every enum in this class as a 4-byte Int32 through an explicit cast,
        /// and deserialize casts the Int32 back without a range check. Any int therefore
        /// round-trips, not only the named members. Renumbering or reordering members changes the
        /// values that go on the wire.
        /// </summary>
        OtherOperationalParameter1,
    }


    public enum OperationalParameter2 {
        OtherOperationalParameter2,
    }


    public enum SystemType {
        OtherSysType,
        Transponder,
        Interrogator,
        SovietTransponder,
        SovietInterrogator,
    }


    public enum SystemName {
        OtherSysName,
        MarkX,
        MarkXII,
        ATCRBS,
        Soviet,
        ModeS,
        MarkX_XII_ATCRBS,
        MarkX_XII_ATCRBS_ModeS,
    }


    /// <summary>
    /// Members start at 1, so the field's default value on a new message is 0. That value names no
    /// member, but it is still written and read back as 0.
    /// </summary>
    public enum ModeSLevelsPresent {
        Level1 = 1,
        Level2Elementary = 2,
        Level2Enhanced = 3,
        Level3 = 4,
        Level4 = 5,
    }


    public enum NavigationSource {
        NoStatement,
        GPS,
        INS,
        INSGPS,
    }


    public enum AltParm4 {
        Other,
        Valid,
        Invalid,
        NoResponse,
    }


    public enum DAPSource {
        IASBit,
        MachNumberBit,
        GroundSpeedBit,
        MagneticHeadingBit,
        TrackAngleRateBit,
        TrueTrackAngleBit,
        TrueAirspeedBit,
        VerticalRateBit,
    }


    public enum AircraftPresentDomain {
        NoStatement,
        Airborne,
        OnGroundSurface,
    }


    public enum AircraftIdentificationType {
        NoStatement,
        FlightNumber,
        TailNumber,
    }


    /// <summary>
    /// The values are explicit and sparse: 0, 4 to 7, and 255. Because the cast in deserialize does
    /// no checking, values in the gaps, such as 2 or 100, are read without error and kept as they
    /// are.
    /// </summary>
    public enum CapabilityReport {
        NoCapability = 0,
        CommAB7Ground = 4,
        CommAB7Airborne = 5,
        CommAB7GroundAirborne = 6,
        DR1FS2345AirborneGround = 7,
        NoStatement = 255,
    }


    public enum DataCategory {
        NoStatement,
        FunctionalData,
        DataLinkMessages,
    }


    /// <summary>
    /// Stored into the inherited myName by the constructor. It is also returned by the static
    /// theName, so the name is available without an instance.
    /// </summary>
    public const string theFullName = "IffStateMessage";

    /// <summary>
    /// Sets the inherited myName so that every instance carries this message's fixed name.
    /// </summary>
    public IffStateMessage()
    {
        myName = theFullName;
    }

    public static string theName { get { return theFullName; } }

    /// <summary>
    /// Each property simply reads or assigns its field, with no validation. String properties must
    /// not be given null, because messageSize passes them to Encoding.GetByteCount and serialize
    /// passes them to BinaryWriter.Write, and both throw ArgumentNullException on null.
    /// </summary>
    public string hostGlobalIdentifier { get { return myHostGlobalIdentifier; } set { myHostGlobalIdentifier = value; } }
    public UInt16 embeddedIndex { get { return myEmbeddedIndex; } set { myEmbeddedIndex = value; } }
    public IffStateMessage.SystemType systemType { get { return mySystemType; } set { mySystemType = value; } }
    public string hostEntityIdentifier { get { return myHostEntityIdentifier; } set { myHostEntityIdentifier = value; } }
    public lorsaRen.Vector3f relativePosition { get { return myRelativePosition; } set { myRelativePosition = value; } }
    public IffStateMessage.SystemName systemName { get { return mySystemName; } set { mySystemName = value; } }
    public byte systemMode { get { return mySystemMode; } set { mySystemMode = value; } }
    public string eventId { get { return myEventId; } set { myEventId = value; } }
    public IffStateMessage.AltParm4 alternateMode4 { get { return myAlternateMode4; } set { myAlternateMode4 = value; } }
    public bool systemIsOn { get { return mySystemIsOn; } set { mySystemIsOn = value; } }
    public bool systemIsOperational { get { return mySystemIsOperational; } set { mySystemIsOperational = value; } }
    public bool simulationMode { get { return mySimulationMode; } set { mySimulationMode = value; } }
    public bool interactiveCapable { get { return myInteractiveCapable; } set { myInteractiveCapable = value; } }
    public UInt16 mode4PseudoCrypto { get { return myMode4PseudoCrypto; } set { myMode4PseudoCrypto = value; } }
    public bool mode4PseudoCryptoAvailable { get { return myMode4PseudoCryptoAvailable; } set { myMode4PseudoCryptoAvailable = value; } }
    public bool modeSIsTcasI { get { return myModeSIsTcasI; } set { myModeSIsTcasI = value; } }
    public bool emergencyOn { get { return myEmergencyOn; } set { myEmergencyOn = value; } }
    public bool identSquawkFlashOn { get { return myIdentSquawkFlashOn; } set { myIdentSquawkFlashOn = value; } }
    public bool unmannedAircraftOn { get { return myUnmannedAircraftOn; } set { myUnmannedAircraftOn = value; } }
    public bool modeCAltitudeAvailable { get { return myModeCAltitudeAvailable; } set { myModeCAltitudeAvailable = value; } }
    /// <summary>
    /// Signed Int16, whereas modeSAltitude further down is unsigned UInt16. Both occupy 2 bytes in
    /// the stream.
    /// </summary>
    public Int16 modeCAltitude { get { return myModeCAltitude; } set { myModeCAltitude = value; } }
    public bool stiOn { get { return myStiOn; } set { myStiOn = value; } }
    public byte code { get { return myCode; } set { myCode = value; } }
    public bool powerReduction { get { return myPowerReduction; } set { myPowerReduction = value; } }
    public bool isDamaged { get { return myIsDamaged; } set { myIsDamaged = value; } }
    public bool isMalfunctioning { get { return myIsMalfunctioning; } set { myIsMalfunctioning = value; } }
    public bool isOn { get { return myIsOn; } set { myIsOn = value; } }
    public bool radarEnhancement { get { return myRadarEnhancement; } set { myRadarEnhancement = value; } }
    public bool layer2DataAvailable { get { return myLayer2DataAvailable; } set { myLayer2DataAvailable = value; } }
    public bool layer3DataAvailable { get { return myLayer3DataAvailable; } set { myLayer3DataAvailable = value; } }
    public bool layer4DataAvailable { get { return myLayer4DataAvailable; } set { myLayer4DataAvailable = value; } }
    public bool layer5DataAvailable { get { return myLayer5DataAvailable; } set { myLayer5DataAvailable = value; } }
    public UInt32 layer2SpecificInfo { get { return myLayer2SpecificInfo; } set { myLayer2SpecificInfo = value; } }
    public UInt32 layer3SpecificInfo { get { return myLayer3SpecificInfo; } set { myLayer3SpecificInfo = value; } }
    public UInt32 layer4SpecificInfo { get { return myLayer4SpecificInfo; } set { myLayer4SpecificInfo = value; } }
    public UInt32 layer5SpecificInfo { get { return myLayer5SpecificInfo; } set { myLayer5SpecificInfo = value; } }
    public float azimuthCenter { get { return myAzimuthCenter; } set { myAzimuthCenter = value; } }
    public float azimuthSweep { get { return myAzimuthSweep; } set { myAzimuthSweep = value; } }
    public float elevationCenter { get { return myElevationCenter; } set { myElevationCenter = value; } }
    public float elevationSweep { get { return myElevationSweep; } set { myElevationSweep = value; } }
    public float sweepSync { get { return mySweepSync; } set { mySweepSync = value; } }
    public IffStateMessage.OperationalParameter1 secondaryOperationalDataParameter1 { get { return mySecondaryOperationalDataParameter1; } set { mySecondaryOperationalDataParameter1 = value; } }
    public IffStateMessage.OperationalParameter2 secondaryOperationalDataParameter2 { get { return mySecondaryOperationalDataParameter2; } set { mySecondaryOperationalDataParameter2 = value; } }
    public byte systemSpecificData { get { return mySystemSpecificData; } set { mySystemSpecificData = value; } }
    /// <summary>
    /// The setter replaces the nested object outright. A null value makes messageSize, serialize
    /// and deserialize throw when they call into it.
    /// </summary>
    public IffStateMessage.SimulationAddress reportingSimulation { get { return myReportingSimulation; } set { myReportingSimulation = value; } }
    public UInt32 messageFormatsPresent { get { return myMessageFormatsPresent; } set { myMessageFormatsPresent = value; } }
    public byte mode5InterrogatorStatus { get { return myMode5InterrogatorStatus; } set { myMode5InterrogatorStatus = value; } }
    public string interrogatedEntityID { get { return myInterrogatedEntityID; } set { myInterrogatedEntityID = value; } }
    public UInt16 mode5TransponderStatus { get { return myMode5TransponderStatus; } set { myMode5TransponderStatus = value; } }
    public UInt16 pin { get { return myPin; } set { myPin = value; } }
    public UInt32 enhancedMode1Code1 { get { return myEnhancedMode1Code1; } set { myEnhancedMode1Code1 = value; } }
    public UInt32 enhancedMode1Code2 { get { return myEnhancedMode1Code2; } set { myEnhancedMode1Code2 = value; } }
    public UInt32 enhancedMode1Code3 { get { return myEnhancedMode1Code3; } set { myEnhancedMode1Code3 = value; } }
    public UInt32 enhancedMode1Code4 { get { return myEnhancedMode1Code4; } set { myEnhancedMode1Code4 = value; } }
    public bool enhancedMode1On { get { return myEnhancedMode1On; } set { myEnhancedMode1On = value; } }
    public bool enhancedMode1DamageStatus { get { return myEnhancedMode1DamageStatus; } set { myEnhancedMode1DamageStatus = value; } }
    public bool enhancedMode1MalfunctionStatus { get { return myEnhancedMode1MalfunctionStatus; } set { myEnhancedMode1MalfunctionStatus = value; } }
    public UInt16 nationalOrigin { get { return myNationalOrigin; } set { myNationalOrigin = value; } }
    public byte supplementalData { get { return mySupplementalData; } set { mySupplementalData = value; } }
    public IffStateMessage.NavigationSource navigationSource { get { return myNavigationSource; } set { myNavigationSource = value; } }
    public byte figureOfMerit { get { return myFigureOfMerit; } set { myFigureOfMerit = value; } }
    public IffStateMessage.ModeSLevelsPresent modeSLevelsPresent { get { return myModeSLevelsPresent; } set { myModeSLevelsPresent = value; } }
    public byte modeSInterrogatorStatus { get { return myModeSInterrogatorStatus; } set { myModeSInterrogatorStatus = value; } }
    public UInt16 modeSTransponderStatus { get { return myModeSTransponderStatus; } set { myModeSTransponderStatus = value; } }
    public IffStateMessage.AircraftPresentDomain aircraftPresentDomain { get { return myAircraftPresentDomain; } set { myAircraftPresentDomain = value; } }
    public string aircraftID { get { return myAircraftID; } set { myAircraftID = value; } }
    public UInt32 aircraftAddress { get { return myAircraftAddress; } set { myAircraftAddress = value; } }
    public IffStateMessage.AircraftIdentificationType aircraftIDType { get { return myAircraftIDType; } set { myAircraftIDType = value; } }
    public IffStateMessage.DAPSource dapSource { get { return myDapSource; } set { myDapSource = value; } }
    public UInt16 modeSAltitude { get { return myModeSAltitude; } set { myModeSAltitude = value; } }
    public IffStateMessage.CapabilityReport capabilityReport { get { return myCapabilityReport; } set { myCapabilityReport = value; } }
    public byte availableLayers { get { return myAvailableLayers; } set { myAvailableLayers = value; } }
    public IffStateMessage.DataCategory dataCategory { get { return myDataCategory; } set { myDataCategory = value; } }
    /// <summary>
    /// Starts from the base class size and adds one term for each value serialize writes, in the
    /// same order. Enums count 4 bytes, bools and bytes 1, and floats 4. Each string counts its
    /// UTF-16 byte count plus a length prefix. The fixed-width terms add up to 171 bytes beyond the
    /// base. For example, an aircraftID of "AB12" adds 8 + 1 = 9 bytes.
    /// </summary>
    protected override int messageSize()
    {
        int messageSize = base.messageSize();
        // BinaryWriter writes a string's byte length in 7-bit groups, so a length of 127 or less
        // takes 1 prefix byte. This expression counts 2 for any length of 128 or more. Byte counts
        // come from Encoding.Unicode, for example a 64-character string gives 128 bytes and a
        // 2-byte prefix. The result equals the stream length only when the writer uses that same
        // encoding.
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) < 128? 1 : 2);
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myHostGlobalIdentifier);
        messageSize += sizeof(UInt16);
        // A literal 4 stands for an enum field, here mySystemType, which serialize writes as an
        // Int32.
        messageSize += 4;
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myHostEntityIdentifier) < 128? 1 : 2);
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myHostEntityIdentifier);
        // relativePosition is written as three separate floats, X, Y and Z, for 12 bytes.
        messageSize += (3 * sizeof(float));
        messageSize += 4;
        messageSize += sizeof(byte);
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myEventId) < 128? 1 : 2);
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myEventId);
        messageSize += 4;
        // Four bools in a row, one byte each: systemIsOn, systemIsOperational, simulationMode and
        // interactiveCapable.
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(UInt16);
        // Six 1-byte flags, running from mode4PseudoCryptoAvailable through
        // modeCAltitudeAvailable.
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        // modeCAltitude is an Int16, the same size as the UInt16 named here.
        messageSize += sizeof(UInt16);
        // Eleven single-byte values: stiOn, the byte code, powerReduction, isDamaged,
        // isMalfunctioning, isOn, radarEnhancement and the four layer availability flags.
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        // The four layer SpecificInfo values take 16 bytes. The five floats that follow cover the
        // azimuth, elevation and sweep values, 20 bytes.
        messageSize += sizeof(UInt32);
        messageSize += sizeof(UInt32);
        messageSize += sizeof(UInt32);
        messageSize += sizeof(UInt32);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        messageSize += sizeof(float);
        // The two secondary operational data enums, 4 bytes each.
        messageSize += 4;
        messageSize += 4;
        messageSize += sizeof(byte);
        // Delegates to SimulationAddress.size, which gives 4, so a change to the nested layout is
        // reflected here automatically.
        messageSize += myReportingSimulation.size();
        // myMessageFormatsPresent is a UInt32.
        messageSize += 4;
        messageSize += sizeof(byte);
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myInterrogatedEntityID) < 128? 1 : 2);
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myInterrogatedEntityID);
        messageSize += sizeof(UInt16);
        messageSize += sizeof(UInt16);
        // The four enhanced Mode 1 codes, each a UInt32. The next three 1-byte terms are their on,
        // damage and malfunction flags.
        messageSize += sizeof(UInt32);
        messageSize += sizeof(UInt32);
        messageSize += sizeof(UInt32);
        messageSize += sizeof(UInt32);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(byte);
        messageSize += sizeof(UInt16);
        messageSize += sizeof(byte);
        messageSize += 4;
        messageSize += sizeof(byte);
        messageSize += 4;
        messageSize += sizeof(byte);
        messageSize += sizeof(UInt16);
        messageSize += 4;
        messageSize += (System.Text.Encoding.Unicode.GetByteCount(myAircraftID) < 128? 1 : 2);
        messageSize += System.Text.Encoding.Unicode.GetByteCount(myAircraftID);
        messageSize += sizeof(UInt32);
        messageSize += 4;
        messageSize += 4;
        messageSize += sizeof(UInt16);
        messageSize += 4;
        messageSize += sizeof(byte);
        // The last term is for myDataCategory. Any field appended to serialize needs a matching
        // term added after this one.
        messageSize += 4;
        return messageSize;
    }

    /// <summary>
    /// Calls the base class first so its data precedes this message's fields. It then writes each
    /// field in a fixed order using BinaryWriter's little-endian overloads. The chosen overload
    /// follows each field's declared type, so changing a field's type changes its width on the
    /// wire.
    /// </summary>
    protected override void serialize(ref System.IO.BinaryWriter writer)
    {
        base.serialize(ref writer);
        // Write(string) emits the length prefix and then the encoded characters, and throws
        // ArgumentNullException on null. That is why the string fields start as "".
        writer.Write(myHostGlobalIdentifier);
        writer.Write(myEmbeddedIndex);
        // The cast makes the enum go out as a 4-byte Int32, which matches the ReadInt32 in
        // deserialize and the 4 counted in messageSize.
        writer.Write((int)mySystemType);
        writer.Write(myHostEntityIdentifier);
        // The vector is written one component at a time, X then Y then Z, and deserialize reads
        // the components in that same order.
        writer.Write(myRelativePosition.X);
        writer.Write(myRelativePosition.Y);
        writer.Write(myRelativePosition.Z);
        writer.Write((int)mySystemName);
        writer.Write(mySystemMode);
        writer.Write(myEventId);
        writer.Write((int)myAlternateMode4);
        writer.Write(mySystemIsOn);
        writer.Write(mySystemIsOperational);
        writer.Write(mySimulationMode);
        writer.Write(myInteractiveCapable);
        writer.Write(myMode4PseudoCrypto);
        writer.Write(myMode4PseudoCryptoAvailable);
        writer.Write(myModeSIsTcasI);
        writer.Write(myEmergencyOn);
        writer.Write(myIdentSquawkFlashOn);
        writer.Write(myUnmannedAircraftOn);
        writer.Write(myModeCAltitudeAvailable);
        // myModeCAltitude is an Int16, so this call selects the 2-byte overload.
        writer.Write(myModeCAltitude);
        writer.Write(myStiOn);
        writer.Write(myCode);
        writer.Write(myPowerReduction);
        writer.Write(myIsDamaged);
        writer.Write(myIsMalfunctioning);
        writer.Write(myIsOn);
        writer.Write(myRadarEnhancement);
        writer.Write(myLayer2DataAvailable);
        writer.Write(myLayer3DataAvailable);
        writer.Write(myLayer4DataAvailable);
        writer.Write(myLayer5DataAvailable);
        writer.Write(myLayer2SpecificInfo);
        writer.Write(myLayer3SpecificInfo);
        writer.Write(myLayer4SpecificInfo);
        writer.Write(myLayer5SpecificInfo);
        writer.Write(myAzimuthCenter);
        writer.Write(myAzimuthSweep);
        writer.Write(myElevationCenter);
        writer.Write(myElevationSweep);
        writer.Write(mySweepSync);
        writer.Write((int)mySecondaryOperationalDataParameter1);
        writer.Write((int)mySecondaryOperationalDataParameter2);
        writer.Write(mySystemSpecificData);
        // The nested object writes its 4 bytes at exactly this point. Moving this call would shift
        // every value after it.
        myReportingSimulation.serialize(ref writer);
        writer.Write(myMessageFormatsPresent);
        writer.Write(myMode5InterrogatorStatus);
        writer.Write(myInterrogatedEntityID);
        writer.Write(myMode5TransponderStatus);
        writer.Write(myPin);
        writer.Write(myEnhancedMode1Code1);
        writer.Write(myEnhancedMode1Code2);
        writer.Write(myEnhancedMode1Code3);
        writer.Write(myEnhancedMode1Code4);
        writer.Write(myEnhancedMode1On);
        writer.Write(myEnhancedMode1DamageStatus);
        writer.Write(myEnhancedMode1MalfunctionStatus);
        writer.Write(myNationalOrigin);
        writer.Write(mySupplementalData);
        writer.Write((int)myNavigationSource);
        writer.Write(myFigureOfMerit);
        writer.Write((int)myModeSLevelsPresent);
        writer.Write(myModeSInterrogatorStatus);
        writer.Write(myModeSTransponderStatus);
        writer.Write((int)myAircraftPresentDomain);
        // A length-prefixed string sits between two fixed-width values, so its length decides
        // where myAircraftAddress starts in the stream.
        writer.Write(myAircraftID);
        writer.Write(myAircraftAddress);
        writer.Write((int)myAircraftIDType);
        writer.Write((int)myDapSource);
        writer.Write(myModeSAltitude);
        writer.Write((int)myCapabilityReport);
        writer.Write(myAvailableLayers);
        writer.Write((int)myDataCategory);
    }

    /// <summary>
    /// Reads the base class data first and then every field in the order serialize wrote them, each
    /// read advancing the stream. If the stream ends early, a read throws EndOfStreamException
    /// partway through. Fields read before that point are then already replaced, and later fields
    /// keep their previous values.
    /// </summary>
    protected override void deserialize(ref System.IO.BinaryReader reader)
    {
        base.deserialize(ref reader);
        // ReadString reads the 7-bit length prefix and decodes that many bytes with the reader's
        // encoding. That encoding must match the writer's, or the text and every later position
        // come out wrong.
        myHostGlobalIdentifier = reader.ReadString();
        myEmbeddedIndex = reader.ReadUInt16();
        // Reads 4 bytes and casts them with no check, so an unknown number is stored as is.
        mySystemType = (IffStateMessage.SystemType)reader.ReadInt32();
        myHostEntityIdentifier = reader.ReadString();
        // Assigns the three components into the existing field in X, Y, Z order, matching the
        // write order.
        myRelativePosition.X = reader.ReadSingle();
        myRelativePosition.Y = reader.ReadSingle();
        myRelativePosition.Z = reader.ReadSingle();
        mySystemName = (IffStateMessage.SystemName)reader.ReadInt32();
        mySystemMode = reader.ReadByte();
        myEventId = reader.ReadString();
        myAlternateMode4 = (IffStateMessage.AltParm4)reader.ReadInt32();
        mySystemIsOn = reader.ReadBoolean();
        mySystemIsOperational = reader.ReadBoolean();
        mySimulationMode = reader.ReadBoolean();
        myInteractiveCapable = reader.ReadBoolean();
        myMode4PseudoCrypto = reader.ReadUInt16();
        myMode4PseudoCryptoAvailable = reader.ReadBoolean();
        myModeSIsTcasI = reader.ReadBoolean();
        myEmergencyOn = reader.ReadBoolean();
        myIdentSquawkFlashOn = reader.ReadBoolean();
        myUnmannedAircraftOn = reader.ReadBoolean();
        myModeCAltitudeAvailable = reader.ReadBoolean();
        myModeCAltitude = reader.ReadInt16();
        myStiOn = reader.ReadBoolean();
        myCode = reader.ReadByte();
        myPowerReduction = reader.ReadBoolean();
        myIsDamaged = reader.ReadBoolean();
        myIsMalfunctioning = reader.ReadBoolean();
        myIsOn = reader.ReadBoolean();
        myRadarEnhancement = reader.ReadBoolean();
        myLayer2DataAvailable = reader.ReadBoolean();
        myLayer3DataAvailable = reader.ReadBoolean();
        myLayer4DataAvailable = reader.ReadBoolean();
        myLayer5DataAvailable = reader.ReadBoolean();
        myLayer2SpecificInfo = reader.ReadUInt32();
        myLayer3SpecificInfo = reader.ReadUInt32();
        myLayer4SpecificInfo = reader.ReadUInt32();
        myLayer5SpecificInfo = reader.ReadUInt32();
        myAzimuthCenter = reader.ReadSingle();
        myAzimuthSweep = reader.ReadSingle();
        myElevationCenter = reader.ReadSingle();
        myElevationSweep = reader.ReadSingle();
        mySweepSync = reader.ReadSingle();
        mySecondaryOperationalDataParameter1 = (IffStateMessage.OperationalParameter1)reader.ReadInt32();
        mySecondaryOperationalDataParameter2 = (IffStateMessage.OperationalParameter2)reader.ReadInt32();
        mySystemSpecificData = reader.ReadByte();
        // Fills the existing myReportingSimulation in place, so the field must be non-null before
        // this call.
        myReportingSimulation.deserialize(ref reader);
        myMessageFormatsPresent = reader.ReadUInt32();
        myMode5InterrogatorStatus = reader.ReadByte();
        myInterrogatedEntityID = reader.ReadString();
        myMode5TransponderStatus = reader.ReadUInt16();
        myPin = reader.ReadUInt16();
        myEnhancedMode1Code1 = reader.ReadUInt32();
        myEnhancedMode1Code2 = reader.ReadUInt32();
        myEnhancedMode1Code3 = reader.ReadUInt32();
        myEnhancedMode1Code4 = reader.ReadUInt32();
        myEnhancedMode1On = reader.ReadBoolean();
        myEnhancedMode1DamageStatus = reader.ReadBoolean();
        myEnhancedMode1MalfunctionStatus = reader.ReadBoolean();
        myNationalOrigin = reader.ReadUInt16();
        mySupplementalData = reader.ReadByte();
        myNavigationSource = (IffStateMessage.NavigationSource)reader.ReadInt32();
        myFigureOfMerit = reader.ReadByte();
        myModeSLevelsPresent = (IffStateMessage.ModeSLevelsPresent)reader.ReadInt32();
        myModeSInterrogatorStatus = reader.ReadByte();
        myModeSTransponderStatus = reader.ReadUInt16();
        myAircraftPresentDomain = (IffStateMessage.AircraftPresentDomain)reader.ReadInt32();
        myAircraftID = reader.ReadString();
        myAircraftAddress = reader.ReadUInt32();
        myAircraftIDType = (IffStateMessage.AircraftIdentificationType)reader.ReadInt32();
        myDapSource = (IffStateMessage.DAPSource)reader.ReadInt32();
        // A 2-byte unsigned read, matching the UInt16 write of myModeSAltitude.
        myModeSAltitude = reader.ReadUInt16();
        myCapabilityReport = (IffStateMessage.CapabilityReport)reader.ReadInt32();
        myAvailableLayers = reader.ReadByte();
        myDataCategory = (IffStateMessage.DataCategory)reader.ReadInt32();
    }



    /// <summary>
    /// Starting at "" lets a newly constructed message be sized and serialized without setting any
    /// strings first.
    /// </summary>
    private string myHostGlobalIdentifier = "";
    private UInt16 myEmbeddedIndex;
    private IffStateMessage.SystemType mySystemType;
    private string myHostEntityIdentifier = "";
    private lorsaRen.Vector3f myRelativePosition;
    private IffStateMessage.SystemName mySystemName;
    private byte mySystemMode;
    private string myEventId = "";
    private IffStateMessage.AltParm4 myAlternateMode4;
    private bool mySystemIsOn;
    private bool mySystemIsOperational;
    private bool mySimulationMode;
    private bool myInteractiveCapable;
    private UInt16 myMode4PseudoCrypto;
    private bool myMode4PseudoCryptoAvailable;
    private bool myModeSIsTcasI;
    private bool myEmergencyOn;
    private bool myIdentSquawkFlashOn;
    private bool myUnmannedAircraftOn;
    private bool myModeCAltitudeAvailable;
    private Int16 myModeCAltitude;
    private bool myStiOn;
    private byte myCode;
    private bool myPowerReduction;
    private bool myIsDamaged;
    private bool myIsMalfunctioning;
    private bool myIsOn;
    private bool myRadarEnhancement;
    private bool myLayer2DataAvailable;
    private bool myLayer3DataAvailable;
    private bool myLayer4DataAvailable;
    private bool myLayer5DataAvailable;
    private UInt32 myLayer2SpecificInfo;
    private UInt32 myLayer3SpecificInfo;
    private UInt32 myLayer4SpecificInfo;
    private UInt32 myLayer5SpecificInfo;
    private float myAzimuthCenter;
    private float myAzimuthSweep;
    private float myElevationCenter;
    private float myElevationSweep;
    private float mySweepSync;
    private IffStateMessage.OperationalParameter1 mySecondaryOperationalDataParameter1;
    private IffStateMessage.OperationalParameter2 mySecondaryOperationalDataParameter2;
    private byte mySystemSpecificData;
    /// <summary>
    /// Created together with the message so that deserialize has an instance to fill, and so that
    /// messageSize and serialize can call into it on a fresh message.
    /// </summary>
    private IffStateMessage.SimulationAddress myReportingSimulation = new SimulationAddress();
    private UInt32 myMessageFormatsPresent;
    private byte myMode5InterrogatorStatus;
    private string myInterrogatedEntityID = "";
    private UInt16 myMode5TransponderStatus;
    private UInt16 myPin;
    private UInt32 myEnhancedMode1Code1;
    private UInt32 myEnhancedMode1Code2;
    private UInt32 myEnhancedMode1Code3;
    private UInt32 myEnhancedMode1Code4;
    private bool myEnhancedMode1On;
    private bool myEnhancedMode1DamageStatus;
    private bool myEnhancedMode1MalfunctionStatus;
    private UInt16 myNationalOrigin;
    private byte mySupplementalData;
    private IffStateMessage.NavigationSource myNavigationSource;
    private byte myFigureOfMerit;
    private IffStateMessage.ModeSLevelsPresent myModeSLevelsPresent;
    private byte myModeSInterrogatorStatus;
    private UInt16 myModeSTransponderStatus;
    private IffStateMessage.AircraftPresentDomain myAircraftPresentDomain;
    private string myAircraftID = "";
    private UInt32 myAircraftAddress;
    private IffStateMessage.AircraftIdentificationType myAircraftIDType;
    private IffStateMessage.DAPSource myDapSource;
    private UInt16 myModeSAltitude;
    private IffStateMessage.CapabilityReport myCapabilityReport;
    private byte myAvailableLayers;
    private IffStateMessage.DataCategory myDataCategory;
}
