using System.Collections.Generic;

namespace lorsaRen
{
    /// <summary>
    /// Tracks remote emitters. A discovery message only parks an emitter as pending; the emitter
    /// joins the list when a state message arrives and discoveryCondition accepts it.
    /// </summary>
    public class ReflectedEmitterList
    {
        #region Event Code
        /// <summary>
        /// Callback prototype for when a new emitter is added to the list.  
        /// </summary>
        public delegate void EmitterDiscoveredCallback(ReflectedEmitter emm);
        /// <summary>
        /// Event for when a new emitter is added to the list.  This event is called once when the emitter passes the 
        /// discoveryCondition 'test'
        /// </summary>
        public event EmitterDiscoveredCallback emitterDiscovered; 
        /// <summary>
        /// callback prototype for when an emitter is removed from the list.  
        /// </summary>
        public delegate void EmitterRemovedCallback(ReflectedEmitter emm);
        /// <summary>
        /// event for when an emitter is removed from the list.  This is called when the emitter removed message 
        /// is received.
        /// </summary>
        public event EmitterRemovedCallback emitterRemoved;


        /// <summary>
        /// This is the callback prototype that the user can provide in order to affect how me manage when
        /// to apply the discoveryCallback method.    This will be used to check whether the newly discovered
        /// emitter will be added to the list.  Default is true.
        /// </summary>
        public delegate bool DiscoveryCondition(ReflectedEmitter emm);
        /// <summary>
        /// This is the condition that the user can provide in order to affect how me manage when the 
        /// callback method is applied.  This will be called before the 'emitterDiscovered' event. 
        /// </summary>
        public event DiscoveryCondition discoveryCondition;

        #endregion

        #region Member Variables
        private ExerciseConnection myExConn = null;
        private MessageDelegate myEmitterDiscover;
        private MessageDelegate myEmitterRemoved;
        private MessageDelegate myEmitterState;
        protected bool disposed = false;
        /// <summary>
        /// Pending emitters are kept apart from the accepted ones that findEmitter and emitters
        /// return.
        /// </summary>
        private Dictionary<EmitterIdentifier, ReflectedEmitter> myUnprocessedEmitters = new Dictionary<EmitterIdentifier, ReflectedEmitter>();
        private Dictionary<EmitterIdentifier, ReflectedEmitter> myEmitters = new Dictionary<EmitterIdentifier, ReflectedEmitter>();
        #endregion

        public ReflectedEmitterList(ExerciseConnection exConn)
        {
            myExConn = exConn;

            myEmitterDiscover = new MessageDelegate(handleEmitterDiscoveredMessage);
            myEmitterRemoved = new MessageDelegate(handleEmitterRemovedMessage);
            myEmitterState = new MessageDelegate(handleEmitterUpdatedMessage);

            // The connection keeps these delegates until Dispose removes them, so an undisposed
            // list goes on handling messages.
            myExConn.addMessageHandler(EmitterDiscoveryMessage.theName, myEmitterDiscover, "");
            myExConn.addMessageHandler(EmitterRemovedMessage.theName, myEmitterRemoved, "");
            myExConn.addMessageHandler(EmitterStateMessage.theName, myEmitterState, "");
        }

        public void Dispose()
        {
            // Repeated calls do nothing.
            if (!disposed)
            {
                myExConn.removeMessageHandler(EmitterDiscoveryMessage.theName, myEmitterDiscover, "");
                myExConn.removeMessageHandler(EmitterRemovedMessage.theName, myEmitterRemoved, "");
                myExConn.removeMessageHandler(EmitterStateMessage.theName, myEmitterState, "");
                disposed = true;
            }
        }

        #region Public Methods 
        public ReflectedEmitter findEmitter(string hostGlobalIdentifier, byte emitterNumber)
        {
            ReflectedEmitter e = null;
            EmitterIdentifier eid = new EmitterIdentifier(hostGlobalIdentifier, emitterNumber);
            if (myEmitters.TryGetValue(eid, out e))
            {
                return e;
            }
            return null;
        }

        public IEnumerable<ReflectedEmitter> emitters { get { return myEmitters.Values; } }

        #endregion

        #region Message Handlers

        /// <summary>
        /// Dictionary key. Equality and hashing use the same two fields, so a key changed after
        /// insertion would be lost.
        /// </summary>
        private class EmitterIdentifier
        {
            public EmitterIdentifier(string hostGlobalId, byte emitterId)
            {
                this.emitterNumber = emitterId;
                this.hostGlobalIdentifier = hostGlobalId;
            }
            public byte emitterNumber { get; set; }
            public string hostGlobalIdentifier { get; set; }

            public override bool Equals(object obj)
            {
                EmitterIdentifier e = (obj as EmitterIdentifier);
                // String == is ordinal and treats two null identifiers as equal.
                return e != null && emitterNumber == e.emitterNumber && hostGlobalIdentifier == e.hostGlobalIdentifier;
            }

            public override int GetHashCode()
            {
                var hashCode = 2076460515;
                hashCode = hashCode * -1521134295 + emitterNumber.GetHashCode();
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(hostGlobalIdentifier);
                return hashCode;
            }
        }

        internal void handleEmitterDiscoveredMessage(Message m)
        {
            EmitterDiscoveryMessage edm = m as EmitterDiscoveryMessage;
            // Only the low byte of embeddedIndex is kept: 300 becomes 44.
            ReflectedEmitter e = new ReflectedEmitter(edm.hostGlobalIdentifier, (byte)edm.embeddedIndex);
            EmitterIdentifier eid = new EmitterIdentifier(edm.hostGlobalIdentifier, (byte)edm.embeddedIndex);
            // A repeated discovery replaces the pending entry, and no event is raised here.
            myUnprocessedEmitters[eid] = e;
        }

        internal void handleEmitterRemovedMessage(Message m)
        {
            EmitterRemovedMessage erm = m as EmitterRemovedMessage;
            EmitterIdentifier eid = new EmitterIdentifier(erm.hostGlobalIdentifier, (byte)erm.embeddedIndex);
            ReflectedEmitter e = null;
            if (myEmitters.TryGetValue(eid, out e))
            {
                // The event fires before removal, so a handler can still look the emitter up.
                if (emitterRemoved != null)
                    emitterRemoved(e);
                myEmitters.Remove(eid);
            }
            if (myUnprocessedEmitters.TryGetValue(eid, out e))
            {
                myUnprocessedEmitters.Remove(eid);
            }
        }

        internal void handleEmitterUpdatedMessage(Message m)
        {
            EmitterStateMessage esm = m as EmitterStateMessage;
            ReflectedEmitter e = null;
            EmitterIdentifier eid = new EmitterIdentifier(esm.hostGlobalIdentifier, (byte)esm.embeddedIndex);
            // An accepted emitter is only updated, and no discovery event fires again.
            if(myEmitters.TryGetValue(eid, out e))
            {
                e.update(esm);
            }
            else
            {
                if (myUnprocessedEmitters.ContainsKey(eid))
                {
                    e = myUnprocessedEmitters[eid];
                }
                else
                {
                    e = new ReflectedEmitter(esm.hostGlobalIdentifier, (byte)esm.embeddedIndex);
                }

                e.update(esm);
         
                // discoverEmitter rebuilds the key from emm.esr, which must match eid, or the
                // pending entry is not cleared.
                discoverEmitter(e);
              
            }
        }

        internal void discoverEmitter(ReflectedEmitter emm)
        {
            EmitterIdentifier eid = new EmitterIdentifier(emm.esr.hostGlobalIdentifier, emm.esr.emitterIdNumber);
            bool candidateIsValid = false;
            // A multicast condition returns only its last subscriber's result.
            if (this.discoveryCondition == null)
                candidateIsValid = true;
            else
                candidateIsValid = discoveryCondition(emm);
      
            // A rejected emitter is not listed, and every later state message tests it again.
            if (candidateIsValid)
            {
                myEmitters[eid] = emm;
                if (myUnprocessedEmitters.ContainsKey(eid))
                    myUnprocessedEmitters.Remove(eid);
                if (emitterDiscovered != null)
                    emitterDiscovered(emm);
            }
        }
        #endregion
    }
}
