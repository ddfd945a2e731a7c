/*
 * Keeps a simulation time that callers set themselves, alongside two real-time sources: seconds
 * since the class was first used, counted by one static stopwatch shared by every instance, and
 * the current Unix time in seconds.
 */
using System;
using System.Diagnostics;

namespace lorsaRen {
    public class Clock {

        //Attributes
        private Double myInitialTime;
        private Double mySimTime;
        private Double myApproxElapsedRealTime;
        private Boolean mySimTimeSet;
        private static Stopwatch theStopWatch;

        // Setup Clock initial timing values
        static Clock() {
            // Runs once, before the first instance or static member is used, so elapsedRealTime
            // counts from that moment for every instance.
            init();
        }

        public Clock() {
            myInitialTime = 0.0;
            mySimTime = 0.0;
            myApproxElapsedRealTime = 0.0;
            mySimTimeSet = false;
        }

        private static void init() {
            theStopWatch = new Stopwatch();
            theStopWatch.Start();
        }

        public void setSimTime(double newTime) {
            // The flag lets isSimTimeSet tell a never-set 0.0 apart from a time that was set to
            // zero.
            mySimTimeSet = true;
            mySimTime = newTime;
        }

        public bool isSimTimeSet() {
            return mySimTimeSet;
        }

        //getters and setters
        public double simTime {
            get => mySimTime;
        }

        public double elapsedRealTime() {
            return theStopWatch.Elapsed.TotalSeconds;
        }

        public static double absRealTime() {
            // Dividing milliseconds by 1000.0 keeps the fraction, e.g. 1500 ms gives 1.5 seconds.
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;
        }

        public double initialTime {
            get => myInitialTime;
            set => myInitialTime = value;
        }

        public double approxElapsedRealTime {
            get => myApproxElapsedRealTime;
            set => myApproxElapsedRealTime = value;
        }
    }
}
