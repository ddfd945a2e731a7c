namespace lorsaRen
{
    public class EntityPublisher
    {
        /// <summary>
        /// Entity Publisher object contains a reference to the Exercise connection
        /// and the entity state repository for managing published values
        /// </summary>
        private ExerciseConnection myExConn; //connection through which statemessages are sent

        EntityStateRepository myEsr = new EntityStateRepository(); //holds the values that are published

        #region constructors
        public EntityPublisher(ExerciseConnection exConn)
        {
            myExConn = exConn;
        }
        #endregion constructors
        #region mutators
        public EntityStateRepository esr { get { return myEsr; } }
        #endregion mutators

        #region general public
        /// <summary>
        /// tick method is usually used to strictly enforce update rate of state messages
        /// database should be updated before calling since it serialized on whatever thread
        /// tick is called.
        /// </summary>
        /// <param name="dt"></param> change in tick time
        public void tick(double dt)
        {
            EntityStateMessage sm = myEsr.getStateMessage();
            myExConn.sendMessage(sm);
        }

        /// <summary>
        /// When an object is removed from simulation i.e. deleted, this method should be called
        /// </summary>
        public void Dispose()
        {
            EntityRemovedMessage rm = new EntityRemovedMessage();
            rm.id = myEsr.id;
            myExConn.sendMessage(rm);
        }
        #endregion
    }
}
