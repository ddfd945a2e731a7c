/*
 * Keeps one IFF system's state as named values in a string-keyed attribute store inherited from
 * StateRepository, and exposes each value as a typed property. The constructor seeds every key
 * with a default, laid out in the same groups as the state message. Each property reads and writes
 * its value through getAttribute and setAttribute under a single fixed key. Incoming data flows
 * from a CustomIffStateMessage through update into the store, and getStateMessage builds a new
 * message from the store for sending. The constructor has to run before any getter, so that each
 * key already holds a value of the type its getter casts to.
 */
using System;
namespace lorsaRen
{
    //this class is used to abstract some implementation details for reading and writing state messages
    // to and from repos.  It embodies most of the items found in the IEEE 1278 documentation for the 
    // IFF state message
    public class IffStateRepository : StateRepository
    {
        /// <summary>
        /// Seeds the store so that every property getter finds a value on first read, even before
        /// any update call. Each default is written with the exact type its property casts back to.
        /// For example, systemDesignator is stored as (byte)0 and read back as (byte). A bare 0
        /// would be an int, and if the store returns it as object, C# unboxing of a boxed int to
        /// byte throws InvalidCastException. Enum keys start at their Other, NoStatement or similar
        /// members, strings start empty, and flags start false.
        /// </summary>
        public IffStateRepository()
        {

            // Initialization is dependent on the Attribute definitions used in the toolkit's
            // implementation - These definitions follow the order of the state message groups

            setAttribute("hostGlobalIdentifier", "");
            // The byte cast keeps the stored type equal to the getter's (byte) cast.
            // getStateMessage later writes this value into the message's embeddedIndex field, not
            // into a field named systemDesignator.
            setAttribute("systemDesignator", (byte)0);
            // Enum members are stored as enum values, not integers, so the getter's cast to
            // IffStateMessage.SystemType matches the stored type.
            setAttribute("systemType", IffStateMessage.SystemType.OtherSysType);
            setAttribute("hostEntityIdentifier", "");
            // The relative position starts at Vector3f.Zero, so printDataToConsole can call
            // ToString on it before any update has run.
            setAttribute("relativePosition", Vector3f.Zero);
            setAttribute("eventId", "");
            setAttribute("systemName", IffStateMessage.SystemName.OtherSysName);
            setAttribute("systemMode", (byte)0);

            //====GROUP1=======

            setAttribute("eventId ", "");
            // The group 1 defaults begin here. Mode 4 starts at the Other member of AltParm4, and
            // the boolean status flags that follow start false.
            setAttribute("alternateMode4", IffStateMessage.AltParm4.Other);
            setAttribute("systemIsOn", false);
            setAttribute("systemIsOperational", false);
            setAttribute("simulationMode", false);
            setAttribute("interactiveCapable", false);
            // Stored as ushort to match the mode4PseudoCrypto getter. A (short) or int default
            // here would not match the (ushort) cast on read.
            setAttribute("mode4PseudoCrypto", (ushort)0);
            setAttribute("mode4PseudoCryptoAvailable", false);
            setAttribute("modeSIsTcasI", false);
            setAttribute("emergencyOn", false);
            setAttribute("identSquawkFlashOn", false);
            setAttribute("unmannedAircraftOn", false);
            setAttribute("modeCAltitudeAvailable", false);
            // The Mode C altitude is a signed short, while modeSAltitude further down is an
            // unsigned ushort. Each default uses the cast of its own property, so the two cannot
            // share a literal type.
            setAttribute("modeCAltitude", (short)0);
            setAttribute("stiOn", false);
            // code is kept as a single byte, matching the (byte) cast in its property.
            setAttribute("code", (byte)0);

            //======GROUP2=========

            setAttribute("powerReduction", false);
            setAttribute("isDamaged", false);
            setAttribute("isMalfunctioning", false);
            setAttribute("isOn", false);
            setAttribute("radarEnhancement", false);

            //=======GROUP3=========
            setAttribute("layer2DataAvailable", false);
            setAttribute("layer3DataAvailable", false);
            setAttribute("layer4DataAvailable", false);
            setAttribute("layer5DataAvailable", false);
            // The layer info values are stored as uint. The (uint) cast keeps them from being
            // stored as int, which the uint getters would not unbox.
            setAttribute("layer2SpecificInfo", (uint)0);
            setAttribute("layer3SpecificInfo", (uint)0);
            setAttribute("layer4SpecificInfo", (uint)0);
            setAttribute("layer5SpecificInfo", (uint)0);

            //=====GROUP4==========
            setAttribute("azimuthCenter", (float)0);
            setAttribute("azimuthSweep", (float)0);
            setAttribute("elevationCenter", (float)0);
            setAttribute("elevationSweep", (float)0);
            setAttribute("sweepSync", (float)0);

            //=======GROUP5=========
            setAttribute("secondaryOperationalDataParameter1", IffStateMessage.OperationalParameter1.OtherOperationalParameter1);
            setAttribute("secondaryOperationalDataParameter2", IffStateMessage.OperationalParameter2.OtherOperationalParameter2);
            setAttribute("systemSpecificData", (byte)0);

            //=======GROUP6=========

            IffStateMessage.SimulationAddress reportingSimulation = new IffStateMessage.SimulationAddress();
            reportingSimulation.myApplicationId = 0;
            reportingSimulation.mySiteId = 0;
            // Stored only after both identifier fields have been assigned, so the default held
            // under this key carries zero for both.
            setAttribute("reportingSimulation", reportingSimulation);

            // The group 6 numeric defaults keep distinct widths: uint for the format bits and mode
            // 1 codes, byte for the interrogator status and supplemental data, and ushort for the
            // transponder status, pin and national origin. Each one matches its property's cast.
            setAttribute("messageFormatsPresent", (uint)0);
            setAttribute("mode5InterrogatorStatus", (byte)0);
            setAttribute("interrogatedEntityID", "");
            setAttribute("mode5TransponderStatus", (ushort)0);
            setAttribute("pin", (ushort)0);
            setAttribute("enhancedMode1Code1", (uint)0);
            setAttribute("enhancedMode1Code2", (uint)0);
            setAttribute("enhancedMode1Code3", (uint)0);
            setAttribute("enhancedMode1Code4", (uint)0);
            setAttribute("enhancedMode1On", false);
            setAttribute("enhancedMode1DamageStatus", false);
            setAttribute("enhancedMode1MalfunctionStatus", false);
            setAttribute("nationalOrigin", (ushort)0);
            setAttribute("supplementalData", (byte)0);

            //=======GROUP7=========

            setAttribute("navigationSource", IffStateMessage.NavigationSource.NoStatement);
            setAttribute("figureOfMerit", (byte)0);
            // Unlike most group 7 enums, the Mode S levels default is not a NoStatement member but
            // Level1.
            setAttribute("modeSLevelsPresent", IffStateMessage.ModeSLevelsPresent.Level1);
            setAttribute("modeSInterrogatorStatus", (byte)0);
            setAttribute("modeSTransponderStatus", (ushort)0);
            setAttribute("aircraftPresentDomain", IffStateMessage.AircraftPresentDomain.NoStatement);
            setAttribute("aircraftID", "");
            setAttribute("aircraftAddress", (uint)0);
            setAttribute("aircraftIDType", IffStateMessage.AircraftIdentificationType.NoStatement);
            // The DAP source default is the IASBit member, and the capability report below
            // defaults to NoCapability.
            setAttribute("dapSource", IffStateMessage.DAPSource.IASBit);
            setAttribute("modeSAltitude", (ushort)0);
            setAttribute("capabilityReport", IffStateMessage.CapabilityReport.NoCapability);
            setAttribute("availableLayers", (byte)0);
            setAttribute("dataCategory", IffStateMessage.DataCategory.NoStatement);
        }

        #region specified values


        /// <summary>
        /// Every property follows the same pattern. The getter fetches the value under its key and
        /// casts it to the property type, and the setter stores the given value under the same key.
        /// The key string must match, character for character, the key seeded in the constructor. A
        /// mismatch would make the getter read a key the constructor never set, or make the setter
        /// write a value no getter reads.
        /// </summary>
        public string hostGlobalIdentifier
        {
            get { return (string)getAttribute("hostGlobalIdentifier"); }
            set { setAttribute("hostGlobalIdentifier", value); }
        }

        /// <summary>
        /// Read by getStateMessage, which copies it into the message's embeddedIndex field.
        /// </summary>
        public byte systemDesignator
        {
            get { return (byte)getAttribute("systemDesignator"); }
            set { setAttribute("systemDesignator", value); }
        }

        /// <summary>
        /// The cast matches the enum value stored by the constructor and by any later set. Storing
        /// a raw integer under this key instead would make this cast fail.
        /// </summary>
        public IffStateMessage.SystemType systemType
        {
            get { return (IffStateMessage.SystemType)getAttribute("systemType"); }
            set { setAttribute("systemType", value); }
        }

        public string hostEntityIdentifier
        {
            get { return (string)getAttribute("hostEntityIdentifier"); }
            set { setAttribute("hostEntityIdentifier", value); }
        }

        /// <summary>
        /// The value is stored and returned as a Vector3f. The setter performs no checks on it.
        /// </summary>
        public Vector3f relativePosition
        {
            get { return (Vector3f)getAttribute("relativePosition"); }
            set { setAttribute("relativePosition", value); }
        }

        /// <summary>
        /// Reads and writes the "eventId" key. update and getStateMessage carry this value between
        /// the store and the message.
        /// </summary>
        public string eventId
        {
            get { return (string)getAttribute("eventId"); }
            set { setAttribute("eventId", value); }
        }

        public IffStateMessage.SystemName systemName
        {
            get { return (IffStateMessage.SystemName)getAttribute("systemName"); }
            set { setAttribute("systemName", value); }
        }

        public byte systemMode
        {
            get { return (byte)getAttribute("systemMode"); }
            set { setAttribute("systemMode", value); }
        }

        /// <summary>
        /// Holds the Mode 4 alternate parameter as an AltParm4 enum value, copied to and from the
        /// message field of the same name.
        /// </summary>
        public IffStateMessage.AltParm4 alternateMode4
        {
            get { return (IffStateMessage.AltParm4)getAttribute("alternateMode4"); }
            set { setAttribute("alternateMode4", value); }
        }

        public bool systemIsOn
        {
            get { return (bool)getAttribute("systemIsOn"); }
            set { setAttribute("systemIsOn", value); }
        }

        public bool systemIsOperational
        {
            get { return (bool)getAttribute("systemIsOperational"); }
            set { setAttribute("systemIsOperational", value); }
        }

        public bool simulationMode
        {
            get { return (bool)getAttribute("simulationMode"); }
            set { setAttribute("simulationMode", value); }
        }

        public bool interactiveCapable
        {
            get { return (bool)getAttribute("interactiveCapable"); }
            set { setAttribute("interactiveCapable", value); }
        }

        /// <summary>
        /// Held as an unsigned 16-bit value. Whether the value is used is flagged separately by
        /// mode4PseudoCryptoAvailable; the store does not link the two.
        /// </summary>
        public ushort mode4PseudoCrypto
        {
            get { return (ushort)getAttribute("mode4PseudoCrypto"); }
            set { setAttribute("mode4PseudoCrypto", value); }
        }

        public bool mode4PseudoCryptoAvailable
        {
            get { return (bool)getAttribute("mode4PseudoCryptoAvailable"); }
            set { setAttribute("mode4PseudoCryptoAvailable", value); }
        }

        public bool modeSIsTcasI
        {
            get { return (bool)getAttribute("modeSIsTcasI"); }
            set { setAttribute("modeSIsTcasI", value); }
        }

        public bool emergencyOn
        {
            get { return (bool)getAttribute("emergencyOn"); }
            set { setAttribute("emergencyOn", value); }
        }

        public bool identSquawkFlashOn
        {
            get { return (bool)getAttribute("identSquawkFlashOn"); }
            set { setAttribute("identSquawkFlashOn", value); }
        }

        public bool unmannedAircraftOn
        {
            get { return (bool)getAttribute("unmannedAircraftOn"); }
            set { setAttribute("unmannedAircraftOn", value); }
        }

        public bool modeCAltitudeAvailable
        {
            get { return (bool)getAttribute("modeCAltitudeAvailable"); }
            set { setAttribute("modeCAltitudeAvailable", value); }
        }

        /// <summary>
        /// Signed 16-bit altitude. Whether it is meaningful is flagged separately by
        /// modeCAltitudeAvailable, and this getter returns the stored value whatever that flag
        /// says.
        /// </summary>
        public short modeCAltitude
        {
            get { return (short)getAttribute("modeCAltitude"); }
            set { setAttribute("modeCAltitude", value); }
        }

        public bool stiOn
        {
            get { return (bool)getAttribute("stiOn"); }
            set { setAttribute("stiOn", value); }
        }

        /// <summary>
        /// A single byte, with no range check beyond what the byte type itself allows, 0 to 255.
        /// </summary>
        public byte code
        {
            get { return (byte)getAttribute("code"); }
            set { setAttribute("code", value); }
        }

        public bool powerReduction
        {
            get { return (bool)getAttribute("powerReduction"); }
            set { setAttribute("powerReduction", value); }
        }

        public bool isDamaged
        {
            get { return (bool)getAttribute("isDamaged"); }
            set { setAttribute("isDamaged", value); }
        }

        public bool isMalfunctioning
        {
            get { return (bool)getAttribute("isMalfunctioning"); }
            set { setAttribute("isMalfunctioning", value); }
        }

        public bool isOn
        {
            get { return (bool)getAttribute("isOn"); }
            set { setAttribute("isOn", value); }
        }

        public bool radarEnhancement
        {
            get { return (bool)getAttribute("radarEnhancement"); }
            set { setAttribute("radarEnhancement", value); }
        }

        public bool layer2DataAvailable
        {
            get { return (bool)getAttribute("layer2DataAvailable"); }
            set { setAttribute("layer2DataAvailable", value); }
        }

        public bool layer3DataAvailable
        {
            get { return (bool)getAttribute("layer3DataAvailable"); }
            set { setAttribute("layer3DataAvailable", value); }
        }

        public bool layer4DataAvailable
        {
            get { return (bool)getAttribute("layer4DataAvailable"); }
            set { setAttribute("layer4DataAvailable", value); }
        }

        public bool layer5DataAvailable
        {
            get { return (bool)getAttribute("layer5DataAvailable"); }
            set { setAttribute("layer5DataAvailable", value); }
        }

        /// <summary>
        /// One of four unsigned 32-bit info values for layers 2 to 5, each with its own
        /// availability flag and its own key.
        /// </summary>
        public uint layer2SpecificInfo
        {
            get { return (uint)getAttribute("layer2SpecificInfo"); }
            set { setAttribute("layer2SpecificInfo", value); }
        }

        public uint layer3SpecificInfo
        {
            get { return (uint)getAttribute("layer3SpecificInfo"); }
            set { setAttribute("layer3SpecificInfo", value); }
        }

        public uint layer4SpecificInfo
        {
            get { return (uint)getAttribute("layer4SpecificInfo"); }
            set { setAttribute("layer4SpecificInfo", value); }
        }

        public uint layer5SpecificInfo
        {
            get { return (uint)getAttribute("layer5SpecificInfo"); }
            set { setAttribute("layer5SpecificInfo", value); }
        }

        /// <summary>
        /// The group 4 sweep values are floats stored and returned unchanged. No units conversion
        /// or range limiting happens in this class.
        /// </summary>
        public float azimuthCenter
        {
            get { return (float)getAttribute("azimuthCenter"); }
            set { setAttribute("azimuthCenter", value); }
        }

        public float azimuthSweep
        {
            get { return (float)getAttribute("azimuthSweep"); }
            set { setAttribute("azimuthSweep", value); }
        }

        public float elevationCenter
        {
            get { return (float)getAttribute("elevationCenter"); }
            set { setAttribute("elevationCenter", value); }
        }

        public float elevationSweep
        {
            get { return (float)getAttribute("elevationSweep"); }
            set { setAttribute("elevationSweep", value); }
        }

        public float sweepSync
        {
            get { return (float)getAttribute("sweepSync"); }
            set { setAttribute("sweepSync", value); }
        }

        public IffStateMessage.OperationalParameter1 secondaryOperationalDataParameter1
        {
            get { return (IffStateMessage.OperationalParameter1)getAttribute("secondaryOperationalDataParameter1"); }
            set { setAttribute("secondaryOperationalDataParameter1", value); }
        }

        public IffStateMessage.OperationalParameter2 secondaryOperationalDataParameter2
        {
            get { return (IffStateMessage.OperationalParameter2)getAttribute("secondaryOperationalDataParameter2"); }
            set { setAttribute("secondaryOperationalDataParameter2", value); }
        }

        public byte systemSpecificData
        {
            get { return (byte)getAttribute("systemSpecificData"); }
            set { setAttribute("systemSpecificData", value); }
        }

        /// <summary>
        /// The setter stores the given SimulationAddress under the key, replacing the default built
        /// in the constructor, and the getter casts back to SimulationAddress.
        /// </summary>
        public IffStateMessage.SimulationAddress reportingSimulation
        {
            get { return (IffStateMessage.SimulationAddress)getAttribute("reportingSimulation"); }
            set { setAttribute("reportingSimulation", value); }
        }

        /// <summary>
        /// An unsigned 32-bit value passed between the message and the store as is. This class does
        /// not interpret its bits.
        /// </summary>
        public uint messageFormatsPresent
        {
            get { return (uint)getAttribute("messageFormatsPresent"); }
            set { setAttribute("messageFormatsPresent", value); }
        }

        public byte mode5InterrogatorStatus
        {
            get { return (byte)getAttribute("mode5InterrogatorStatus"); }
            set { setAttribute("mode5InterrogatorStatus", value); }
        }

        public string interrogatedEntityID
        {
            get { return (string)getAttribute("interrogatedEntityID"); }
            set { setAttribute("interrogatedEntityID", value); }
        }

        public ushort mode5TransponderStatus
        {
            get { return (ushort)getAttribute("mode5TransponderStatus"); }
            set { setAttribute("mode5TransponderStatus", value); }
        }

        /// <summary>
        /// Stored as ushort, so a setter call that goes through this property cannot store a value
        /// above 65535.
        /// </summary>
        public ushort pin
        {
            get { return (ushort)getAttribute("pin"); }
            set { setAttribute("pin", value); }
        }

        /// <summary>
        /// The first of four enhanced Mode 1 code values, each stored as uint under its own
        /// numbered key.
        /// </summary>
        public uint enhancedMode1Code1
        {
            get { return (uint)getAttribute("enhancedMode1Code1"); }
            set { setAttribute("enhancedMode1Code1", value); }
        }

        public uint enhancedMode1Code2
        {
            get { return (uint)getAttribute("enhancedMode1Code2"); }
            set { setAttribute("enhancedMode1Code2", value); }
        }

        public uint enhancedMode1Code3
        {
            get { return (uint)getAttribute("enhancedMode1Code3"); }
            set { setAttribute("enhancedMode1Code3", value); }
        }

        public uint enhancedMode1Code4
        {
            get { return (uint)getAttribute("enhancedMode1Code4"); }
            set { setAttribute("enhancedMode1Code4", value); }
        }

        public bool enhancedMode1On
        {
            get { return (bool)getAttribute("enhancedMode1On"); }
            set { setAttribute("enhancedMode1On", value); }
        }

        public bool enhancedMode1DamageStatus
        {
            get { return (bool)getAttribute("enhancedMode1DamageStatus"); }
            set { setAttribute("enhancedMode1DamageStatus", value); }
        }

        public bool enhancedMode1MalfunctionStatus
        {
            get { return (bool)getAttribute("enhancedMode1MalfunctionStatus"); }
            set { setAttribute("enhancedMode1MalfunctionStatus", value); }
        }

        public ushort nationalOrigin
        {
            get { return (ushort)getAttribute("nationalOrigin"); }
            set { setAttribute("nationalOrigin", value); }
        }

        public byte supplementalData
        {
            get { return (byte)getAttribute("supplementalData"); }
            set { setAttribute("supplementalData", value); }
        }

        public IffStateMessage.NavigationSource navigationSource
        {
            get { return (IffStateMessage.NavigationSource)getAttribute("navigationSource"); }
            set { setAttribute("navigationSource", value); }
        }

        public byte figureOfMerit
        {
            get { return (byte)getAttribute("figureOfMerit"); }
            set { setAttribute("figureOfMerit", value); }
        }

        public IffStateMessage.ModeSLevelsPresent modeSLevelsPresent
        {
            get { return (IffStateMessage.ModeSLevelsPresent)getAttribute("modeSLevelsPresent"); }
            set { setAttribute("modeSLevelsPresent", value); }
        }

        public byte modeSInterrogatorStatus
        {
            get { return (byte)getAttribute("modeSInterrogatorStatus"); }
            set { setAttribute("modeSInterrogatorStatus", value); }
        }

        public ushort modeSTransponderStatus
        {
            get { return (ushort)getAttribute("modeSTransponderStatus"); }
            set { setAttribute("modeSTransponderStatus", value); }
        }

        public IffStateMessage.AircraftPresentDomain aircraftPresentDomain
        {
            get { return (IffStateMessage.AircraftPresentDomain)getAttribute("aircraftPresentDomain"); }
            set { setAttribute("aircraftPresentDomain", value); }
        }

        public string aircraftID
        {
            get { return (string)getAttribute("aircraftID"); }
            set { setAttribute("aircraftID", value); }
        }

        public uint aircraftAddress
        {
            get { return (uint)getAttribute("aircraftAddress"); }
            set { setAttribute("aircraftAddress", value); }
        }

        public IffStateMessage.AircraftIdentificationType aircraftIDType
        {
            get { return (IffStateMessage.AircraftIdentificationType)getAttribute("aircraftIDType"); }
            set { setAttribute("aircraftIDType", value); }
        }

        public IffStateMessage.DAPSource dapSource
        {
            get { return (IffStateMessage.DAPSource)getAttribute("dapSource"); }
            set { setAttribute("dapSource", value); }
        }

        /// <summary>
        /// An unsigned 16-bit altitude, unlike the signed modeCAltitude. Values assigned through
        /// update must already be ushort on the message side.
        /// </summary>
        public ushort modeSAltitude
        {
            get { return (ushort)getAttribute("modeSAltitude"); }
            set { setAttribute("modeSAltitude", value); }
        }

        public IffStateMessage.CapabilityReport capabilityReport
        {
            get { return (IffStateMessage.CapabilityReport)getAttribute("capabilityReport"); }
            set { setAttribute("capabilityReport", value); }
        }

        public byte availableLayers
        {
            get { return (byte)getAttribute("availableLayers"); }
            set { setAttribute("availableLayers", value); }
        }

        /// <summary>
        /// The last seeded key. Any property added to this class also needs a matching constructor
        /// default, an update assignment and a getStateMessage assignment, so that it survives the
        /// round trip.
        /// </summary>
        public IffStateMessage.DataCategory dataCategory
        {
            get { return (IffStateMessage.DataCategory)getAttribute("dataCategory"); }
            set { setAttribute("dataCategory", value); }
        }

        #endregion

        #region protected and internal members
        //updates the attributes according to the state message
        internal void update(CustomIffStateMessage sm)
        {
            // The time stamp is copied first, and it goes directly to the timeStamp member rather
            // than through a keyed property.
            timeStamp = sm.timeStamp;

            // The remaining fields are copied through the property setters, so each incoming value
            // is stored under the same key its getter reads. Each assignment overwrites the value
            // previously stored for that key.
            hostEntityIdentifier = sm.hostEntityIdentifier;
            relativePosition = sm.relativePosition;
            eventId = sm.eventId;
            systemName = sm.systemName;
            systemMode = sm.systemMode;
            alternateMode4 = sm.alternateMode4;
            systemIsOn = sm.systemIsOn;
            systemIsOperational = sm.systemIsOperational;
            simulationMode = sm.simulationMode;
            interactiveCapable = sm.interactiveCapable;
            mode4PseudoCrypto = sm.mode4PseudoCrypto;
            mode4PseudoCryptoAvailable = sm.mode4PseudoCryptoAvailable;
            modeSIsTcasI = sm.modeSIsTcasI;
            emergencyOn = sm.emergencyOn;
            identSquawkFlashOn = sm.identSquawkFlashOn;
            unmannedAircraftOn = sm.unmannedAircraftOn;
            modeCAltitudeAvailable = sm.modeCAltitudeAvailable;
            // The Mode C altitude is copied separately from its availability flag, so the store
            // mirrors whatever pair the message carried.
            modeCAltitude = sm.modeCAltitude;
            stiOn = sm.stiOn;
            code = sm.code;
            powerReduction = sm.powerReduction;
            isDamaged = sm.isDamaged;
            isMalfunctioning = sm.isMalfunctioning;
            isOn = sm.isOn;
            radarEnhancement = sm.radarEnhancement;
            layer2DataAvailable = sm.layer2DataAvailable;
            layer3DataAvailable = sm.layer3DataAvailable;
            layer4DataAvailable = sm.layer4DataAvailable;
            layer5DataAvailable = sm.layer5DataAvailable;
            layer2SpecificInfo = sm.layer2SpecificInfo;
            layer3SpecificInfo = sm.layer3SpecificInfo;
            layer4SpecificInfo = sm.layer4SpecificInfo;
            layer5SpecificInfo = sm.layer5SpecificInfo;
            azimuthCenter = sm.azimuthCenter;
            azimuthSweep = sm.azimuthSweep;
            elevationCenter = sm.elevationCenter;
            elevationSweep = sm.elevationSweep;
            sweepSync = sm.sweepSync;
            secondaryOperationalDataParameter1 = sm.secondaryOperationalDataParameter1;
            secondaryOperationalDataParameter2 = sm.secondaryOperationalDataParameter2;
            systemSpecificData = sm.systemSpecificData;
            // reportingSimulation is assigned through its setter, so the store then holds the same
            // SimulationAddress value the message carried.
            reportingSimulation = sm.reportingSimulation;
            messageFormatsPresent = sm.messageFormatsPresent;
            mode5InterrogatorStatus = sm.mode5InterrogatorStatus;
            interrogatedEntityID = sm.interrogatedEntityID;
            mode5TransponderStatus = sm.mode5TransponderStatus;
            pin = sm.pin;
            enhancedMode1Code1 = sm.enhancedMode1Code1;
            enhancedMode1Code2 = sm.enhancedMode1Code2;
            enhancedMode1Code3 = sm.enhancedMode1Code3;
            enhancedMode1Code4 = sm.enhancedMode1Code4;
            enhancedMode1On = sm.enhancedMode1On;
            enhancedMode1DamageStatus = sm.enhancedMode1DamageStatus;
            enhancedMode1MalfunctionStatus = sm.enhancedMode1MalfunctionStatus;
            nationalOrigin = sm.nationalOrigin;
            supplementalData = sm.supplementalData;
            // The group 7 values are copied last, in the same order as the constructor's group 7
            // defaults.
            navigationSource = sm.navigationSource;
            figureOfMerit = sm.figureOfMerit;
            modeSLevelsPresent = sm.modeSLevelsPresent;
            modeSInterrogatorStatus = sm.modeSInterrogatorStatus;
            modeSTransponderStatus = sm.modeSTransponderStatus;
            aircraftPresentDomain = sm.aircraftPresentDomain;
            aircraftID = sm.aircraftID;
            aircraftAddress = sm.aircraftAddress;
            aircraftIDType = sm.aircraftIDType;
            dapSource = sm.dapSource;
            modeSAltitude = sm.modeSAltitude;
            capabilityReport = sm.capabilityReport;
            availableLayers = sm.availableLayers;
            // After this line the store reflects the message, and printDataToConsole or
            // getStateMessage will report the new values.
            dataCategory = sm.dataCategory;
        }
        //returns a state message built from attribute values
        internal CustomIffStateMessage getStateMessage()
        {
            // A new message object is created on each call, so the returned message does not share
            // its identity with any message built earlier.
            CustomIffStateMessage sm = new CustomIffStateMessage();
            // The repository's time stamp goes into the new message before the field values.
            sm.timeStamp = timeStamp;

            // The header values are read through the property getters. Each read casts the stored
            // value back to its declared type.
            sm.hostGlobalIdentifier = hostGlobalIdentifier;
            // The message has no field named systemDesignator: the value read through the
            // systemDesignator property is written into embeddedIndex.
            sm.embeddedIndex = systemDesignator;
            sm.systemType = systemType;
            sm.hostEntityIdentifier = hostEntityIdentifier;
            sm.relativePosition = relativePosition;
            sm.eventId = eventId;
            sm.systemName = systemName;
            sm.systemMode = systemMode;
            sm.alternateMode4 = alternateMode4;
            sm.systemIsOn = systemIsOn;
            sm.systemIsOperational = systemIsOperational;
            sm.simulationMode = simulationMode;
            sm.interactiveCapable = interactiveCapable;
            sm.mode4PseudoCrypto = mode4PseudoCrypto;
            sm.mode4PseudoCryptoAvailable = mode4PseudoCryptoAvailable;
            sm.modeSIsTcasI = modeSIsTcasI;
            sm.emergencyOn = emergencyOn;
            sm.identSquawkFlashOn = identSquawkFlashOn;
            sm.unmannedAircraftOn = unmannedAircraftOn;
            sm.modeCAltitudeAvailable = modeCAltitudeAvailable;
            sm.modeCAltitude = modeCAltitude;
            sm.stiOn = stiOn;
            sm.code = code;
            sm.powerReduction = powerReduction;
            sm.isDamaged = isDamaged;
            sm.isMalfunctioning = isMalfunctioning;
            sm.isOn = isOn;
            sm.radarEnhancement = radarEnhancement;
            sm.layer2DataAvailable = layer2DataAvailable;
            sm.layer3DataAvailable = layer3DataAvailable;
            sm.layer4DataAvailable = layer4DataAvailable;
            sm.layer5DataAvailable = layer5DataAvailable;
            sm.layer2SpecificInfo = layer2SpecificInfo;
            sm.layer3SpecificInfo = layer3SpecificInfo;
            sm.layer4SpecificInfo = layer4SpecificInfo;
            sm.layer5SpecificInfo = layer5SpecificInfo;
            sm.azimuthCenter = azimuthCenter;
            sm.azimuthSweep = azimuthSweep;
            sm.elevationCenter = elevationCenter;
            sm.elevationSweep = elevationSweep;
            sm.sweepSync = sweepSync;
            sm.secondaryOperationalDataParameter1 = secondaryOperationalDataParameter1;
            sm.secondaryOperationalDataParameter2 = secondaryOperationalDataParameter2;
            sm.systemSpecificData = systemSpecificData;
            // The SimulationAddress held in the store is assigned to the message as is.
            sm.reportingSimulation = reportingSimulation;
            sm.messageFormatsPresent = messageFormatsPresent;
            sm.mode5InterrogatorStatus = mode5InterrogatorStatus;
            sm.interrogatedEntityID = interrogatedEntityID;
            sm.mode5TransponderStatus = mode5TransponderStatus;
            sm.pin = pin;
            sm.enhancedMode1Code1 = enhancedMode1Code1;
            sm.enhancedMode1Code2 = enhancedMode1Code2;
            sm.enhancedMode1Code3 = enhancedMode1Code3;
            sm.enhancedMode1Code4 = enhancedMode1Code4;
            sm.enhancedMode1On = enhancedMode1On;
            sm.enhancedMode1DamageStatus = enhancedMode1DamageStatus;
            sm.enhancedMode1MalfunctionStatus = enhancedMode1MalfunctionStatus;
            sm.nationalOrigin = nationalOrigin;
            sm.supplementalData = supplementalData;
            sm.navigationSource = navigationSource;
            sm.figureOfMerit = figureOfMerit;
            sm.modeSLevelsPresent = modeSLevelsPresent;
            sm.modeSInterrogatorStatus = modeSInterrogatorStatus;
            sm.modeSTransponderStatus = modeSTransponderStatus;
            sm.aircraftPresentDomain = aircraftPresentDomain;
            sm.aircraftID = aircraftID;
            sm.aircraftAddress = aircraftAddress;
            sm.aircraftIDType = aircraftIDType;
            sm.dapSource = dapSource;
            sm.modeSAltitude = modeSAltitude;
            sm.capabilityReport = capabilityReport;
            sm.availableLayers = availableLayers;
            sm.dataCategory = dataCategory;

            // The caller receives a message whose fields equal the store's values at the moment of
            // the call. Later setter calls on the repository are not applied to this message.
            return sm;
        }

        #endregion

        //prints a listing of the data values to System Console for testing
        public void printDataToConsole()
        {
            // The listing starts with a fixed header and a separator line, then prints each value
            // as its name followed by the value's string form.
            System.Console.WriteLine("IFF");
            System.Console.WriteLine("--------");
            System.Console.WriteLine("hostGlobalIdentifier: " + hostGlobalIdentifier);
            System.Console.WriteLine("systemDesignator: " + systemDesignator);
            System.Console.WriteLine("systemType: " + systemType);
            System.Console.WriteLine("hostEntityIdentifier: " + hostEntityIdentifier);
            // ToString is called on the Vector3f. This works on a fresh repository because the
            // constructor stores Vector3f.Zero under this key.
            System.Console.WriteLine("relative position: " + relativePosition.ToString());
            System.Console.WriteLine("eventId: " + eventId);
            System.Console.WriteLine("systemName: " + systemName);
            System.Console.WriteLine("systemMode: " + systemMode);

            //group 1
            System.Console.WriteLine("eventId: " + eventId);
            System.Console.WriteLine("alternateMode4: " + alternateMode4);
            // Boolean values print through ToString, giving True or False.
            System.Console.WriteLine("systemIsOn: " + systemIsOn.ToString());
            System.Console.WriteLine("systemIsOperational: " + systemIsOperational.ToString());
            System.Console.WriteLine("simulationMode: " + simulationMode.ToString());
            System.Console.WriteLine("interactiveCapable: " + interactiveCapable.ToString());
            System.Console.WriteLine("mode4PseudoCrypto: " + mode4PseudoCrypto);
            System.Console.WriteLine("mode4PseudoCryptoAvailable: " + mode4PseudoCryptoAvailable.ToString());
            System.Console.WriteLine("modeSIsTcasI: " + modeSIsTcasI.ToString());
            System.Console.WriteLine("emergencyOn: " + emergencyOn.ToString());
            System.Console.WriteLine("identSquawkFlashOn: " + identSquawkFlashOn.ToString());
            System.Console.WriteLine("unmannedAircraftOn: " + unmannedAircraftOn.ToString());
            System.Console.WriteLine("modeCAltitudeAvailable: " + modeCAltitudeAvailable.ToString());
            // Numeric and enum values are joined to their label by string concatenation. Enums
            // print their member names, and numbers print in decimal.
            System.Console.WriteLine("modeCAltitude: " + modeCAltitude);
            System.Console.WriteLine("stiOn: " + stiOn.ToString());
            System.Console.WriteLine("code: " + code);

            //group2
            System.Console.WriteLine("powerReduction: " + powerReduction.ToString());
            System.Console.WriteLine("isDamaged: " + isDamaged.ToString());
            System.Console.WriteLine("isMalfunctioning: " + isMalfunctioning.ToString());
            System.Console.WriteLine("isOn: " + isOn.ToString());
            System.Console.WriteLine("radarEnhancement: " + radarEnhancement.ToString());

            //group 3
            System.Console.WriteLine("layer2DataAvailable: " + layer2DataAvailable.ToString());
            System.Console.WriteLine("layer3DataAvailable: " + layer3DataAvailable.ToString());
            System.Console.WriteLine("layer4DataAvailable: " + layer4DataAvailable.ToString());
            System.Console.WriteLine("layer5DataAvailable: " + layer5DataAvailable.ToString());
            System.Console.WriteLine("layer2SpecificInfo: " + layer2SpecificInfo);
            System.Console.WriteLine("layer3SpecificInfo: " + layer3SpecificInfo);
            System.Console.WriteLine("layer4SpecificInfo: " + layer4SpecificInfo);
            System.Console.WriteLine("layer5SpecificInfo: " + layer5SpecificInfo);

            //group 4
            System.Console.WriteLine("azimuthCenter: " + azimuthCenter);
            System.Console.WriteLine("azimuthSweep: " + azimuthSweep);
            System.Console.WriteLine("elevationCenter: " + elevationCenter);
            System.Console.WriteLine("elevationSweep: " + elevationSweep);
            System.Console.WriteLine("sweepSync: " + sweepSync);

            //group 5
            System.Console.WriteLine("secondaryOperationalDataParameter1: " + secondaryOperationalDataParameter1);
            System.Console.WriteLine("secondaryOperationalDataParameter2: " + secondaryOperationalDataParameter2);
            System.Console.WriteLine("systemSpecificData: " + systemSpecificData);

            //group 6
            System.Console.WriteLine("reportingSimulation: " + reportingSimulation);
            System.Console.WriteLine("messageFormatsPresent: " + messageFormatsPresent);
            System.Console.WriteLine("mode5InterrogatorStatus: " + mode5InterrogatorStatus);
            System.Console.WriteLine("interrogatedEntityID: " + interrogatedEntityID);
            System.Console.WriteLine("mode5TransponderStatus: " + mode5TransponderStatus);
            System.Console.WriteLine("pin: " + pin);
            System.Console.WriteLine("enhancedMode1Code1: " + enhancedMode1Code1);
            System.Console.WriteLine("enhancedMode1Code2: " + enhancedMode1Code2);
            System.Console.WriteLine("enhancedMode1Code3: " + enhancedMode1Code3);
            System.Console.WriteLine("enhancedMode1Code4: " + enhancedMode1Code4);
            System.Console.WriteLine("enhancedMode1On: " + enhancedMode1On.ToString());
            System.Console.WriteLine("enhancedMode1DamageStatus: " + enhancedMode1DamageStatus.ToString());
            System.Console.WriteLine("enhancedMode1MalfunctionStatus: " + enhancedMode1MalfunctionStatus.ToString());
            System.Console.WriteLine("nationalOrigin: " + nationalOrigin);
            System.Console.WriteLine("supplementalData: " + supplementalData);

            //group 7
            System.Console.WriteLine("navigationSource: " + navigationSource);
            System.Console.WriteLine("figureOfMerit: " + figureOfMerit);
            System.Console.WriteLine("modeSLevelsPresent: " + modeSLevelsPresent);
            System.Console.WriteLine("modeSInterrogatorStatus: " + modeSInterrogatorStatus);
            System.Console.WriteLine("modeSTransponderStatus: " + modeSTransponderStatus);
            System.Console.WriteLine("aircraftPresentDomain: " + aircraftPresentDomain);
            System.Console.WriteLine("aircraftID: " + aircraftID);
            System.Console.WriteLine("aircraftAddress: " + aircraftAddress);
            System.Console.WriteLine("aircraftIDType: " + aircraftIDType);
            System.Console.WriteLine("dapSource: " + dapSource);
            System.Console.WriteLine("modeSAltitude: " + modeSAltitude);
            System.Console.WriteLine("capabilityReport: " + capabilityReport);
            System.Console.WriteLine("availableLayers: " + availableLayers);
            // The last line printed. The listing ends with no closing separator.
            System.Console.WriteLine("dataCategory: " + dataCategory);
        }
    }
}
