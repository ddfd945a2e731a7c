/*
 * Publishes one simulated entity over an exercise connection for about ten seconds of simulated
 * time. The command line is parsed into a connection initializer, which gets settings for the
 * chosen protocol before the remaining arguments are parsed. A connection and an entity publisher
 * are then built from it. A single fire message is sent, and then a fixed 50 ms loop sets the
 * clock, drains input, and moves the entity in a straight line. The loop writes each frame's state
 * into the publisher's repository before calling its tick, and the publisher is disposed before
 * the connection it was built on.
 */
using lorsaRen;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace talk_Sharp
{
    class talk
    {
        static void Main(string[] args)
        {
            // The process id is used twice: as the suffix of the federate type name and as the
            // application id, so concurrent runs get distinct values.
            int appId = Process.GetCurrentProcess().Id;
            String fedType = "talk-Sharp" + appId;

            ApplicationInitializer appInit = new ApplicationInitializer(args);
            List<String> remainingCmdLineArgs = new List<String>(appInit.cmdArgs);
            // A failed connection parse ends the program before any initializer casts or
            // connection setup.
            if (appInit.connectionParseFail)
                return;

            // Each branch casts the initializer to the subtype that matches its connection type. A
            // type with no branch keeps the initializer's existing settings.
            if( appInit.exConnInit.connectionType == ExerciseConnection.ConnectionType.DIS)
            {
                DisExerciseConnectionInitializer di = (DisExerciseConnectionInitializer)appInit.exConnInit;
                // These protocol settings are assigned before the remaining command-line arguments
                // are parsed below.
                di.disVersion = 7;
            }
            else if (appInit.exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA13)
            {
                Hla13ExerciseConnectionInitializer hi = (Hla13ExerciseConnectionInitializer)appInit.exConnInit;
                hi.rprVersion = 2.0;
                hi.federationName = "MAK-ONE-2025";
                hi.fedFilename = "MAK-RPR2-1-10.fed";
            }
            else if (appInit.exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA1516)
            {
                Hla1516ExerciseConnectionInitializer hi = (Hla1516ExerciseConnectionInitializer)appInit.exConnInit;
                hi.rprVersion = 2.0;
                hi.federationName = "MAK-ONE-2025";
                hi.fedFilename = "MAK-RPR2-1-10.xml";
            }
            else if (appInit.exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA1516E)
            {
                Hla1516eExerciseConnectionInitializer hi = (Hla1516eExerciseConnectionInitializer)appInit.exConnInit;
                hi.rprVersion = 2.0;
                hi.federationName = "MAK-ONE-2025";
                hi.fedFilename = "RPR_FOM_v2.0_1516-2010.xml";
                hi.federateType = fedType;
                // The HLA4 branch repeats this module list with the same entries, so an edit to
                // one list needs the same edit to the other.
                List<String> mods = new List<String>(new String[] {
                    "NETN-BASE.xml",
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
                    "RPR-MAK_Experimental_IFF-4.xml", } );
                hi.fomModules = mods;
            }
            else if (appInit.exConnInit.connectionType == ExerciseConnection.ConnectionType.HLA4)
            {
                Hla4ExerciseConnectionInitializer hi = (Hla4ExerciseConnectionInitializer)appInit.exConnInit;
                hi.rprVersion = 2.0;
                hi.federationName = "MAK-ONE-2025";
                hi.fedFilename = "RPR_FOM_v2.0_1516-2010.xml";
                hi.federateType = fedType;
                List<String> mods = new List<String>(new String[] {
                    "NETN-BASE.xml",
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
                    "RPR-MAK_Experimental_IFF-4.xml", } );
                hi.fomModules = mods;
            }

            // A zero result from parsing the remaining arguments exits before any connection is
            // opened.
            if (appInit.parseCmdLine(remainingCmdLineArgs) == 0)
                return;
            appInit.setApplicationId(appId);

            ExerciseConnection exConn = new ExerciseConnection(appInit.exConnInit);
            EntityType entityType = new EntityType(1, 2, 225, 1, 9, 0, 0);
            EntityPublisher epub = new EntityPublisher(exConn);
            // The repository belongs to the publisher, and its fields are what each tick
            // publishes.
            EntityStateRepository esr = epub.esr;
            esr.type = entityType;
            esr.guise = entityType;
            // The id joins site, host and the connection's next event id with colons; for example,
            // site 1, host 2 and event 5 give "1:2:5".
            esr.id = String.Format("{0}:{1}:{2}", appInit.siteId, appInit.hostId, exConn.nextEventId());
            esr.entityIdentifier = esr.id;

            // Define an ENU trans into topocentric coordinates with the
            // topo origin on the ocean surface.
            double originLat = MathHelper.DegreesToRadians(35.69976);
            double originLong = MathHelper.DegreesToRadians(-121.326577);
            // Inverting the geocentric-to-topocentric transform gives the
            // topocentric-to-geocentric mapping that is applied to orientation, position and
            // velocity.
            CoordinateTransform topoToGeoc = CoordinateTransform.inverse(CoordinateTransform.geocToTopoTransform(originLat, originLong));

            esr.markingText = "VR-Link";
            // Zero Tait-Bryan angles in the local frame are converted once, so the published
            // orientation stays fixed for the whole run.
            esr.worldOrientation = topoToGeoc.eulerTrans( new TaitBryan(0.0,0.0,0.0) );

            // Position and velocity are kept in the local frame and converted to world values
            // every frame.
            Vector3d pos = new Vector3d( 0.0, 0.0, -100.0 );
            Vector3f velocity = new Vector3f( 20f, 0.0f, 0.0f );

            // One fire message is sent before the loop, with the entity's own id as both the
            // firing and the target id.
            FireMessage fire = new FireMessage();
            fire.targetId = esr.id;
            fire.firingId = esr.id;
            exConn.sendMessage( fire );

            Clock clk = exConn.clock;

            double tick = 0.05;
            double next_time = 0.0;
            
            Stopwatch watch = new Stopwatch();
            watch.Start();

            while (next_time <= 10.0)
            {
                long startTime = watch.ElapsedMilliseconds;
                // The simulation time is set before draining input and publishing, so both use
                // this frame's time.
                clk.setSimTime(next_time);
                exConn.drainInput(-1);

                // The conversion happens before the tick, so the published state is the position
                // before this frame's advance.
                esr.worldPosition = topoToGeoc.coordTrans(pos);
                esr.worldVelocity = topoToGeoc.vecTrans(velocity);

                epub.tick(tick);

                // Only the first axis advances: 20 × 0.05 = 1 unit per frame, about 200 units over
                // the run.
                pos[0] += velocity[0] * tick;

                next_time += tick;

                long frameTime = watch.ElapsedMilliseconds - startTime;
                // A frame over 50 ms would give a negative sleep, which Thread.Sleep rejects. For
                // example, a 12 ms frame sleeps 38 ms, while a 60 ms frame is clamped and sleeps
                // the full 50 ms.
                if (frameTime > 50)
                    frameTime = 0;

                Thread.Sleep( (int)(tick*1000) - (int)frameTime);
            }

            epub.Dispose();
            exConn.Dispose();
        }
    }
}
