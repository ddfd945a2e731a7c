/*
 * Packs a radio transmitter's state into a named Message and reads it back. messageSize, serialize
 * and deserialize walk the same fields in the same order after the base class's part, so a field
 * added to one must be added to all three at the same place. Enumerations travel as 4-byte ints,
 * the entity type as seven small integers, and each byte-parameter list as a 4-byte count followed
 * by its bytes. The nested ModulationType is written inline, and the three antenna pattern classes
 * follow the same size, serialize and deserialize pattern for their own fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using lorsaRen;

public class TransmitterStateMessage : Message
{
    public const string theFullName = "TransmitterStateMessage";

    public TransmitterStateMessage()
    {
        // Stamps the instance with theFullName, the same text the static theName returns.
        myName = theFullName;
    }

    static TransmitterStateMessage()
    {
    }

    public static string theName
    {
        get { return theFullName; }
    }

    //Accessors
    public string hostGlobalIdentifier
    {
        set { myHostGlobalIdentifier = value; }
        get { return myHostGlobalIdentifier; }
    }

    public ushort embeddedIndex
    {
        set { myEmbeddedIndex = value; }
        get { return myEmbeddedIndex; }
    }

    public string hostEntityIdentifier
    {
        set { myHostEntityIdentifier = value; }
        get { return myHostEntityIdentifier; }
    }

    public EntityType radioEntityType
    {
        set { myRadioEntityType = value; }
        get { return myRadioEntityType; }
    }

    public TransmitState transmitState
    {
        set { myTransmitState = value; }
        get { return myTransmitState; }
    }

    public InputSource inputSource
    {
        set { myInputSource = value; }
        get { return myInputSource; }
    }

    public Vector3d worldAntennaLocation
    {
        set { myWorldAntennaLocation = value; }
        get { return myWorldAntennaLocation; }
    }

    public Vector3f relativeAntennaLocation
    {
        set { myRelativeAntennaLocation = value; }
        get { return myRelativeAntennaLocation; }
    }

    public AntennaPatternType antennaPatternType
    {
        set { myAntennaPatternType = value; }
        get { return myAntennaPatternType; }
    }

    public UInt64 Frequency
    {
        set { myFrequency = value; }
        get { return myFrequency; }
    }

    public float transmitBandwidth
    {
        set { myTransmitBandwidth = value; }
        get { return myTransmitBandwidth; }
    }

    public float power
    {
        set { myPower = value; }
        get { return myPower; }
    }

    public ModulationType modulationType
    {
        set { myModulationType = value; }
        get { return myModulationType; }
    }

    public CryptoMode cryptoMode
    {
        set { myCryptoMode = value; }
        get { return myCryptoMode; }
    }

    public CryptoSystem cryptoSystem
    {
        set { myCryptoSystem = value; }
        get { return myCryptoSystem; }
    }

    public UInt16 cryptoKey
    {
        set { myCryptoKey = value; }
        get { return myCryptoKey; }
    }

    /// <summary>
    /// The list is handed out and replaced by reference, so changes made through it appear in the
    /// next serialization.
    /// </summary>
    public List<byte> modulationParameters
    {
        set { myModulationParameters = value; }
        get { return myModulationParameters; }
    }

    public List<byte> antennaPatternParameters
    {
        set { myAntennaPatternParameters = value; }
        get { return myAntennaPatternParameters; }
    }

    public bool freqHopInUse
    {
        set { myFreqHopInUse = value; }
        get { return myFreqHopInUse; }
    }

    public bool pseudoNoiseInUse
    {
        set { myPseudoNoiseInUse = value; }
        get { return myPseudoNoiseInUse; }
    }

    public bool timeHopInUse
    {
        set { myTimeHopInUse = value; }
        get { return myTimeHopInUse; }
    }

    /// <summary>
    /// Adds each field's width in the order serialize writes it; with two 6-byte identifiers and 3
    /// modulation bytes the total is the base size plus 7 + 7 + 105 fixed bytes + 3, that is base +
    /// 122.
    /// </summary>
    protected override int messageSize()
    {

        // size
        int mySize = base.messageSize();

        // hostGlobalIdentifier
        mySize += Encoding.Unicode.GetByteCount(myHostGlobalIdentifier) < 128 ? 1 : 2;
        // With the prefix counted just before, a string costs a 1-byte length prefix when its
        // UTF-16 byte count is under 128 and 2 otherwise, mirroring the 7-bit encoded length
        // BinaryWriter puts before a string, plus the bytes themselves; "abc" counts 1 + 6 = 7.
        mySize += Encoding.Unicode.GetByteCount(myHostGlobalIdentifier);

        // embeddedIndex
        mySize += 2;

        // hostEntityIdentifier
        mySize += Encoding.Unicode.GetByteCount(myHostEntityIdentifier) < 128 ? 1 : 2;
        // The host entity identifier is counted the same way as the global identifier.
        mySize += Encoding.Unicode.GetByteCount(myHostEntityIdentifier);

        // RadioEntityType kind, domain, country, category, subcategory, specific, extra
        mySize += 8;

        // TransmitState
        mySize += 4;

        // InputSource
        mySize += 4;

        // WorldAntennaLocation (3 x doubles)
        mySize += 24;

        // RelativeAntennaLocation (3 x floats)
        mySize += 12;

        // AntennaPatternType
        mySize += 4;

        // Frequency
        mySize += 8;

        // TransmitBandwidth
        mySize += 4;

        // Power
        mySize += 4;

        // ModulationType
        mySize += myModulationType.size();

        // CryptoMode
        mySize += 4;

        // CryptoSystem
        mySize += 4;

        // CryptoKey
        mySize += 2;

        // ModulationParameters
        mySize += 4;
        // Each parameter byte adds 1, so this loop adds Count; 3 bytes give the 4-byte count plus
        // 3, that is 7.
        for (int i = 0; i < myModulationParameters.Count; i++)
        {
            mySize += 1;
        }

        // AntennaPatternParameters
        mySize += 4;

        // Counted like the modulation parameters: 4 for the count and 1 per byte.
        for (int i = 0; i < myAntennaPatternParameters.Count; ++i)
        {
            mySize += 1;
        }

        // FreqHopInUse
        mySize += 1;

        // PseudoNoiseInUse
        mySize += 1;

        // TimeHopInUse
        mySize += 1;

        // The fixed part sums to 105: the entity type's 8 bytes are six 1-byte fields plus a
        // 2-byte country, ModulationType.size gives 10, each enum takes 4 and each bool 1.
        return mySize;
    }

    /// <summary>
    /// Writes fields after the base class's data in the exact order messageSize counts and
    /// deserialize reads; strings go through BinaryWriter.Write(string), which puts a length prefix
    /// before the characters.
    /// </summary>
    protected override void serialize(ref BinaryWriter writer)
    {
        // serialize the inherited
        base.serialize(ref writer);

        // hostGlobalIdentifier
        writer.Write(myHostGlobalIdentifier);

        // embeddedIndex
        writer.Write(myEmbeddedIndex);

        // hostEntityIdentifier
        writer.Write(myHostEntityIdentifier);

        // RadioEntityType kind, domain, country, category, subcategory, specific, extra
        writer.Write((sbyte)myRadioEntityType.kind);
        // The casts fix each entity-type field's width on the wire, six signed bytes and a 16-bit
        // country for 8 bytes in all, matching the reads in deserialize.
        writer.Write((sbyte)myRadioEntityType.domain);
        writer.Write((Int16)myRadioEntityType.country);
        writer.Write((sbyte)myRadioEntityType.category);
        writer.Write((sbyte)myRadioEntityType.subCategory);
        writer.Write((sbyte)myRadioEntityType.specific);
        writer.Write((sbyte)myRadioEntityType.extra);

        // TransmitState
        writer.Write((int) myTransmitState);

        // InputSource
        writer.Write((int) myInputSource);

        // WorldAntennaLocation (3 x doubles)
        writer.Write(myWorldAntennaLocation.X);
        writer.Write(myWorldAntennaLocation.Y);
        writer.Write(myWorldAntennaLocation.Z);

        // RelativeAntennaLocation (3 x floats)
        writer.Write(myRelativeAntennaLocation.X);
        writer.Write(myRelativeAntennaLocation.Y);
        writer.Write(myRelativeAntennaLocation.Z);

        // AntennaPatternType
        writer.Write((int) myAntennaPatternType);

        // Frequency
        writer.Write(myFrequency);

        // TransmitBandwidth
        writer.Write(myTransmitBandwidth);

        // Power
        writer.Write(myPower);

        // ModulationType
        myModulationType.serialize(ref writer);

        // CryptoMode
        writer.Write((int) myCryptoMode);

        // CryptoSystem
        writer.Write((int) myCryptoSystem);

        // CryptoKey
        writer.Write(myCryptoKey);

        // ModulationParameters
        writer.Write(myModulationParameters.Count);
        // The count goes first as a 4-byte int so deserialize knows how many single bytes follow.
        for (int i = 0; i < myModulationParameters.Count; ++i)
        {
            writer.Write(myModulationParameters[i]);
        }

        // AntennaPatternParameters
        writer.Write(myAntennaPatternParameters.Count);
        // Same layout as the modulation parameters: count, then each byte.
        for (int i = 0; i < myAntennaPatternParameters.Count; ++i)
        {
            writer.Write(myAntennaPatternParameters[i]);
        }

        // FreqHopInUse
        writer.Write(myFreqHopInUse);

        // PseudoNoiseInUse
        writer.Write(myPseudoNoiseInUse);

        // TimeHopInUse
        writer.Write(myTimeHopInUse);
    }

    /// <summary>
    /// Reads fields in the order serialize wrote them. Enum casts accept any int, so unknown codes
    /// arrive as unnamed enum values, and a short stream makes BinaryReader throw
    /// EndOfStreamException partway, after earlier fields have already been overwritten.
    /// </summary>
    protected override void deserialize(ref BinaryReader reader)
    {
        // deserialize the inherited
        base.deserialize(ref reader);

        // hostGlobalIdentifier
        myHostGlobalIdentifier = reader.ReadString();

        // embeddedIndex
        myEmbeddedIndex = reader.ReadUInt16();

        // hostEntityIdentifier
        myHostEntityIdentifier = reader.ReadString();

        // RadioEntityType kind, domain, country, category, subcategory, specific, extra
        myRadioEntityType.kind = reader.ReadSByte();
        myRadioEntityType.domain = reader.ReadSByte();
        myRadioEntityType.country = reader.ReadInt16();
        myRadioEntityType.category = reader.ReadSByte();
        myRadioEntityType.subCategory = reader.ReadSByte();
        myRadioEntityType.specific = reader.ReadSByte();
        myRadioEntityType.extra = reader.ReadSByte();

        // TransmitState
        myTransmitState = (TransmitState)reader.ReadInt32();

        // InputSource
        myInputSource = (InputSource)reader.ReadInt32();

        // WorldAntennaLocation (3 x doubles)
        myWorldAntennaLocation.X = reader.ReadDouble();
        myWorldAntennaLocation.Y = reader.ReadDouble();
        myWorldAntennaLocation.Z = reader.ReadDouble();

        // RelativeAntennaLocation (3 x floats)
        myRelativeAntennaLocation.X = reader.ReadSingle();
        myRelativeAntennaLocation.Y = reader.ReadSingle();
        myRelativeAntennaLocation.Z = reader.ReadSingle();

        // AntennaPatternType
        myAntennaPatternType = (AntennaPatternType)reader.ReadInt32();

        // Frequency
        myFrequency = reader.ReadUInt64();

        // TransmitBandwidth
        myTransmitBandwidth = reader.ReadSingle();

        // Power
        myPower = reader.ReadSingle();

        // ModulationType
        myModulationType.deserialize(ref reader);

        // CryptoMode
        myCryptoMode = (CryptoMode)reader.ReadInt32();

        // CryptoSystem
        myCryptoSystem = (CryptoSystem)reader.ReadInt32();

        // CryptoKey
        myCryptoKey = reader.ReadUInt16();

        // ModulationParameters
        int modElementCount = reader.ReadInt32();
        // A zero or negative count reads nothing; Add appends to the list's current contents, so
        // bytes from an earlier call on the same instance stay in front.
        for (int i = 0; i < modElementCount; ++i)
        {
            byte element = reader.ReadByte();
            myModulationParameters.Add(element);
        }

        // AntennaPatternParameters
        int apElementCount = reader.ReadInt32();
        // Same rules as the modulation parameters: negative reads nothing, and new bytes are
        // appended.
        for (int i = 0; i < apElementCount; ++i)
        {
            byte element = reader.ReadByte();
            myAntennaPatternParameters.Add(element);
        }

        // FreqHopInUse
        myFreqHopInUse = reader.ReadBoolean();

        // PseudoNoiseInUse
        myPseudoNoiseInUse = reader.ReadBoolean();

        // TimeHopInUse
        myTimeHopInUse = reader.ReadBoolean();
    }

    /// <summary>
    /// Both identifiers start as empty strings because Encoding.GetByteCount throws on null, which
    /// would stop messageSize before they are set.
    /// </summary>
    private string myHostGlobalIdentifier = "";
    private UInt16 myEmbeddedIndex;
    private string myHostEntityIdentifier = "";
    /// <summary>
    /// The entity type and modulation type are created up front because serialize and deserialize
    /// work on their fields directly.
    /// </summary>
    private EntityType myRadioEntityType = new EntityType();
    private TransmitState myTransmitState;
    private InputSource myInputSource;
    private Vector3d myWorldAntennaLocation;
    private Vector3f myRelativeAntennaLocation;
    private AntennaPatternType myAntennaPatternType;
    private UInt64 myFrequency;
    private float myTransmitBandwidth;
    private float myPower;
    private ModulationType myModulationType = new ModulationType();
    private CryptoMode myCryptoMode;
    private CryptoSystem myCryptoSystem;
    private UInt16 myCryptoKey;
    private List<byte> myModulationParameters = new List<byte>();
    private List<byte> myAntennaPatternParameters = new List<byte>();
    private bool myFreqHopInUse;
    private bool myPseudoNoiseInUse;
    private bool myTimeHopInUse;

    /// <summary>
    /// TransmitState, InputSource, AntennaPatternType, CryptoMode and CryptoSystem are written as
    /// their int values by the message's serialize.
    /// </summary>
    public enum TransmitState
    {
        OFF = 0,
        RADIO_ON_NOT_TRANSMITTING = 1,
        ON = 2
    };

    public enum InputSource
    {
        OTHER = 0,
        PILOT = 1,
        COPILOT = 2,
        FIRST_OFFICER = 3,
        DRIVER = 4,
        LOADER = 5,
        GUNNER = 6,
        COMMANDER = 7,
        DIGITAL_DATA_DEVICE = 8,
        INTERCOM = 9
    };

    public enum AntennaPatternType
    {
        OMNIDIRECTIONAL = 0,
        BEAM = 1,
        SPHERICALHARMONIC = 2
    };

    /// <summary>
    /// ReferenceSystem has no member for 0, so a pattern whose field was never set writes 0, which
    /// no name covers.
    /// </summary>
    public enum ReferenceSystem
    {
        WORLDCOORD = 1,
        ENTITYCOORD = 2
    };

    public enum ModulationMajorType
    {
        OTHER = 0,
        AMPLITUDE = 1,
        AMPLITUDE_ANGLE = 2,
        ANGLE = 3,
        COMBINATION = 4,
        PULSE = 5,
        UNMODULATED = 6,
        CARRIER_PHASE_SHIFT = 7
    };

    public enum ModulationDetailCombinationType
    {
        OTHER = 0,
        AMPLITUDE_ANGLE_PULSE = 1
    };

    public enum ModulationDetailAplitudeType
    {
        OTHER = 0,
        AFSK = 1,
        AM = 2,
        CW = 3,
        DSB = 4,
        ISB = 5,
        LSB = 6,
        SSB_FULL = 7,
        SSB_REDUC = 8,
        USB = 9,
        VSB = 10
    };

    public enum ModulationDetailAplitudeAngleType
    {
        OTHER = 0,
        APLITUDE_ANGLE = 1
    };

    public enum ModulationDetailUnmodulatedType
    {
        OTHER = 0,
        CONTINOUS_WAVE = 1
    };

    public enum ModulationDetailCarrierPhaseShiftType
    {
        OTHER = 0
    };

    public enum ModulationDetailPulseType
    {
        OTHER = 0,
        PULSE = 1,
        X_BAND = 2,
        Y_BAND = 3
    };

    public enum ModulationDetailAngleType
    {
        OTHER = 0,
        FM = 1,
        FSK = 2,
        PM = 3
    };

    public enum ModulationSystemType
    {
        OTHER = 0,
        GENERIC = 1,
        HQ = 2,
        HQII = 3,
        HQIIA = 4,
        SINCGARS = 5,
        CCTT_SINCGARS = 6,
        EPLRS = 7,
        JTIDS = 8
    };

    public enum CryptoMode
    {
        BASEBAND = 0,
        DIPHASE = 1
    };

    public enum CryptoSystem
    {
        OTHER = 0,
        KY_28 = 1,
        VINSON = 2,
        NSVE = 3,
        WSVE = 4,
        SINGARS_ICOM = 5,
        KY_75 = 6,
        KY_100 = 7
    };


    public enum StartOfMessage
    {
        NOT_START = 0,
        START = 1
    };

    public enum ClearChannel
    {
        NOT_CLEAR = 0,
        CLEAR = 1
    };

    public enum SyncState
    {
        COURSE = 1,
        FINE = 2
    };

    public enum TransmitTerminalPrimaryMode
    {
        NTR = 0,
        JTIDS = 1
    };

    public enum TransmitTerminalSecondaryMode
    {
        NONE = 0,
        NET_POSITION_REFERENCE = 1,
        PRIMARY_NAVIGATION_CONTROLLER = 2,
        SECONDARY_NAVIGATION_CONTROLLER = 3
    };


    /// <summary>
    /// Modulation as a major type, a 16-bit detail code and a system; size totals 4 + 2 + 4 = 10
    /// bytes, matching what serialize writes and deserialize reads.
    /// </summary>
    public class ModulationType
    {
        public int size()
        {
            int mySize = 0;

            //myMajor
            mySize += 4;

            //myDetail
            mySize += 2;

            //mySystem
            mySize += 4;

            return mySize;
        }

        public void serialize(ref BinaryWriter writer)
        {
            // myMajor
            writer.Write((int)myMajor);

            // myDetail
            writer.Write(myDetail);

            // mySystem
            writer.Write((int)mySystem);
        }

        public void deserialize(ref BinaryReader reader)
        {
            // myMajor
            myMajor = (ModulationMajorType) reader.ReadInt32();

            // myDetail
            myDetail = reader.ReadUInt16();

            // mySystem
            mySystem = (ModulationSystemType) reader.ReadInt32();
        }

        public ModulationMajorType myMajor;
        /// <summary>
        /// myDetail is a raw ushort written in 2 bytes; none of the ModulationDetail enums is tied
        /// to it by type.
        /// </summary>
        public ushort myDetail;
        public ModulationSystemType mySystem;
    }

    /// <summary>
    /// The omnidirectional pattern has zero size, and both its serialize and deserialize do
    /// nothing.
    /// </summary>
    public class OmniAntennaPattern
    {
        public int size()
        {
            return 0;
        }

        public void serialize(ref BinaryWriter writer)
        {}

        public void deserialize(ref BinaryReader reader)
        {}
    }

    public class BeamAntennaPattern
    {
        /// <summary>
        /// Three 8-byte orientation angles plus six 4-byte values give 24 + 24 = 48 bytes.
        /// </summary>
        public int size()
        {
            int mySize = 0;

            //myOrientation
            mySize += 8 * 3;

            // myAzimuthBeamwidth
            mySize += 4;

            // myElevationBeamwidth
            mySize += 4;

            // myReferenceSystem
            mySize += 4;

            // myEZ
            mySize += 4;

            //myEX
            mySize += 4;

            //myPhase
            mySize += 4;

            return mySize;
        }

        /// <summary>
        /// The order psi, theta, phi, then beamwidths, reference system, EZ, EX and phase must
        /// match deserialize.
        /// </summary>
        public void serialize(ref BinaryWriter writer)
        {
            // myOrientation
            writer.Write(myOrientation.psi);
            writer.Write(myOrientation.theta);
            writer.Write(myOrientation.phi);

            // myAzimuthBeamwidth;
            writer.Write(myAzimuthBeamWidth);

            //myElevationBeamwidth
            writer.Write(myElevationBeamWidth);

            // myReferenceSystem
            writer.Write((int) myReferenceSystem);

            // myEZ
            writer.Write(myEZ);

            // myEX
            writer.Write(myEX);

            // myPhase
            writer.Write(myPhase);
        }

        public void deserialize(ref BinaryReader reader)
        {
            // myOrientation
            myOrientation.psi = reader.ReadDouble();
            myOrientation.theta = reader.ReadDouble();
            myOrientation.phi = reader.ReadDouble();

            // myAzimuthBeamWidth
            myAzimuthBeamWidth = reader.ReadSingle();

            // myElevationBeamWidth
            myElevationBeamWidth = reader.ReadSingle();

            // myReferenceSystem
            myReferenceSystem = (ReferenceSystem) reader.ReadInt32();

            // myEZ
            myEZ = reader.ReadSingle();

            // myEX
            myEX = reader.ReadSingle();

            // myPhase
            myPhase = reader.ReadSingle();
        }

        public TaitBryan myOrientation;
        public float myAzimuthBeamWidth;
        public float myElevationBeamWidth;
        public ReferenceSystem myReferenceSystem;
        public float myEZ;
        public float myEX;
        public float myPhase;
    }

    public class SphericalAntennaPattern
    {
        /// <summary>
        /// For n coefficients: 1 for the order, 4 for the count, 4 per float and 4 for the
        /// reference system, so 2 coefficients give 17 bytes.
        /// </summary>
        public int size()
        {
            int mySize = 0;

            //myOrder
            mySize += 1;

            // count
            mySize += 4;

            // myCoefficients
            for (int i = 0; i < myCoefficients.Count; ++i)
            {
                mySize += 4;
            }

            // myReferenceSystem
            mySize += 4;

            return mySize;
        }

        public void serialize(ref BinaryWriter writer)
        {
            // myOrder
            writer.Write(myOrder);

            // count
            writer.Write(myCoefficients.Count);

            // myCoefficients
            for (int i = 0; i < myCoefficients.Count; ++i)
            {
                writer.Write(myCoefficients[i]);
            }

            // myReferenceSystem
            writer.Write((int) myReferenceSystem);
        }

        /// <summary>
        /// The count is read before the coefficients; Add appends, so a reused instance keeps its
        /// old coefficients ahead of the new ones.
        /// </summary>
        public void deserialize(ref BinaryReader reader)
        {
            // myOrder
            myOrder = reader.ReadByte();

            // myCoefficients
            int elementCount = reader.ReadInt32();
            for (int i = 0; i < elementCount; ++i)
            {
                float element = reader.ReadSingle();
                myCoefficients.Add(element);
            }

            // myReferenceSystem
            myReferenceSystem = (ReferenceSystem) reader.ReadInt32();
        }

        public byte myOrder;
        public List<float> myCoefficients = new List<float>();
        public ReferenceSystem myReferenceSystem;
    }
}
