/*
 * Sends log text and the VR-Link notify level through the message interface that
 * ExerciseConnection exposes statically. Each method builds one message, tags it with a
 * NotifyLevel value cast to int, and hands it to ExerciseConnection.messageInterface(). When that
 * call returns null, the message is dropped and a fixed warning is written to the console instead.
 * Nothing is stored between calls, so every call looks up the interface again and works as soon as
 * one exists.
 */
using System;

namespace lorsaRen
{
    /// <summary>
    /// Interface to functions to control VR-Link and access to console
    /// text logging facilities
    /// </summary>
    public class Printer
    {
        /// <summary>
        /// This enables you to set VR-Link logging so you can see what it is doing.
        /// It is a debugging aide.   The default is Printer.NotifyLevel.INFO.
        /// So if you wish to set it up to show more detail, just pass
        /// Printer.NotifyLevel.VERBOSE or Printer.NotifyLevel.DEBUG.
        /// </summary>
        /// <param name="level">Printer.NotifyLevel.DEBUG, printer.INFO, etc.</param>
        public void setNotifyLevel(NotifyLevel level)
        {
            SetNotifyLevelMessage msg = new SetNotifyLevelMessage();
            // The enum is sent as its plain integer, so passing NotifyLevel.VERBOSE puts 3 in the
            // message.
            msg.level = (int)level;
            MessageInterface msgInterface = ExerciseConnection.messageInterface();
            // The message is not queued when there is no interface, so a level set at that point
            // is lost and must be set again later.
            if (msgInterface != null)
            {
                msgInterface.sendMessage(msg);
            }
            else
            {
                Console.WriteLine("Cannot use VR-Link logging capability before exercise connection exists");
            }
        }

        /// <summary>
        /// These integers are the values that cross the message interface, so renumbering a member
        /// changes what the receiving side gets, even if every caller here still compiles.
        /// </summary>
        public enum NotifyLevel
        {
            FATAL = 0,
            WARN = 1,
            INFO = 2,
            VERBOSE = 3,
            DEBUG = 4
        }

        public void Fatal(string str)
        {
            PrintMessage msg = new PrintMessage();
            // FATAL only tags the text with level 0; this method does not stop or throw after
            // sending it.
            msg.notifyLevel = (int)NotifyLevel.FATAL;
            msg.text = str;
            MessageInterface msgInterface = ExerciseConnection.messageInterface();
            if (msgInterface != null)
            {
                msgInterface.sendMessage(msg);
            }
            else
            {
                Console.WriteLine("Cannot use VR-Link logging capability before exercise connection exists");
            }
        }
        public void Warn(string str)
        {
            PrintMessage msg = new PrintMessage();
            msg.notifyLevel = (int)NotifyLevel.WARN;
            msg.text = str;
            MessageInterface msgInterface = ExerciseConnection.messageInterface();
            if (msgInterface != null)
            {
                msgInterface.sendMessage(msg);
            }
            else
            {
                Console.WriteLine("Cannot use VR-Link logging capability before exercise connection exists");
            }
        }
        public void Info(string str)
        {
            PrintMessage msg = new PrintMessage();
            msg.notifyLevel = (int)NotifyLevel.INFO;
            msg.text = str;
            MessageInterface msgInterface = ExerciseConnection.messageInterface();
            if (msgInterface != null)
            {
                msgInterface.sendMessage(msg);
            }
            else
            {
                Console.WriteLine("Cannot use VR-Link logging capability before exercise connection exists");
            }
        }
        public void Verbose(string str)
        {
            PrintMessage msg = new PrintMessage();
            msg.notifyLevel = (int)NotifyLevel.VERBOSE;
            msg.text = str;
            MessageInterface msgInterface = ExerciseConnection.messageInterface();
            if (msgInterface != null)
            {
                msgInterface.sendMessage(msg);
            }
            else
            {
                Console.WriteLine("Cannot use VR-Link logging capability before exercise connection exists");
            }
        }
        public void Debug(string str)
        {
            PrintMessage msg = new PrintMessage();
            msg.notifyLevel = (int)NotifyLevel.DEBUG;
            msg.text = str;
            MessageInterface msgInterface = ExerciseConnection.messageInterface();
            if (msgInterface != null)
            {
                msgInterface.sendMessage(msg);
            }
            else
            {
                // Only the fixed warning is printed here; str itself never reaches the console, so
                // text logged before the interface exists is lost.
                Console.WriteLine("Cannot use VR-Link logging capability before exercise connection exists");
            }
        }

    }
}
