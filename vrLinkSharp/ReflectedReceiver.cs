namespace lorsaRen
{
    /// <summary>
    /// representation of a remote receiver that is being imported into the
    /// local simulation by the VR-Link exercise connection reflector
    /// </summary>
    public class ReflectedReceiver
    {
        /// <summary>
        /// callback type of function to be called when an attribute on this ReflectedReceiver
        /// object has been updated, either by external network activity or because
        /// an attribute was set locally to the ReflectedReceiver object of the local simulation
        /// </summary>
        /// <param name="rsm">remote state has arrived, representing a state of a remote ReflectedReceiver</param>
        public delegate void postReceiverUpdate(ReceiverStateMessage rsm);

        /// <summary>
        /// fires whenever an update is set to a remote ReflectedReceiver, as communicated by
        /// a remote ReflectedReceiver publisher simulation
        /// </summary>
        public event postReceiverUpdate postUpdate;

        /// <summary>
        /// Created once and exposed only by getter, so the same repository persists across updates.
        /// </summary>
        ReceiverStateRepository myRsr = new ReceiverStateRepository();

        /// <summary>
        /// The host identifier and receiver number are stored as hostGlobalIdentifier and radioId.
        /// ReceiverPublisher.Dispose uses this pair to name the receiver it removes.
        /// </summary>
        public ReflectedReceiver(string hostGlobalIdentifier, ushort receiverNumber)
        {
            myRsr.hostGlobalIdentifier = hostGlobalIdentifier;
            myRsr.radioId = receiverNumber;
        }

        /// <summary>
        /// StateRepository for the reflected ReflectedReceiver, you get access to 
        /// the attributes of an ReflectedReceiver this way.
        /// </summary>
        public ReceiverStateRepository esr
        {
            get
            {
                return myRsr;
            }
        }

        /// <summary>
        /// This gets called whenever a state update message arrives that
        /// involves this ReflectedReceiver. Calling this method causes the "this.postUpdate" callback to be called
        /// if it has been set up by a client of this class before the update message arrived.
        /// </summary>
        /// <param name="sm">exercise state message object intended for the ReflectedReceiver object in this simulation</param>
        internal void update(ReceiverStateMessage sm)
        {
            // State is applied before postUpdate fires, so handlers reading esr see the values
            // from sm.
            myRsr.update(sm);
            // With no subscribers the update is still stored; only the notification is skipped.
            if (postUpdate != null)
            {
                postUpdate(sm);
            }
        }
    }
}
