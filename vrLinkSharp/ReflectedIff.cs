/*
 * Represents one remote IFF system, with its host identifier, system designator and system type
 * fixed at construction. update applies each CustomIffStateMessage to the IffStateRepository
 * before raising postUpdate with that message, so subscribers see the new state through isr.
 */
namespace lorsaRen
{
    public class ReflectedIff
    {
        private IffStateRepository myIsr = new IffStateRepository();
        #region Constructors
        public ReflectedIff(string hostGlobalIdentifier, byte systemDesignator, IffStateMessage.SystemType systemType)
        {
            this.myIsr.hostGlobalIdentifier = hostGlobalIdentifier;
            this.myIsr.systemDesignator = systemDesignator;
            this.myIsr.systemType = systemType;
           
        }

        #endregion

        public IffStateRepository isr { get { return myIsr; } }

        #region internal methods
        internal void update(CustomIffStateMessage sm)
        {
            this.myIsr.update(sm);

            // The null check lets update run when no handler is subscribed.
            if (postUpdate != null)
                postUpdate(sm);
        }
        #endregion

        /// <summary>
        /// Update callback.  This is called whenever any state information is updated for this IFF system.
        /// </summary>

        public delegate void postIffUpdate(CustomIffStateMessage esm);
        public event postIffUpdate postUpdate;
    }
}
