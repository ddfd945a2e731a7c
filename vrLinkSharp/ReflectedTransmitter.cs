using System;

namespace lorsaRen
{

    /// <summary>
    /// representation of a remote Transmitter that is being imported into the
    /// local simulation by the VR-Link exercise connection reflector
    /// </summary>
    public class ReflectedTransmitter
    {
        /// <summary>
        /// callback type of function to be called when an attribute on this Transmitter
        /// object has been updated, either by external network activity or because
        /// an attribute was set locally to the Transmitter object of the local simulation
        /// </summary>
        /// <param name="tsm">remote state has arrived, representing a state of a remote Transmitter</param>
        public delegate void postTransmitterUpdate(TransmitterStateMessage tsm);

        /// <summary>
        /// fires whenever an update is set to a remote Transmitter, as communicated by
        /// a remote Transmitter publisher simulation
        /// </summary>
        public event postTransmitterUpdate postUpdate;

        /// <summary>
        /// Created once and exposed only by getter, so the same repository persists across updates.
        /// </summary>
        TransmitterStateRepository myTsr = new TransmitterStateRepository();

        /// <summary>
        /// hostGlobalIdentifier and radioId are set before any state arrives and identify which
        /// transmitter this object reflects.
        /// </summary>
        public ReflectedTransmitter(string hostGlobalIdentifier, UInt16 radioNumber)
        {
            myTsr.hostGlobalIdentifier = hostGlobalIdentifier;
            myTsr.radioId = radioNumber;
        }

        /// <summary>
        /// StateRepository for the reflected Transmitter, you get access to 
        /// the attributes of an Transmitter this way.
        /// </summary>
        public TransmitterStateRepository esr
        {
            get
            {
                return myTsr;
            }
        }

        /// <summary>
        /// This gets called whenever a state update message arrives that
        /// involves this Transmitter. Calling this method causes the "this.postUpdate" callback to be called
        /// if it has been set up by a client of this class before the update message arrived.
        /// </summary>
        /// <param name="sm">exercise state message object intended for the Transmitter object in this simulation</param>
        internal void update(TransmitterStateMessage sm)
        {
            // State is applied before postUpdate fires, so handlers reading esr see the values
            // from sm.
            myTsr.update(sm);
            // With no subscribers the update is still stored; only the notification is skipped.
            if (postUpdate != null)
            {
                postUpdate(sm);
            }
        }
    }
}
