/*
 * Publishes one beam's state: each tick sends a fresh state message built from the repository,
 * which callers fill in through bsr. Dispose sends a removal naming the beam by host id, emitter
 * number and beam number, so those fields must be set before it is called.
 */
namespace lorsaRen
{
    public class BeamPublisher
    {
        #region Member Variables
        private ExerciseConnection myExConn = null;
        private BeamStateRepository myBsr = new BeamStateRepository();
        #endregion

        #region Constructors
        public BeamPublisher(ExerciseConnection exConn)
        {
            myExConn = exConn;
        }
        #endregion

        #region Public Methods

        public BeamStateRepository bsr { get { return myBsr; } }

        public void tick(double dt)
        {
            BeamStateMessage bsm = myBsr.getStateMessage();
            myExConn.sendMessage(bsm);
        }
        #endregion

        public void Dispose()
        {
            BeamRemovedMessage brm = new BeamRemovedMessage();
            brm.hostGlobalIdentifier = this.bsr.hostGlobalIdentifier;
            // The removal's embedded index carries the emitter number that the beam belongs to.
            brm.embeddedIndex = this.bsr.emitterIdNumber;
            brm.beamIdNumber = this.bsr.beamIdNumber;
            myExConn.sendMessage(brm);
        }
    }
}
