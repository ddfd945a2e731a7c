using System;

namespace lorsaRen
{
    public class SimulationAddress
    {
        /// <summary>
        /// myString is not always derived from site and host. The string constructor and str setter
        /// keep text verbatim, and only init rebuilds it.
        /// </summary>
        private int mySite;
        private int myHost;
        private string myString;

        /// <summary>
        /// default constructor gives values of zero for site and applicationId,
        /// empty string for str.
        /// </summary>
        public SimulationAddress()
        {
            // str starts empty here, not "0:0" as init(0, 0) would produce.
            mySite = 0;
            myHost = 0;
            myString = "";
        }

        public SimulationAddress(Int32 site, Int32 app)
        {
            init(site, app);
        }

        public SimulationAddress(string str)
        {
            initFromString(str);
        }

        internal void initFromString(string str)
        {
            // pull all the numbers out of the given string, assume that the entity site-host-entity# identifier is the first series of numbers in the string
            int[] numbers = StringHelper.getAllNumbersInString(str);

            // look at the first two numbers, they are the site number and the host number (host is sometimes called app)
            if (numbers.Length >= 2)
            {
                // Only the first two numbers are used: if they come back as [1, 3, 27], site is 1,
                // host is 3 and 27 is ignored. With fewer than two, both fields stay at their
                // previous values, which is 0 for a new object.
                mySite = numbers[0];
                myHost = numbers[1];
            }

            // make sure we store the input string so that it can be returned as is
            myString = str;
        }

        internal void init(Int32 site, Int32 app)
        {
            // Rebuilds str as "site:host", for example 1 and 3 give "1:3", replacing any text
            // given earlier.
            mySite = site;
            myHost = app;

            // create a textual version of this simulation's address in the publishing federation
            myString = System.String.Format("{0}:{1}", mySite.ToString(), myHost.ToString());
        }




        /// <summary>
        /// applicationId should be unique for each application (simulator) in any VR-Link
        /// exercise (aka federtion).
        /// 
        /// have to take the time to manage these so there are no collisions, as if the applicationId
        /// (and the site id alone) for two simuators are the same, VR-Link will not be able to generate
        /// a unique reflection of a remote entity.
        ///
        /// All entities from a given simulator (aka application, aka host) will have the same applicationId
        /// just as they all have the same site id.   Entity Ids are unique from each other within a host,
        /// but the entity appId are not unique outside of a host.  However when an entity identifier
        /// is appended to the site id and applicationId it (siteId + applicationId + entity Id) 
        /// then this makes the entity id unique within the whole exercise.
        /// </summary>
        public int site
        {
            set
            {
                mySite = value;
                // Rebuilding discards custom text: an address made from "site 1 host 3" becomes
                // "2:3" after site is set to 2.
                init(mySite, myHost);
            }
            get
            {
                return mySite;
            }
        }

        public int applicationId
        {
            set
            {
                myHost = value;
                init(mySite, myHost);
            }
            get
            {
                return myHost;
            }
        }

        public string str
        {
            set
            {
                // The text is not parsed; site and applicationId keep their old values.
                myString = value;
            }
            get
            {
                return myString;
            }
        }

    }
}
