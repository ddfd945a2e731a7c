/*
 * Holds one beam's state as named attributes in the base repository, with a typed property over
 * each name. An incoming message flows in through update, which overwrites everything except the
 * three identity fields (host, emitter and beam numbers) that the owner sets once. getStateMessage
 * builds the outgoing message from the same attributes, and printDataToConsole writes them out for
 * inspection. Enum-valued fields are stored and exposed as int, with casts at both message
 * boundaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorsaRen
{
    public class BeamStateRepository : StateRepository
    {
        /// <summary>
        /// Seeds every attribute the properties read, so a new repository reports zeros, empty
        /// strings, false, an empty target list and the BeamFuncOther and JamBeam defaults until
        /// update or a setter replaces them.
        /// </summary>
        public BeamStateRepository() : base()
        {
            setAttribute("beamIdNumber", (byte)0);
            setAttribute("emitterIdNumber", (byte)0);
            // hostGlobalIdentifier and eventId start as empty strings rather than null, so the
            // string properties and the console output read as empty before any update.
            setAttribute("hostGlobalIdentifier", "");
            setAttribute("azimuthCenter", (float)0.0);
            setAttribute("azimuthSweep", (float)0.0);
            setAttribute("beamFunction", BeamStateMessage.BeamFunc.BeamFuncOther);
            setAttribute("beamStatus", (byte)0);
            setAttribute("beamParameterIndex", (UInt16)0);
            setAttribute("elevationCenter", (float)0.0);
            setAttribute("elevationSweep", (float)0.0);
            setAttribute("ERP", (float)0.0);
            setAttribute("frequency", (float)0.0);
            setAttribute("frequencyRange", (float)0.0);
            setAttribute("PRF", (float)0.0);
            setAttribute("pulseWidth", (float)0.0);
            setAttribute("sweepSync", (float)0.0);
            setAttribute("jammingModeSequence", (uint)0);
            setAttribute("highDensity", false);
            setAttribute("beamType", BeamStateMessage.BeamType.JamBeam);
            // Each instance gets its own new list, so trackJamTargets.Count in printDataToConsole
            // has a list to read even before any update.
            setAttribute("trackJamTargets", new List<string>());
            setAttribute("eventId", "");

        }

        /// <summary>
        /// Each property pairs a getter cast with the attribute name seeded in the constructor; the
        /// key strings must match exactly in both places for the property to see the seeded or
        /// updated value.
        /// </summary>
        public byte beamIdNumber
        {
            get => (byte)getAttribute("beamIdNumber");
            set => setAttribute("beamIdNumber", value);
        }
        public byte emitterIdNumber
        {
            get => (byte)getAttribute("emitterIdNumber");
            set => setAttribute("emitterIdNumber", value);
        }
        public string hostGlobalIdentifier
        {
            get => (string)getAttribute("hostGlobalIdentifier");
            set => setAttribute("hostGlobalIdentifier", value);
        }
        public float azimuthCenter
        {
            get => (float)getAttribute("azimuthCenter");
            set => setAttribute("azimuthCenter", value);
        }
        public float azimuthSweep
        {
            get => (float)getAttribute("azimuthSweep");
            set => setAttribute("azimuthSweep", value);
        }
        /// <summary>
        /// Stored and exposed as int rather than the message enum; update casts BeamFunc to int and
        /// getStateMessage casts it back, so any int set here reaches the outgoing message as that
        /// enum type.
        /// </summary>
        public int beamFunction
        {
            get => (int)getAttribute("beamFunction");
            set => setAttribute("beamFunction", value);
        }
        public byte beamStatus
        {
            get => (byte)getAttribute("beamStatus");
            set => setAttribute("beamStatus", value);
        }
        public UInt16 beamParameterIndex
        {
            get => (UInt16)getAttribute("beamParameterIndex");
            set => setAttribute("beamParameterIndex", value);
        }
        public float elevationCenter
        {
            get => (float)getAttribute("elevationCenter");
            set => setAttribute("elevationCenter", value);
        }
        public float elevationSweep
        {
            get => (float)getAttribute("elevationSweep");
            set => setAttribute("elevationSweep", value);
        }
        public float ERP
        {
            get => (float)getAttribute("ERP");
            set => setAttribute("ERP", value);
        }
        public float frequency
        {
            get => (float)getAttribute("frequency");
            set => setAttribute("frequency", value);
        }
        public float frequencyRange
        {
            get => (float)getAttribute("frequencyRange");
            set => setAttribute("frequencyRange", value);
        }
        public float PRF
        {
            get => (float)getAttribute("PRF");
            set => setAttribute("PRF", value);
        }
        public float pulseWidth
        {
            get => (float)getAttribute("pulseWidth");
            set => setAttribute("pulseWidth", value);
        }
        public float sweepSync
        {
            get => (float)getAttribute("sweepSync");
            set => setAttribute("sweepSync", value);
        }
        public UInt32 jammingModeSequence
        {
            get => (UInt32)getAttribute("jammingModeSequence");
            set => setAttribute("jammingModeSequence", value);
        }
        public bool highDensity
        {
            get => (bool)getAttribute("highDensity");
            set => setAttribute("highDensity", value);
        }
        /// <summary>
        /// Same int-over-enum pattern as beamFunction, with BeamType converted in update and in
        /// getStateMessage.
        /// </summary>
        public int beamType
        {
            get => (int)getAttribute("beamType");
            set => setAttribute("beamType", value);
        }
        public List<string> trackJamTargets
        {
            get => (List<string>)getAttribute("trackJamTargets");
            set => setAttribute("trackJamTargets", value);
        }

        public string eventId
        {
            get => (string)getAttribute("eventId");
            set => setAttribute("eventId", value);
        }

        /// <summary>
        /// Copies every state field from an incoming message but leaves hostGlobalIdentifier,
        /// emitterIdNumber and beamIdNumber untouched, so the identity set when the owning beam was
        /// built stays fixed across updates.
        /// </summary>
        internal void update(BeamStateMessage sm)
        {
            this.azimuthCenter = sm.azimuthCenter;
            this.azimuthSweep = sm.azimuthSweep;
            this.beamFunction = (int)sm.beamFunction;
            this.beamStatus = sm.beamStatus;
            this.beamParameterIndex = sm.beamParameterIndex;
            this.elevationCenter = sm.elevationCenter;
            this.elevationSweep = sm.elevationSweep;
            this.ERP = sm.ERP;
            this.frequency = sm.frequency;
            this.frequencyRange = sm.frequencyRange;
            this.PRF = sm.PRF;
            this.pulseWidth = sm.pulseWidth;
            this.sweepSync = sm.sweepSync;
            this.jammingModeSequence = sm.jammingModeSequence;
            this.highDensity = sm.highDensity;
            this.beamType = (int)sm.beamType;
            this.trackJamTargets = sm.trackJamTargets;
            this.eventId = sm.eventId;
            // timeStamp is a base repository member, carried over alongside the beam fields so
            // getStateMessage can send it back out.
            this.timeStamp = sm.timeStamp;
        }


        /// <summary>
        /// Builds a new message on each call from the current attributes: the reverse of update,
        /// plus the three identity fields.
        /// </summary>
        internal BeamStateMessage getStateMessage()
        {
            BeamStateMessage ret = new BeamStateMessage();
            ret.hostGlobalIdentifier = this.hostGlobalIdentifier;
            // The emitter number travels as embeddedIndex; the beam list keys beams by
            // (byte)embeddedIndex on receipt, so the two must stay paired.
            ret.embeddedIndex = this.emitterIdNumber;
            ret.beamIdNumber = this.beamIdNumber;
            ret.azimuthCenter = this.azimuthCenter;
            ret.azimuthSweep = this.azimuthSweep;
            // The int is cast back without a range check; C# allows any int here, so the message
            // carries whatever value was stored.
            ret.beamFunction = (BeamStateMessage.BeamFunc)this.beamFunction;
            ret.beamStatus = this.beamStatus;
            ret.beamParameterIndex = this.beamParameterIndex;
            ret.elevationCenter = this.elevationCenter;
            ret.elevationSweep = this.elevationSweep;
            ret.ERP = this.ERP;
            ret.frequency = this.frequency;
            ret.frequencyRange = this.frequencyRange;
            ret.PRF = this.PRF;
            ret.pulseWidth = this.pulseWidth;
            ret.sweepSync = this.sweepSync;
            ret.jammingModeSequence = this.jammingModeSequence;
            ret.highDensity = this.highDensity;
            ret.beamType = (BeamStateMessage.BeamType)this.beamType;
            ret.trackJamTargets = this.trackJamTargets;
            ret.eventId = this.eventId;
            ret.timeStamp = this.timeStamp;
            return ret;
        }

        /// <summary>
        /// Writes one labelled line per field, then the target count and one tab-indented line per
        /// target in list order.
        /// </summary>
        public void printDataToConsole()
        {
            Console.WriteLine("Beam");
            Console.WriteLine("--------");
            Console.WriteLine("hostGlobalIdentifier: " + hostGlobalIdentifier);
            Console.WriteLine("emitterIdNumber: " + emitterIdNumber);
            Console.WriteLine("beamIdNumber: " + beamIdNumber);
            Console.WriteLine("azimuthCenter: " + azimuthCenter);
            Console.WriteLine("azimuthSweep: " + azimuthSweep);
            Console.WriteLine("beamFunction: " + beamFunction);
            Console.WriteLine("beamStatus: " + beamStatus);
            Console.WriteLine("beamParameterIndex: " + beamParameterIndex);
            Console.WriteLine("elevationCenter: " + elevationCenter);
            Console.WriteLine("elevationSweep: " + elevationSweep);
            Console.WriteLine("ERP: " + ERP);
            Console.WriteLine("frequency: " + frequency);
            Console.WriteLine("frequencyRange: " + frequencyRange);
            Console.WriteLine("PRF: " + PRF);
            Console.WriteLine("pulseWidth: " + pulseWidth);
            Console.WriteLine("sweepSync: " + sweepSync);
            Console.WriteLine("jammingModeSequence: " + jammingModeSequence);
            Console.WriteLine("highDensity: " + highDensity);
            Console.WriteLine("beamType: " + beamType);
            Console.WriteLine("eventId: " + eventId);
            // The count is printed before the loop so a reader knows how many target lines follow;
            // a count of zero prints no target lines.
            Console.WriteLine("trackJamTargets: " + trackJamTargets.Count);
            foreach (String t in trackJamTargets) 
                {
                Console.WriteLine("\ttarget: " + t);
                    }
        }
    }
}
