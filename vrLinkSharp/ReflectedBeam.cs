/*
 * Represents one remote beam. The constructor fixes its identity in a BeamStateRepository, and
 * update applies each incoming state message to that repository before raising postUpdate with the
 * same message, so subscribers read already-updated state through bsr.
 */
namespace lorsaRen
{
    public class ReflectedBeam
    {
        private BeamStateRepository myBsr = new BeamStateRepository();
        #region Constructors
        public ReflectedBeam(string hostGlobalIdentifier, byte emitterIdNumber, byte beamIdNumber)
        {
            this.myBsr.hostGlobalIdentifier = hostGlobalIdentifier;
            this.myBsr.emitterIdNumber = emitterIdNumber;
            this.myBsr.beamIdNumber = beamIdNumber;
        }

        #endregion

        public BeamStateRepository bsr { get { return myBsr; } }

        #region internal methods
        internal void update(BeamStateMessage sm)
        {
            this.myBsr.update(sm);

            // The null check lets update run when no handler is subscribed.
            if (postUpdate != null)
                postUpdate(sm);
        }
        #endregion

        /// <summary>
        /// Update callback.  This is called whenever any state information is updated for this beam.
        /// </summary>

        public delegate void postBeamUpdate(BeamStateMessage bsm);
        public event postBeamUpdate postUpdate;
    }
}
