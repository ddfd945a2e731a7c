/*
 * Carries Message objects between callers and the native VR-Link library. Callers send with
 * sendMessage, and tick pulls the library's replies, decodes them and raises each through
 * messageDispatch. ManagedMessageInterface gets a handle from the library's init call with an
 * encoded Init message and reuses it for send, receive and shutdown. On every call it picks the
 * 32- or 64-bit entry points by pointer size. MessageInterfaceFactory builds the Init message from
 * the runtime type of an ExerciseConnectionInitializer, and the expected order is construct, then
 * send and tick, then shutdown.
 */
using System;

namespace lorsaRen
{
    /// <summary>
    /// The bridge between an ExerciseConnection and the VR-Link library underneath:
    /// messages go down with sendMessage, and those coming back are raised by tick
    /// </summary>
    public abstract class MessageInterface
    {
        /// <summary>
        /// With a multicast ref delegate every handler gets the same reference, so a handler that
        /// reassigns m changes what later handlers see. The caller of dispatch never sees the
        /// change.
        /// </summary>
        public delegate void MessageHandler(ref Message m);

        public event MessageHandler messageDispatch;

        public abstract void sendMessage(Message m);

        /// <summary>
        /// Dispatches the messages that are waiting; waits up to maxTime seconds for one (-1: does not wait)
        /// </summary>
        public abstract void tick(double maxTime);

        public abstract void shutdown();

        protected void dispatch(Message m)
        {
            // With no subscribers the null-conditional skips the call, so any message received is
            // decoded and then dropped.
            messageDispatch?.Invoke(ref m);
        }
    }

    /// <summary>
    /// MessageInterface over the managed interface of the native VR-Link library,
    /// ManagedInterfaceDll32 or ManagedInterfaceDll64 as the process is 32 or 64 bit
    /// </summary>
    public class ManagedMessageInterface : MessageInterface
    {
        public ManagedMessageInterface(Message initMessage)
        {
            // The handle returned by init is the one send, receive and shutdown use; an
            // IntPtr.Size of 4 means a 32-bit process.
            myHandle = IntPtr.Size == 4 ? ManagedInterfaceDll32.init(initMessage.encode()) : ManagedInterfaceDll64.init(initMessage.encode());
        }

        public override void sendMessage(Message m)
        {
            if (IntPtr.Size == 4)
                ManagedInterfaceDll32.send(myHandle, m.encode());
            else
                ManagedInterfaceDll64.send(myHandle, m.encode());
        }

        public override void tick(double maxTime)
        {
            // A maxTime of 0.25 gives 250 ms. A maxTime of 0 or -1 gives 0, so receive returns at
            // once, and anything under a millisecond, such as 0.0004, truncates to 0.
            int waitMs = maxTime > 0 ? (int)(maxTime * 1000) : 0;
            byte[] bytes;
            // Keeps receiving until the library returns null, so one tick drains every message
            // already queued.
            while ((bytes = IntPtr.Size == 4 ? ManagedInterfaceDll32.receive(myHandle, waitMs) : ManagedInterfaceDll64.receive(myHandle, waitMs)) != null)
            {
                // Only the first receive may wait; later ones poll without waiting, so tick
                // returns as soon as the queue is empty.
                waitMs = 0;
                Message m = Message.decode(ref bytes);
                // A buffer that decodes to null is skipped, and the loop goes on with the next
                // one.
                if (m != null)
                    dispatch(m);
            }
        }

        public override void shutdown()
        {
            if (IntPtr.Size == 4)
                ManagedInterfaceDll32.shutdown(myHandle);
            else
                ManagedInterfaceDll64.shutdown(myHandle);
        }

        private int myHandle;
    }

    public static class MessageInterfaceFactory
    {
        /// <summary>
        /// Creates the message interface and hands it the Init message that the initializer describes
        /// </summary>
        public static MessageInterface create(ExerciseConnectionInitializer init)
        {
            return new ManagedMessageInterface(initMessage(init));
        }

        private static Message initMessage(ExerciseConnectionInitializer init)
        {
            // Matches on runtime type and copies the initializer's fields into the Init message of
            // the same protocol. Hla4ExerciseConnectionInitializer yields InitHLA1516_2025Message,
            // which also carries rprRevision, netnVersion and netnRevision.
            switch (init)
            {
                case DisExerciseConnectionInitializer dis:
                    return new InitDISMessage
                    {
                        deviceAddress = dis.deviceAddress, destinationAddress = dis.destinationAddress, port = dis.port,
                        exercise = dis.exercise, site = dis.site, application = dis.application, disVersion = dis.disVersion,
                        multicastAddresses = dis.multicastAddreses, subnetMask = dis.subnetMask,
                        useAbsoluteTimestamps = dis.useAbsoluteTimestamps, notifyLevel = dis.notifyLevel,
                        networkBigEndian = dis.networkBigEndian
                    };
                case Hla13ExerciseConnectionInitializer hla:
                    return new InitHLA13Message
                    {
                        federateType = hla.federateType, federationName = hla.federationName, rprVersion = hla.rprVersion,
                        fedFilename = hla.fedFilename, fomMapper = hla.fomMapper, useAbsoluteTimestamps = hla.useAbsoluteTimestamps,
                        notifyLevel = hla.notifyLevel, networkBigEndian = hla.networkBigEndian,
                        enableGenericAttributes = hla.enableGenericAttributes
                    };
                case Hla1516ExerciseConnectionInitializer hla:
                    return new InitHLA1516Message
                    {
                        federateType = hla.federateType, federationName = hla.federationName, rprVersion = hla.rprVersion,
                        fedFilename = hla.fedFilename, fomMapper = hla.fomMapper, useAbsoluteTimestamps = hla.useAbsoluteTimestamps,
                        notifyLevel = hla.notifyLevel, networkBigEndian = hla.networkBigEndian,
                        enableGenericAttributes = hla.enableGenericAttributes
                    };
                case Hla1516eExerciseConnectionInitializer hla:
                    return new InitHLA1516eMessage
                    {
                        federateName = hla.federateName, federateType = hla.federateType, federationName = hla.federationName,
                        rprVersion = hla.rprVersion, fedFilename = hla.fedFilename, fomMapper = hla.fomMapper, MIM = hla.mim,
                        fomModules = hla.fomModules, useAbsoluteTimestamps = hla.useAbsoluteTimestamps,
                        notifyLevel = hla.notifyLevel, networkBigEndian = hla.networkBigEndian,
                        enableGenericAttributes = hla.enableGenericAttributes
                    };
                case Hla4ExerciseConnectionInitializer hla:
                    return new InitHLA1516_2025Message
                    {
                        federateName = hla.federateName, federateType = hla.federateType, federationName = hla.federationName,
                        rprVersion = hla.rprVersion, rprRevision = hla.rprRevision, netnVersion = hla.netnVersion,
                        netnRevision = hla.netnRevision, fedFilename = hla.fedFilename, fomMapper = hla.fomMapper, MIM = hla.mim,
                        fomModules = hla.fomModules, useAbsoluteTimestamps = hla.useAbsoluteTimestamps,
                        notifyLevel = hla.notifyLevel, networkBigEndian = hla.networkBigEndian,
                        enableGenericAttributes = hla.enableGenericAttributes
                    };
            }
            // Reached for any other initializer type. A null init matches no case and fails here
            // on GetType with a NullReferenceException instead.
            throw new ArgumentException("Unknown exercise connection initializer " + init.GetType().Name);
        }
    }
}
