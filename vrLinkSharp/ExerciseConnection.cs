using System;
using System.Collections.Generic;

namespace lorsaRen
{ 
    /// <summary>
    /// This is used to create a connection to a message network,
    /// as determined by the initializer.
    /// </summary>
    public class ExerciseConnection : IDisposable
    {
        public enum ConnectionType
        {
            DIS,
            HLA13,
            HLA1516,
            HLA1516E,
            HLA4
        }

        // Use the singleton factory pattern to create an ExerciseConnection
        // by using a set of initial parameters via the appropriate
        // intializer -- thus we get the ability to pass the appropriate
        // initializer into the appropriate MessageInterfaceFactory.create()
        // to get back the appropriate concrete message interface class.
        // The interface to ExerciseConnection will not change -- regardless
        // of which MessageInterface is created.  The callers will pass the
        // right ExerciseConnectionInitializer into the ExerciseConnection
        // constructor to get the job done.
        protected MessageInterface myMessageInterface;
        protected MessageInterface.MessageHandler myMessageCallback;
        protected bool disposed;
        /// <summary>
        /// Plain handlers, keyed by message type name. The four tables below are keyed by
        /// UniversalHla object or interaction class name.
        /// </summary>
        protected Dictionary<string, MessageDelegate> myMessageHandlers = new Dictionary<string, MessageDelegate>();
        protected Dictionary<string, MessageDelegate> myUniDiscoveredHandlers = new Dictionary<string, MessageDelegate>();
        protected Dictionary<string, MessageDelegate> myUniRemovedHandlers = new Dictionary<string, MessageDelegate>();
        protected Dictionary<string, MessageDelegate> myUniUpdatedHandlers = new Dictionary<string, MessageDelegate>();
        protected Dictionary<string, MessageDelegate> myUniInteractionHandlers = new Dictionary<string, MessageDelegate>();

        public ExerciseConnection(ExerciseConnectionInitializer exConnInit)
        {
            clock = new Clock();

            // The interface must exist before the addMessageHandler calls below, because each
            // first registration sends a subscription through it.
            myMessageInterface = MessageInterfaceFactory.create(exConnInit);
            // Shared through the static messageInterface(). Each new connection replaces it, so
            // that method returns the latest one.
            theMessageInterface = myMessageInterface;

            // Add in handler for messages coming in from the communication network.
            myMessageCallback = new MessageInterface.MessageHandler(dispatchMessage);
            // Incoming messages reach dispatchMessage through this event. The four handlers below
            // then forward UniversalHla messages on by class name.
            myMessageInterface.messageDispatch += myMessageCallback;

            // I don't want the ExerciseConnection to dispatch to generallized handlers
            // for these messages, it should do its own thing with them.
            myUniDiscoverHandler = new MessageDelegate(handleUniDiscoveredMessage);
            myUniRemovedHandler = new MessageDelegate(handleUniRemovedMessage);
            myUniStateHandler = new MessageDelegate(handleUniUpdatedMessage);
            myUniInteractionHandler = new MessageDelegate(handleUniInteractionMessage);
            addMessageHandler(UniversalHlaObjDiscoveryMessage.theName, myUniDiscoverHandler);
            addMessageHandler(UniversalHlaObjRemovedMessage.theName, myUniRemovedHandler);
            addMessageHandler(UniversalHlaObjStateMessage.theName, myUniStateHandler);
            addMessageHandler(UniversalHlaInteractionMessage.theName, myUniInteractionHandler);
        }

        public Clock clock { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The interface is shut down at most once; later calls do nothing.
            if (!disposed)
            {
                myMessageInterface.shutdown();
                disposed = true;
            }
        }

        public static MessageInterface messageInterface()
        {
            return theMessageInterface;
        }

        /**
         * Adds a message dispatch handler. The handler is called when drainInput()
         * processes a message of the specified type.
         * Params: 
         * messageType, type of message to route to the message handler:
         * del, handler to call when messageType encountered.
         * uniClsName - defaults to "", is an optional parameter in messages that are
         * used only to dispatch UniversalHla messages. Not needed for non-UniversalHla
         * messages.
         */
        public void addMessageHandler(String messageType, MessageDelegate del, string uniClsName = "")
        {
            // An empty class name selects the plain table keyed by message type. Only the first
            // handler for a key sends a subscription; later ones are chained onto the same
            // delegate. Adding one delegate twice makes it run twice.
            if (uniClsName == "")
            {
                if (myMessageHandlers.ContainsKey(messageType))
                    myMessageHandlers[messageType] += del;
                else
                {
                    myMessageHandlers[messageType] = del;
                    sendSubscribe(messageType, true, uniClsName);
                }
            }
            else
            {
                // With a class name, the handler goes into the table for that UniversalHla message
                // type, keyed by class name. Any other message type is ignored.
                if (messageType == UniversalHlaObjDiscoveryMessage.theName)
                {
                    if (myUniDiscoveredHandlers.ContainsKey(uniClsName))
                        myUniDiscoveredHandlers[uniClsName] += del;
                    else
                    {
                        myUniDiscoveredHandlers[uniClsName] = del;
                        sendSubscribe(messageType, true, uniClsName);
                    }
                }
                else if (messageType == UniversalHlaObjRemovedMessage.theName)
                {
                    if (myUniRemovedHandlers.ContainsKey(uniClsName))
                        myUniRemovedHandlers[uniClsName] += del;
                    else
                    {
                        myUniRemovedHandlers[uniClsName] = del;
                        sendSubscribe(messageType, true, uniClsName);
                    }
                }
                else if (messageType == UniversalHlaObjStateMessage.theName)
                {
                    if (myUniUpdatedHandlers.ContainsKey(uniClsName))
                        myUniUpdatedHandlers[uniClsName] += del;
                    else
                    {
                        myUniUpdatedHandlers[uniClsName] = del;
                        sendSubscribe(messageType, true, uniClsName);
                    }
                }
                else if (messageType == UniversalHlaInteractionMessage.theName)
                {
                    if (myUniInteractionHandlers.ContainsKey(uniClsName))
                        myUniInteractionHandlers[uniClsName] += del;
                    else
                    {
                        myUniInteractionHandlers[uniClsName] = del;
                        sendSubscribe(messageType, true, uniClsName);
                    }
                }
            }
        }

        public void removeMessageHandler(String messageType, MessageDelegate del, string uniClsName = "")
        {
            // An unsubscribe is sent only once the last delegate for the type is gone. Removing a
            // delegate that was never added leaves the entry unchanged.
            if (uniClsName == "" && myMessageHandlers.ContainsKey(messageType))
            {
                myMessageHandlers[messageType] -= del;
                if (myMessageHandlers[messageType] == null)
                    myMessageHandlers.Remove(messageType);
                if (myMessageHandlers.ContainsKey(messageType) == false)
                    sendSubscribe(messageType, false, uniClsName);
            }
            else if (uniClsName != "")
            {
                // An unrecognised message type gives null, and nothing is removed.
                Dictionary<string, MessageDelegate> handlers =
                    messageType == UniversalHlaObjDiscoveryMessage.theName ? myUniDiscoveredHandlers :
                    messageType == UniversalHlaObjRemovedMessage.theName ? myUniRemovedHandlers :
                    messageType == UniversalHlaObjStateMessage.theName ? myUniUpdatedHandlers :
                    messageType == UniversalHlaInteractionMessage.theName ? myUniInteractionHandlers : null;
                if (handlers != null && handlers.ContainsKey(uniClsName))
                {
                    handlers[uniClsName] -= del;
                    if (handlers[uniClsName] == null)
                    {
                        handlers.Remove(uniClsName);
                        sendSubscribe(messageType, false, uniClsName);
                    }
                }
            }
        }

        /**
         * This does processing of network messages, feeds data structures
         * maintained by the exercise connection, and invokes message
         * dispatch handlers.  Call it frequently!
         */
        public void drainInput(double maxTime)
        {
            // reset the simulation time
            SetSimTimeMessage setSimTimeMessage = new SetSimTimeMessage();
            // This is sent before tick, so the simulation time is updated ahead of any input that
            // tick processes.
            setSimTimeMessage.time = clock.simTime;
            myMessageInterface.sendMessage(setSimTimeMessage);

            myMessageInterface.tick(maxTime);
        }

        /**
         * Send a message out explicitly over the network.
         */
        public void sendMessage(Message m)
        {
            myMessageInterface.sendMessage(m);
        }

        /**
         * Given a message, invokes the message dispatch handler(s) indicated
         * by message.name.
         */
        public void dispatchMessage(ref Message m)
        {
            // Messages whose name has no registered handler are dropped.
            if (myMessageHandlers.TryGetValue(m.name, out MessageDelegate handler))
            {
                handler(m);
            }
        }

        // These are handlers for discovering dynamically defined UniversalHla
        // objects and interactions.  Because the object class names will be
        // unpredictable we handle this in a more complicated way than the
        // "normal" messages. These called from the interface class.
        public void handleUniDiscoveredMessage(Message msg)
        {
            // This is registered under this message type's name, so msg is expected to be that
            // type. Anything else makes m null and the lookup throw.
            UniversalHlaObjDiscoveryMessage m = msg as UniversalHlaObjDiscoveryMessage;
            if (myUniDiscoveredHandlers.TryGetValue(m.objClass, out MessageDelegate handler))
            {
                handler(m);
            }
        }
        /// <summary>
        /// msg must be a UniversalHlaObjRemovedMessage, for the same reason.
        /// </summary>
        public void handleUniRemovedMessage(Message msg)
        {
            UniversalHlaObjRemovedMessage m = msg as UniversalHlaObjRemovedMessage;
            if (myUniRemovedHandlers.TryGetValue(m.objClass, out MessageDelegate handler))
            {
                handler(m);
            }
        }
        /// <summary>
        /// msg must be a UniversalHlaObjStateMessage, for the same reason.
        /// </summary>
        public void handleUniUpdatedMessage(Message msg)
        {
            UniversalHlaObjStateMessage m = msg as UniversalHlaObjStateMessage;
            if (myUniUpdatedHandlers.TryGetValue(m.objClass, out MessageDelegate handler))
            {
                handler(m);
            }
        }
        /// <summary>
        /// msg must be a UniversalHlaInteractionMessage, for the same reason.
        /// </summary>
        public void handleUniInteractionMessage(Message msg)
        {
            UniversalHlaInteractionMessage m = msg as UniversalHlaInteractionMessage;
            if (myUniInteractionHandlers.TryGetValue(m.objClass, out MessageDelegate handler))
            {
                handler(m);
            }
        }

        // Event Id methods

        /** Records the current event id. */
        public int currentEventId
        {
            get => myCurrentEventId;
            set => myCurrentEventId = value;
        }

        /** Increments and returns the event id. */
        public Int32 nextEventId()
        {
            // Increments before returning, so the first call returns 1 from the default of 0. Past
            // int.MaxValue it wraps to int.MinValue unless checked arithmetic is on.
            myCurrentEventId++;
            return myCurrentEventId;
        }

        static private MessageInterface theMessageInterface;
        protected MessageDelegate myUniDiscoverHandler;
        protected MessageDelegate myUniRemovedHandler;
        protected MessageDelegate myUniStateHandler;
        protected MessageDelegate myUniInteractionHandler;
        private int myCurrentEventId;

        /** Return true of the VR-Link license is OK. */
        public static bool CheckVRLinkLicense()
        {
            bool returnValue = false;
            // IntPtr.Size is 4 only in a 32-bit process, so the native library matching the
            // process bitness is called.
            if (IntPtr.Size == 4)
            {
                returnValue = ManagedInterfaceDll32.checkVrlLicense();
            }
            else
            {
                returnValue = ManagedInterfaceDll64.checkVrlLicense();
            }
            return (returnValue);
        }

        /** Sends a subscribe or unsubscribe request for the given message type. */
        protected void sendSubscribe(string messageType, bool subscribed, string uniClsName)
        {
            // Interaction is the default; object-state types switch it to Object below.
            SubscribeMessage.SubscribeType sType =
                SubscribeMessage.SubscribeType.Interaction;
            string mtype = null;
            // Message names map to class names prefixed with ":". The UniversalHla types use the
            // caller's class name, so an empty name gives just ":". Names not listed, including
            // the UniversalHla discovery and removal messages, send nothing.
            switch (messageType)
            {
                case "AcknowledgeMessage": mtype = ":Acknowledge"; break;
                case "ActionRequestMessage": mtype = ":ActionRequest"; break;
                case "ActionResponseMessage": mtype = ":ActionResponse"; break;
                case "AttributeChangeRequestMessage": mtype = ":AttributeChangeRequest"; break;
                case "CollisionMessage": mtype = ":Collision"; break;
                case "DataMessage": mtype = ":Data"; break;
                case "DetonateMessage": mtype = ":Detonate"; break;
                case "EmitterStateMessage":
                    mtype = ":Emitter"; sType = SubscribeMessage.SubscribeType.Object; break;
                case "BeamStateMessage":
                    mtype = ":Beam"; sType = SubscribeMessage.SubscribeType.Object; break;
                case "CustomIffStateMessage":
                    mtype = ":IFF"; sType = SubscribeMessage.SubscribeType.Object; break;
                case "EntityStateMessage":
                    mtype = ":Entity"; sType = SubscribeMessage.SubscribeType.Object; break;
                case "EventReportMessage": mtype = ":EventReport"; break;
                case "FireMessage": mtype = ":Fire"; break;
                case "ReceiverStateMessage":
                    mtype = ":Receiver"; sType = SubscribeMessage.SubscribeType.Object; break;
                case "SetDataMessage": mtype = ":SetData"; break;
                case "SignalMessage": mtype = ":Signal"; break;
                case "StartResumeMessage": mtype = ":StartResume"; break;
                case "StopFreezeMessage": mtype = ":StopFreeze"; break;
                case "TransmitterStateMessage":
                    mtype = ":Transmitter"; sType = SubscribeMessage.SubscribeType.Object; break;
                case "UniversalHlaInteractionMessage":
                    mtype = ":" + uniClsName; break;
                case "UniversalHlaObjStateMessage":
                    mtype = ":" + uniClsName; sType = SubscribeMessage.SubscribeType.Object; break;
                default:
                    break;
            }

            if (mtype != null)
            {
                SubscribeMessage sm = new SubscribeMessage();
                sm.className = mtype;
                sm.subscribed = subscribed;
                sm.subscriptionType = sType;
                myMessageInterface.sendMessage(sm);
            }
        }
    }
}
