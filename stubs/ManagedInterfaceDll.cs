// Stand-in for the vendor's native VR-Link library (ManagedInterfaceDll32/64), which cannot be had.
// It holds no licence: checkVrlLicense() always refuses.
// Instead of DIS or HLA it relays the encoded messages between the processes of this machine over UDP:
// it binds the DIS port of the Init message with address reuse (HLA connections use port 3000, there is no RTI)
// and sends to the destination address, or to the loopback broadcast address 127.255.255.255.
// Like the native reflector it hands back a discovery message before the first state message of an object,
// and it answers the control messages itself.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace lorsaRen
{
    public static class ManagedInterfaceDll64
    {
        public static bool checkVrlLicense()
        {
            return false;
        }

        /// <summary>
        /// Opens a connection described by an encoded Init message; returns its handle
        /// </summary>
        public static int init(byte[] initMessage)
        {
            lock (theRelays)
            {
                theRelays.Add(new Relay(Message.decode(ref initMessage)));
                return theRelays.Count - 1;
            }
        }

        public static void send(int handle, byte[] message)
        {
            relay(handle).send(message);
        }

        /// <summary>
        /// The next encoded message for the connection, waiting up to waitMs for one; null when there is none
        /// </summary>
        public static byte[] receive(int handle, int waitMs)
        {
            return relay(handle).receive(waitMs);
        }

        public static void shutdown(int handle)
        {
            relay(handle).shutdown();
        }

        private static Relay relay(int handle)
        {
            lock (theRelays)
            {
                return theRelays[handle];
            }
        }

        private static readonly List<Relay> theRelays = new List<Relay>();

        private class Relay
        {
            public Relay(Message init)
            {
                int port = 3000;
                string device = "", destination = "";
                myNotifyLevel = (int)Printer.NotifyLevel.INFO;
                if (init is InitDISMessage dis)
                {
                    port = dis.port;
                    device = dis.deviceAddress;
                    destination = dis.destinationAddress;
                    myNotifyLevel = dis.notifyLevel;
                }
                mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                mySocket.ExclusiveAddressUse = false;
                mySocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                mySocket.EnableBroadcast = true;
                mySocket.Bind(new IPEndPoint(string.IsNullOrEmpty(device) ? IPAddress.Any : IPAddress.Parse(device), port));
                myDestination = new IPEndPoint(IPAddress.Parse(string.IsNullOrEmpty(destination) ? "127.255.255.255" : destination), port);
                new Random().NextBytes(myTag);
            }

            public void send(byte[] bytes)
            {
                Message m = Message.decode(ref bytes);
                switch (m)
                {
                    case SetSimTimeMessage t:
                        mySimTime = t.time;
                        return;
                    case SetNotifyLevelMessage n:
                        myNotifyLevel = n.level;
                        return;
                    case PrintMessage p:
                        if (p.notifyLevel <= myNotifyLevel)
                            Console.WriteLine(p.text);
                        return;
                    case null:
                        return;
                }
                if (isControl(m))
                    return;
                m.timeStamp = mySimTime;
                byte[] body = m.encode();
                byte[] datagram = new byte[myTag.Length + body.Length];
                myTag.CopyTo(datagram, 0);
                body.CopyTo(datagram, myTag.Length);
                mySocket.SendTo(datagram, myDestination);
            }

            public byte[] receive(int waitMs)
            {
                while (myPending.Count == 0 && mySocket.Poll(waitMs * 1000, SelectMode.SelectRead))
                {
                    waitMs = 0;
                    byte[] datagram = new byte[65536];
                    int length = mySocket.Receive(datagram);
                    if (length < myTag.Length || datagram.AsSpan(0, myTag.Length).SequenceEqual(myTag))
                        continue;
                    byte[] bytes = datagram.AsSpan(myTag.Length, length - myTag.Length).ToArray();
                    Message m = Message.decode(ref bytes);
                    if (m != null)
                        reflect(m, bytes);
                }
                return myPending.Count > 0 ? myPending.Dequeue() : null;
            }

            public void shutdown()
            {
                mySocket.Close();
            }

            // a state message of an object not seen before is preceded by its discovery message;
            // a removed message forgets the object
            private void reflect(Message m, byte[] bytes)
            {
                string typeName = m.GetType().Name;
                string family = typeName.Replace("Custom", "").Replace("StateMessage", "").Replace("RemovedMessage", "");
                Type discovery = typeof(Message).Assembly.GetType(family + "DiscoveryMessage");
                Type removed = typeof(Message).Assembly.GetType(family + "RemovedMessage");
                if (discovery != null && removed != null)
                {
                    string key = family;
                    foreach (PropertyInfo p in removed.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        key += ":" + m.GetType().GetProperty(p.Name)?.GetValue(m);
                    if (typeName.EndsWith("RemovedMessage"))
                    {
                        myDiscovered.Remove(key);
                    }
                    else if (typeName.EndsWith("StateMessage") && myDiscovered.Add(key))
                    {
                        Message d = (Message)Activator.CreateInstance(discovery);
                        foreach (PropertyInfo p in discovery.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        {
                            PropertyInfo from = m.GetType().GetProperty(p.Name);
                            if (p.CanWrite && from != null && p.PropertyType.IsAssignableFrom(from.PropertyType))
                                p.SetValue(d, from.GetValue(m));
                        }
                        d.timeStamp = m.timeStamp;
                        myPending.Enqueue(d.encode());
                    }
                }
                myPending.Enqueue(bytes);
            }

            private static bool isControl(Message m)
            {
                string name = m.GetType().Name;
                return name.StartsWith("Init") || name.StartsWith("Rediscover") || name == "SubscribeMessage" ||
                       name.EndsWith("StrategyMessage") || (name.StartsWith("Set") && name != "SetDataMessage");
            }

            private readonly Socket mySocket;
            private readonly IPEndPoint myDestination;
            private readonly byte[] myTag = new byte[8];
            private readonly Queue<byte[]> myPending = new Queue<byte[]>();
            private readonly HashSet<string> myDiscovered = new HashSet<string>();
            private double mySimTime = -1;
            private int myNotifyLevel;
        }
    }

    /// <summary>
    /// The 32-bit library: the same stand-in
    /// </summary>
    public static class ManagedInterfaceDll32
    {
        public static bool checkVrlLicense() { return ManagedInterfaceDll64.checkVrlLicense(); }
        public static int init(byte[] initMessage) { return ManagedInterfaceDll64.init(initMessage); }
        public static void send(int handle, byte[] message) { ManagedInterfaceDll64.send(handle, message); }
        public static byte[] receive(int handle, int waitMs) { return ManagedInterfaceDll64.receive(handle, waitMs); }
        public static void shutdown(int handle) { ManagedInterfaceDll64.shutdown(handle); }
    }
}
