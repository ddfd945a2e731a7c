namespace listen_Sharp {
  using System;
  using System.Diagnostics;
  using System.Collections.Generic;
  using System.Threading;
  using lorsaRen;
  /// <summary>
  /// This program listens on a federation and reports the entity state PDU
  /// received.  It doesn't PDL or DB or route the PDUs to da server, so it's 
  /// a pretty basic program.
  /// IT does allow one to listen to a federation without having to open GAF
  /// or work with command line parms, etc.
  /// lets one see what is on the span also.
  /// </summary>
  class listen {

    protected MessageDelegate newEntityDelegate;
    protected MessageDelegate entityStateDelegate;
    protected MessageDelegate newTransmitterDelegate;
    protected MessageDelegate transmitterStateDelegate;


    /// <summary>
    /// Main processes command line arguments and runs the main program loop.
    /// </summary>

    static void Main(string[] args) {
      // get the process id.  We will use this as the application ID.
      int procId = Process.GetCurrentProcess().Id;
      String title = "listen-Sharp";
      // Appending the process id, e.g. 4312 giving "listen-Sharp4312", makes the federate type
      // used for HLA1516E and HLA4 differ between concurrent runs.
      title += procId;

      // Process the command line before anything else
      ApplicationInitializer appInit = new ApplicationInitializer(args);
      // Copied before any defaults are set. The defaults below are written first so that the parse
      // after them can override them.
      List<string> remainingArgs = new List<string>(appInit.cmdArgs);
      if (appInit.connectionParseFail) {
        return; // Error messages already printed
      }
      ///////// Set application specific default information here ///////////////
      if (appInit.exConnInit.connectionType == ExerciseConnection.ConnectionType.DIS) {
        // DIS protocol version to use
        DisExerciseConnectionInitializer disInit = (DisExerciseConnectionInitializer)appInit.exConnInit;
        // Set before parseCmdLine, so a DIS version given on the command line still wins.
        disInit.disVersion = 7;
      } else if (appInit.exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA13) {
        Hla13ExerciseConnectionInitializer hla13Init = (Hla13ExerciseConnectionInitializer)appInit.exConnInit;
        hla13Init.rprVersion = 2.0; // RPR FOM version to use
        hla13Init.federationName = "MAK-ONE-2025";
        hla13Init.fedFilename = "MAK-RPR2-1-10.fed";
      } else if (appInit.exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA1516) {
        Hla1516ExerciseConnectionInitializer hla16Init = (Hla1516ExerciseConnectionInitializer)appInit.exConnInit;
        hla16Init.rprVersion = 2.0; // RPR FOM version to use
        hla16Init.federationName = "MAK-ONE-2025";
        hla16Init.fedFilename = "MAK-RPR2-1-10.xml";
      } else if (appInit.exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA1516E) {
        Hla1516eExerciseConnectionInitializer hla16eInit = (Hla1516eExerciseConnectionInitializer)appInit.exConnInit;
        hla16eInit.rprVersion = 2.0;
        hla16eInit.federationName = "MAK-ONE-2025";
        hla16eInit.fedFilename = "RPR_FOM_v2.0_1516-2010.xml";
        hla16eInit.federateType = title;
        // Assigned as a new list, which replaces any modules the initializer already held instead
        // of adding to them.
        List<string>
        fomModules = new List<string>(new string[] {"NETN-BASE.xml",
                                        "NETN-ETR.xml",
                                        "NETN-Physical.xml",
                                        "NETN-METOC.xml",
                                        "NETN-MRM.xml",
                                        "MAK-Physical-2_evolved.xml",
                                        "MAK-Aerodrome-1_evolved.xml",
                                        "MAK-METOC-3_evolved.xml",
                                        "MAK-VRFExt-12_evolved.xml",
                                        "MAK-DIGuy-7_evolved.xml",
                                        "MAK-LgrControl-2_evolved.xml",
                                        "MAK-VRFAggregate-7_evolved.xml",
                                        "MAK-DynamicTerrain-2_evolved.xml",
                                        "MAK-VRLExt-3_evolved.xml",
                                        "MAK-DER-1_evolved.xml",
                                        "RPR-Enumerations_Experimental_IFF.xml",
                                        "RPR-MAK_Experimental_IFF-4.xml"});
        hla16eInit.fomModules = fomModules;
      } else if (appInit.exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA4) {
        Hla4ExerciseConnectionInitializer hla4Init = (Hla4ExerciseConnectionInitializer)appInit.exConnInit;
        hla4Init.rprVersion = 2.0;
        hla4Init.federationName = "MAK-ONE-2025";
        hla4Init.fedFilename = "RPR_FOM_v2.0_1516-2010.xml";
        hla4Init.federateType = title;
        List<string>
        fomModules = new List<string>(new string[] {"NETN-BASE.xml",
                                        "NETN-ETR.xml",
                                        "NETN-Physical.xml",
                                        "NETN-METOC.xml",
                                        "NETN-MRM.xml",
                                        "MAK-Physical-2_evolved.xml",
                                        "MAK-Aerodrome-1_evolved.xml",
                                        "MAK-METOC-3_evolved.xml",
                                        "MAK-VRFExt-12_evolved.xml",
                                        "MAK-DIGuy-7_evolved.xml",
                                        "MAK-LgrControl-2_evolved.xml",
                                        "MAK-VRFAggregate-7_evolved.xml",
                                        "MAK-DynamicTerrain-2_evolved.xml",
                                        "MAK-VRLExt-3_evolved.xml",
                                        "MAK-DER-1_evolved.xml",
                                        "RPR-Enumerations_Experimental_IFF.xml",
                                        "RPR-MAK_Experimental_IFF-4.xml"});
        hla4Init.fomModules = fomModules;
      }
      ////////////////// End specific set up /////////////
      if (appInit.parseCmdLine(remainingArgs) == 0) {
        return; // Error messages already printed
      }
      // Establish connection to exercise
      appInit.setApplicationId(procId);
      ExerciseConnection exConn = new ExerciseConnection(appInit.exConnInit);

      listen mainClass = new listen();
      mainClass.init(exConn);

      // Must be after exercise connection is identified and initialized.
      ReflectedEntityList entityCache = new ReflectedEntityList(exConn);
      ReflectedTransmitterList transmitterCache = new ReflectedTransmitterList(exConn);
      //Main program loop
      Clock clock = exConn.clock;
      Double loopInterval = 0.05; // Loop interval in seconds (50 ms)
      Double simTime = 0.0; // local simulation time in seconds, starts at 0

      Stopwatch stopwatch = new Stopwatch();
      stopwatch.Start();

      while (true) {
        long procStart = stopwatch.ElapsedMilliseconds;

        // set the time
        clock.setSimTime(simTime);

        int rv = keybrdTick(); // handle keyboard input
        // Allows for termination of simulation from program's standard input
        if (rv == 0) {
          exConn.Dispose(); // See the .net Dispose pattern for more information
          break; // exit program
        }
        // handle incoming messages.
        // Must drain outgoing also, which is done automatically.
        exConn.drainInput(-1.0); 
        // Sim time advances by a fixed 0.05 s each pass, however long the pass took. It falls
        // behind wall-clock time whenever a pass overruns.
        simTime = simTime + loopInterval;
        // Measured before the reports below are printed. Printing time is therefore not subtracted
        // from the sleep, and a large cache stretches each pass past 50 ms.
        long procTime = stopwatch.ElapsedMilliseconds - procStart;



        // report the reflected entities and transmitters
        foreach (ReflectedEntity re in entityCache.entities) {
          re.esr.printDataToConsole();
          Console.WriteLine("timeStamp: " + re.esr.timeStamp);
        }
        foreach (ReflectedTransmitter rt in transmitterCache.transmitters) {
          Console.WriteLine("transmitter: " + rt.esr.ToString());
          TransmitterStateRepository tsr = rt.esr;
          Console.WriteLine("SysType: {0} ", tsr.modulationType.mySystem);
          Console.WriteLine("Params Count: {0} ", tsr.modulationParameters.Count);
          Console.WriteLine("Transmitter embeddedIndex:" + tsr.radioId + ".");
          Console.WriteLine("Transmitter entityId:" + tsr.hostEntityIdentifier + ".");
          Console.WriteLine("Transmitter globalId:" + tsr.hostGlobalIdentifier + ".");
          List<byte> mbl = tsr.modulationParameters;
          // The five fields take 2+2+2+4+2 = 12 bytes at offsets 0, 2, 4, 6 and 10. Shorter lists
          // are not decoded, and bytes past the twelfth are ignored. BitConverter reads in the
          // host's byte order.
          if (mbl.Count >= 12) {
            byte[] bl = mbl.ToArray();
            int i = 0;
            Int16 FHNETID = BitConverter.ToInt16(bl, i); i += 2;
            Int16 HopSetID = BitConverter.ToInt16(bl, i); i += 2;
            Int16 LockoutSetID = BitConverter.ToInt16(bl, i); i += 2;
            Int32 fhTimeOffset = BitConverter.ToInt32(bl, i); i += 4;
            Int16 tsk = BitConverter.ToInt16(bl, i);
            Console.WriteLine("Modulation params FHNETID: " + FHNETID + ". ");
            Console.WriteLine("Modulation params HopSetID: " + HopSetID + ". ");
            Console.WriteLine("Modulation params LockoutSetID: " + LockoutSetID + ". ");
            Console.WriteLine("Modulation params FHSyncTimeOffset: " + fhTimeOffset + ". ");
            Console.WriteLine("Modulation params TSK: " + tsk + ". ");
          }

        }
        // Thread.Sleep throws for a negative time other than -1, so a pass that ran past 50 ms is
        // clamped. A procTime of 12 sleeps 38 ms, while a procTime of 70 is reset to 0 and sleeps
        // the full 50.
        if (procTime > 50) procTime = 0;
        // Sleep for rest of loop interval so CPU cycles are given to other 
        // processes
        Thread.Sleep((int)(loopInterval * 1000) - (int)procTime); 
      }

      // Reached only through the break on Esc or Q, after exConn has already been disposed.
      entityCache.Dispose(); // removes reference to entityCache
      transmitterCache.Dispose(); // removes reference to transmitterCache
    }

    /// <summary>
    /// This is an example of how to read commands from the keyboard and 
    /// take actions.
    /// </summary>
    static private int keybrdTick() {
      //Console input processing
      if (Console.KeyAvailable) {
        ConsoleKeyInfo key = Console.ReadKey(true);
        // Allows for termination of simulation from program's standard input
        switch (key.Key) {
          case ConsoleKey.Escape:
          case ConsoleKey.Q:
            return 0;
          default:
            Console.WriteLine("Unrecognized command key " + key.Key);
            break;
        }
      }
      return 1; // successful keyboard processing
    }

    /// <summary>
    /// listen application-specific methods created
    /// </summary>

    private void init(ExerciseConnection exConn) {
      newEntityDelegate = NewEntityCallback;
      entityStateDelegate = EntityStateCallback;
      newTransmitterDelegate = NewTransmitterCallback;
      transmitterStateDelegate = TransmitterStateCallback;

      // A failure is printed and the program carries on. Handlers after the call that threw are
      // not registered.
      try {
        exConn.addMessageHandler(EntityDiscoveryMessage.theName, newEntityDelegate, "");
        exConn.addMessageHandler(EntityStateMessage.theName, entityStateDelegate, "");
        exConn.addMessageHandler(TransmitterStateMessage.theName, transmitterStateDelegate, "");
        exConn.addMessageHandler(TransmitterDiscoveryMessage.theName, newTransmitterDelegate, "");
      } catch (Exception e) {
        Console.WriteLine("Init exception: " + e.Message);
      }
    }
    /// <summary>
    /// The app calls this when it gets a new entity
    /// </summary>
    internal void NewEntityCallback(Message m) {
      // Registered only under EntityDiscoveryMessage.theName, so the cast is expected to match.
      // Any other message type gives null here, and the next line then throws.
      EntityDiscoveryMessage em = m as EntityDiscoveryMessage;
      Console.WriteLine("New Entity received: " + em.name + " entity id: " + em.id + ".");
    }
    /// <summary>
    /// The app calls this when it get an entity state
    /// </summary>
    internal void EntityStateCallback(Message m) {
      EntityStateMessage em = m as EntityStateMessage;
      Console.WriteLine("Entity state received: " + em.name + " entity id: " + em.id + ".");
    }
    internal void NewTransmitterCallback(Message m) {
      TransmitterDiscoveryMessage em = m as TransmitterDiscoveryMessage;
      Console.WriteLine("New Transmitter received: " + em.name +
        " entity id: " + em.embeddedIndex + ".");
    }
    /// <summary>
    /// The app calls this when it gets a transmitter state
    /// </summary>
    internal void TransmitterStateCallback(Message m) {
      TransmitterStateMessage em = m as TransmitterStateMessage;
      Console.WriteLine("Transmitter embeddedIndex:" + em.embeddedIndex + ".");
      Console.WriteLine("Transmitter entityId:" + em.hostEntityIdentifier + ".");
      Console.WriteLine("Transmitter globalId:" + em.hostGlobalIdentifier + ".");
      Console.WriteLine("Transmitter spread spectrum:" + em.modulationType + ".");
      Console.WriteLine("Transmitter spread spectrum type: {0} .", em.modulationType);
      TransmitterStateMessage.ModulationType modType = em.modulationType;
      TransmitterStateMessage.ModulationSystemType modSys = modType.mySystem;
      Console.WriteLine("Transmitter ModType: {0} .", modType);
      Console.WriteLine("Transmitter ModSysType: {0} .", modSys);
      Console.WriteLine("Transmitter entity id:" + em.embeddedIndex + ".");
      List<byte> mbl = em.modulationParameters;
      // Same 12-byte layout and host byte order as the report loop in Main.
      if (mbl.Count >= 12) {
        byte[] bl = mbl.ToArray();
        int i = 0;
        Int16 FHNETID = BitConverter.ToInt16(bl, i); i += 2;
        Int16 HopSetID = BitConverter.ToInt16(bl, i); i += 2;
        Int16 LockoutSetID = BitConverter.ToInt16(bl, i); i += 2;
        Int32 fhTimeOffset = BitConverter.ToInt32(bl, i); i += 4;
        Int16 tsk = BitConverter.ToInt16(bl, i);
        Console.WriteLine("Modulation params FHNETID: " + FHNETID + ". ");
        Console.WriteLine("Modulation params HopSetID: " + HopSetID + ". ");
        Console.WriteLine("Modulation params LockoutSetID: " + LockoutSetID + ". ");
        Console.WriteLine("Modulation params FHSyncTimeOffset: " + fhTimeOffset + ". ");
        Console.WriteLine("Modulation params TSK: " + tsk+ ". ");
      }
    }
  }
}
