namespace lorsaRen
{
    /// <summary>
    /// Base class for publishing helpers that need to exchange information with remote entities
    /// </summary>
    public class ObjectPublisher
    {
        /// <summary>
        /// Nothing in this class assigns myAsSeenByRemote, so approximateRemoteStateRep returns
        /// null unless a derived class sets this field.
        /// </summary>
        protected ExerciseConnection myExConn;
        protected StateRepository myStateRep;
        protected StateRepository myAsSeenByRemote;
        /// <summary>
        /// Threshold is in seconds, as the timeTreshold summary says; this class stores it but
        /// never compares against it.
        /// </summary>
        private float myTimeThreshold;
        private float mySimTimeLastUpdate;
        private float myRealTimeLastUpdate;

        /// <summary>
        /// console time since last state update in seconds that is used
        /// to determine whether to push the next state update
        /// </summary>
        public float timeTreshold
        {
            set
            {
                myTimeThreshold = value;
            }
            get
            {
                return myTimeThreshold;
            }
        }

        public float lastTimeUpdated
        {
            get
            {
                return myRealTimeLastUpdate;
            }
        }
        public float lastSimTimeUpdated
        {
            get
            {
                return mySimTimeLastUpdate;
            }
        }

        /// <summary>
        /// entity description, can be modified in place without special setter call
        /// </summary>
        public StateRepository sr
        {
            // Replacing the repository swaps the reference; anyone still holding the previous
            // object keeps editing that one, not the published one.
            set
            {
                myStateRep = value;
            }
            get
            {
                // no bulk setter or getter, since this is an object that gets modified in place, not passed by value
                return myStateRep;
            }
        }

        /// <summary>
        /// think of this as a local representation of remote state, the input to decision making capability
        /// for laser sensor
        /// </summary>
        public StateRepository approximateRemoteStateRep
        {
            // Read-only from outside; only derived classes can replace it through
            // myAsSeenByRemote.
            get
            {
                return myAsSeenByRemote;
            }

        }

        /// <summary>
        /// Connection to VR-Link exercise (aka federation)
        /// </summary>
        public ExerciseConnection exerciseConn
        {
            get
            {
                return myExConn;
            }
            set
            {
                myExConn = value;
            }
        }

        /// <summary>
        /// Called at regular intervals by exercise connection update callback
        /// </summary>
        public virtual void tick()
        {

        }

    }
}
