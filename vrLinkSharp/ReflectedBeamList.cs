using System.Collections.Generic;

namespace lorsaRen
{
    /// <summary>
    /// Tracks remote beams. A discovery message only parks a beam as pending; the beam joins the
    /// list when a state message arrives and discoveryCondition accepts it.
    /// </summary>
    public class ReflectedBeamList
    {
        #region Event Code
        /// <summary>
        /// Callback prototype for when a new beam is added to the list.  
        /// </summary>
        public delegate void BeamDiscoveredCallback(ReflectedBeam beam);
        /// <summary>
        /// Event for when a new beam is added to the list.  This event is called once when the beam passes the 
        /// discoveryCondition 'test'
        /// </summary>
        public event BeamDiscoveredCallback beamDiscovered; 
        /// <summary>
        /// callback prototype for when a beam is removed from the list.  
        /// </summary>
        public delegate void BeamRemovedCallback(ReflectedBeam beam);
        /// <summary>
        /// event for when a beam is removed from the list.  This is called when the beam removed message 
        /// is received.
        /// </summary>
        public event BeamRemovedCallback beamRemoved;


        /// <summary>
        /// This is the callback prototype that the user can provide in order to affect how me manage when
        /// to apply the discoveryCallback method.    This will be used to check whether the newly discovered
        /// beam will be added to the list.  Default is true.
        /// </summary>
        public delegate bool DiscoveryCondition(ReflectedBeam beam);
        /// <summary>
        /// This is the condition that the user can provide in order to affect how me manage when the 
        /// callback method is applied.  This will be called before the 'beamDiscovered' event. 
        /// </summary>
        public event DiscoveryCondition discoveryCondition;

        #endregion

        #region Member Variables
        private ExerciseConnection myExConn = null;
        private MessageDelegate myBeamDiscover;
        private MessageDelegate myBeamRemoved;
        private MessageDelegate myBeamState;
        protected bool disposed = false;
        /// <summary>
        /// Pending beams, announced or seen but not yet accepted, are kept apart from the accepted
        /// beams that findBeam and beams expose.
        /// </summary>
        private Dictionary<BeamIdentifier, ReflectedBeam> myUnprocessedBeams = new Dictionary<BeamIdentifier, ReflectedBeam>();
        private Dictionary<BeamIdentifier, ReflectedBeam> myBeams = new Dictionary<BeamIdentifier, ReflectedBeam>();
        #endregion

        public ReflectedBeamList(ExerciseConnection exConn)
        {
            myExConn = exConn;

            myBeamDiscover = new MessageDelegate(handleBeamDiscoveredMessage);
            myBeamRemoved = new MessageDelegate(handleBeamRemovedMessage);
            myBeamState = new MessageDelegate(handleBeamUpdatedMessage);

            // The connection keeps these delegates until Dispose removes them, so an undisposed
            // list goes on receiving messages.
            myExConn.addMessageHandler(BeamDiscoveryMessage.theName, myBeamDiscover, "");
            myExConn.addMessageHandler(BeamRemovedMessage.theName, myBeamRemoved, "");
            myExConn.addMessageHandler(BeamStateMessage.theName, myBeamState, "");
        }

        public void Dispose()
        {
            // Repeated calls do nothing.
            if (!disposed)
            {
                myExConn.removeMessageHandler(BeamDiscoveryMessage.theName, myBeamDiscover, "");
                myExConn.removeMessageHandler(BeamRemovedMessage.theName, myBeamRemoved, "");
                myExConn.removeMessageHandler(BeamStateMessage.theName, myBeamState, "");
                disposed = true;
            }
        }

        #region Public Methods 
        public ReflectedBeam findBeam(string hostGlobalIdentifier, byte emitterIdNumber, byte beamIdNumber)
        {
            ReflectedBeam b = null;
            BeamIdentifier bid = new BeamIdentifier(hostGlobalIdentifier, emitterIdNumber, beamIdNumber);
            if (myBeams.TryGetValue(bid, out b))
            {
                return b;
            }
            return null;
        }

        public IEnumerable<ReflectedBeam> beams { get { return myBeams.Values; } }

        #endregion

        #region Message Handlers

        /// <summary>
        /// Dictionary key. Equals and GetHashCode use the same three fields, so a key changed after
        /// insertion could no longer be found.
        /// </summary>
        private class BeamIdentifier
        {
            public BeamIdentifier(string hostGlobalId, byte emitterId, byte beamId)
            {
                this.beamIdNumber = beamId;
                this.emitterIdNumber = emitterId;
                this.hostGlobalIdentifier = hostGlobalId;
            }
            public byte beamIdNumber { get; set; }
            public byte emitterIdNumber { get; set; }
            public string hostGlobalIdentifier { get; set; }

            public override bool Equals(object obj)
            {
                BeamIdentifier b = (obj as BeamIdentifier);
                // String == compares ordinally and treats two null identifiers as equal.
                return b != null && this.beamIdNumber == b.beamIdNumber && this.emitterIdNumber == b.emitterIdNumber && this.hostGlobalIdentifier == b.hostGlobalIdentifier;
            }

            public override int GetHashCode()
            {
                var hashCode = 592231545;
                hashCode = hashCode * -1521134295 + beamIdNumber.GetHashCode();
                hashCode = hashCode * -1521134295 + emitterIdNumber.GetHashCode();
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(hostGlobalIdentifier);
                return hashCode;
            }
        }

        internal void handleBeamDiscoveredMessage(Message m)
        {
            BeamDiscoveryMessage bdm = m as BeamDiscoveryMessage;
            // The cast keeps only the low byte of embeddedIndex: 257 becomes 1, the same key as
            // emitter 1.
            ReflectedBeam b = new ReflectedBeam(bdm.hostGlobalIdentifier, (byte)bdm.embeddedIndex, bdm.beamIdNumber);
            BeamIdentifier bid = new BeamIdentifier(bdm.hostGlobalIdentifier, (byte)bdm.embeddedIndex, bdm.beamIdNumber);
            // A repeated discovery replaces the pending entry. No event is raised until a state
            // message arrives.
            myUnprocessedBeams[bid] = b;
        }

        internal void handleBeamRemovedMessage(Message m)
        {
            BeamRemovedMessage brm = m as BeamRemovedMessage;
            BeamIdentifier bid = new BeamIdentifier(brm.hostGlobalIdentifier, (byte)brm.embeddedIndex, brm.beamIdNumber);
            ReflectedBeam b = null;
            if (myBeams.TryGetValue(bid, out b))
            {
                // The event fires before removal, so a handler can still find the beam through
                // findBeam.
                if (beamRemoved != null)
                    beamRemoved(b);
                myBeams.Remove(bid);
            }
            if (myUnprocessedBeams.TryGetValue(bid, out b))
            {
                myUnprocessedBeams.Remove(bid);
            }
        }

        internal void handleBeamUpdatedMessage(Message m)
        {
            BeamStateMessage bsm = m as BeamStateMessage;
            ReflectedBeam b = null;
            BeamIdentifier bid = new BeamIdentifier(bsm.hostGlobalIdentifier, (byte)bsm.embeddedIndex, bsm.beamIdNumber);
            // An already accepted beam is only updated, and no discovery event fires again.
            if (myBeams.TryGetValue(bid, out b))
            {
                b.update(bsm);
            }
            else
            {
                if (myUnprocessedBeams.ContainsKey(bid))
                {
                    b = myUnprocessedBeams[bid];
                }
                else
                {
                    b = new ReflectedBeam(bsm.hostGlobalIdentifier, (byte)bsm.embeddedIndex, bsm.beamIdNumber);
                }

                b.update(bsm);

                // discoverBeam rebuilds the key from beam.bsr, so those fields must give the same
                // key as bid, or the pending entry stays behind.
                discoverBeam(b);

            }
        }

        internal void discoverBeam(ReflectedBeam beam)
        {
            BeamIdentifier bid = new BeamIdentifier(beam.bsr.hostGlobalIdentifier, beam.bsr.emitterIdNumber, beam.bsr.beamIdNumber);
            bool candidateIsValid = false;
            // With several subscribers, only the last one's return value decides.
            if (this.discoveryCondition == null)
                candidateIsValid = true;
            else
                candidateIsValid = discoveryCondition(beam);

            // A rejected beam stays or is left out of the list, and the condition runs again on
            // every later state message until it accepts.
            if (candidateIsValid)
            {
                myBeams[bid] = beam;
                if (myUnprocessedBeams.ContainsKey(bid))
                    myUnprocessedBeams.Remove(bid);
                if (beamDiscovered != null)
                    beamDiscovered(beam);
            }
        }
        #endregion

    }
}
