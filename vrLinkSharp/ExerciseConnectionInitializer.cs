/*
 * Carries the settings for opening an ExerciseConnection on one kind of network. The base class
 * records only the ConnectionType, and each subclass fixes that type in its constructor and adds
 * its own settable properties with defaults. ExerciseConnection passes the initializer to
 * MessageInterfaceFactory.create to get its message interface. Callers therefore pick the protocol
 * by choosing the subclass, then change any properties they need before constructing the
 * connection.
 */
using System;
using System.Collections.Generic;
using static lorsaRen.ExerciseConnection;

namespace lorsaRen
{
    public class ExerciseConnectionInitializer
    {
        /// <summary>
        /// Set only by the constructor, so it cannot be changed after construction.
        /// </summary>
        private ConnectionType myConnectionType;

        /// <summary>
        /// Subclasses pass their own fixed type here. A caller constructing the base class directly
        /// gets the type but none of the protocol settings.
        /// </summary>
        public ExerciseConnectionInitializer(ConnectionType type)
        {
            myConnectionType = type;
        }

        /// <summary>
        /// Read-only, so a subclass's type always matches the value its constructor passed.
        /// </summary>
        public ConnectionType connectionType
        {
            get => myConnectionType;
        }
    }

    /// <summary>
    /// Picks the DIS connection type and carries the DIS network settings.
    /// </summary>
    public class DisExerciseConnectionInitializer : ExerciseConnectionInitializer
    {
        public DisExerciseConnectionInitializer() : base (ConnectionType.DIS)
        {
            // String settings start empty rather than null.
            deviceAddress = "";
            destinationAddress = "";
            port = 3000;
            exercise = 1;
            site = 1;
            application = 2;
            disVersion = 6;
            // Starts as an empty list, so callers can add addresses without creating it first.
            multicastAddreses = new List<string>();
            subnetMask = "";
            useAbsoluteTimestamps = false;
            notifyLevel = 2; // LVC_INFO_NOTIFY
            networkBigEndian = true;       // default to big endian on the wire (DIS, HLA standard)
        }

        public String deviceAddress { get; set; }
        public String destinationAddress { get; set; }
        public Int32 port { get; set; }
        public Int32 exercise { get; set; }
        public Int32 site { get; set; }
        public Int32 application { get; set; }
        public Int32 disVersion { get; set; }
        public List<string> multicastAddreses { get; set; }
        public String subnetMask { get; set; }
        public bool useAbsoluteTimestamps { get; set; }
        public Int32 notifyLevel { get; set; }
        public bool networkBigEndian { get; set; }
    }

    /// <summary>
    /// The HLA 1.3 settings, starting from the same string, notify and byte-order defaults as the
    /// other HLA initializers.
    /// </summary>
    public class Hla13ExerciseConnectionInitializer : ExerciseConnectionInitializer
    {
        public Hla13ExerciseConnectionInitializer() : base(ConnectionType.HLA13)
        {
            deviceAddress = "";
            federateType = "VR-Link test federate";
            federationName = "";
            // The default rprVersion is 1 here, and also in the 1516 and 1516e initializers.
            rprVersion = 1;
            fedFilename = "";
            fomMapper = "";
            useAbsoluteTimestamps = false;
            notifyLevel = 2; // LVC_INFO_NOTIFY
            networkBigEndian = true;       // default to big endian on the wire (DIS, HLA standard)
            // Generic attributes are off by default in every HLA initializer.
            enableGenericAttributes = false;
        }

        public String deviceAddress { get; set; }
        public String federateType { get; set; }
        public String federationName { get; set; }
        public double rprVersion { get; set; }
        public String fedFilename { get; set; }
        public String fomMapper { get; set; }
        public bool useAbsoluteTimestamps { get; set; }
        public Int32 notifyLevel { get; set; }
        public bool networkBigEndian { get; set; }
        public bool enableGenericAttributes { get; set; }
    }

    /// <summary>
    /// The same properties and defaults as the 1.3 initializer; only the connection type differs.
    /// </summary>
    public class Hla1516ExerciseConnectionInitializer : ExerciseConnectionInitializer
    {
        public Hla1516ExerciseConnectionInitializer() : base(ConnectionType.HLA1516)
        {
            deviceAddress = "";
            federateType = "VR-Link test federate";
            federationName = "";
            rprVersion = 1;
            fedFilename = "";
            fomMapper = "";
            useAbsoluteTimestamps = false;
            notifyLevel = 2; // LVC_INFO_NOTIFY
            networkBigEndian = true;       // default to big endian on the wire (DIS, HLA standard)
            enableGenericAttributes = false;
        }

        public String deviceAddress { get; set; }
        public String federateType { get; set; }
        public String federationName { get; set; }
        public double rprVersion { get; set; }
        public String fedFilename { get; set; }
        public String fomMapper { get; set; }
        public bool useAbsoluteTimestamps { get; set; }
        public Int32 notifyLevel { get; set; }
        public bool networkBigEndian { get; set; }
        public bool enableGenericAttributes { get; set; }
    }

    /// <summary>
    /// Adds mim and fomModules to the 1516 settings.
    /// </summary>
    public class Hla1516eExerciseConnectionInitializer : ExerciseConnectionInitializer
    {
        public Hla1516eExerciseConnectionInitializer() : base(ConnectionType.HLA1516E)
        {
            deviceAddress = "";
            federateType = "VR-Link test federate";
            federationName = "";
            rprVersion = 1;
            fedFilename = "";
            fomMapper = "";
            mim = "";
            // Starts as an empty list, like multicastAddreses in the DIS initializer.
            fomModules = new List<string>();
            useAbsoluteTimestamps = false;
            notifyLevel = 2; // LVC_INFO_NOTIFY
            networkBigEndian = true;       // default to big endian on the wire (DIS, HLA standard)
            enableGenericAttributes = false;
        }

        public String deviceAddress { get; set; }
        /// <summary>
        /// The constructor does not set federateName, so it stays null unless the caller sets it.
        /// The string settings it does set start empty.
        /// </summary>
        public String federateName { get; set; }
        public String federateType { get; set; }
        public String federationName { get; set; }
        public double rprVersion { get; set; }
        public String fedFilename { get; set; }
        public String fomMapper { get; set; }
        public String mim { get; set; }
        public List<string> fomModules { get; set; }
        public bool useAbsoluteTimestamps { get; set; }
        public Int32 notifyLevel { get; set; }
        public bool networkBigEndian { get; set; }
        public bool enableGenericAttributes { get; set; }
    }

    /// <summary>
    /// Adds RPR and NETN revision settings to the 1516e set, with its own version defaults.
    /// </summary>
    public class Hla4ExerciseConnectionInitializer : ExerciseConnectionInitializer
    {
        public Hla4ExerciseConnectionInitializer() : base(ConnectionType.HLA4)
        {
            deviceAddress = "";
            federateType = "VR-Link test federate";
            federationName = "";
            // Its default RPR version of 2.0 with revision 2 differs from the default of 1 used by
            // the other HLA initializers.
            rprVersion = 2.0;
            rprRevision = 2;
            netnVersion = 3.0;
            netnRevision = 1;
            fedFilename = "";
            fomMapper = "";
            mim = "";
            fomModules = new List<string>();
            useAbsoluteTimestamps = false;
            notifyLevel = 2; // LVC_INFO_NOTIFY
            networkBigEndian = true;       // default to big endian on the wire (DIS, HLA standard)
            enableGenericAttributes = false;
        }

        public String deviceAddress { get; set; }
        /// <summary>
        /// As in the 1516e initializer, federateName is not given a default and starts as null.
        /// </summary>
        public String federateName { get; set; }
        public String federateType { get; set; }
        public String federationName { get; set; }
        public double rprVersion { get; set; }
        public Int32 rprRevision { get; set; }
        public double netnVersion { get; set; }
        public Int32 netnRevision { get; set; }
        public String fedFilename { get; set; }
        public String fomMapper { get; set; }
        public String mim { get; set; }
        public List<string> fomModules { get; set; }
        public bool useAbsoluteTimestamps { get; set; }
        public Int32 notifyLevel { get; set; }
        public bool networkBigEndian { get; set; }
        public bool enableGenericAttributes { get; set; }
    }
}
