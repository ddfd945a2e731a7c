using System.Diagnostics;

namespace Util
{
    /// <summary>
    /// Monotonic clock in seconds since start-up
    /// </summary>
    public static class TimeSource
    {
        public static double now()
        {
            return theWatch.Elapsed.TotalSeconds;
        }

        /// <summary>
        /// The watch starts when the class initializes, no later than the first call to now().
        /// </summary>
        private static readonly Stopwatch theWatch = Stopwatch.StartNew();
    }
}
