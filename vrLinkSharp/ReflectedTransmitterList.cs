using System;
using System.Collections.Generic;
using System.Linq;

namespace lorsaRen
{
    /// <summary>
    /// manages discovery of Transmitters in a remote exercise connection (VR-Link exercise connection) and provides
    /// enumeration an indexed query capability to the Transmitters it finds using its discovery conditions
    /// </summary>
    public class ReflectedTransmitterList
    {
        protected bool disposed = false;

        public delegate bool DiscoveryCondition(ReflectedTransmitter trans);
        public delegate void TransmitterDiscoveredCallback(ReflectedTransmitter trans);
        public delegate void TransmitterRemovedCallback(ReflectedTransmitter trans);

        /// <summary>
        /// Transmitters wait in myUnprocessedTransmitters until a state message arrives and the
        /// condition accepts them. Only myTransmitters is visible through findTransmitter and
        /// transmitters.
        /// </summary>
        ExerciseConnection myExConn;
        private Dictionary<TransmitterIdentifier, ReflectedTransmitter> myUnprocessedTransmitters = new Dictionary<TransmitterIdentifier, ReflectedTransmitter>();
        private Dictionary<TransmitterIdentifier, ReflectedTransmitter> myTransmitters = new Dictionary<TransmitterIdentifier, ReflectedTransmitter>();
        MessageDelegate myTransmitterDiscovered;
        MessageDelegate myTransmitterRemoved;
        MessageDelegate myTransmitterUpdated;

        public ReflectedTransmitterList(ExerciseConnection exConn)
        {
            myExConn = exConn;
            myTransmitterDiscovered = new MessageDelegate(handleTransmitterDiscoveredMessage);
            myTransmitterRemoved = new MessageDelegate(handleTransmitterRemovedMessage);
            myTransmitterUpdated = new MessageDelegate(handleTransmitterUpdatedMessage);
            // Dispose removes these same delegate instances. Until then every matching message
            // reaches this list.
            myExConn.addMessageHandler(TransmitterDiscoveryMessage.theName, myTransmitterDiscovered, "");
            myExConn.addMessageHandler(TransmitterRemovedMessage.theName, myTransmitterRemoved, "");
            myExConn.addMessageHandler(TransmitterStateMessage.theName, myTransmitterUpdated, "");
        }

        public void Dispose()
        {
            // The disposed flag makes repeat calls do nothing.
            if (!disposed)
            {
                myExConn.removeMessageHandler(TransmitterDiscoveryMessage.theName, myTransmitterDiscovered, "");
                myExConn.removeMessageHandler(TransmitterRemovedMessage.theName, myTransmitterRemoved, "");
                myExConn.removeMessageHandler(TransmitterStateMessage.theName, myTransmitterUpdated, "");
                disposed = true;
            }
        }

        /// <summary>
        /// callback called when an Transmitter is discovered ... so you can take action on it.
        /// i.e., when Transmitters you discover meet the given criteria
        /// </summary>
        public TransmitterDiscoveredCallback entityDiscovered;

        /// <summary>
        /// This is a public field, not an event. Assigning it replaces any earlier callback, and
        /// null means none is called.
        /// </summary>
        public TransmitterRemovedCallback entityRemoved;

        /// <summary>
        /// When this is null, every transmitter that gets a state message is accepted.
        /// </summary>
        public DiscoveryCondition discoveryCondition;

        // query method, called whenever you wish
        public ReflectedTransmitter findTransmitter(string hostGlobalIdentifier, UInt16 transmitterId)
        {
            ReflectedTransmitter transmitter = null;
            // transmitterId is UInt16, so the whole key range can be looked up.
            TransmitterIdentifier transId = new TransmitterIdentifier(hostGlobalIdentifier, transmitterId);

            // look it up
            if (myTransmitters.TryGetValue(transId, out transmitter))
            {
                // found it, return it
                return transmitter;
            }

            // otherwise return null if not found
            return null;
        }

        public IEnumerable<ReflectedTransmitter> transmitters
        {
            get
            {
                // This is a live view of the dictionary, not a copy. Adding or removing a
                // transmitter during enumeration makes the enumeration throw.
                return myTransmitters.Values;
            }
        }

        /// <summary>
        /// network receipt of Transmitter discovery message triggers this message handler;
        /// find out whether you wish to accept the discovery notification based on any filtering
        /// that you might want to do
        /// </summary>
        /// <param name="m">discovery message arrives here</param>
        internal void handleTransmitterDiscoveredMessage(Message m)
        {
            // This handler is registered only under TransmitterDiscoveryMessage.theName. Any other
            // message type would make em null, and the next access would throw.
            TransmitterDiscoveryMessage em = m as TransmitterDiscoveryMessage;

            // create Transmitter info object, who knows maybe you will
            // decide not to keep it...
            ReflectedTransmitter tran = new ReflectedTransmitter(em.hostGlobalIdentifier, em.embeddedIndex);

            TransmitterIdentifier tId = new TransmitterIdentifier(em.hostGlobalIdentifier, em.embeddedIndex);

            // save it in dictionary of Transmitters, it will be moved to the Transmitters
            // dictionary when we get a state message for the Transmitter,
            // before then, the Transmitters list will not acknowledge the Transmitter's existence
            myUnprocessedTransmitters[tId] = tran;
            // This writes to standard output on every discovery message, including repeats for a
            // key already waiting.
            Console.WriteLine("Discovery: ");
            Console.WriteLine("Transmitter Id: " + tId + ".");
            Console.WriteLine("Global Id: " + em.hostGlobalIdentifier + ".");
        }

        internal void handleTransmitterRemovedMessage(Message m)
        {
            TransmitterRemovedMessage trm = m as TransmitterRemovedMessage;

            TransmitterIdentifier tId = new TransmitterIdentifier(trm.hostGlobalIdentifier, trm.embeddedIndex);
            ReflectedTransmitter tran = null;

            if (myTransmitters.TryGetValue(tId, out tran))
            {
                // The callback runs before removal, so findTransmitter still returns the
                // transmitter inside it.
                if (entityRemoved != null)
                {
                    entityRemoved(tran);
                }
                myTransmitters.Remove(tId);
            }
            // A waiting entry is cleared as well, so a later state message for this key builds a
            // fresh record.
            if (myUnprocessedTransmitters.TryGetValue(tId, out tran))
            {
                myUnprocessedTransmitters.Remove(tId);
            }
            // you can simply ignore the removal notification if you
            // did not yet put the Transmitter into your Transmitter list,
            // which would be the case if it was removed shortly after being discovered
        }

        internal void handleTransmitterUpdatedMessage(Message m)
        {
            TransmitterStateMessage tsm = m as TransmitterStateMessage;

            // see if we have an info tran for update:

            ReflectedTransmitter tran = null;
            TransmitterIdentifier tId = new TransmitterIdentifier(tsm.hostGlobalIdentifier, tsm.embeddedIndex);
            if (myTransmitters.TryGetValue(tId, out tran))
            {
                // update info block data
                tran.update(tsm);
                // Once a transmitter is accepted, later updates never run the discovery condition
                // again.
                return;
            }

            // since it's not a known Transmitter
            // see if such an unprocessed Transmitter exists, and if so re-use it
            // to remember the update message
            if (myUnprocessedTransmitters.ContainsKey(tId))
            {
                // An existing waiting record is reused so the state it already holds is kept. A
                // repeated discovery message would have replaced it with an empty one.
                tran = myUnprocessedTransmitters[tId];
            }
            else
            {
                // otherwise create a record
                tran = new ReflectedTransmitter(tsm.hostGlobalIdentifier, tsm.embeddedIndex);
            }

            // store the update
            tran.update(tsm);

            // finally see if we should add it to the Transmitter list
            discoverTransmitter(tran);
        }


        /// <summary>
        /// Determines whether the given Transmitter meets the discovery criteria,
        /// and if it does, then it moves it from the unprocessed Transmitters list to the current list
        /// and calls the Transmitter discovery callback, if one has been set up
        /// </summary>
        /// <param name="trans">given Transmitter to test for discovery criteria</param>
        internal void discoverTransmitter(ReflectedTransmitter trans)
        {
            // if the Transmitter passes the discover condition filter
            // then promote it to the entities list
            TransmitterIdentifier tId = new TransmitterIdentifier(trans.esr.hostGlobalIdentifier, trans.esr.radioId);

            bool pass = false;

            if (discoveryCondition == null)
            {
                pass = true;
            }
            else
            {
                // see if it passes the filter
                pass = discoveryCondition(trans);
            }

            if (pass)
            {
                // The key comes from the record's esr fields as set by update, not from the
                // message. The transmitter is stored before the callback, so the callback can find
                // it.
                myTransmitters[tId] = trans;
                if (myUnprocessedTransmitters.ContainsKey(tId))
                {
                    myUnprocessedTransmitters.Remove(tId);
                }

                // call user with callback for discovery
                if (entityDiscovered != null)
                {
                    // This runs each time the condition passes here. Only transmitters not yet in
                    // myTransmitters reach this method.
                    entityDiscovered(trans);
                }
            }
        }

        /// <summary>
        /// class for combining the host global id and the radio number of a Transmitter
        /// to create a representation of them as a pair.   This pair is used as an index into
        /// a dictionary of Transmitters, such that the values found are the Transmitter objects themselves.
        /// </summary>
        private class TransmitterIdentifier
        {
            public TransmitterIdentifier(string hostGlobalId, ushort transmitterId)
            {
                transmitterNumber = transmitterId;
                hostGlobalIdentifier = hostGlobalId;
            }

            public UInt16 transmitterNumber { get; set; }

            public string hostGlobalIdentifier { get; set; }

            #region equality

            /// <summary>
            /// override to return whether two (Transmitter number, application/host id) pairs
            /// are the same as far as the dictionary indexing is concerned.  Needed to look up
            /// a Transmitter in the list of known Transmitters for this simulation
            /// </summary>
            /// <param name="obj">thing you want to compare to the current instance of this class</param>
            /// <returns>true if obj is the same as the current class instance</returns>
            public override bool Equals(object obj)
            {
                TransmitterIdentifier other = obj as TransmitterIdentifier;
                // String == compares by value. Two null host ids are equal.
                return other != null && transmitterNumber == other.transmitterNumber && hostGlobalIdentifier == other.hostGlobalIdentifier;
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
                    hash = hash * -1521134295 + transmitterNumber.GetHashCode();
                    hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(hostGlobalIdentifier);
                    return hash;
                }
            }
            #endregion
        }
    }
}
