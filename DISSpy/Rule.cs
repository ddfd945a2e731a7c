/*
 * Checks per-stream DIS traffic against rules. A Rule attaches itself to a Stream when
 * constructed, and the stream calls its onTick and onPdu according to its Activity flags.
 * RuleFactory maps rule names to creator functions. Each concrete rule's initialize adds its name
 * to the "Entity" view and registers a creator, and installRules later builds the named rules for
 * a new stream. The concrete rules flag entities heard from more than one address, entities silent
 * for over ten time units, and velocity that disagrees with the movement between the last two
 * PDUs.
 */
using System;
using System.Collections.Generic;
using DIS;
using Util;
using System.Linq;

namespace DISSpy
{
    public abstract class Rule
    {
        /// <summary>
        /// Always is OnTick|OnPdu (1|2 = 3), so HasFlag reports both flags for it, while Inactive
        /// reports neither.
        /// </summary>
        [FlagsAttribute]
        public enum Activity
        {
            Inactive = 0,
            OnTick = 1,
            OnPdu = 2,
            Always = 3
        }

        public Activity activity 
        { 
            get { return myActivity; } 
            // The callback fires only on an actual change; subclasses that assign myActivity
            // directly bypass it.
            set 
            {
                if (myActivity != value) 
                {
                    myActivity = value;
                    if (onActivityChanged != null)
                    {
                        onActivityChanged(myActivity);
                    }
                }
            } 
        }
           
        public string name { get { return myName; } }

        public delegate void ActivityChanged(Activity aNewActivity);
        public ActivityChanged onActivityChanged = null;

        public abstract void onTick(double aTime);
        public abstract  void onPdu(Pdu aPdu);
        
        /// <summary>
        /// Registration happens in the base constructor, so constructing any subclass is enough to
        /// attach it, which is why the creators below discard the new object.
        /// </summary>
        public Rule(Stream aStream)
        {
            myName = "unknown";
            myStream = aStream; 
            myStream.rules.Add(this);
        }

        /// <summary>
        /// Resets only the error flag; overrides can reset more.
        /// </summary>
        public virtual void clear()
        {
            myHasError = false;
        }

        public bool hasError { get { return myHasError; } }

        /// <summary>
        /// OnPdu by default; the subclasses below set their own value in their constructors.
        /// </summary>
        protected Activity myActivity = Activity.OnPdu;
        protected string myName;
        protected Stream myStream;
        protected bool myHasError = false;
    }

    public static class RuleFactory
    {
        /// <summary>
        /// Registering an existing name replaces the earlier creator and prints a warning.
        /// </summary>
        public static void addCreator(string aRuleName, RuleCreator aCreator)
        {
            if (!myCreators.ContainsKey(aRuleName))
            {
                myCreators.Add(aRuleName, aCreator);
            }
            else
            {
                Util.Warn.print("Replacing rule {0}", aRuleName);
                myCreators[aRuleName] = aCreator;
            }
        }
        /// <summary>
        /// Builds one rule per name in the stream's ruleDefinitions, so a name listed twice yields
        /// two instances; unknown names only print a warning.
        /// </summary>
        public static void installRules(Stream aStream)
        {
            foreach(var rule in aStream.ruleDefinitions)
            {
                RuleCreator creator = null;
                if (myCreators.TryGetValue(rule, out creator))
                {
                    creator(aStream);
                }
                else
                {
                    Util.Warn.print("Unknown rule creator {0}", rule);
                }
            }
        }
        static RuleFactory()
        {
            myCreators = new Dictionary<string, RuleCreator>();
        }

        static Dictionary<string, RuleCreator> myCreators = null;
    }

    /// <summary>
    /// Flags an error when entity state PDUs on one stream arrive from more than one source
    /// address.
    /// </summary>
    public class EntitySingleBackend : Rule
    {
        public EntitySingleBackend(Stream aStream) : base(aStream)
        {
            myName = aStream.name + "-Single Backend Rule";
            myActivity = Activity.OnPdu;
        }

        /// <summary>
        /// Lists the rule on the Entity view and registers its creator, so streams that the view
        /// creates afterwards receive the rule.
        /// </summary>
        public static void initialize(DISSpy aSpy)
        {
            View entityView = aSpy.myViewManager.findView("Entity");
            if (entityView != null)
            {
                entityView.rules.Add("EntitySingleBackend");
                RuleFactory.addCreator("EntitySingleBackend", create);
            }
            else
            {
                Error.print("Failed to find Entity View");
            }
        }
        public static void create(Stream s)
        {
            new EntitySingleBackend(s);
        }
        public override void onPdu(Pdu aPdu)
        { 
            if (!(aPdu is EntityStatePdu))
            {
                Error.print("Entity Single Backend rule run on non-Entity state PDU");
            }

             // A value of zero means no source has been seen yet, so the first PDU's address
             // becomes the reference.
             if (mySource.val == 0) 
            {
                mySource = aPdu.datagram.address;
            }

            // Each later PDU from another address sets the error and prints the entity id; the
            // reference address does not change, so alternating sources keep raising it.
            if (mySource.val != aPdu.datagram.address.val)
            {
                myHasError = true;
                Error.print("Entity {0} pdu from multiple IP addresses", (aPdu as EntityStatePdu).entityId);
            }
        }

        public override void onTick(double aTime)
        {
        }

    private IPv4Address mySource = new IPv4Address();
    }

    /// <summary>
    /// Logs a timeout when no entity state PDU has arrived for more than 10 TimeSource units, and
    /// logs a rediscovery when one arrives afterwards.
    /// </summary>
    public class EntityTimeout : Rule
    {
        public EntityTimeout(Stream aStream) : base(aStream)
        { 
            myName = aStream.name + "-Timeout Rule";
            // Always, so both the timeout check in onTick and the refresh in onPdu run.
            myActivity = Activity.Always;
        }

        public static void initialize(DISSpy aSpy)
        {
            View entityView = aSpy.myViewManager.findView("Entity");
            if (entityView != null)
            {
                entityView.rules.Add("EntityTimeout");
                RuleFactory.addCreator("EntityTimeout", create);
            }
            else
            {
                Error.print("Failed to find Entity View");
            }
        }
        public static void create(Stream s)
        {
            new EntityTimeout(s);
        }
        public override void onPdu(Pdu aPdu)
        { 
            var e = aPdu as EntityStatePdu;

            if (!(aPdu is EntityStatePdu))
            {
                Error.print("Entity Timeout rule run on non-Entity state PDU");
            }

            // A PDU after a timeout clears the error and restores Always, because onTick switched
            // the rule to OnPdu only.
            if (myHasError)
            {
                myStream.log("Timed out entity rediscovered");
                myHasError = false;
                myActivity = Activity.Always;
            }

            myLastTimeSeen = TimeSource.now();
            // Tests bit 23 (value 8388608) of the appearance field; when it is set the rule
            // becomes Inactive, and the stream then calls neither onTick nor onPdu while it stays
            // so.
            if ((e.appearance & 8388608u) != 0u)
            {
                myActivity = Activity.Inactive;
                myStream.log("Entity deactivated");
            }
      }

        public override void onTick(double aTime)
        {
            // For example, an entity last seen at 100.0 times out once now exceeds 110.0;
            // switching to OnPdu stops repeated timeout logs until the next PDU.
            if ((TimeSource.now() - myLastTimeSeen) > 10)
            {
                myHasError = true;
                myStream.log("Entity Timeout");
                myActivity = Activity.OnPdu;
            }
        }

        /// <summary>
        /// Starts at 0, so a rule that has not yet seen a PDU times out as soon as TimeSource.now
        /// exceeds 10.
        /// </summary>
        private double myLastTimeSeen = 0;
    }

    /// <summary>
    /// Compares the direction of travel between the previous and current entity state PDUs with the
    /// previous PDU's published velocity.
    /// </summary>
    public class VelocityRightDirection : Rule
    {
        public VelocityRightDirection(Stream aStream) : base(aStream)
        {
            myName = aStream.name + "-Velocity Rule";
            myActivity = Activity.OnPdu;
        }

        public static void initialize(DISSpy aSpy)
        {
            View entityView = aSpy.myViewManager.findView("Entity");
            if (entityView != null)
            {
                entityView.rules.Add("VelocityRightDirection");
                RuleFactory.addCreator("VelocityRightDirection", create);
            }
            else
            {
                Error.print("Failed to find Entity View");
            }
        }
        public static void create(Stream s)
        {
            new VelocityRightDirection(s);
        }
        public override void onPdu(Pdu aPdu)
        { 
            var e = aPdu as EntityStatePdu;
            if (e == null)
            {
                Error.print("Entity Timeout rule run on non-Entity state PDU");
            }

            // Needs the current PDU plus an earlier one; addPdu appends before running rules, so
            // the current PDU is already the last entry.
            if (myStream.pdus.Count < 2)
            {
                return;
            }

            if (e.linearVelocity == Vector3.Zero)
            { 
                return;
            }

            EntityStatePdu pe = myStream.pdus[myStream.pdus.Count-2] as EntityStatePdu;
            // dir is the unit vector from the previous location to the current one, and veloDir is
            // the direction of the previous PDU's velocity.
            var dir = (Vector3)(e.location - pe.location).Normalized();
            var veloDir = pe.linearVelocity.Normalized();
            // The dot product of two unit vectors is the cosine of the angle between them; below
            // 0.95, about 18 degrees, counts as misaligned.
            float result = Vector3.Dot(dir, veloDir);

                       
            if (result < 0.95)
            {                
                myHasError = true;
                // The logged error is 1 minus the cosine, or 100% when the directions are 90
                // degrees or more apart; a cosine of 0.90 logs 10.0.
                float error = result > 0 ? 1.0f - result : 1.0f;
                myStream.log("Published velocity not alligned with calculated velocity . Error {0:0.0}%%", (error*100.0f));
            }

        }

        public override void onTick(double aTime)
        {
        }
    }
}
