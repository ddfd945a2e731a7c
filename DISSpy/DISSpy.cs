/*
 * Connects reception to the display. The constructor starts the receiver, creates the view
 * manager, runs initialize on each listed decoder and helper, and loads plugins. Each tick then
 * drains the queued datagrams into PDUs for the views, ticks the views, and draws the Spy menu and
 * the log window. PDUs are built and handled on the thread that calls tick, while the receive
 * thread only fills the queue.
 */
using System;
using DIS;
using ImGuiNET;

namespace DISSpy
{
    /// <summary>
    /// The core of DIS Spy: receives DIS datagrams, turns them into PDUs for the views and draws the views
    /// </summary>
    public class DISSpy
    {
        public DISSpy(DISSpyApp app, int port, string adapter)
        {
            myApp = app;
            myLogger = new Logger("DISSpy.log");
            // The receive thread starts here, so datagrams can queue up before the views and
            // decoders exist; they are only taken from the queue in tick.
            myDataManager = new DataManager(port, adapter);
            myViewManager = new ViewManager(this);

            // All decoder registration runs here in the constructor, before the first tick turns
            // any datagram into a PDU.
            EventSystemMessageBundleDecoder.initialize();
            VrfStatePropertyDecoder.initialize();
            VrfObjectDataVersionDecoder.initialize();
            VrfPropertyDataVersionDecoder.initialize();
            MessageVersionSupportedDecoder.initialize();
            ObjectLabelDecoder.initialize();
            EchelonIdDecoder.initialize();
            OverlayParentDecoder.initialize();
            VrfSimulatedDecoder.initialize();
            SessionIdDecoder.initialize();
            ObjectTypeDecoder.initialize();
            IsSubordinateOfForceDecoder.initialize();
            IndependentlyTaskedDecoder.initialize();
            UnderFireDecoder.initialize();
            HasPlanDecoder.initialize();
            ExecutingPlanDecoder.initialize();
            IsCurrentlyTaskedDecoder.initialize();
            RulesOfEngagementDecoder.initialize();
            RangeItemsDecoder.initialize();
            ExtendedDataDecoder.initialize();
            BoundingVolumeDecoder.initialize();
            BoundingVolumeOffsetDecoder.initialize();
            UuidDecoder.initialize();
            SensorKilledDecoder.initialize();

            // These receive this DISSpy, so they run after myViewManager and myDataManager are
            // assigned.
            EntitySingleBackend.initialize(this);
            EntityTimeout.initialize(this);
            VelocityRightDirection.initialize(this);

            // Plugins load last, after every built-in decoder and helper is set up.
            new PluginManager(this).loadPlugins();
        }

        public ViewManager myViewManager;
        public DataManager myDataManager;

        /// <summary>
        /// Hands the datagrams received since the last call to the views, as PDUs
        /// </summary>
        public void processDatagrams()
        {
            // Loops until the queue is empty, so it also takes datagrams that arrive while it
            // runs.
            while (myDataManager.tryGetDatagram(out Datagram d))
            {
                try
                {
                    myViewManager.newPdu(myPduFactory.createPdu(d));
                }
                catch (Exception e)
                {
                    // A datagram that fails to become a PDU, or that a view throws on, is logged
                    // with its sender and skipped, and the loop goes on.
                    Util.Warn.print("Bad PDU from {0}: {1}", d.address, e.Message);
                }
            }
        }

        /// <summary>
        /// Called every frame, between ImGui's new frame and its render
        /// </summary>
        public void tick(double dt)
        {
            // PDUs go in before the views tick, so the views see this frame's data.
            processDatagrams();
            myViewManager.tick(dt);

            if (ImGui.BeginMainMenuBar())
            {
                if (ImGui.BeginMenu("Spy"))
                {
                    if (ImGui.MenuItem("Reset Views"))
                    {
                        myViewManager.reset();
                    }
                    // Passing the flag by ref lets the menu item toggle the log window directly.
                    ImGui.MenuItem("Log Window", "", ref myLogger.showLogWindow);
                    if (ImGui.MenuItem("Exit"))
                    {
                        myApp.Exit();
                    }
                    ImGui.EndMenu();
                }
                ImGui.EndMainMenuBar();
            }

            myLogger.doUi();
        }

        public void shutdown()
        {
            // The receiver stops first, closing its socket and joining its thread, before the
            // logger shuts down.
            myDataManager.shutdown();
            myLogger.shutdown();
        }

        private DISSpyApp myApp;
        private Logger myLogger;
        private PduFactory myPduFactory = new PduFactory();
    }
}
