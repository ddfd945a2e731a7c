/*
 * Represents one remote emitter. Its identity is fixed at construction, and update applies each
 * state message to the EmitterStateRepository before raising postUpdate with that message, so
 * subscribers see the new state through esr.
 */
namespace lorsaRen
{
    public class ReflectedEmitter
    {
        private EmitterStateRepository myEsr = new EmitterStateRepository();
        #region Constructors
        public ReflectedEmitter(string hostGlobalIdentifier, byte emitterIdNumber)
        {
            this.myEsr.hostGlobalIdentifier = hostGlobalIdentifier;
            this.myEsr.emitterIdNumber = emitterIdNumber;
        }

        #endregion

        public EmitterStateRepository esr { get { return myEsr; } }

        #region internal methods
        internal void update(EmitterStateMessage sm)
        {
            this.myEsr.update(sm);

            // The null check lets update run when no handler is subscribed.
            if (postUpdate != null)
                postUpdate(sm);
        }
        #endregion

        /// <summary>
        /// Update callback.  This is called whenever any state information is updated for this emitter.
        /// </summary>

        public delegate void postEmitterUpdate(EmitterStateMessage esm);
        public event postEmitterUpdate postUpdate;
    }
}
