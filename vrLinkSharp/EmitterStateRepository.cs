/*
 * Stores an emitter's fields as named attributes in the StateRepository base, and each typed
 * property reads and writes one attribute key. The constructor seeds every key, so each getter
 * finds a value of the type it casts to. update copies fields in from an EmitterStateMessage,
 * getStateMessage builds a new message from the stored values, and printDataToConsole dumps them
 * for debugging.
 */
using System;

namespace lorsaRen
{
    public class EmitterStateRepository : StateRepository
    {
        #region constructors
        /// <summary>
        /// load defaults
        /// </summary>
        public EmitterStateRepository()
            : base()
        {
            // Each key string here must match the one its property uses, otherwise the getter
            // reads a different attribute than the one seeded.
            setAttribute("hostGlobalIdentifier", "");
            // Seeded as a byte, the type that the emitterIdNumber getter casts back to.
            setAttribute("emitterIdNumber", (byte)0);
            setAttribute("hostEntityIdentifier", "");
            setAttribute("relativePosition", Vector3f.Zero);
            setAttribute("eventId", "");
            // Stored as an int rather than the EmitterFunc enum; update and getStateMessage do the
            // conversion.
            setAttribute("emitterFunction", 0);
            setAttribute("emitterName", 0);

        }
        #endregion constructors

        /// <summary>
        /// setting this value has no consequence on param id number
        /// </summary>
        public byte emitterIdNumber
        {
            get { return (byte)getAttribute("emitterIdNumber"); }
            set { setAttribute("emitterIdNumber", value); }
        }

        public string hostGlobalIdentifier
        {
            get { return (string)getAttribute("hostGlobalIdentifier"); }
            set { setAttribute("hostGlobalIdentifier", value); }
        }

        public string hostEntityIdentifier
        {
            get { return (string)getAttribute("hostEntityIdentifier"); }
            set { setAttribute("hostEntityIdentifier", value); }
        }

        public Vector3f relativePosition
        {
            get { return (Vector3f)getAttribute("relativePosition"); }
            set { setAttribute("relativePosition", value); }
        }

        public string eventId
        {
            get { return (string)getAttribute("eventId"); }
            set { setAttribute("eventId", value); }
        }

        public int emitterFunction
        {
            get { return (int)getAttribute("emitterFunction"); }
            set { setAttribute("emitterFunction", value); }
        }
        public int emitterName
        {
            get { return (int)getAttribute("emitterName"); }
            set { setAttribute("emitterName", value); }
        }

        /// <summary>
        /// updates this repository from an emitter state message
        /// </summary>
        /// <param name="sm"></param>
        internal void update(EmitterStateMessage sm)
        {
            // Neither hostGlobalIdentifier nor emitterIdNumber is taken from the message, so both
            // keep whatever this repository already held.
            hostEntityIdentifier = sm.hostEntityIdentifier;
            relativePosition = sm.relativePosition;
            eventId = sm.eventId;
            // The message's enum is stored as its int value, matching the int attribute seeded in
            // the constructor.
            emitterFunction = (int)sm.emitterFunction;
            emitterName = sm.emitterName;
            // timeStamp belongs to the base repository and is copied along with the attributes, so
            // getStateMessage passes the same time on.
            timeStamp = sm.timeStamp;
        }


        /// <summary>
        /// EmitterStateMessage that holds the data in this repository.
        /// </summary>
        /// <returns></returns>
        internal EmitterStateMessage getStateMessage()
        {
            // Each call returns a new message built from the current attribute values.
            // emitterIdNumber goes out as embeddedIndex, and the stored int is cast back to
            // EmitterFunc.
            return new EmitterStateMessage()
            {
                embeddedIndex = this.emitterIdNumber,
                hostGlobalIdentifier = hostGlobalIdentifier,
                hostEntityIdentifier = hostEntityIdentifier,
                relativePosition = relativePosition,
                eventId = eventId,
                emitterFunction = (EmitterStateMessage.EmitterFunc)emitterFunction,
                emitterName = emitterName,
                timeStamp = timeStamp
            };
        }

        #region debug
        public void printDataToConsole()
        {
            System.Console.WriteLine("Emitter");
            System.Console.WriteLine("--------");
            System.Console.WriteLine("hostGlobalIdentifier: " + hostGlobalIdentifier);
            System.Console.WriteLine("emitterIdNumber: " + emitterIdNumber);
            System.Console.WriteLine("hostEntityIdentifier: " + hostEntityIdentifier);
            System.Console.WriteLine("relative position: " + relativePosition.ToString());
            System.Console.WriteLine("emitterFunction: " + emitterFunction);
            System.Console.WriteLine("emitterName: " + emitterName);
            System.Console.WriteLine("eventId: " + eventId);
        }
        #endregion
    }
}
