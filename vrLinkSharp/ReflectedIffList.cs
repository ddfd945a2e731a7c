using System;
using System.Collections.Generic;

namespace lorsaRen
{
    /// <summary>
    /// Tracks IFF systems reported on the exercise connection. A system waits in myUnprocessedIffs
    /// until a state message arrives and the discovery condition accepts it. Only accepted systems
    /// appear in iffs.
    /// </summary>
    public class ReflectedIffList
    {
        #region Event Code
        /// <summary>
        /// Callback prototype for when a new IFF system is added to the list.  
        /// </summary>
        public delegate void IffDiscoveredCallback(ReflectedIff iff);
        /// <summary>
        /// Event for when a new IFF system is added to the list.  This event is called once when the IFF system passes the 
        /// discoveryCondition 'test'
        /// </summary>
        public event IffDiscoveredCallback IffDiscoveredEvent; 
        /// <summary>
        /// callback prototype for when an IFF system is removed from the list.  
        /// </summary>
        public delegate void IffRemovedCallback(ReflectedIff iff);
        /// <summary>
        /// event for when an IFF system is removed from the list.  This is called when the IFF removed message 
        /// is received.
        /// </summary>
        public event IffRemovedCallback IffRemovedEvent;


        /// <summary>
        /// This is the callback prototype that the user can provide in order to affect how me manage when
        /// to apply the discoveryCallback method.    This will be used to check whether the newly discovered
        /// IFF system will be added to the list.  Default is true.
        /// </summary>
        public delegate bool DiscoveryCondition(ReflectedIff iff);
        /// <summary>
        /// This is the condition that the user can provide in order to affect how me manage when the 
        /// callback method is applied.  This will be called before the 'IffDiscoveredEvent' event. 
        /// </summary>
        public event DiscoveryCondition discoveryCondition;

        #endregion

        #region Member Variables
        private ExerciseConnection myExConn = null;
        private MessageDelegate iffDiscovered;
        private MessageDelegate iffRemoved;
        private MessageDelegate iffState;
        protected bool disposed = false;
        private Dictionary<IffIdentifier, ReflectedIff> myUnprocessedIffs = new Dictionary<IffIdentifier, ReflectedIff>();
        private Dictionary<IffIdentifier, ReflectedIff> myIffs = new Dictionary<IffIdentifier, ReflectedIff>();
        #endregion

        public ReflectedIffList(ExerciseConnection exConn)
        {
            myExConn = exConn;

            iffDiscovered = new MessageDelegate(handleIffDiscoveredMessage);
            iffRemoved = new MessageDelegate(handleIffRemovedMessage);
            iffState = new MessageDelegate(handleIffUpdatedMessage);

            // These handlers stay registered for the life of the list. Dispose passes back the
            // same delegate instances kept in these fields.
            myExConn.addMessageHandler(IffDiscoveryMessage.theName, iffDiscovered, "");
            myExConn.addMessageHandler(IffRemovedMessage.theName, iffRemoved, "");
            myExConn.addMessageHandler(CustomIffStateMessage.theName, iffState, "");
        }

        public void Dispose()
        {
            // The disposed flag makes repeat calls do nothing.
            if (!disposed)
            {
                myExConn.removeMessageHandler(IffDiscoveryMessage.theName, iffDiscovered, "");
                myExConn.removeMessageHandler(IffRemovedMessage.theName, iffRemoved, "");
                myExConn.removeMessageHandler(CustomIffStateMessage.theName, iffState, "");
                disposed = true;
            }
        }
        #region Public Methods 
        /// <summary>
        /// This is a live view of the dictionary, not a copy. If a message adds or removes a system
        /// while a caller is enumerating it, the enumeration throws.
        /// </summary>
        public IEnumerable<ReflectedIff> iffs { get { return myIffs.Values; } }

        #endregion

        #region Message Handlers

        private class IffIdentifier
        {
            public IffIdentifier(string hostGlobalId, UInt16 iffId)
            {
                this.iffNumber = iffId;
                this.hostGlobalIdentifier = hostGlobalId;
            }
            public UInt16 iffNumber { get; set; }
            public string hostGlobalIdentifier { get; set; }

            /// <summary>
            /// Equals and GetHashCode both use the pair (number, host id), which Dictionary needs
            /// to find keys. Two null host ids compare equal, and a null host id hashes without
            /// throwing.
            /// </summary>
            public override bool Equals(object obj)
            {
                IffIdentifier e = (obj as IffIdentifier);
                return e != null && iffNumber == e.iffNumber && hostGlobalIdentifier == e.hostGlobalIdentifier;
            }

            public override int GetHashCode()
            {
                var hashCode = 2076460515;
                hashCode = hashCode * -1521134295 + iffNumber.GetHashCode();
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(hostGlobalIdentifier);
                return hashCode;
            }
        }

        internal void handleIffDiscoveredMessage(Message m)
        {
            IffDiscoveryMessage idm = m as IffDiscoveryMessage;
            ReflectedIff iff = new ReflectedIff(idm.hostGlobalIdentifier, (byte)idm.embeddedIndex, (IffStateMessage.SystemType)idm.systemType);
            IffIdentifier iid = new IffIdentifier(idm.hostGlobalIdentifier, idm.embeddedIndex);
            // A repeated discovery for the same key replaces the waiting record with a fresh one.
            // Any state stored on the old record by earlier updates is lost.
            myUnprocessedIffs[iid] = iff;
        }

        internal void handleIffRemovedMessage(Message m)
        {
            IffRemovedMessage irm = m as IffRemovedMessage;
            IffIdentifier iid = new IffIdentifier(irm.hostGlobalIdentifier, irm.embeddedIndex);
            ReflectedIff e = null;
            if (myIffs.TryGetValue(iid, out e))
            {
                // The event fires before the entry leaves myIffs, so a handler can still see the
                // system through iffs.
                if (IffRemovedEvent != null)
                    IffRemovedEvent(e);
                myIffs.Remove(iid);
            }
            if (myUnprocessedIffs.TryGetValue(iid, out e))
            {
                myUnprocessedIffs.Remove(iid);
            }
        }

        internal void handleIffUpdatedMessage(Message m)
        {
            CustomIffStateMessage ism = m as CustomIffStateMessage;
            IffIdentifier iid = new IffIdentifier(ism.hostGlobalIdentifier, ism.embeddedIndex);
            ReflectedIff e = null;
            if(myIffs.TryGetValue(iid, out e))
            {
                e.update(ism);
            }
            else
            {
                if (myUnprocessedIffs.ContainsKey(iid))
                {
                    e = myUnprocessedIffs[iid];
                }
                else
                {
                    // A state message with no prior discovery still creates a record. If the
                    // condition then rejects that record, it is stored nowhere, and the next state
                    // message starts from scratch.
                    e = new ReflectedIff(ism.hostGlobalIdentifier, (byte)ism.embeddedIndex, ism.systemType);
                }

                e.update(ism);
         
                discoverIff(e);
              
            }
        }

        internal void discoverIff(ReflectedIff iff)
        {
            IffIdentifier iid = new IffIdentifier(iff.isr.hostGlobalIdentifier, iff.isr.systemDesignator);
            bool candidateIsValid = false;
            // discoveryCondition is an event. When several handlers are attached, only the last
            // one's return value decides.
            if (this.discoveryCondition == null)
                candidateIsValid = true;
            else
                candidateIsValid = discoveryCondition(iff);
      
            if (candidateIsValid)
            {
                // The system is stored before the event fires, so handlers already find it in
                // iffs.
                myIffs[iid] = iff;
                if (myUnprocessedIffs.ContainsKey(iid))
                    myUnprocessedIffs.Remove(iid);
                if (IffDiscoveredEvent != null)
                    IffDiscoveredEvent(iff);
            }
        }
        #endregion
    }
}
