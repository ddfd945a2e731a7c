/*
 * Publishes a local emitter's state over an exercise connection. Callers fill esr, each tick
 * builds a fresh state message from it and sends it, and Dispose sends a removal message with the
 * same host identifier and emitter number.
 */
namespace lorsaRen
{
    public class EmitterPublisher
    {
        #region Member Variables
        private ExerciseConnection myExConn = null;
        private EmitterStateRepository myEsr = new EmitterStateRepository();
        #endregion

        #region Constructors
        public EmitterPublisher(ExerciseConnection exConn)
        {
            myExConn = exConn;
        }
        #endregion

        #region Public Methods

        public EmitterStateRepository esr { get { return myEsr; } }

        public void tick(double dt)
        {
            
            EmitterStateMessage esm = myEsr.getStateMessage();
            myExConn.sendMessage(esm);
        }
        #endregion

        public void Dispose()
        {

            EmitterRemovedMessage esm = new EmitterRemovedMessage();
            // Identity is read from esr when Dispose runs, so it must still match what the ticks
            // sent.
            esm.hostGlobalIdentifier = this.esr.hostGlobalIdentifier;
            esm.embeddedIndex = this.esr.emitterIdNumber;
            myExConn.sendMessage(esm);

        }

    }
}
