namespace Util
{
    /// <summary>
    /// Counts amounts (packets, bytes) and their rate per second, measured over each period
    /// </summary>
    public class Counter
    {
        public void add(uint n)
        {
            totalCount += n;
            myPeriodCount += n;
            if (n > max)
                max = n;
        }

        /// <summary>
        /// Called once a frame with the frame's length in seconds
        /// </summary>
        public void frame(double dt)
        {
            myPeriodTime += dt;
            if (myPeriodTime >= period)
            {
                perSec = myPeriodCount / myPeriodTime;
                perSecAvg = myHasRate ? 0.75 * perSecAvg + 0.25 * perSec : perSec;
                myHasRate = true;
                myPeriodCount = 0;
                myPeriodTime = 0;
            }
        }

        public void clear()
        {
            totalCount = 0;
            max = 0;
            perSec = 0;
            perSecAvg = 0;
            myHasRate = false;
            myPeriodCount = 0;
            myPeriodTime = 0;
        }

        public float period { get; set; } = 1f;
        public ulong totalCount { get; private set; }
        public ulong max { get; private set; }
        public double perSec { get; private set; }
        public double perSecAvg { get; private set; }

        private ulong myPeriodCount;
        private double myPeriodTime;
        private bool myHasRate;
    }
}
