using System;

namespace lorsaRen
{

    /// <summary>
    /// representation of a remote entity that is being imported into the
    /// local simulation by the VR-Link exercise connection reflector
    /// </summary>
    public class ReflectedEntity
    {
        /// <summary>
        /// callback type of function to be called when an attribute on this entity
        /// object has been updated, either by external network activity or because
        /// an attribute was set locally to the entity object of the local simulation
        /// </summary>
        /// <param name="esm">remote state has arrived, representing a state of a remote entity</param>
        public delegate void postEntityUpdate(EntityStateMessage esm);

        /// <summary>
        /// fires whenever an update is set to a remote entity, as communicated by
        /// a remote entity publisher simulation
        /// </summary>
        public event postEntityUpdate postUpdate;

        /// <summary>
        /// Lives as long as the entity; esr has no setter, so handlers can keep a reference to it.
        /// </summary>
        EntityStateRepository myEsr = new EntityStateRepository();

        public ReflectedEntity(ExerciseConnection conn, string id)
        {
            // Identity and clock are set before any update arrives; conn must not be null.
            myEsr.id = id;
            myEsr.clock = conn.clock;
        }

        /// <summary>
        /// StateRepository for the reflected entity, you get access to 
        /// the attributes of an entity this way.  To enumerate attribute names and values in this entity, use
        ///     foreach (KeyValuePair<string, Object> kvp in ent.esr) { ... }
        /// </summary>
        public EntityStateRepository esr
        {
            get
            {
                return myEsr;
            }
        }

        /// <summary>
        /// This gets called whenever a state update message arrives that
        /// involves this entity. Calling this method causes the "this.postUpdate" callback to be called
        /// if it has been set up by a client of this class before the update message arrived.
        /// </summary>
        /// <param name="sm">exercise state message object intended for the entity object in this simulation</param>
        internal void update(EntityStateMessage sm)
        {
            // The repository is updated before the callback, so handlers reading esr see the new
            // values.
            esr.update(sm);
            // With no subscribers the state is still stored; only the notification is skipped.
            if (postUpdate != null)
            {
                postUpdate(sm);
            }
        }
    }
}
