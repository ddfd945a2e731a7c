/*
 * Holds a named bucket of received PDUs with packet and byte counters, a list of timestamped log
 * messages and the rules that check its traffic. addPdu stores each PDU, updates the counters,
 * runs the rules whose activity includes OnPdu and then notifies any listener. tick first recurses
 * into child streams, then runs the OnTick rules and advances the counters' frames. Child streams
 * are created by name on first request, and hasError looks only at this stream's own rules.
 */
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Collections.Generic;
using DIS;
using Util;

namespace DISSpy
{
    public class Stream
    {
        public delegate void StreamUpdated(); 

        public Counter packets = new Counter();
        public Counter bytes = new Counter();

        public List<string> myLog = new List<string>();

        public Stream(string name)
        {
            myName = name;
        }

        public string name { get { return myName; } }

        /// <summary>
        /// Returns the existing child with this name, or creates and stores an empty one; a new
        /// child gets no rules or rule definitions here.
        /// </summary>
        public Stream getChild(string name)
        {
            Stream child = null;
            if (!myChildStreams.TryGetValue(name, out child))
            {
                child = new Stream(name);
                myChildStreams.Add(name, child);
            }

            return child;
        }

        //Returns true if any rule of this stream has errors
        public bool hasError
        {
            get
            {
                foreach (var rule in myRules)
                {
                    if (rule.hasError)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Calls clear on each rule of this stream, which resets its error flag; child streams are
        /// not touched.
        /// </summary>
        public void clearRuleErrors()
        {
            foreach (var rule in myRules)
            {
                rule.clear();
            }
        }

        public void log(string format, params object[] data)
        {
            {
                // The format follows string.Format rules, so literal braces in a message must be
                // doubled.
                string e = string.Format(format, data);
                // Each entry is prefixed with TimeSource.now to three decimals, for example
                // "12.345-Entity Timeout".
                myLog.Add(string.Format("{0:0.000}-{1}", TimeSource.now(), e));
            }
        
        }

        public void tick(double aTime)
        {
            foreach (var childStream in myChildStreams)
            {
                childStream.Value.tick(aTime);
            }

            foreach(var rule in myRules)
            { 
                if (rule.activity.HasFlag(Rule.Activity.OnTick))
                {
                    rule.onTick(aTime);
                }

            }
            // Counters advance once per tick, after the rules have run.
            packets.frame(aTime);
            bytes.frame(aTime);
        }

        public List<Rule> rules { get { return myRules; } }
        public List<Pdu> pdus { get { return myPdus; } } 
        public List<string> ruleDefinitions { get { return myRuleDefinitions; } }
        public Dictionary<string, Stream> childStreams { get { return myChildStreams; } }

        public Pdu lastPdu()
        { 
            if (myPdus.Count == 0)
            {
                return null;
            }

            return myPdus[myPdus.Count - 1];
        }

        public void addPdu(Pdu pdu)
        {
            // The PDU is appended before the rules run, so they see it as the last entry of pdus.
            myPdus.Add(pdu);
            packets.add(1);
            // Adds the datagram length of this PDU to the byte counter.
            bytes.add((uint)pdu.datagram.length);
                
            foreach (var rule in myRules)
            {
                if (rule.activity.HasFlag(Rule.Activity.OnPdu))
                {
                    rule.onPdu(pdu); 
                }
            }

            if (onStreamUpdated != null)
            {
                onStreamUpdated(); //Notify the view something has been updated
            }
        }

        protected string myName;
        protected Dictionary<string, Stream> myChildStreams = new Dictionary<string, Stream>();
        protected List<Pdu> myPdus = new List<Pdu>();
        protected List<Rule> myRules = new List<Rule>();
        protected List<string> myRuleDefinitions = new List<string>();
        private StreamUpdated onStreamUpdated;
    }
}
