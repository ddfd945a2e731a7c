using System;

namespace lorsaRen
{
    /// <summary>
    /// This class provides a convenient storage vehicle for laser receiver state for the publishing simulation.
    /// The receiver publish helper object uses the information in this class to construct receiver state 
    /// exercise message objects that are sent to remote simulations
    /// </summary>
    public class ReceiverStateRepository : StateRepository
    {
        /// <summary>
        /// Defaults let every getter work before any setter is called. Each value must be boxed as
        /// the exact type its getter unboxes to: an int stored for radioId, or a double for power,
        /// would make the getter throw InvalidCastException.
        /// </summary>
        public ReceiverStateRepository()
        {
            // set up default values for receiver attributes
            setAttribute("radioId", (UInt16)0);

            setAttribute("hostGlobalIdentifier", "");
            setAttribute("hostEntityIdentifier", "");
            setAttribute("receiverState", ReceiverState.OFF);
            // Must be a float literal, because the power getter unboxes to float.
            setAttribute("power", 0.0f);
            setAttribute("transmitterEntityId", "");
            // The cast is needed, because a bare 0 would be boxed as int and the UInt16 getter
            // would then throw.
            setAttribute("transmitterRadioId", (UInt16)0);
        }

        /// <summary>
        /// integer used to distinguish a particular radio on this site (host)
        /// from other radios on the local host, should be a nonzero positive number.
        /// Used with the name of the Host as the ID of a receiver, as follows:
        /// string hostGlobalIdentifier = "site41Plane5"   // could also be  "site41.5"
        /// UInt16 radioId = 2;
        /// string receiverId = hostGlobalIdentifier + ":" + radioId;
        /// receiverId would then be "site41Plane5:2". 
        /// 
        /// This can also be accessed from this object as entity["radioId"];
        /// 
        /// </summary>
        public UInt16 radioId
        {
            get
            {
                // Unboxing requires the stored value to be exactly UInt16, which the setter and
                // the constructor both guarantee.
                return (UInt16)getAttribute("radioId");
            }
            set
            {
                setAttribute("radioId", value);
            }
        }

        /// <summary>
        /// global identifier specifies the simulator (application/host) that has this receiver on it;
        /// this is the value of the federate's entity.federateIdentifier attribute, see 
        /// exercise connection for setting this.
        /// 
        /// This can also be accessed from this object as entity["hostGlobalIdentifier"];
        /// </summary>
        public string hostGlobalIdentifier
        {
            get
            {
                return (string)getAttribute("hostGlobalIdentifier");
            }
            set
            {
                setAttribute("hostGlobalIdentifier", value);
            }
        }

        /// <summary>
        /// This identifies the entity in the VR-Link exercise (aka federation, aka exercise) that the receiver is attached to.
        /// This could, for example, be an airplane entity known in the exercise as:  "9:23:8",
        /// which is a string sequence of three numbers, the first is the entity's site ID number, the second is its
        /// application or host ID number, and the third is the id number of the entity on its host.
        /// 
        /// This can also be accessed from this object as entity["hostEntityIdentifier"];
        /// 
        /// </summary>
        public string hostEntityIdentifier
        {
            get
            {
                return (string)getAttribute("hostEntityIdentifier");
            }
            set
            {
                setAttribute("hostEntityIdentifier", value);
            }
        }


        public ReceiverState receiverState
        {
            get
            {
                return (ReceiverState)getAttribute("receiverState");
            }
            set
            {
                setAttribute("receiverState", value);
            }
        }
        public float power
        {
            get
            {
                return (float)getAttribute("power");
            }
            set
            {
                setAttribute("power", value);
            }
        }

        /// <summary>
        /// formatted in accordance with expectations — global id of the host (application) for the publishing simulation
        /// In other words, the host's  global id is the id of the "site" for this simulation —  the site is like a company name
        /// (i.e.,  all the simulations from a single company & instance have the same site id, just as all the computers
        /// from a single company have the same name on their networks),  the host is like the "machine name" which
        /// is a local name for each machine on a company's network (i.e., the host id identifies the particular application
        /// or simulator or even just the machine, and can have the value  "8:4", or "site41plane5host3",  or even
        /// "CarGame1728" — although it is best to have it be consistent).
        /// 
        /// An exercise entity within a host is given an Id number.  The entity number and host id and site id
        /// are concatenated together with "." characters between them,   for example one might see: 
        ///         "9:23:2" where "9" is the site, "23" is the host, and "2" is the entity.
        /// </summary>
        public string transmitterEntityId
        {
            get
            {
                return (string)getAttribute("transmitterEntityId");
            }
            set
            {
                setAttribute("transmitterEntityId", value);
            }
        }

        public UInt16 transmitterRadioId
        {
            get
            {
                return (UInt16)getAttribute("transmitterRadioId");
            }
            set
            {
                setAttribute("transmitterRadioId", value);
            }
        }

        /// <summary>
        /// update with information from a message
        /// </summary>
        /// <param name="sm">incoming receiver state message from a publishing simulation</param>
        internal void update(ReceiverStateMessage sm)
        {
            // Only state fields are taken from the message. radioId and hostGlobalIdentifier
            // identify this receiver and are left unchanged.
            timeStamp = sm.timeStamp;
            hostEntityIdentifier = sm.hostEntityIdentifier;
            // The cast goes by numeric value, so ReceiverState and
            // ReceiverStateMessage.ReceiverState must keep the same numbers for the same states.
            receiverState = (ReceiverState)sm.receiverState;
            power = sm.power;
            transmitterEntityId = sm.transmitterEntityId;
            transmitterRadioId = sm.transmitterRadioId;
        }

        /// <summary>
        /// Builds a new message on each call. radioId travels as the message's embeddedIndex, and
        /// the state enum is again converted by numeric value.
        /// </summary>
        internal ReceiverStateMessage getStateMessage()
        {
            // stuff this state into message for exercise connection to send out
            ReceiverStateMessage sm = new ReceiverStateMessage()
            {
                timeStamp = timeStamp,
                hostGlobalIdentifier = hostGlobalIdentifier,
                embeddedIndex = radioId,
                hostEntityIdentifier = hostEntityIdentifier,
                receiverState = (ReceiverStateMessage.ReceiverState)receiverState,    
                power = power,

                transmitterEntityId = transmitterEntityId,
                transmitterRadioId = transmitterRadioId
            };
            return sm;
        }

    }
}
