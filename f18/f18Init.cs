/*
 * Gathers the startup settings for one simulated F-18 entity from three sources in a fixed order:
 * built-in defaults, then an XML file, then command-line flags, with each later source overriding
 * the earlier one. The constructor sets the defaults and picks the XML file name from the command
 * line. It then calls loadF18File, which fills the plain settings and also the connection
 * initializer held by ApplicationInitializer (exConnInit), choosing the section by connType.
 * Finally parseCmdLine walks cmdArgs so that flags win over file values. Each setting lives in a
 * private field behind a read-write property.
 */
using System;
using System.IO;
using System.Xml;
using lorsaRen;

namespace f18
{
    class f18Init : ApplicationInitializer
    {
        /// <summary>
        /// Default altitude offset is on the z axis; the XML initialPosition element replaces the
        /// whole vector.
        /// </summary>
        private Vector3d myInitialPosition;
        /// <summary>
        /// Holds the default name until the -c/--configFile argument replaces it before loading. An
        /// XML configFile or lispFile entry and parseCmdLine may change it later, but neither
        /// triggers another load.
        /// </summary>
        private string myConfigFilename;
        private int myDeadReckonAlgorithm;
        private double myInitialTurnRadius;
        private double myInitialSpeed;
        /// <summary>
        /// Seven colon-separated fields by default, kept as text; XML entityTypeStr and
        /// -T/--entityTypeStr override it.
        /// </summary>
        private string myEntityTypeString;
        private string myMarkings;
        private string myName;
        private double myDestroyedToFinalDelay;
        private double myInitialHeading;
        /// <summary>
        /// Kept as raw text; the default holds the same coordinates as the reference latitude and
        /// longitude below, but the XML sets each independently.
        /// </summary>
        private string myTopoOrigin;
        private Vector3d myWorldPosition;
        private double myLethalDetonationRange;
        private double myMunitionFlightTime;
        private double myInitialPitch;
        private double myInitialRoll;
        private bool myAutoRoll;
        private int myEntityNumber;
        private bool myHaveArtParts;
        private double myRefLatitude;
        private double myRefLongitude;
        private double myDeltaTime;
        /// <summary>
        /// None of the three mtl settings is read from the XML or from the command line here; they
        /// change only through their property setters.
        /// </summary>
        private int myMtlAutoRoll;
        private int myMtlHaveArtParts;
        private Vector3d myMtlInitialPosition;

        /// <summary>
        /// The base constructor runs before this body. The code below reads cmdArgs, and
        /// loadF18File reads connType and exConnInit; none of these is declared in this class.
        /// </summary>
        public f18Init(String[] argv, String AppName)
            : base(argv)
        {
            // These defaults stay in effect whenever the XML file is missing or lacks the matching
            // element.
            myInitialPosition = new Vector3d(0, 0, -1230);
            myConfigFilename = "f18-Sharp.xml";
            myDeadReckonAlgorithm = 4;
            myInitialTurnRadius = -250;
            myInitialSpeed = 40.0;
            myEntityTypeString = "1:2:225:1:9:0:0";
            myMarkings = "DEMO-VRL-F18";
            myName = "DEMO-F18";
            myDestroyedToFinalDelay = 20.0;
            myInitialHeading = 180;
            myTopoOrigin = "35.699760,-121.326577";
            myWorldPosition = new Vector3d(0, 0, 0);
            myLethalDetonationRange = 20.0;
            myMunitionFlightTime = 3.0;
            myInitialPitch = 0.0;
            myInitialRoll = 0.0;
            myAutoRoll = true;
            myEntityNumber = 1;
            myHaveArtParts = false;
            myRefLatitude = 35.69976;
            myRefLongitude = -121.326577;
            myDeltaTime = 0.050;
            myMtlAutoRoll = 1;
            myMtlHaveArtParts = 0;
            myMtlInitialPosition = new Vector3d(0, 0, -1230);
            // Looks up the config file name before the full command-line pass, because loadF18File
            // needs it first. FindIndex returns the first match, so with "-c a.xml -c b.xml" the
            // file a.xml is the one loaded. A result of -1 keeps the default name.
            int configArg = cmdArgs.FindIndex(a => a == "-c" || a == "--configFile");
            if (configArg >= 0)
                myConfigFilename = cmdArgs[configArg + 1];
            // Loading before parsing lets the command-line flags override values taken from the
            // file.
            loadF18File();
            parseCmdLine();
        }

        /// <summary>
        /// Reads the file named by myConfigFilename and assigns each recognised setting. It then
        /// reads the connection section that matches connType into exConnInit. It can be called
        /// again later and reads whatever name is stored at that moment.
        /// </summary>
        public void loadF18File()
        {
            // A missing file is only reported on the console. Every setting, including the
            // connection initializer, keeps the value it already had.
            if (!File.Exists(myConfigFilename))
            {
                Console.WriteLine(string.Format("{0} does not exist", myConfigFilename));
                return;
            }
            XmlDocument doc = new XmlDocument();
            // With no resolver, XmlDocument does not fetch external resources such as DTDs or
            // external entities that the file references.
            doc.XmlResolver = null;
            doc.Load(myConfigFilename);
            if (doc != null)
            {
                // The file must have a root element VR-Link-F18 with a settings child; all values
                // are taken from the direct children of settings.
                XmlElement element = doc["VR-Link-F18"]["settings"];

                // Names are matched exactly and case-sensitively, and unlisted names are ignored.
                // A repeated element overwrites the earlier value, so the last one in the document
                // wins.
                foreach (XmlNode child in element)
                {
                    switch (child.Name)
                    {
                        case "initialPosition":
                            myInitialPosition = XMLHelper.getVectorValue(child);
                            break;

                        // Both names only update the stored filename. The file being read has
                        // already been loaded, and no second load follows.
                        case "lispFile":
                        case "configFile":
                            myConfigFilename = XMLHelper.getStringValue(child);
                            break;

                        case "deadReckonAlgorithm":
                            myDeadReckonAlgorithm = XMLHelper.getIntValue(child);
                            break;

                        case "initialTRadius":
                            myInitialTurnRadius = XMLHelper.getDoubleValue(child);
                            break;

                        case "initialSpeed":
                            myInitialSpeed = XMLHelper.getDoubleValue(child);
                            break;

                        case "entityTypeStr":
                            myEntityTypeString = XMLHelper.getStringValue(child);
                            break;

                        case "f18Markings":
                            myMarkings = XMLHelper.getStringValue(child);
                            break;

                        case "f18Name":
                            myName = XMLHelper.getStringValue(child);
                            break;

                        case "destroyedToFinalDelay":
                            myDestroyedToFinalDelay = XMLHelper.getDoubleValue(child);
                            break;

                        case "initialHeading":
                            myInitialHeading = XMLHelper.getDoubleValue(child);
                            break;

                        case "topoOrigin":
                            myTopoOrigin = XMLHelper.getStringValue(child);
                            break;

                        case "worldPos":
                            myWorldPosition = XMLHelper.getVectorValue(child);
                            break;

                        case "lethalDetonationRange":
                            myLethalDetonationRange = XMLHelper.getDoubleValue(child);
                            break;

                        case "munitionFlightTime":
                            myMunitionFlightTime = XMLHelper.getDoubleValue(child);
                            break;

                        case "initialPitch":
                            myInitialPitch = XMLHelper.getDoubleValue(child);
                            break;

                        case "initialRoll":
                            myInitialRoll = XMLHelper.getDoubleValue(child);
                            break;

                        // getBoolValue supplies the flag; the int mtlAutoRoll field is unaffected.
                        case "autoRoll":
                            myAutoRoll = XMLHelper.getBoolValue(child);
                            break;

                        case "entNum":
                            myEntityNumber = XMLHelper.getIntValue(child);
                            break;

                        case "haveArtParts":
                            myHaveArtParts = XMLHelper.getBoolValue(child);
                            break;

                        case "refLatitude":
                            myRefLatitude = XMLHelper.getDoubleValue(child);
                            break;

                        case "refLongitude":
                            myRefLongitude = XMLHelper.getDoubleValue(child);
                            break;

                        case "deltaTime":
                            myDeltaTime = XMLHelper.getDoubleValue(child);
                            break;

                        // XmlNode reports XML comments under the name #comment; this case, like
                        // the two connection cases below, makes the skip explicit.
                        case "#comment":
                            break;

                        // The connection sections are skipped here and read after the loop, once
                        // connType picks which one applies.
                        case "disConnection":
                            break;

                        case "hlaConnection":
                            break;

                    }
                }

                // Each branch casts exConnInit to the initializer type that matches connType, so
                // the base class must have paired them. DIS reads only the disConnection section.
                // Every HLA variant reads the same hlaConnection section.
                if (connType == ExerciseConnection.ConnectionType.DIS)
                {
                    // Sets the port, the exercise, site and application numbers, and the
                    // destination and device address strings on the DIS initializer.
                    foreach (XmlNode childNode in element["disConnection"])
                    {
                        switch (childNode.Name)
                        {
                            case "disPort":
                                ((DisExerciseConnectionInitializer)exConnInit).port = XMLHelper.getIntValue(childNode);
                                break;
                            case "exerciseId":
                                ((DisExerciseConnectionInitializer)exConnInit).exercise = XMLHelper.getIntValue(childNode);
                                break;
                            case "siteId":
                                ((DisExerciseConnectionInitializer)exConnInit).site = XMLHelper.getIntValue(childNode);
                                break;
                            case "appNumber":
                                ((DisExerciseConnectionInitializer)exConnInit).application = XMLHelper.getIntValue(childNode);
                                break;
                            case "destAddrString":
                                ((DisExerciseConnectionInitializer)exConnInit).destinationAddress = XMLHelper.getStringValue(childNode);
                                break;
                            case "deviceAddress":
                                ((DisExerciseConnectionInitializer)exConnInit).deviceAddress = XMLHelper.getStringValue(childNode);
                                break;
                            case "#comment":
                                break;
                        }
                    }
                }
                else if (connType == ExerciseConnection.ConnectionType.HLA13)
                {
                    // HLA 1.3 takes six values: device address, federate type, federation name,
                    // RPR FOM version, FED file name and FOM mapper library.
                    foreach (XmlNode childNode in element["hlaConnection"])
                    {
                        switch (childNode.Name)
                        {
                            case "deviceAddress":
                                ((Hla13ExerciseConnectionInitializer)exConnInit).deviceAddress = XMLHelper.getStringValue(childNode);
                                break;
                            case "federateType":
                                ((Hla13ExerciseConnectionInitializer)exConnInit).federateType = XMLHelper.getStringValue(childNode);
                                break;
                            case "execName":
                                ((Hla13ExerciseConnectionInitializer)exConnInit).federationName = XMLHelper.getStringValue(childNode);
                                break;
                            case "rprFomVersion":
                                ((Hla13ExerciseConnectionInitializer)exConnInit).rprVersion = XMLHelper.getDoubleValue(childNode);
                                break;
                            case "fedFileName":
                                ((Hla13ExerciseConnectionInitializer)exConnInit).fedFilename = XMLHelper.getStringValue(childNode);
                                break;
                            case "fomMapperLib":
                                ((Hla13ExerciseConnectionInitializer)exConnInit).fomMapper = XMLHelper.getStringValue(childNode);
                                break;
                            case "#comment":
                                break;
                        }

                    }
                }
                else if (connType == ExerciseConnection.ConnectionType.HLA1516)
                {
                    // HLA 1516 reads the same six names as the 1.3 branch, onto its own
                    // initializer type.
                    foreach (XmlNode childNode in element["hlaConnection"])
                    {
                        switch (childNode.Name)
                        {
                            case "deviceAddress":
                                ((Hla1516ExerciseConnectionInitializer)exConnInit).deviceAddress = XMLHelper.getStringValue(childNode);
                                break;
                            case "federateType":
                                ((Hla1516ExerciseConnectionInitializer)exConnInit).federateType = XMLHelper.getStringValue(childNode);
                                break;
                            case "execName":
                                ((Hla1516ExerciseConnectionInitializer)exConnInit).federationName = XMLHelper.getStringValue(childNode);
                                break;
                            case "rprFomVersion":
                                ((Hla1516ExerciseConnectionInitializer)exConnInit).rprVersion = XMLHelper.getDoubleValue(childNode);
                                break;
                            case "fedFileName":
                                ((Hla1516ExerciseConnectionInitializer)exConnInit).fedFilename = XMLHelper.getStringValue(childNode);
                                break;
                            case "fomMapperLib":
                                ((Hla1516ExerciseConnectionInitializer)exConnInit).fomMapper = XMLHelper.getStringValue(childNode);
                                break;
                            case "#comment":
                                break;
                        }

                    }
                }
                else if (connType == ExerciseConnection.ConnectionType.HLA1516E)
                {
                    // HLA 1516e adds federateName, mimModule and fomModules to the six values
                    // shared with the other HLA branches.
                    foreach (XmlNode childNode in element["hlaConnection"])
                    {
                        switch (childNode.Name)
                        {
                            case "deviceAddress":
                                ((Hla1516eExerciseConnectionInitializer)exConnInit).deviceAddress = XMLHelper.getStringValue(childNode);
                                break;
                            case "federateType":
                                ((Hla1516eExerciseConnectionInitializer)exConnInit).federateType = XMLHelper.getStringValue(childNode);
                                break;
                            case "execName":
                                ((Hla1516eExerciseConnectionInitializer)exConnInit).federationName = XMLHelper.getStringValue(childNode);
                                break;
                            case "rprFomVersion":
                                ((Hla1516eExerciseConnectionInitializer)exConnInit).rprVersion = XMLHelper.getDoubleValue(childNode);
                                break;
                            case "fedFileName":
                                ((Hla1516eExerciseConnectionInitializer)exConnInit).fedFilename = XMLHelper.getStringValue(childNode);
                                break;
                            case "fomMapperLib":
                                ((Hla1516eExerciseConnectionInitializer)exConnInit).fomMapper = XMLHelper.getStringValue(childNode);
                                break;
                            case "federateName":
                                ((Hla1516eExerciseConnectionInitializer)exConnInit).federateName = XMLHelper.getStringValue(childNode);
                                break;
                            case "mimModule":
                                ((Hla1516eExerciseConnectionInitializer)exConnInit).mim = XMLHelper.getStringValue(childNode);
                                break;
                            // Each fomModules element appends one entry rather than replacing the
                            // list. Several elements therefore produce entries in document order,
                            // added after whatever the initializer already held.
                            case "fomModules":
                                ((Hla1516eExerciseConnectionInitializer)exConnInit).fomModules.Add(XMLHelper.getStringValue(childNode));
                                break;
                            case "#comment":
                                break;
                        }
                    }
                }
                else if (connType == ExerciseConnection.ConnectionType.HLA4)
                {
                    // HLA4 reads the same nine names as the 1516e branch, including the appending
                    // fomModules case.
                    foreach (XmlNode childNode in element["hlaConnection"])
                    {
                        switch (childNode.Name)
                        {
                            case "deviceAddress":
                                ((Hla4ExerciseConnectionInitializer)exConnInit).deviceAddress = XMLHelper.getStringValue(childNode);
                                break;
                            case "federateType":
                                ((Hla4ExerciseConnectionInitializer)exConnInit).federateType = XMLHelper.getStringValue(childNode);
                                break;
                            case "execName":
                                ((Hla4ExerciseConnectionInitializer)exConnInit).federationName = XMLHelper.getStringValue(childNode);
                                break;
                            case "rprFomVersion":
                                ((Hla4ExerciseConnectionInitializer)exConnInit).rprVersion = XMLHelper.getDoubleValue(childNode);
                                break;
                            case "fedFileName":
                                ((Hla4ExerciseConnectionInitializer)exConnInit).fedFilename = XMLHelper.getStringValue(childNode);
                                break;
                            case "fomMapperLib":
                                ((Hla4ExerciseConnectionInitializer)exConnInit).fomMapper = XMLHelper.getStringValue(childNode);
                                break;
                            case "federateName":
                                ((Hla4ExerciseConnectionInitializer)exConnInit).federateName = XMLHelper.getStringValue(childNode);
                                break;
                            case "mimModule":
                                ((Hla4ExerciseConnectionInitializer)exConnInit).mim = XMLHelper.getStringValue(childNode);
                                break;
                            case "fomModules":
                                ((Hla4ExerciseConnectionInitializer)exConnInit).fomModules.Add(XMLHelper.getStringValue(childNode));
                                break;
                            case "#comment":
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks cmdArgs in order and returns 1 after a full pass. Because j is incremented before
        /// use, cmdArgs[j] in the body is the token after s, and j - 1 is the index of s.
        /// </summary>
        public int parseCmdLine()
        {
            int j = 0;
            foreach (String s in cmdArgs)
            {
                j++;
                if (cmdArgs.Count >= j)
                {
                    // Only tokens beginning with '-' are dispatched. A value that follows a flag
                    // is visited too, but it falls through here unless it also starts with '-'.
                    if (s[0] == '-')
                    {
                        switch (s)
                        {
                            // Example: for "-T 1:2:3", the loop sees -T with j = 1 and stores
                            // cmdArgs[1], which is "1:2:3".
                            case "-T":
                            case "--entityTypeStr":
                                entityTypeString = cmdArgs[j];
                                break;

                            // The constructor already used the first -c to choose the file to
                            // load. This pass assigns each -c value in turn, so the last one ends
                            // up in configFilename. It also replaces any configFile or lispFile
                            // value taken from the XML.
                            case "-c":
                            case "--configFile":
                                configFilename = cmdArgs[j];
                                break;

                            // Only the long form exists for markings; there is no short flag.
                            case "--f18Markings":
                                markings = cmdArgs[j];
                                break;


                            // Specialize application-specific cmdlines before these
                            // in order to override these function defaults
                            default:
                                // Any other flag goes to parseCmdLineArg with the index of the
                                // flag itself, so options shared across applications are handled
                                // there. The cases above take priority over it.
                                parseCmdLineArg(j - 1);
                                break;
                        }/// </switch>
                    }
                }
                else
                {
                    Console.WriteLine("Error with Command: " + s);
                    displayCmdHelp();
                    Console.WriteLine("\nPress any key to continue...");
                    Console.ReadKey();
                    return 0;
                }
            }
            // Reached once every token has been visited.
            return 1;
        }

        /// <summary>
        /// Prints the shared help first, then the three options that this class's switch
        /// recognises.
        /// </summary>
        protected override void displayCmdHelp()
        {
            base.displayCmdHelp(); //Display common command line

            Console.WriteLine("\tApplication Specific");
            Console.WriteLine("\t\t[-T <string> (Entity Type String)]");
            Console.WriteLine("\t\t[-c --configFile <string> (Configuration File Name)]");
            Console.WriteLine("\t\t[--f18Markings <string> (F18 Markings)]");
        }

        ///Getters and setters

        public Vector3d initialPosition
        {
            // Like every property below, this is a plain pass-through to its backing field with no
            // validation, so any value set here reaches callers unchanged.
            get { return this.myInitialPosition; }
            set { myInitialPosition = value; }
        }

        /// <summary>
        /// Changing this does not reload anything by itself. A later loadF18File call reads
        /// whatever name is stored, and parseCmdLine also writes it.
        /// </summary>
        public string configFilename
        {
            get { return this.myConfigFilename; }
            set { myConfigFilename = value; }
        }

        public int deadReckonAlgorithm
        {
            get { return this.myDeadReckonAlgorithm; }
            set { myDeadReckonAlgorithm = value; }
        }

        /// <summary>
        /// Filled from the XML element initialTRadius; the default is negative.
        /// </summary>
        public double initialTurnRadius
        {
            get { return this.myInitialTurnRadius; }
            set { myInitialTurnRadius = value; }
        }

        public double initialSpeed
        {
            get { return this.myInitialSpeed; }
            set { myInitialSpeed = value; }
        }

        /// <summary>
        /// Written by both the XML entityTypeStr element and -T/--entityTypeStr; nothing here
        /// checks the field count or format.
        /// </summary>
        public string entityTypeString
        {
            get { return this.myEntityTypeString; }
            set { myEntityTypeString = value; }
        }

        /// <summary>
        /// The XML f18Markings element and the --f18Markings flag both set this; the flag is
        /// applied later and wins.
        /// </summary>
        public string markings
        {
            get { return this.myMarkings; }
            set { myMarkings = value; }
        }

        public string name
        {
            get { return this.myName; }
            set { myName = value; }
        }

        public double destroyedToFinalDelay
        {
            get { return this.myDestroyedToFinalDelay; }
            set { myDestroyedToFinalDelay = value; }
        }

        public double initialHeading
        {
            get { return this.myInitialHeading; }
            set { myInitialHeading = value; }
        }

        /// <summary>
        /// Nothing in this class parses this text or keeps it in step with refLatitude and
        /// refLongitude.
        /// </summary>
        public string topoOrigin
        {
            get { return this.myTopoOrigin; }
            set { myTopoOrigin = value; }
        }

        public Vector3d worldPosition
        {
            get { return this.myWorldPosition; }
            set { myWorldPosition = value; }
        }

        public double lethalDetonationRange
        {
            get { return this.myLethalDetonationRange; }
            set { myLethalDetonationRange = value; }
        }

        public double munitionFlightTime
        {
            get { return this.myMunitionFlightTime; }
            set { myMunitionFlightTime = value; }
        }

        public double initialPitch
        {
            get { return this.myInitialPitch; }
            set { myInitialPitch = value; }
        }

        public double initialRoll
        {
            get { return this.myInitialRoll; }
            set { myInitialRoll = value; }
        }

        public bool autoRoll
        {
            get { return this.myAutoRoll; }
            set { myAutoRoll = value; }
        }

        /// <summary>
        /// Loaded from the XML element entNum.
        /// </summary>
        public int entityNumber
        {
            get { return this.myEntityNumber; }
            set { myEntityNumber = value; }
        }

        public bool haveArtParts
        {
            get { return this.myHaveArtParts; }
            set { myHaveArtParts = value; }
        }

        public double refLatitude
        {
            get { return this.myRefLatitude; }
            set { myRefLatitude = value; }
        }

        public double refLongitude
        {
            get { return this.myRefLongitude; }
            set { myRefLongitude = value; }
        }

        /// <summary>
        /// Loaded from the XML deltaTime element. No range is enforced, so zero or negative values
        /// pass through unchanged.
        /// </summary>
        public double deltaTime
        {
            get { return this.myDeltaTime; }
            set { myDeltaTime = value; }
        }

        /// <summary>
        /// An int, unlike the bool autoRoll. The two are stored and set independently, and loading
        /// autoRoll from XML leaves this value as it was.
        /// </summary>
        public int mtlAutoRoll
        {
            get { return this.myMtlAutoRoll; }
            set { myMtlAutoRoll = value; }
        }

        public int mtlHaveArtParts
        {
            get { return this.myMtlHaveArtParts; }
            set { myMtlHaveArtParts = value; }
        }

        /// <summary>
        /// Starts with the same vector as the initialPosition default but is a separate field.
        /// Loading initialPosition from XML does not change it.
        /// </summary>
        public Vector3d mtlInitialPosition
        {
            get { return this.myMtlInitialPosition; }
            set { myMtlInitialPosition = value; }
        }

    }// </class> 
}// </namespace>
