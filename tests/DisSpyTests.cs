using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using DIS;
using Xunit;

namespace Tests
{
    public class DisSpyTests
    {
        // a PDU of the given type and size, its first entity id field set to 1:2:3
        static byte[] pdu(byte type, int size)
        {
            // The type goes in byte 2 and the length in bytes 8-9, big-endian. The entity id
            // starts at byte 12, straight after the 12-byte header.
            byte[] b = new byte[size];
            b[0] = 7; b[2] = type;
            // The length field equals the buffer size, so every datagram is exactly as long as its
            // PDU says.
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(8), (ushort)size);
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(12), 1);
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(14), 2);
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(16), 3);
            return b;
        }

        static void send(int port, string from, params byte[][] datagrams)
        {
            using var udp = new UdpClient(new IPEndPoint(IPAddress.Parse(from), 0));
            foreach (var d in datagrams)
                udp.Send(d, d.Length, new IPEndPoint(IPAddress.Loopback, port));
        }

        // DIS Spy as the window starts it, without the window
        static DISSpy.DISSpy spy(int port)
        {
            // Tests drive the spy themselves through processDatagrams in processUntil.
            return new DISSpy.DISSpy(null, port, "");
        }

        /// <summary>
        /// Polls for up to 5 seconds in 10 ms steps and returns false on timeout, so the caller's
        /// Assert.True fails instead of hanging. Each pass processes before it checks, so at least
        /// one pass always runs.
        /// </summary>
        static bool processUntil(DISSpy.DISSpy spy, Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            do
            {
                spy.processDatagrams();
                if (condition())
                    return true;
                System.Threading.Thread.Sleep(10);
            } while (DateTime.Now < end);
            return false;
        }

        static DISSpy.Stream stream(DISSpy.DISSpy spy, string view, string name)
        {
            return spy.myViewManager.findView(view).getStream(name);
        }

        [Fact]
        public void EntityStateIsCountedByMachineAndBecomesAnEntityStreamWithItsRules()
        {
            // Each test has a port of its own, so sockets of tests running in parallel never meet.
            var s = spy(39401);
            try
            {
                send(39401, "127.0.0.1", DisPduTests.entityStatePdu(1, 2, 3));
                Assert.True(processUntil(s, () => stream(s, "Entity", "1:2:3").pdus.Count == 1));

                var entity = stream(s, "Entity", "1:2:3");
                Assert.Equal(new[] { "1:2:3-Single Backend Rule", "1:2:3-Timeout Rule", "1:2:3-Velocity Rule" }.OrderBy(n => n),
                             entity.rules.Select(r => r.name).OrderBy(n => n));
                Assert.False(entity.hasError);

                var network = s.myViewManager.findView("Network");
                // The machine streams are private and keyed by sender address, so they are read by
                // reflection.
                var machines = (Dictionary<string, DISSpy.Stream>)network.GetType().GetField("myMachineStreams", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(network);
                var machine = machines["127.0.0.1"];
                Assert.Equal(1ul, machine.packets.totalCount);
                // Bytes count the whole datagram, here the 160 bytes of the one entity state PDU.
                Assert.Equal(160ul, machine.bytes.totalCount);
                Assert.Equal(1ul, machine.childStreams["Entity State"].packets.totalCount);
            }
            finally
            {
                // Shutdown runs in finally so the port is released even when an assert fails.
                s.shutdown();
            }
        }

        [Fact]
        public void SameEntityFromASecondMachineBreaksTheSingleBackendRule()
        {
            var s = spy(39402);
            try
            {
                send(39402, "127.0.0.1", DisPduTests.entityStatePdu(1, 2, 3));
                Assert.True(processUntil(s, () => stream(s, "Entity", "1:2:3").pdus.Count == 1));
                send(39402, "127.0.0.2", DisPduTests.entityStatePdu(1, 2, 3));
                Assert.True(processUntil(s, () => stream(s, "Entity", "1:2:3").pdus.Count == 2));

                var entity = stream(s, "Entity", "1:2:3");
                Assert.True(entity.rules.Single(r => r.name.EndsWith("Single Backend Rule")).hasError);
                Assert.False(entity.rules.Single(r => r.name.EndsWith("Velocity Rule")).hasError);
            }
            finally
            {
                s.shutdown();
            }
        }

        [Fact]
        public void VelocityAgainstTheMovementBreaksTheVelocityRule()
        {
            var s = spy(39403);
            try
            {
                // moving along +x while publishing a velocity along -x
                send(39403, "127.0.0.1", DisPduTests.entityStatePdu(1, 2, 3, -10f, 1000.0), DisPduTests.entityStatePdu(1, 2, 3, -10f, 1010.0));
                // Both PDUs go out together: the position moves from 1000 to 1010 while the
                // velocity stays at -10.
                Assert.True(processUntil(s, () => stream(s, "Entity", "1:2:3").pdus.Count == 2));
                var entity = stream(s, "Entity", "1:2:3");
                Assert.True(entity.rules.Single(r => r.name.EndsWith("Velocity Rule")).hasError);
                Assert.Contains(entity.myLog, l => l.Contains("Published velocity not alligned"));
            }
            finally
            {
                s.shutdown();
            }
        }

        [Fact]
        public void DatagramTooShortForItsPduIsABadPduAndAddsNoEntity()
        {
            var s = spy(39406);
            try
            {
                // The short datagram is sent before the full one, so once the entity is seen the
                // short one has already been handled.
                send(39406, "127.0.0.1", new byte[] { 7, 1, 1 }, DisPduTests.entityStatePdu(1, 2, 3));
                Assert.True(processUntil(s, () => stream(s, "Entity", "1:2:3").pdus.Count == 1));
                // The private stream table must hold only "1:2:3"; an extra key would mean the
                // short datagram made an entity.
                var entities = (Dictionary<string, DISSpy.Stream>)typeof(DISSpy.View).GetField("myStreams", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s.myViewManager.findView("Entity"));
                Assert.Equal(new[] { "1:2:3" }, entities.Keys);
            }
            finally
            {
                s.shutdown();
            }
            // The log is read only after shutdown, from DISSpy.log in the working directory.
            Assert.Contains(System.IO.File.ReadAllLines("DISSpy.log"), l => l.StartsWith("Warning: Bad PDU from 127.0.0.1"));
        }

        [Fact]
        public void EventsAggregatesEnvironmentRadiosAndDataLandInTheirViews()
        {
            var s = spy(39404);
            try
            {
                // The Data PDU is sent last and is the one waited on.
                send(39404, "127.0.0.1", pdu(2, 96), pdu(3, 104), pdu(33, 136), pdu(41, 32),
                     pdu(25, 104), pdu(27, 36), pdu(26, 32), pdu(20, 40));
                Assert.True(processUntil(s, () => stream(s, "Data", "data").pdus.Count == 1));

                // Fire and Detonation share the "warfare" stream, in arrival order.
                var events = stream(s, "Event", "warfare").pdus;
                Assert.IsType<FirePdu>(events[0]);
                Assert.IsType<DetonationPdu>(events[1]);
                Assert.IsType<AggregateStatePdu>(Assert.Single(stream(s, "Aggregate", "1:2:3").pdus));
                Assert.IsType<EnvironmentalProcessPdu>(Assert.Single(stream(s, "Environmental", "1:2:3").pdus));
                // Radio streams nest as entity id, then radio number, then tx, rx and signal. The
                // radio number is "0" because pdu leaves that field zero.
                var radio = stream(s, "Radio", "1:2:3").childStreams["0"];
                Assert.IsType<TransmitterPdu>(Assert.Single(radio.childStreams["tx"].pdus));
                Assert.IsType<ReceiverPdu>(Assert.Single(radio.childStreams["rx"].pdus));
                Assert.IsType<SignalPdu>(Assert.Single(radio.childStreams["signal"].pdus));
                Assert.IsType<DataPdu>(Assert.Single(stream(s, "Data", "data").pdus));
                // Each PDU is also counted once in the PDU view under its type name, 8 in all.
                Assert.Equal(8, stream(s, "PDU", "Fire").pdus.Count + stream(s, "PDU", "Detonation").pdus.Count
                    + stream(s, "PDU", "Aggregate State").pdus.Count + stream(s, "PDU", "Environmental Process").pdus.Count
                    + stream(s, "PDU", "Transmitter").pdus.Count + stream(s, "PDU", "Receiver").pdus.Count
                    + stream(s, "PDU", "Signal").pdus.Count + stream(s, "PDU", "Data").pdus.Count);
            }
            finally
            {
                s.shutdown();
            }
        }

        [Fact]
        public void PluginFromTheDataFolderAddsARuleThatRuns()
        {
            // The plugin folder is ../data/plugins from the working directory. The whole ../data
            // tree is deleted in finally, so nothing else may keep files there.
            string plugins = System.IO.Path.Combine("..", "data", "plugins");
            System.IO.Directory.CreateDirectory(plugins);
            System.IO.File.Copy(typeof(TestPlugin).Assembly.Location, System.IO.Path.Combine(plugins, "TestPlugin.dll"), true);
            // Left null so finally skips shutdown if the spy fails to start.
            DISSpy.DISSpy s = null;
            try
            {
                // The spy is made after the DLL is copied, because it loads plugins from the
                // folder.
                s = spy(39405);
                send(39405, "127.0.0.1", DisPduTests.entityStatePdu(1, 2, 3));
                Assert.True(processUntil(s, () => stream(s, "Entity", "1:2:3").pdus.Count == 1));
                // One PDU means exactly one onPdu call.
                Assert.Contains(stream(s, "Entity", "1:2:3").rules, r => r is TestPlugin.CountingRule c && c.count == 1);
            }
            finally
            {
                s?.shutdown();
                System.IO.Directory.Delete(System.IO.Path.Combine("..", "data"), true);
            }
        }

        [Fact]
        public void EnumDictionaryNamesKnownValuesAndMarksUnknownOnes()
        {
            Assert.Equal("Entity State", EnumDictionary.getString(DISEnumType.PduType, 1));
            Assert.Equal("Unknown (199)", EnumDictionary.getString(DISEnumType.PduType, 199));
            // Each of the seven type fields gets a name; zero subcategory and specific fields give
            // "Unknown (0)".
            Assert.Equal(new[] { "Platform", "Air", "United States", "Fighter/Air Defense", "F/A-18 Hornet", "Unknown (0)", "Unknown (0)" },
                         EnumDictionary.getEntityString(new EntityType(1, 2, 225, 1, 9, 0, 0)));
            // (3u << 3) | (1u << 16) = 24 + 65536 = 65560: damage field value 3 at bit 3,
            // afterburner bit 16 set.
            var appearance = EnumDictionary.getString(DISBitfieldType.Air_Platform_Appearance, (3u << 3) | (1u << 16)).ToList();
            Assert.Contains("Damage: Destroyed", appearance);
            Assert.Contains("Afterburner: On", appearance);
        }
    }

    // loaded by DIS Spy from its plugin folder in PluginFromTheDataFolderAddsARuleThatRuns
    public static class TestPlugin
    {
        public class CountingRule : DISSpy.Rule
        {
            /// <summary>
            /// The name follows the "&lt;stream&gt;-&lt;rule&gt;" pattern of the built-in rules.
            /// </summary>
            public CountingRule(DISSpy.Stream s) : base(s) { myName = s.name + "-Counting Rule"; }
            public override void onPdu(Pdu aPdu) { count++; }
            public override void onTick(double aTime) { }
            public int count;
        }

        public static void pluginInitialize(DISSpy.DISSpy spy)
        {
            // Registers the rule name on the Entity view and the creator under the same name, so
            // entity streams get a CountingRule.
            spy.myViewManager.findView("Entity").rules.Add("CountingRule");
            DISSpy.RuleFactory.addCreator("CountingRule", s => new CountingRule(s));
        }
    }
}
