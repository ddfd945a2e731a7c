/*
 * Sends log lines to named sinks. Warn, Error and Info add their level as a prefix, and Printer
 * formats the text and hands it to every registered sink, or to the console while none is
 * registered. One lock on the sink dictionary guards both registration and printing, so each sink
 * is called while that lock is held.
 */
using System;
using System.Collections.Generic;

namespace Util
{
    /// <summary>
    /// Where printed lines go; registered with Printer.addPrintSink
    /// </summary>
    public abstract class PrintSink
    {
        public abstract void print(string line);
    }

    /// <summary>
    /// Hands every printed line to the registered sinks, or to the console while there are none
    /// </summary>
    public static class Printer
    {
        public static void addPrintSink(string name, PrintSink sink)
        {
            lock (mySinks)
            {
                // Registering under a name that is already used replaces the earlier sink.
                mySinks[name] = sink;
            }
        }

        public static void print(string level, string format, params object[] args)
        {
            // With no args the format is used as it is, so braces in a plain message are not read
            // as placeholders; print("Info", "x {0}", 5) gives "Info: x 5".
            string line = level + ": " + (args.Length == 0 ? format : string.Format(format, args));
            lock (mySinks)
            {
                if (mySinks.Count == 0)
                {
                    Console.WriteLine(line);
                }
                foreach (PrintSink sink in mySinks.Values)
                {
                    sink.print(line);
                }
            }
        }

        private static Dictionary<string, PrintSink> mySinks = new Dictionary<string, PrintSink>();
    }

    public static class Warn
    {
        public static void print(string format, params object[] args)
        {
            Printer.print("Warning", format, args);
        }
    }

    public static class Error
    {
        public static void print(string format, params object[] args)
        {
            Printer.print("Error", format, args);
        }
    }

    public static class Info
    {
        public static void print(string format, params object[] args)
        {
            Printer.print("Info", format, args);
        }
    }
}
