/*
 * Runs one simulated aircraft as a console program. Main builds a connection initializer from the
 * command line and sets protocol-specific versions and object-model files. It then checks the
 * license, opens the exercise connection, registers logging handlers for emitter and beam
 * messages, and creates a VehicleSim from the settings. A fixed-step loop then sets the clock,
 * reads a key, drains incoming messages and ticks the vehicle, sleeping out the rest of each step.
 * The loop ends on Q or Escape, or a set delay after the vehicle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;
using lorsaRen;

namespace f18 {
    /// <summary>
    /// Holds only the six message delegates; Main creates one instance to register them.
    /// </summary>
    class f18 {
        protected MessageDelegate newEmitterDelegate;
        protected MessageDelegate emitterStateDelegate;
        protected MessageDelegate emitterRemovedDelegate;
        protected MessageDelegate newBeamDelegate;
        protected MessageDelegate beamStateDelegate;
        protected MessageDelegate beamRemovedDelegate;

        static void Main(string[] args) {
            // The process id keeps each running copy distinct. It is appended to the name given to
            // the initializer and set as the application id. It is also added with a space to
            // init.name, so a name "F18" with pid 4321 becomes "F18 4321".
            int pid = Process.GetCurrentProcess().Id;
            string name = "VR-Link F18";
            name += pid;
            f18Init init = new f18Init(args, name);
            init.setApplicationId(pid);
            string firstName = init.name;
            firstName += " " + pid;
            init.name = firstName;

            // Set RPR version and FOM modules
            if (init.exConnInit.connectionType == ExerciseConnection.ConnectionType.DIS) {
                DisExerciseConnectionInitializer disInit = (DisExerciseConnectionInitializer)init.exConnInit;
                disInit.disVersion = 7;
            } else if (init.exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA13) {
                Hla13ExerciseConnectionInitializer hlaInit = (Hla13ExerciseConnectionInitializer)init.exConnInit;
                hlaInit.rprVersion = 2.0;
                hlaInit.federationName = "MAK-ONE-2025";
                hlaInit.fedFilename = "MAK-RPR2-1-10.fed";
                hlaInit.federateType = firstName;
            } else if (init.exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA1516) {
                Hla1516ExerciseConnectionInitializer hlaInit = (Hla1516ExerciseConnectionInitializer)init.exConnInit;
                hlaInit.rprVersion = 2.0;
                hlaInit.federationName = "MAK-ONE-2025";
                hlaInit.fedFilename = "MAK-RPR2-1-10.xml";
                hlaInit.federateType = firstName;
            } else if (init.exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA1516E) {
                Hla1516eExerciseConnectionInitializer hlaInit = (Hla1516eExerciseConnectionInitializer)init.exConnInit;
                hlaInit.rprVersion = 2.0;
                hlaInit.federationName = "MAK-ONE-2025";
                hlaInit.fedFilename = "RPR_FOM_v2.0_1516-2010.xml";
                hlaInit.federateType = firstName;
                // The 1516e and HLA 4 branches also load this list of object-model modules; the
                // two lists are identical.
                List<String> moduleList = new List<String>(new String[] {
                    "NETN-BASE.xml", "NETN-ETR.xml",
                    "NETN-Physical.xml", "NETN-METOC.xml", "NETN-MRM.xml",
                    "MAK-Physical-2_evolved.xml", "MAK-Aerodrome-1_evolved.xml", "MAK-METOC-3_evolved.xml",
                    "MAK-VRFExt-12_evolved.xml", "MAK-DIGuy-7_evolved.xml", "MAK-LgrControl-2_evolved.xml",
                    "MAK-VRFAggregate-7_evolved.xml", "MAK-DynamicTerrain-2_evolved.xml",
                    "MAK-VRLExt-3_evolved.xml", "MAK-DER-1_evolved.xml",
                    "RPR-Enumerations_Experimental_IFF.xml", "RPR-MAK_Experimental_IFF-4.xml"});
                hlaInit.fomModules = moduleList;
            } else if (init.exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA4) {
                Hla4ExerciseConnectionInitializer hlaInit = (Hla4ExerciseConnectionInitializer)init.exConnInit;
                hlaInit.rprVersion = 2.0;
                hlaInit.federationName = "MAK-ONE-2025";
                hlaInit.fedFilename = "RPR_FOM_v2.0_1516-2010.xml";
                hlaInit.federateType = firstName;
                List<String> moduleList = new List<String>(new String[] {
                    "NETN-BASE.xml", "NETN-ETR.xml",
                    "NETN-Physical.xml", "NETN-METOC.xml", "NETN-MRM.xml",
                    "MAK-Physical-2_evolved.xml", "MAK-Aerodrome-1_evolved.xml", "MAK-METOC-3_evolved.xml",
                    "MAK-VRFExt-12_evolved.xml", "MAK-DIGuy-7_evolved.xml", "MAK-LgrControl-2_evolved.xml",
                    "MAK-VRFAggregate-7_evolved.xml", "MAK-DynamicTerrain-2_evolved.xml",
                    "MAK-VRLExt-3_evolved.xml", "MAK-DER-1_evolved.xml",
                    "RPR-Enumerations_Experimental_IFF.xml", "RPR-MAK_Experimental_IFF-4.xml"});
                hlaInit.fomModules = moduleList;
            }

            // The license is checked after configuration but before any connection exists, so an
            // unlicensed run exits without opening one.
            if (!ExerciseConnection.CheckVRLinkLicense()) {
                Console.WriteLine("VR-Link License Not Found, Exiting...");
                return;
            }

            ExerciseConnection exConn = new ExerciseConnection(init.exConnInit);

            // This instance exists only to register the emitter and beam logging handlers.
            f18 f18 = new f18();
            f18.init(exConn);

            // The reflected lists track remote entities, emitters and beams on the connection. rel
            // goes to the vehicle, which uses it to pick targets and to find them again at
            // detonation.
            ReflectedEntityList rel = new ReflectedEntityList(exConn);
            ReflectedEmitterList relist = new ReflectedEmitterList(exConn);
            ReflectedBeamList rbl = new ReflectedBeamList(exConn);

            // DIS ids take the form site:application:entity, for example 1:3001:1. The HLA kinds
            // use the display name, and any other connection type leaves the id empty.
            string entityId = "";
            if (init.connType == ExerciseConnection.ConnectionType.DIS) {
                entityId = string.Format("{0}:{1}:{2}",
                    ((DisExerciseConnectionInitializer)init.exConnInit).site,
                    ((DisExerciseConnectionInitializer)init.exConnInit).application,
                    init.entityNumber);
            } else if (init.connType == ExerciseConnection.ConnectionType.HLA13 ||
                      init.connType == ExerciseConnection.ConnectionType.HLA1516 ||
                      init.connType == ExerciseConnection.ConnectionType.HLA1516E ||
                      init.connType == ExerciseConnection.ConnectionType.HLA4) {
                entityId = init.name;
            }

            EntityType type = new EntityType(init.entityTypeString);

            // Latitude and longitude are converted to radians here because VehicleSim passes them
            // straight to the coordinate transform.
            VehicleSim vehicle = new VehicleSim(MathHelper.DegreesToRadians(init.refLatitude),
                                                MathHelper.DegreesToRadians(init.refLongitude),
                                                exConn, rel, entityId, type, init.name, init.markings,
                                                init.deadReckonAlgorithm, init.haveArtParts);

            // Must come after construction and before the first simTick, which relies on the
            // motion state set here.
            vehicle.init(init.initialPosition, init.initialSpeed,
                         init.initialHeading, init.initialTurnRadius,
                         init.initialPitch, init.autoRoll, init.initialRoll);

            help();

            // Simulation time starts at 0 and grows by deltaTime each pass, however long the pass
            // took.
            double simTime = 0.0;
            Clock exClock = exConn.clock;

            bool running = true;

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // Main Loop
            while (running) {
                long elapsedStart = stopwatch.ElapsedMilliseconds;

                exClock.setSimTime(simTime); // Set time from outside because in this example we simulate faster than wall clock time.

                // Q or Escape has already disposed the vehicle and its connection. The vehicle's
                // second Dispose after the loop does nothing because of its disposed flag.
                if (keybrdTick(vehicle) == 0)
                    break;

                exConn.drainInput(-1.0);      // No wait, just drain available incoming messages. A sim could spend all its effort just managing keyboard input otherwise.

                // simTick takes care of ESR and emitter PDUs. Rel is updated elsewhere...
                vehicle.simTick(init.deltaTime);

                // Stop once the vehicle has been destroyed for long enough
                if (vehicle.isDestroyed && exClock.simTime > (vehicle.timeDestroyed + init.destroyedToFinalDelay)) {
                    // Example: destroyed at 12.0 with a delay of 5, the loop ends on the first
                    // pass whose clock is past 17.0.
                    break;
                }

                // Advanced after the tick, so the next pass sets the clock one step later.
                simTime += init.deltaTime;

                // This pass's work time is subtracted from the step, so each pass takes about
                // deltaTime of wall time. With deltaTime 0.05, 12 ms of work leaves a 38 ms sleep.
                // Work over 50 ms is counted as 0, giving a full-step sleep.
                long computationTime = stopwatch.ElapsedMilliseconds - elapsedStart;
                if (computationTime > 50) {
                        computationTime = 0;
                }
                int sleepTime = (int)(init.deltaTime * 1000) - (int)(computationTime);
                // Math.Max stops a negative sleep: for example, deltaTime 0.02 with 30 ms of work
                // would give -10.
                Thread.Sleep(Math.Max(0, sleepTime));
            }

            // Reached only through a break. The vehicle's Dispose unregisters its handlers and
            // disposes its entity publisher before the entity list is disposed.
            vehicle.Dispose();
            rel.Dispose();
        }

        static void help() {
            Console.WriteLine("Usage Information:");
            Console.WriteLine("'f' key fires a munition at the nearest vehicle");
            Console.WriteLine("'e' key toggles emitter system for this aircraft");
            Console.WriteLine("'h' prints usage information");
            Console.WriteLine("'q/Q' Quits");
        }

        /// <summary>
        /// Non-blocking: a key is read only if one is already waiting, without echo, so the loop
        /// never stalls on input. Only Q and Escape return 0, after disposing the vehicle and its
        /// connection.
        /// </summary>
        static int keybrdTick(VehicleSim vehicle) { // returns 1 if the user wants to keep going, 0 o.w.
            if (Console.KeyAvailable) {
                var keyInput = Console.ReadKey(true);
                switch (keyInput.Key) {
                    case ConsoleKey.Escape:
                    case ConsoleKey.Q: {
                            vehicle.Dispose();
                            vehicle.exConn.Dispose();
                            return 0;
                        }
                    case ConsoleKey.F: {
                            // Aims at the nearest other reflected entity; ignored while a munition
                            // is still in flight.
                            vehicle.fireMunition();
                            break;
                        }
                    case ConsoleKey.E: {
                            // Each press flips emissions, creating or disposing the emitter and
                            // beam publishers.
                            vehicle.toggleEmissions();
                            break;
                        }
                    case ConsoleKey.H: {
                            help();
                            break;
                        }
                    default: {
                            Console.WriteLine("Unrecognized command key " + keyInput.Key);
                            break;
                        }
                }
            }
            return 1;
        }

        /// <summary>
        /// Registers the six logging handlers. An exception from any registration is printed and
        /// swallowed, and the remaining registrations are skipped, so the program runs on without
        /// them.
        /// </summary>
        private void init(ExerciseConnection exConn) {
            // Set up message delegates.
            newEmitterDelegate = new MessageDelegate(NewEmitterCallback);
            emitterStateDelegate = new MessageDelegate(EmitterStateCallback);
            emitterRemovedDelegate = new MessageDelegate(EmitterRemovedCallback);
            newBeamDelegate = new MessageDelegate(NewBeamCallback);
            beamStateDelegate = new MessageDelegate(BeamStateCallback);
            beamRemovedDelegate = new MessageDelegate(BeamRemovedCallback);
            try {
                // Set the message delegates
                exConn.addMessageHandler(EmitterDiscoveryMessage.theName, newEmitterDelegate, "");
                exConn.addMessageHandler(EmitterStateMessage.theName, emitterStateDelegate, "");
                exConn.addMessageHandler(EmitterRemovedMessage.theName, emitterRemovedDelegate, "");
                exConn.addMessageHandler(BeamDiscoveryMessage.theName, newBeamDelegate, "");
                exConn.addMessageHandler(BeamStateMessage.theName, beamStateDelegate, "");
                exConn.addMessageHandler(BeamRemovedMessage.theName, beamRemovedDelegate, "");
            } catch (System.Exception e) {
                Console.WriteLine("Init exception: " + e.Message);
            }
        }

        // This is the call back for new emitters
        internal void NewEmitterCallback(Message m) {
            // Display a message that we have a new emitter
            EmitterDiscoveryMessage emitMsg = m as EmitterDiscoveryMessage;
            // Each callback casts with as and prints the message's name and host identifier; none
            // of them changes any state.
            Console.WriteLine("New emitter received: " + emitMsg.name + " entity id: " + emitMsg.hostGlobalIdentifier + ".");
        }

        internal void EmitterStateCallback(Message m) {
            // Display a message that we have a new state
            EmitterStateMessage emitMsg = m as EmitterStateMessage;
            Console.WriteLine("Emitter state received: " + emitMsg.name + " entity id: " + emitMsg.hostGlobalIdentifier + ".");
        }

        // This is the callback for emitter removed messages
        internal void EmitterRemovedCallback(Message m) {
            // Display a message that we removed the emitter
            EmitterRemovedMessage removeMsg = m as EmitterRemovedMessage;
            // Same pattern for emitter removal: only the removed emitter's name and host
            // identifier are printed.
            Console.WriteLine("Emitter removed received: " + removeMsg.name + " entity id: " + removeMsg.hostGlobalIdentifier + ".");
        }

        // This is the call back for new beams
        internal void NewBeamCallback(Message m) {
            // Display a message that we have a new beam
            BeamDiscoveryMessage beamMsg = m as BeamDiscoveryMessage;
            Console.WriteLine("New beam received: " + beamMsg.name + " entity id: " + beamMsg.hostGlobalIdentifier + ".");
        }

        internal void BeamStateCallback(Message m) {
            // Display a message that we have a beam state update
            BeamStateMessage beamMsg = m as BeamStateMessage;
            // Prints the beam's name and host identifier on each beam state message received.
            Console.WriteLine("Beam state received: " + beamMsg.name + " entity id: " + beamMsg.hostGlobalIdentifier + ".");
        }

        // Call back for beam removed.  Display a message that we removed a beam
        internal void BeamRemovedCallback(Message m) {
            // Display a message
            BeamRemovedMessage removeMsg = m as BeamRemovedMessage;
            // Prints the removed beam's name and host identifier; no list or vehicle state is
            // touched.
            Console.WriteLine("Beam removed received: " + removeMsg.name + " entity id: " + removeMsg.hostGlobalIdentifier + ".");
        }
    }
}
