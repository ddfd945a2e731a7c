using System;

namespace lorsaRen
{
    /**
     * Publishes IFF off/on state. Requires an ExerciseConnection.
     * @ingroup CSharpVrLink
     */
    public class IffPublisher
    {
        public IffPublisher(ExerciseConnection exConn)
        {
            myExConn = exConn;
        }

        public IffStateRepository isr
        {
            get => myIsr;
        }

        /**
        * Sends out IFF states. You must call this periodically in order to
        * keep IFF data up-to-date on the exercise.
        */
        public void tick(Double dt)
        {
            // Every call sends the full current state, even if nothing has changed since the last
            // tick.
            CustomIffStateMessage isrMessage = myIsr.getStateMessage();
            myExConn.sendMessage(isrMessage);
        }

        /** Sends the IFF removed message. You must call this before destroying the IffPublisher. */
        public void Dispose()
        {
            // Removal is matched by the host identifier and the system designator, sent as the
            // embedded index. The connection must still be usable at this point.
            IffRemovedMessage removedM = new IffRemovedMessage();
            removedM.hostGlobalIdentifier = isr.hostGlobalIdentifier;
            removedM.embeddedIndex = isr.systemDesignator;
            myExConn.sendMessage(removedM);
        }

        private ExerciseConnection myExConn;
        private IffStateRepository myIsr = new IffStateRepository();
    }
}
