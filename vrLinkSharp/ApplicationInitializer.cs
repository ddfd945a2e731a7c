/*
 * Turns the program's command-line arguments into a configured exercise connection initializer.
 * The constructor copies the arguments, then finds the connection-type option and removes it along
 * with its value. It then builds a DIS initializer or one of four HLA initializers with preset
 * defaults. parseCmdLine applies further options, given as a list, to that initializer, except the
 * HLA application number, which is kept in this class. Each parse step returns 1 to continue or 0
 * on failure, and each failure path prints help and waits for a key first. The connection type
 * decides which options are accepted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace lorsaRen {
    /// <summary>
    /// Keeps site, host and HLA application numbers beside the initializer; these are copies set
    /// when the initializer is built or by -a, while DIS site and application values live in the
    /// initializer itself.
    /// </summary>
    public class ApplicationInitializer {

        /** Holder for orginal commands passed in from constructor. */
        private List<string> myCmdArgs;

        /** Exercise Connection Initializer */
        private ExerciseConnectionInitializer myExConnInit;

        /** Type of exercise connection. */
        private ExerciseConnection.ConnectionType myConnType;

        /** Application Number of the connection */
        private Int32 myApplicationNumber;

        /** Site/Exercise ID of the simulation*/
        private Int32 mySiteId;

        /** Host ID of the simulation*/
        private Int32 myHostId;

        /** Was there a fail when parsing connection value? */
        private Boolean myConnectionParseFail;

        /// <summary>
        /// Runs the one-argument constructor first, which may end the process, strips any -C option
        /// and builds an initializer; the type given here then replaces the parsed one and the
        /// initializer is rebuilt, so conn wins over any -C on the command line.
        /// </summary>
        public ApplicationInitializer(String[] args, ExerciseConnection.ConnectionType conn) : this(args) {
            myConnType = conn;
            // Discards the initializer built from the command line, with its site and host values,
            // and replaces it with the defaults for conn.
            initializeExConnInit();
        }

        /**
         * Constructor
         * Takes in the arguments passed into C# Main function
         * Removes the connection type arguments once parsed.
         * @param args array of arguments passed to Main function
         */
        public ApplicationInitializer (String [] args) {
            // Copies into a list so the connection-type option and its value can be removed
            // without touching the caller's array.
            myCmdArgs = new List<String>();
            foreach (String arg in args) {
                myCmdArgs.Add(arg);
            }

            // A return of 0 means a malformed connection-type option was found and help was
            // already shown; the process then ends with exit code 0 instead of returning an
            // instance.
            if (parseForConnectionType() == 0) {
                myConnectionParseFail = true;
                Environment.Exit(0);
            }
            // connType was set by parseForConnectionType, falling back to DIS, so this builds the
            // matching initializer.
            initializeExConnInit();
        }

        /**
         * Virtual set application id.
         * @param appID New Application number
         */
        public virtual void setApplicationId (Int32 appID) {
            // For the HLA types the number is stored in this class; for DIS it goes into the
            // initializer's application field and myApplicationNumber is left unchanged. Any other
            // type changes nothing.
            if (exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA13 || myExConnInit.connectionType == ExerciseConnection.ConnectionType.HLA1516 ||
                myExConnInit.connectionType == ExerciseConnection.ConnectionType.HLA1516E || myExConnInit.connectionType == ExerciseConnection.ConnectionType.HLA4) {
                myApplicationNumber = appID;
                return;
            }
            if (myExConnInit.connectionType == ExerciseConnection.ConnectionType.DIS) {
                ((DisExerciseConnectionInitializer)myExConnInit).application = appID;
            }
        }

        /// <summary>
        /// Creates the initializer for the current connType with preset defaults and sets siteId
        /// and hostId, or the application number, to match. It replaces any earlier initializer, so
        /// options already applied to the old one are lost. A connType outside these five cases
        /// leaves myExConnInit as it was.
        /// </summary>
        private void initializeExConnInit () {
            switch (connType) {
                case ExerciseConnection.ConnectionType.DIS:
                        DisExerciseConnectionInitializer disExConnInit = new DisExerciseConnectionInitializer();
                        // DIS defaults: application 2, exercise 1, site 1, port 3000, and empty
                        // address strings that -A and --deviceAddress can replace.
                        disExConnInit.application = 2;
                        disExConnInit.destinationAddress = "";
                        disExConnInit.deviceAddress = "";
                        disExConnInit.exercise = 1;
                        disExConnInit.site = 1;
                        disExConnInit.port = 3000;
                        myExConnInit = disExConnInit;
                        // siteId copies the site and hostId takes the exercise number, so both
                        // start at 1 for DIS; later -s or -x options change only the initializer,
                        // not these copies.
                        mySiteId = disExConnInit.site;
                        myHostId = disExConnInit.exercise;
                    break;
                case ExerciseConnection.ConnectionType.HLA13:
                        Hla13ExerciseConnectionInitializer hla13ExConnInit = new Hla13ExerciseConnectionInitializer();
                        hla13ExConnInit.federationName = "Sim-One-2025";
                        hla13ExConnInit.federateType = "VR-Link F18";
                        // For HLA13 the site and host are fixed here (site 1, host 2); the
                        // application number keeps its earlier value unless -a is parsed.
                        myHostId = 2;
                        mySiteId = 1;
                        myExConnInit = hla13ExConnInit;
                    break;
                case ExerciseConnection.ConnectionType.HLA1516:
                        Hla1516ExerciseConnectionInitializer hla1516ExConnInit = new Hla1516ExerciseConnectionInitializer();
                        hla1516ExConnInit.federationName = "Sim-One-2025";
                        hla1516ExConnInit.federateType = "Sim-F18";
                        // This case sets the application number to 2 and leaves hostId at its
                        // earlier value, unlike the other HLA cases.
                        myApplicationNumber=2;
                        mySiteId = 1;
                        myExConnInit = hla1516ExConnInit;
                        break;
                case ExerciseConnection.ConnectionType.HLA1516E:
                        Hla1516eExerciseConnectionInitializer hla1516eExConnInit = new Hla1516eExerciseConnectionInitializer();
                        hla1516eExConnInit.federationName = "Sim-One-2025";
                        hla1516eExConnInit.federateType = "VR-Link F18";
                        hla1516eExConnInit.federateName = "";
                        myHostId = 2;
                        mySiteId = 1;
                        // Assigned through the exConnInit property, whose setter stores into
                        // myExConnInit.
                        exConnInit = hla1516eExConnInit;
                    break;
                case ExerciseConnection.ConnectionType.HLA4:
                    Hla4ExerciseConnectionInitializer hla4ExConnInit = new Hla4ExerciseConnectionInitializer();
                    hla4ExConnInit.federationName = "Sim-One-2025";
                    hla4ExConnInit.federateType = "VR-Link F18";
                    hla4ExConnInit.federateName = "";
                    myHostId = 2;
                    mySiteId = 1;
                    exConnInit = hla4ExConnInit;
                    break;
            }
        }

        /// <summary>
        /// Maps the text after -C to a connection type. Matching is case-sensitive apart from the
        /// two spellings of HLA1516E, and HLA1516_2025 is accepted for HLA4. Anything else prints a
        /// warning and falls back to DIS instead of failing.
        /// </summary>
        private void handleConnectionType (String type) {
            switch (type) {
                case "DIS":
                    connType = ExerciseConnection.ConnectionType.DIS;
                    break;
                case "HLA13":
                    connType = ExerciseConnection.ConnectionType.HLA13;
                    break;
                case "HLA1516":
                    connType = ExerciseConnection.ConnectionType.HLA1516;
                    break;
                case "HLA1516e":
                case "HLA1516E":
                    connType = ExerciseConnection.ConnectionType.HLA1516E;
                    break;
                case "HLA4":
                case "HLA1516_2025":
                    connType = ExerciseConnection.ConnectionType.HLA4;
                    break;
                default:
                    connType = ExerciseConnection.ConnectionType.DIS;
                    Console.WriteLine("Unknown connection type: " + type +
                                        " Please use either DIS, HLA13, HLA1516, HLA1516E, or HLA4. Defaulting to DIS.");
                    break;
            }
        }

        /// <summary>
        /// Scans the argument list for the connection-type option and returns 1 when start-up may
        /// continue, or 0 after printing help for a malformed option. Arguments without a leading
        /// '-' are skipped, and so are options this switch does not know, leaving them for
        /// parseCmdLine.
        /// </summary>
        private Int32 parseForConnectionType () {
            Boolean wasSet = false;
            Int32 index = 0;
            foreach (String arg in myCmdArgs) {
                // index becomes the 1-based position of arg, which is also the 0-based position of
                // the argument after it.
                index++;
                if (myCmdArgs.Count >= index && myCmdArgs.Count > 1) {
                    if(arg[0] != '-') {
                        continue;
                    }
                    switch (arg) {
                        case "-C":
                        case "--connectionType":
                            wasSet = true;
                            // Example: for {"-C", "HLA13", "-a", "5"}, "-C" has index 1, so
                            // myCmdArgs[1] is "HLA13"; removing at 0 twice drops both and leaves
                            // {"-a", "5"}. Returning at once matters, because continuing a foreach
                            // over a list that was just changed would throw.
                            handleConnectionType(myCmdArgs[index]);
                            myCmdArgs.RemoveAt(index - 1);
                            myCmdArgs.RemoveAt(index - 1);
                            return 1;
                        // These near-miss spellings are reported as errors instead of being
                        // skipped like other unknown options.
                        case "--C":
                        case "-connectionType":
                            Console.WriteLine("Error with Command: " + arg);
                            Console.WriteLine("Valid connection type required to run VR-Link C#.");
                            displayCmdHelp();
                            // Waits for a key so the message stays readable before the constructor
                            // ends the process.
                            Console.WriteLine("\nPress any key to continue...");
                            Console.ReadKey();
                            return 0;
                    }
                } else {
                    // Reached when the list holds exactly one argument; that argument is reported
                    // as an error whatever it contains.
                    Console.WriteLine("Error with Command: " + arg);
                    Console.WriteLine("Valid connection type require to run VR-Link C#.");
                    displayCmdHelp();
                    Console.WriteLine("\nPress any key to continue...");
                    Console.ReadKey();
                    return 0;
                }
            }
            // With no -C option the type falls back to DIS and 1 is returned, also for an empty
            // argument list.
            if (!wasSet) {
                handleConnectionType("DIS");
            }
            return 1;
        }

        /**
         * parseCmdLine
         * Given a list of command args, they will parsed in to set the values of the initializer.
         * 
         * @param pCmdArgs List of String Arguments
         * @return Fail result, if zero, then parse fail. If something else, success.
         */
        public virtual Int32 parseCmdLine (List<String> pCmdArgs) {
            // For each argument starting with '-', tries the option table of the initializer's
            // current type. A match reads its value from the next element and continues, and that
            // value, having no leading '-', is then skipped. Returns 1 when every option matched,
            // or 0 at the first non-numeric value, unknown option or help request.
            Int32 index = 0;
            foreach (String arg in pCmdArgs) {
                index++;
                if(pCmdArgs.Count >= index) {
                    // A value that itself begins with '-', such as a negative number, is examined
                    // here as an option and ends in the unknown-option error.
                    if (arg[0] != '-') {
                        continue;
                    }
                    // Only the block for the initializer's actual type can match; an option of
                    // another type, such as --rprFomVersion under DIS, matches nothing and falls
                    // through to the error below.
                    if (myExConnInit.connectionType == ExerciseConnection.ConnectionType.DIS) {
                        switch (arg)
                        {
                            case "-s":
                            case "--siteId":
                                // Each valued option reads pCmdArgs[index], the element right
                                // after the option. A value that is not an integer goes to
                                // errorCase, whose 0 is returned for the whole parse.
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 siteId))) {
                                    return errorCase(arg);
                                }
                                ((DisExerciseConnectionInitializer)myExConnInit).site=siteId;
                                continue;
                            case "-a":
                            case "--appNumber":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 appNumber))) {
                                    return errorCase(arg);
                                }
                                ((DisExerciseConnectionInitializer)myExConnInit).application = appNumber;
                                continue;
                            case "-A":
                            case "--destAddrString":
                                ((DisExerciseConnectionInitializer)myExConnInit).destinationAddress = pCmdArgs[index];
                                continue;
                            case "--deviceAddress":
                                ((DisExerciseConnectionInitializer)myExConnInit).deviceAddress = pCmdArgs[index];
                                continue;
                            case "-P":
                            case "--disPort":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 disPort)))
                                {
                                    return errorCase(arg);
                                }
                                ((DisExerciseConnectionInitializer)myExConnInit).port = disPort;
                                continue;
                            // Under DIS -x sets the exercise id, while under HLA1516E and HLA4 it
                            // sets the federation execution name.
                            case "-x":
                            case "--exerciseId":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 exerciseId)))
                                {
                                    return errorCase(arg);
                                }
                                ((DisExerciseConnectionInitializer)myExConnInit).exercise = exerciseId;
                                continue;
                            case "--disVersion":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 disVersion)))
                                {
                                    return errorCase(arg);
                                }
                                ((DisExerciseConnectionInitializer)myExConnInit).disVersion = disVersion;
                                continue;
                            case "--multicastAddresses":
                                ((DisExerciseConnectionInitializer)myExConnInit).multicastAddreses.Add(pCmdArgs[index]);
                                continue;
                            case "--subnetMask":
                                ((DisExerciseConnectionInitializer)myExConnInit).subnetMask = pCmdArgs[index];
                                continue;
                            // A flag with no value: nothing after it is consumed, so the next
                            // argument is examined on its own.
                            case "--useAbsoluteTimestamps":
                                ((DisExerciseConnectionInitializer)myExConnInit).useAbsoluteTimestamps = true;
                                continue;
                            case "--notifyLevel":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 notifyLevel)))
                                {
                                    return errorCase(arg);
                                }
                                ((DisExerciseConnectionInitializer)myExConnInit).notifyLevel = notifyLevel;
                                continue;
                        }
                    }

                    if (myExConnInit.connectionType == ExerciseConnection.ConnectionType.HLA13) {
                        switch (arg) {
                            case "-a":
                            case "--appNumber":
                                // For the HLA types -a sets this class's application number, not a
                                // field of the initializer.
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 appID))) {
                                    return errorCase(arg);
                                }
                                myApplicationNumber = appID;
                                continue;
                            case "--rprFomVersion":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 rprValue)))
                                {
                                    return errorCase(arg);
                                }
                                ((Hla13ExerciseConnectionInitializer)myExConnInit).rprVersion = rprValue;
                                continue;
                            case "-F":
                            case "--fedFileName":
                                ((Hla13ExerciseConnectionInitializer)myExConnInit).fedFilename = pCmdArgs[index];
                                continue;
                            // Under HLA13 and HLA1516, -N is a second short form for the FOM
                            // mapper; under HLA1516E and HLA4 it sets the federate name.
                            case "-N":
                            case "-f":
                            case "--fomMapperLib":
                                ((Hla13ExerciseConnectionInitializer)myExConnInit).fomMapper = pCmdArgs[index];
                                continue;
                            case "-p":
                            case "--federateType":
                                ((Hla13ExerciseConnectionInitializer)myExConnInit).federateType = pCmdArgs[index];
                                continue;
                            case "--useAbsoluteTimestamps":
                                ((Hla13ExerciseConnectionInitializer)myExConnInit).useAbsoluteTimestamps = true;
                                continue;
                            case "--notifyLevel":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 notifyLevel)))
                                {
                                    return errorCase(arg);
                                }
                                ((Hla13ExerciseConnectionInitializer)myExConnInit).notifyLevel = notifyLevel;
                                continue;
                        }
                    }

                    // Accepts the same options as the HLA13 block, written to the HLA1516
                    // initializer.
                    if (myExConnInit.connectionType == ExerciseConnection.ConnectionType.HLA1516) {
                        switch (arg)
                        {
                            case "-a":
                            case "--appNumber":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 appID)))
                                {
                                    return errorCase(arg);
                                }
                                myApplicationNumber = appID;
                                continue;
                            case "--rprFomVersion":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 rprValue)))
                                {
                                    return errorCase(arg);
                                }
                                ((Hla1516ExerciseConnectionInitializer)myExConnInit).rprVersion = rprValue;
                                continue;
                            case "-F":
                            case "--fedFileName":
                                ((Hla1516ExerciseConnectionInitializer)myExConnInit).fedFilename = pCmdArgs[index];
                                continue;
                            case "-N":
                            case "-f":
                            case "--fomMapperLib":
                                ((Hla1516ExerciseConnectionInitializer)myExConnInit).fomMapper = pCmdArgs[index];
                                continue;
                            case "-p":
                            case "--federateType":
                                ((Hla1516ExerciseConnectionInitializer)myExConnInit).federateType = pCmdArgs[index];
                                continue;
                            case "--useAbsoluteTimestamps":
                                ((Hla1516ExerciseConnectionInitializer)myExConnInit).useAbsoluteTimestamps = true;
                                continue;
                            case "--notifyLevel":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 notifyLevel)))
                                {
                                    return errorCase(arg);
                                }
                                ((Hla1516ExerciseConnectionInitializer)myExConnInit).notifyLevel = notifyLevel;
                                continue;
                        }
                    }

                    // HLA1516E and HLA4 accept the same option set: the shared HLA options plus
                    // federate name, FOM modules, execution name and MIM module.
                    if (myExConnInit.connectionType == ExerciseConnection.ConnectionType.HLA1516E) {
                        switch (arg)
                        {
                            case "-a":
                            case "--appNumber":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 appID)))
                                {
                                    return errorCase(arg);
                                }
                                myApplicationNumber = appID;
                                continue;
                            case "--rprFomVersion":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 rprValue)))
                                {
                                    return errorCase(arg);
                                }
                                ((Hla1516eExerciseConnectionInitializer)myExConnInit).rprVersion = rprValue;
                                continue;
                            case "-F":
                            case "--fedFileName":
                                ((Hla1516eExerciseConnectionInitializer)myExConnInit).fedFilename = pCmdArgs[index];
                                continue;
                            case "-N":
                            case "--federateName":
                                ((Hla1516eExerciseConnectionInitializer)myExConnInit).federateName = pCmdArgs[index];
                                continue;
                            case "-f":
                            case "--fomMapperLib":
                                ((Hla1516eExerciseConnectionInitializer)myExConnInit).fomMapper = pCmdArgs[index];
                                continue;
                            case "-p":
                            case "--federateType":
                                ((Hla1516eExerciseConnectionInitializer)myExConnInit).federateType = pCmdArgs[index];
                                continue;
                            case "--fomModules":
                                ((Hla1516eExerciseConnectionInitializer)myExConnInit).fomModules.Add(pCmdArgs[index]);
                                continue;
                            case "-x":
                            case "--execName":
                                ((Hla1516eExerciseConnectionInitializer)myExConnInit).federationName = pCmdArgs[index];
                                continue;
                            case "--mimModule":
                                ((Hla1516eExerciseConnectionInitializer)myExConnInit).mim = pCmdArgs[index];
                                continue;
                            case "--useAbsoluteTimestamps":
                                ((Hla1516eExerciseConnectionInitializer)myExConnInit).useAbsoluteTimestamps = true;
                                continue;
                            case "--notifyLevel":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 notifyLevel)))
                                {
                                    return errorCase(arg);
                                }
                                ((Hla1516eExerciseConnectionInitializer)myExConnInit).notifyLevel = notifyLevel;
                                continue;
                        }
                    }

                    // Mirrors the HLA1516E block using the HLA4 initializer type.
                    if (myExConnInit.connectionType == ExerciseConnection.ConnectionType.HLA4) {
                        switch (arg)
                        {
                            case "-a":
                            case "--appNumber":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 appID)))
                                {
                                    return errorCase(arg);
                                }
                                myApplicationNumber = appID;
                                continue;
                            case "--rprFomVersion":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 rprValue)))
                                {
                                    return errorCase(arg);
                                }
                                ((Hla4ExerciseConnectionInitializer)myExConnInit).rprVersion = rprValue;
                                continue;
                            case "-F":
                            case "--fedFileName":
                                ((Hla4ExerciseConnectionInitializer)myExConnInit).fedFilename = pCmdArgs[index];
                                continue;
                            case "-N":
                            case "--federateName":
                                ((Hla4ExerciseConnectionInitializer)myExConnInit).federateName = pCmdArgs[index];
                                continue;
                            case "-f":
                            case "--fomMapperLib":
                                ((Hla4ExerciseConnectionInitializer)myExConnInit).fomMapper = pCmdArgs[index];
                                continue;
                            case "-p":
                            case "--federateType":
                                ((Hla4ExerciseConnectionInitializer)myExConnInit).federateType = pCmdArgs[index];
                                continue;
                            case "--fomModules":
                                ((Hla4ExerciseConnectionInitializer)myExConnInit).fomModules.Add(pCmdArgs[index]);
                                continue;
                            case "-x":
                            case "--execName":
                                ((Hla4ExerciseConnectionInitializer)myExConnInit).federationName = pCmdArgs[index];
                                continue;
                            case "--mimModule":
                                ((Hla4ExerciseConnectionInitializer)myExConnInit).mim = pCmdArgs[index];
                                continue;
                            case "--useAbsoluteTimestamps":
                                ((Hla4ExerciseConnectionInitializer)myExConnInit).useAbsoluteTimestamps = true;
                                continue;
                            case "--notifyLevel":
                                if (!(Int32.TryParse(pCmdArgs[index], out Int32 notifyLevel)))
                                {
                                    return errorCase(arg);
                                }
                                ((Hla4ExerciseConnectionInitializer)myExConnInit).notifyLevel = notifyLevel;
                                continue;
                        }
                    }

                    // Reached only when no block matched. Help and an unknown option both print
                    // help, wait for a key and return 0, so a help request also counts as a failed
                    // parse.
                    if (arg == "--help" || arg == "-h") {
                        displayCmdHelp();
                        Console.WriteLine("\nPress any key to continue...");
                        Console.ReadKey();
                        return 0;
                    } else {
                        Console.WriteLine("Error with Command: " + arg);
                        displayCmdHelp();
                        Console.WriteLine("\nPress any key to continue...");
                        Console.ReadKey();
                        return 0;
                    }
                } else {
                    Console.WriteLine("Error with Command: " + arg);
                    displayCmdHelp();
                    Console.WriteLine("\nPress any key to continue...");
                    Console.ReadKey();
                    return 0;
                }
            }
            // Returned only after every element has been handled; an empty list also yields 1.
            return 1;
        }

        /**
         * Virtual Error case for a parse command.
         * Prints out values and returns 0. 
         * @param errorString Command String to be printed
         * @retun 0
         */
        protected virtual int errorCase (String errorString) {
            // Prints the rejected option and the help text, then waits for a key; parseCmdLine
            // returns this result directly, so an override decides what a bad value does to the
            // whole parse.
            Console.WriteLine("Error with Command: " + errorString);
            displayCmdHelp();
            Console.WriteLine("\nPress any key to continue...");
            Console.ReadKey();
            return 0;
        }

        /**
         * Virtual display command help. 
         * Prints out all possible commands in initializer and proper syntax.
         */
        protected virtual void displayCmdHelp () {
            // Uses the running process's name, so the usage lines match however the executable is
            // named.
            String prName = Process.GetCurrentProcess().ProcessName;
            Console.WriteLine("To see this list of commands use:\n\t" + prName + ".exe --help or -h");
            Console.WriteLine("");
            Console.WriteLine("Brief USAGE: [command (optional second command) <input> (description)]\n");

            Console.WriteLine("\t" + prName + ".exe");
            Console.WriteLine("\tConnection Commands:");
            Console.WriteLine("\t\t[-C --connectionType <string> (Types:DIS,HLA13,HLA1516,HLA1516E)]");
            Console.WriteLine("\t\t[-a --appNumber <int> (Application Number)]");
            Console.WriteLine("\t\t[--notifyLevel <int> (Notify Level)]");
            Console.WriteLine("\t\t[--useAbsoluteTimestamp <bool> (Use Absolute Timestamps)]");
            Console.WriteLine("\tDIS Specific Commands:");
            Console.WriteLine("\t\t[-s --siteId <int> (Site Id)]");
            Console.WriteLine("\t\t[-A --destAddrString <string> (Destination Address)]");
            Console.WriteLine("\t\t[--deviceAddress <string> (Device Address)]");
            Console.WriteLine("\t\t[-P --disPort <int> (DIS Port)]");
            Console.WriteLine("\t\t[-x --exerciseId <int> (Exercise Id)]");
            Console.WriteLine("\t\t[--disVersion <int> (DIS Version)]");
            Console.WriteLine("\t\t[--multicastAddresses <string> (Multicast Addresses)] - accepted multiple times");
            Console.WriteLine("\t\t[--subnetMask <string> (Subnet Mask)]");
            Console.WriteLine("\tHLA Specific Commands:");
            Console.WriteLine("\t\t[--rprFomVersion <int> (RPR FOM Version)]");
            Console.WriteLine("\t\t[-F --fedFileName <string> (FED File Name)]");
            Console.WriteLine("\t\t[-N --federateName <string> (Federate Name)]");
            Console.WriteLine("\t\t[-f --fomMapperLib <string> (FOM Mapper)]");
            Console.WriteLine("\t\t[-p --federateType <string> (Federate Type)]");
            Console.WriteLine("\tHLA Evolved Specific Commands:");
            Console.WriteLine("\t\t[--fomModules <string> (FOM Modules)] - accepted multiple times");
            Console.WriteLine("\t\t[-x --execName <sting> (Federate Execution Name)]");
            Console.WriteLine("\t\t[--mimModule <string> (MIM Module)]");

        }

        /**
         * Virtual parse command line argument.
         * @param index Command to be parsed.
         * @return int result
         */
        protected virtual int parseCmdLineArg (int index) {
            // Parses a single option and its value, taken from myCmdArgs at index and index + 1,
            // by wrapping them in a two-element list; index + 1 must lie inside the list. Example:
            // with {"-a", "5"} and index 0, parseCmdLine sees {"-a", "5"} and returns 1.
            List<String> pCmdArgs = new List<string>();
            pCmdArgs.Add(myCmdArgs[index]);
            pCmdArgs.Add(myCmdArgs[index + 1]);
            return parseCmdLine(pCmdArgs);
        }

        //=====================================
        // Getters & Setters
        //=====================================

        public virtual List<string> cmdArgs {
            get => myCmdArgs;
            set => myCmdArgs = value;
        }
        /// <summary>
        /// Replacing the initializer here does not update connType, siteId or hostId.
        /// </summary>
        public virtual ExerciseConnectionInitializer exConnInit {
            get => myExConnInit;
            set => myExConnInit = value;
        }
        /// <summary>
        /// Setting this does not rebuild the initializer; handleConnectionType writes through this
        /// setter and initializeExConnInit then reads it.
        /// </summary>
        public virtual ExerciseConnection.ConnectionType connType {
            get => myConnType;
            set => myConnType = value;
        }
        public virtual int applicationNumber {
            get => myApplicationNumber;
            set => myApplicationNumber = value;
        }
        public virtual int siteId {
            get => mySiteId;
            set => mySiteId = value;
        }
        /// <summary>
        /// The constructor sets this to true only just before ending the process.
        /// </summary>
        public virtual bool connectionParseFail {
            get => myConnectionParseFail;
            set => myConnectionParseFail = value;
        }

        /// <summary>
        /// After initialization holds the DIS exercise number, or 2 for HLA13, HLA1516E and HLA4.
        /// </summary>
        public int hostId {
            get => myHostId;
            set => myHostId = value;
        }
    }
}
