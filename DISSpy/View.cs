/*
 * Base class for a named view that owns streams keyed by name and a list of rule names. getStream
 * creates a stream on first request, copies the view's rule names into it and asks RuleFactory to
 * build those rules. Rule names added later therefore apply only to streams created afterwards.
 * tick forwards to every stream; newPdu does nothing in this class.
 */
using System.Collections.Generic;
using System.Timers;

namespace DISSpy
{
    public class View
    {
        public View(DISSpy aSpy)
        {
            mySpy = aSpy;
        }

        public virtual void newPdu(DIS.Pdu aPdu)
        {
        }

        public string name { get { return myName; } }
        public List<string> rules { get { return myRules; } }

        public virtual void tick(double aTime, bool isCurrentView)
        {
            foreach (var stream in myStreams.Values)
            {
                stream.tick(aTime);
            }
        }

        public virtual void clear()
        {
            // Drops every stream together with its rules, PDUs and log; the next getStream for a
            // name builds a fresh stream with the current rule list.
            myStreams.Clear();
        }

        public virtual Stream getStream(string aName)
        {
            Stream s = null;
            if (!myStreams.TryGetValue(aName, out s))
            {
                s = new Stream(aName);
                // Definitions must be filled in before installRules, which reads them.
                initializeStream(s);
                RuleFactory.installRules(s);
                myStreams[aName] = s;
            }

            return s;
        }

        protected virtual void initializeStream(Stream aStream)
        {
            foreach (var rule in myRules)
            {
                aStream.ruleDefinitions.Add(rule);
            }
        }

        protected DISSpy mySpy = null;

        protected string myName;
        protected Dictionary<string, Stream> myStreams = new Dictionary<string, Stream>();
        protected List<string> myRules = new List<string>();
    }
}
