using System;
using System.Collections.Generic;
using System.Linq;

namespace lorsaRen
{
    /// <summary>
    /// manages discovery of ReflectedReceivers in a remote exercise connection (VR-Link exercise connection) and provides
    /// enumeration an indexed query capability to the ReflectedReceivers it finds using its discovery conditions
    /// </summary>
    public class ReflectedReceiverList
    {
        protected bool disposed = false;

        public delegate bool DiscoveryCondition(ReflectedReceiver recvr);
        public delegate void ReceiverDiscoveredCallback(ReflectedReceiver recvr);
        public delegate void ReceiverRemovedCallback(ReflectedReceiver recvr);

        /// <summary>
        /// Receivers wait in myUnprocessedReceivers until a state message arrives and the condition
        /// accepts them. Only myReceivers is visible through findReceiver and lasers.
        /// </summary>
        ExerciseConnection myExConn;
        private Dictionary<ReceiverIdentifier, ReflectedReceiver> myUnprocessedReceivers = new Dictionary<ReceiverIdentifier, ReflectedReceiver>();
        private Dictionary<ReceiverIdentifier, ReflectedReceiver> myReceivers = new Dictionary<ReceiverIdentifier, ReflectedReceiver>();
        MessageDelegate myReceiverDiscovered;
        MessageDelegate myReceiverRemoved;
        MessageDelegate myReceiverUpdated;

        public ReflectedReceiverList(ExerciseConnection exConn)
        {
            myExConn = exConn;
            myReceiverDiscovered = new MessageDelegate(handleReceiverDiscoveredMessage);
            myReceiverRemoved = new MessageDelegate(handleReceiverRemovedMessage);
            myReceiverUpdated = new MessageDelegate(handleReceiverUpdatedMessage);
            // Dispose removes these same delegate instances. Until then the list keeps receiving
            // messages.
            myExConn.addMessageHandler(ReceiverDiscoveryMessage.theName, myReceiverDiscovered, "");
            myExConn.addMessageHandler(ReceiverRemovedMessage.theName, myReceiverRemoved, "");
            myExConn.addMessageHandler(ReceiverStateMessage.theName, myReceiverUpdated, "");
        }

        public void Dispose()
        {
            // The disposed flag makes repeat calls do nothing.
            if (!disposed)
            {
                myExConn.removeMessageHandler(ReceiverDiscoveryMessage.theName, myReceiverDiscovered, "");
                myExConn.removeMessageHandler(ReceiverRemovedMessage.theName, myReceiverRemoved, "");
                myExConn.removeMessageHandler(ReceiverStateMessage.theName, myReceiverUpdated, "");
                disposed = true;
            }
        }

        /// <summary>
        /// These are public fields, not events. Assigning one replaces any earlier callback, and
        /// null means no callback.
        /// </summary>
        public ReceiverDiscoveredCallback receiverDiscovered;

        public ReceiverRemovedCallback receiverRemoved;

        /// <summary>
        /// When this is null, every receiver that gets a state message is accepted.
        /// </summary>
        public DiscoveryCondition discoveryCondition;

        // query method, called whenever you wish
        public ReflectedReceiver findReceiver(string hostGlobalIdentifier, byte receiverNumber)
        {
            ReflectedReceiver recvr = null;

            // receiverNumber is a byte widened to the UInt16 key, so keys above 255 cannot be
            // looked up through this method.
            ReceiverIdentifier recvrId = new ReceiverIdentifier(hostGlobalIdentifier, receiverNumber);

            // look it up
            if (myReceivers.TryGetValue(recvrId, out recvr))
            {
                // found it, return it
                return recvr;
            }

            // otherwise return null if not found
            return null;
        }

        public IEnumerable<ReflectedReceiver> lasers
        {
            get
            {
                // This is a live view of the dictionary, not a copy. Adding or removing a receiver
                // during enumeration makes the enumeration throw.
                return myReceivers.Values;
            }
        }

        /// <summary>
        /// network receipt of ReflectedReceiver discovery message triggers this message handler;
        /// find out whether you wish to accept the discovery notification based on any filtering
        /// that you might want to do
        /// </summary>
        /// <param name="m">discovery message arrives here</param>
        internal void handleReceiverDiscoveredMessage(Message m)
        {
            // This handler is registered only under ReceiverDiscoveryMessage.theName. Any other
            // message type would make em null, and the next line would throw.
            ReceiverDiscoveryMessage em = m as ReceiverDiscoveryMessage;

            // create receiver info object, who knows maybe you will
            // decide not to keep it...
            ReflectedReceiver recvr = new ReflectedReceiver(em.hostGlobalIdentifier, em.embeddedIndex);

            // save it in dictionary of receivers, it will be moved to the receivers
            // dictionary when we get a state message for the receiver,
            // before then, the receivers list will not acknowledge the receiver's existence
            ReceiverIdentifier rId = new ReceiverIdentifier(em.hostGlobalIdentifier, em.embeddedIndex);
            // A repeated discovery replaces the waiting record, discarding state an earlier update
            // stored on it. It does not touch an already accepted receiver.
            myUnprocessedReceivers[rId] = recvr;
        }

        internal void handleReceiverRemovedMessage(Message m)
        {
            ReceiverRemovedMessage rrm = m as ReceiverRemovedMessage;

            ReceiverIdentifier rId = new ReceiverIdentifier(rrm.hostGlobalIdentifier, rrm.embeddedIndex);
            ReflectedReceiver recvr = null;

            if (myReceivers.TryGetValue(rId, out recvr))
            {
                // The callback runs before removal, so findReceiver still returns the receiver
                // inside it.
                if (receiverRemoved != null)
                {
                    receiverRemoved(recvr);
                }
                myReceivers.Remove(rId);
            }
            // A waiting entry is cleared as well, so a later state message for this key builds a
            // new record.
            if (myUnprocessedReceivers.TryGetValue(rId, out recvr))
            {
                myUnprocessedReceivers.Remove(rId);
            }
            // you can simply ignore the removal notification if you
            // did not yet put the receiver into your receiver list,
            // which would be the case if it was removed shortly after being discovered
        }

        internal void handleReceiverUpdatedMessage(Message m)
        {
            ReceiverStateMessage rsm = m as ReceiverStateMessage;
            ReceiverIdentifier rId = new ReceiverIdentifier(rsm.hostGlobalIdentifier, rsm.embeddedIndex);
            // see if we have an info recvr for update:

            ReflectedReceiver recvr = null;
            if (myReceivers.TryGetValue(rId, out recvr))
            {
                // update info block data
                recvr.update(rsm);
                // Once a receiver is accepted, later updates never run the discovery condition
                // again.
                return;
            }

            // since it's not a known recvr
            // see if such an unprocessed recvr exists, and if so re-use it
            // to remember the update message
            if (myUnprocessedReceivers.ContainsKey(rId))
            {
                recvr = myUnprocessedReceivers[rId];
            }
            else
            {
                // otherwise create a record
                recvr = new ReflectedReceiver(rsm.hostGlobalIdentifier, rsm.embeddedIndex);
            }

            // store the update
            recvr.update(rsm);

            // finally see if we should add it to the recvr list
            discoverReceivers(recvr);
        }


        /// <summary>
        /// Determines whether the given recvr meets the discovery criteria,
        /// and if it does, then it moves it from the unprocessed receivers list to the current list
        /// and calls the receiver discovery callback, if one has been set up
        /// </summary>
        /// <param name="recvr">given recvr to test for discovery criteria</param>
        internal void discoverReceivers(ReflectedReceiver recvr)
        {
            // if the recvr passes the discover condition filter
            // then promote it to the recvrs list
            ReceiverIdentifier rId = new ReceiverIdentifier(recvr.esr.hostGlobalIdentifier, recvr.esr.radioId);

            bool pass = false;

            if (discoveryCondition == null)
            {
                pass = true;
            }
            else
            {
                // see if it passes the filter
                pass = discoveryCondition(recvr);
            }

            if (pass)
            {
                // The key comes from the record's esr fields as filled in by update, not from the
                // message. The receiver is stored before the callback, so the callback can find
                // it.
                myReceivers[rId] = recvr;
                if (myUnprocessedReceivers.ContainsKey(rId))
                {
                    myUnprocessedReceivers.Remove(rId);
                }

                // call user with callback for discovery
                if (receiverDiscovered != null)
                {
                    // This runs each time the condition passes here. Only receivers not yet in
                    // myReceivers reach this method.
                    receiverDiscovered(recvr);
                }

            }
        }

        /// <summary>
        /// class for combining the host global id and the receiver number of a receiver
        /// to create a representation of them as a pair.   This pair is used as an index into
        /// a dictionary of receivers, such that the values found are the receiver objects themselves.
        /// </summary>
        private class ReceiverIdentifier
        {
            public ReceiverIdentifier(string hostGlobalId, UInt16 receiverId)
            {
                receiverNumber = receiverId;
                hostGlobalIdentifier = hostGlobalId;
            }

            public UInt16 receiverNumber { get; set; }

            public string hostGlobalIdentifier { get; set; }

            #region equality

            /// <summary>
            /// override to return whether two (receiver number, application/host id) pairs
            /// are the same as far as the dictionary indexing is concerned.  Needed to look up
            /// a receiver in the list of known receivers for this simulation
            /// </summary>
            /// <param name="obj">thing you want to compare to the current instance of this class</param>
            /// <returns>true if obj is the same as the current class instance</returns>
            public override bool Equals(object obj)
            {
                ReceiverIdentifier other = obj as ReceiverIdentifier;
                // String == compares by value. Two null host ids are equal.
                return other != null && receiverNumber == other.receiverNumber && hostGlobalIdentifier == other.hostGlobalIdentifier;
            }

            /// <summary>
            /// returns an integer representing the state of this object within the
            /// program it lives in.
            /// 
            /// Uses the "primes multiplied together method" to create a hash
            /// I.e., hash = seed; hash = hash * prime + foo.getHashCode(),
            /// where foo is a field you are hashing.
            /// </summary>
            /// <returns>returns an integer; useful for dictionaries whose index key is this type</returns>
            public override int GetHashCode()
            {
                // unchecked lets the multiplications wrap instead of throwing, even if the project
                // is built with overflow checking. A null host id hashes to 0.
                unchecked // integer overflow will occur here (intentionally) each time the hash function is called
                {
                    int hash = 2076460515;
                    hash = hash * -1521134295 + receiverNumber.GetHashCode();
                    hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(hostGlobalIdentifier);
                    return hash;
                }
            }
            #endregion
        }
    }
}
