/*
 * Receives UDP datagrams on a background thread and passes them to the UI thread through a
 * concurrent queue. The thread copies each payload, tags it with its sender and receive time, and
 * enqueues it; tryGetDatagram dequeues one datagram per call. shutdown closes the socket, which
 * ends the blocked receive, and then waits for the thread.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DIS;

namespace DISSpy
{
    /// <summary>
    /// Receives UDP datagrams on adapter:port on a thread of its own and queues them for the UI thread
    /// </summary>
    public class DataManager
    {
        public DataManager(int port, string adapter)
        {
            this.port = port;
            this.adapter = adapter;
            mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            mySocket.ExclusiveAddressUse = false;
            // Address reuse lets other programs listen on the same port alongside this one.
            mySocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            mySocket.EnableBroadcast = true;
            // A null or empty adapter binds to all interfaces; otherwise the adapter must parse as
            // an IP address, or the constructor throws.
            mySocket.Bind(new IPEndPoint(string.IsNullOrEmpty(adapter) ? IPAddress.Any : IPAddress.Parse(adapter), port));
            // A background thread does not keep the process alive.
            myThread = new Thread(receive) { IsBackground = true, Name = "DIS receiver" };
            myThread.Start();
        }

        public int port { get; }
        public string adapter { get; }

        public bool tryGetDatagram(out Datagram d)
        {
            return myQueue.TryDequeue(out d);
        }

        public void shutdown()
        {
            mySocket.Close();
            myThread.Join();
        }

        private void receive()
        {
            EndPoint from = new IPEndPoint(IPAddress.Any, 0);
            // 65536 bytes holds any UDP payload. The buffer is reused, so each datagram is copied
            // out at its exact length.
            byte[] buffer = new byte[65536];
            try
            {
                while (true)
                {
                    int length = mySocket.ReceiveFrom(buffer, ref from);
                    byte[] bytes = new byte[length];
                    System.Array.Copy(buffer, bytes, length);
                    byte[] address = ((IPEndPoint)from).Address.GetAddressBytes();
                    // Puts the first address byte in the top 8 bits. The int shift goes negative
                    // when that byte is 128 or more, and the uint cast keeps the same bits.
                    uint val = (uint)(address[0] << 24 | address[1] << 16 | address[2] << 8 | address[3]);
                    myQueue.Enqueue(new Datagram(bytes, length, new Util.IPv4Address(val), Util.TimeSource.now()));
                }
            }
            catch (SocketException)
            {
                // closed by shutdown
            }
            catch (System.ObjectDisposedException)
            {
            }
        }

        private Socket mySocket;
        private Thread myThread;
        private ConcurrentQueue<Datagram> myQueue = new ConcurrentQueue<Datagram>();
    }
}
