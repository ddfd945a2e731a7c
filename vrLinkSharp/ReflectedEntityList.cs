using System.Collections.Generic;

namespace lorsaRen
{
    /// <summary>
    /// manages discovery of entities in a remote exercise connection (VR-Link exercise connection) and provides
    /// enumeration an indexed query capability to the entities it finds using its discovery conditions
    /// </summary>
    public class ReflectedEntityList
    {
        /// <summary>
        /// Guards Dispose so the handlers are removed only once.
        /// </summary>
        protected bool disposed = false;

        public delegate bool DiscoveryCondition(ReflectedEntity ent);
        public delegate void EntityDiscoveredCallback(ReflectedEntity ent);
        public delegate void EntityRemovedCallback(ReflectedEntity ent);

        ExerciseConnection myExConn;
        private Dictionary<string, ReflectedEntity> myUnprocessedEntities = new Dictionary<string, ReflectedEntity>();
        private Dictionary<string, ReflectedEntity> myEntities = new Dictionary<string, ReflectedEntity>();
        /// <summary>
        /// Kept so Dispose passes the very delegate instances that were registered.
        /// </summary>
        MessageDelegate myEntityDiscover;
        MessageDelegate myEntityRemoved;
        MessageDelegate myEntityState;

        public ReflectedEntityList(ExerciseConnection exConn)
        {
            myExConn = exConn;
            myEntityDiscover = new MessageDelegate(handleEntityDiscoveredMessage);
            myEntityRemoved = new MessageDelegate(handleEntityRemovedMessage);
            myEntityState = new MessageDelegate(handleEntityUpdatedMessage);
            // Handlers are live as soon as the constructor returns; the "" argument must match the
            // one used on removal.
            myExConn.addMessageHandler(EntityDiscoveryMessage.theName, myEntityDiscover, "");
            myExConn.addMessageHandler(EntityRemovedMessage.theName, myEntityRemoved, "");
            myExConn.addMessageHandler(EntityStateMessage.theName, myEntityState, "");
        }

        public void Dispose()
        {
            if (!disposed)
            {
                myExConn.removeMessageHandler(EntityDiscoveryMessage.theName, myEntityDiscover, "");
                myExConn.removeMessageHandler(EntityRemovedMessage.theName, myEntityRemoved, "");
                myExConn.removeMessageHandler(EntityStateMessage.theName, myEntityState, "");
                disposed = true;
            }
        }

        /// <summary>
        /// callback called when an entity is discovered ... so you can take action on it.
        /// i.e., when entities you discover meet the given criteria
        /// </summary>
        public event EntityDiscoveredCallback entityDiscovered;

        public event EntityRemovedCallback entityRemoved;

        public event DiscoveryCondition discoveryCondition;

        // query method, called whenever you wish
        public ReflectedEntity findEntity(string id)
        {
            ReflectedEntity ent = null;

            // look it up
            if (myEntities.TryGetValue(id, out ent))
            {
                // found it, return it
                return ent;
            }

            // otherwise return null if not found
            return null;
        }

        public IEnumerable<ReflectedEntity> entities
        {
            get
            {
                // A live view of the dictionary; enumerating it while a message handler adds or
                // removes an entity throws InvalidOperationException.
                return myEntities.Values;
            }
        }

        /// <summary>
        /// network receipt of entity discovery message triggers this message handler;
        /// find out whether you wish to accept the discovery notification based on any filtering
        /// that you might want to do
        /// </summary>
        /// <param name="m">discovery message arrives here</param>
        internal void handleEntityDiscoveredMessage(Message m)
        {
            // If m is not an EntityDiscoveryMessage, em is null and the next line throws.
            // Discovery only parks the entity in the unprocessed list and fires no callback; a
            // repeat discovery replaces the parked record.
            EntityDiscoveryMessage em = m as EntityDiscoveryMessage;

            // create entity info object, who knows maybe you will
            // decide not to keep it...
            ReflectedEntity ent = new ReflectedEntity(myExConn, em.id);

            // store the entity identifier from the discovery in the new object
            ent.esr.entityIdentifier = em.entityIdentifier;

            // save it in dictionary of entities, it will be moved to the entities
            // dictionary when we get a state message for the entity,
            // before then, the entities list will not acknowledge the entity's existence
            myUnprocessedEntities[em.id] = ent;
        }

        internal void handleEntityRemovedMessage(Message m)
        {
            // Same cast rule as discovery: a different message type gives null and throws below.
            EntityRemovedMessage erm = m as EntityRemovedMessage;

            ReflectedEntity ent = null;

            if (myEntities.TryGetValue(erm.id, out ent))
            {
                // The callback runs before removal, so a handler can still find the entity with
                // findEntity.
                if (entityRemoved != null)
                {
                    entityRemoved(ent);
                }
                myEntities.Remove(erm.id);
            }
            // Entities never promoted are dropped silently, with no entityRemoved callback.
            if (myUnprocessedEntities.TryGetValue(erm.id, out ent))
            {
                myUnprocessedEntities.Remove(erm.id);
            }
            // you can simply ignore the removal notification if you
            // did not yet put the entity into your entity list,
            // which would be the case if it was removed shortly after being discovered
        }

        internal void handleEntityUpdatedMessage(Message m)
        {
            EntityStateMessage esm = m as EntityStateMessage;

            // see if we have an info ent for update:

            ReflectedEntity ent = null;
            // Known entities are only updated; the discovery condition is not re-run, so a
            // promoted entity stays listed even if it no longer passes.
            if (myEntities.TryGetValue(esm.id, out ent))
            {
                // update info block data
                ent.update(esm);
                return;
            }

            // since it's not a known entity
            // see if such an unprocessed entity exists, and if so re-use it
            // to remember the update message
            if (myUnprocessedEntities.ContainsKey(esm.id))
            {
                // Reusing the parked record keeps the entityIdentifier set at discovery; a state
                // message with no prior discovery builds a record without it.
                ent = myUnprocessedEntities[esm.id];
            }
            else
            {
                // otherwise create a record
                ent = new ReflectedEntity(myExConn, esm.id);
            }

            // store the update
            ent.update(esm);

            // finally see if we should add it to the entity list
            discoverEntity(ent);
        }


        /// <summary>
        /// Determines whether the given entity meets the discovery criteria,
        /// and if it does, then it moves it from the unprocessed entities list to the current list
        /// and calls the entity discovery callback, if one has been set up
        /// </summary>
        /// <param name="ent">given entity to test for discovery criteria</param>
        internal void discoverEntity(ReflectedEntity ent)
        {
            // if the entity passes the discovery condition filter
            // then promote it to the entities list
            string id = ent.esr.id;

            // The condition is tested on every state message until it passes. A fresh record that
            // fails is stored nowhere, so the next message builds a new one.
            bool pass = false;

            // With no condition, every entity is promoted on its first state message. If several
            // handlers are subscribed, only the last one's return value is used.
            if (discoveryCondition == null)
            {
                pass = true;
            }
            else
            {
                // see if it passes the filter
                pass = discoveryCondition(ent);
            }

            if (pass)
            {
                // The indexer overwrites, so a repeated promotion for the same id replaces the
                // stored entity without error.
                myEntities[id] = ent;
                if (myUnprocessedEntities.ContainsKey(id))
                {
                    myUnprocessedEntities.Remove(id);
                }

                // call user with callback for discovery
                if (entityDiscovered != null)
                {
                    // Fired after the entity is in the list, so the handler can already look it
                    // up.
                    entityDiscovered(ent);
                }
            }
        }
    }
}
