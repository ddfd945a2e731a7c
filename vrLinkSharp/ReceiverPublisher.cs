using System.Linq;

namespace lorsaRen
{
    /// <summary>
    /// laser receiver published capability, the part that
    /// injects the description of a publishing simulation's receiver into
    /// a VR-Link exercise for use by remote simulations
    /// </summary>
    public class ReceiverPublisher
    {
        /// <summary>
        /// exConn is stored as given; tick and Dispose dereference it, so a null connection fails
        /// on first use.
        /// </summary>
        public ReceiverPublisher(ExerciseConnection exConn)
        {
            myExConn = exConn;
        }

        ExerciseConnection myExConn;

        /// <summary>
        /// Created once with the publisher and exposed only by getter, so callers edit it in place
        /// between ticks.
        /// </summary>
        ReceiverStateRepository myRsr = new ReceiverStateRepository();

        /// <summary>
        /// receiver description, can be modified in place without special setter call
        /// </summary>
        public ReceiverStateRepository rsr
        {
            get
            {
                return myRsr;
            }
        }


        /// <summary>
        /// invokes publication of the object's state to the VR-Link exercise connection,
        /// this is called on a regular frame update schedule determined by the exercise connection
        /// </summary>
        /// <param name="dt">elapsed real frame time update in seconds, not supported yet in VR-Link, an anticipated parameter</param>
        public void tick(double dt)
        {
            // The full state is sent on every tick; dt is not used.
            ReceiverStateMessage m = myRsr.getStateMessage();
            myExConn.sendMessage(m);

        }

        /// <summary>
        /// call before destroying the object to remove it from the exercise
        /// </summary>
        public void Dispose()
        {
            // Removal is keyed by host identifier and radioId as embedded index, so these must not
            // change after publishing. Calling this twice sends two removals.
            ReceiverRemovedMessage m = new ReceiverRemovedMessage();
            m.hostGlobalIdentifier = rsr.hostGlobalIdentifier;
            m.embeddedIndex = rsr.radioId;
            myExConn.sendMessage(m);
        }
    }
}
