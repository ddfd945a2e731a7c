using System;
using System.Buffers.Binary;
using DIS;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test builds its bytes by hand in network (big-endian) order and checks what PduFactory
    /// decodes from them.
    /// </summary>
    public class DisPduTests
    {
        // Entity State PDU, DIS 7 layout, with one articulated part
        public static byte[] entityStatePdu(ushort site, ushort app, ushort entity, float vx = 1.5f, double x = -2707000.25)
        {
            // 160 bytes are a 144-byte Entity State body plus one 16-byte articulation record.
            // This matches the length written at offset 8 and the part count of 1 at offset 19.
            byte[] b = new byte[160];
            // The header bytes are protocol version 7, exercise 1, PDU type 1 (Entity State) and
            // protocol family 1.
            b[0] = 7; b[1] = 1; b[2] = 1; b[3] = 1;
            BinaryPrimitives.WriteUInt32BigEndian(b.AsSpan(4), 0x12345678);
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(8), 160);
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(12), site);
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(14), app);
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(16), entity);
            b[18] = 2; b[19] = 1;
            // The entity type sits at 20 to 27; the country is a 16-bit field, so 225 takes bytes
            // 22 and 23.
            b[20] = 1; b[21] = 2; BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(22), 225); b[24] = 1; b[25] = 9;
            BinaryPrimitives.WriteSingleBigEndian(b.AsSpan(36), vx);
            BinaryPrimitives.WriteSingleBigEndian(b.AsSpan(40), -2.5f);
            BinaryPrimitives.WriteSingleBigEndian(b.AsSpan(44), 3f);
            BinaryPrimitives.WriteDoubleBigEndian(b.AsSpan(48), x);
            BinaryPrimitives.WriteDoubleBigEndian(b.AsSpan(56), -4353000.5);
            BinaryPrimitives.WriteDoubleBigEndian(b.AsSpan(64), 3700000.75);
            BinaryPrimitives.WriteSingleBigEndian(b.AsSpan(72), 0.5f);
            BinaryPrimitives.WriteSingleBigEndian(b.AsSpan(76), -0.25f);
            BinaryPrimitives.WriteSingleBigEndian(b.AsSpan(80), 0.125f);
            // Offset 88 is the dead-reckoning algorithm. The marking character set sits at 128,
            // with up to 11 characters from 129.
            b[88] = 4;
            b[128] = 1;
            System.Text.Encoding.ASCII.GetBytes("VR-Link").CopyTo(b, 129);
            // articulated part: type 0, change 3, attached to 0, parameter 4096 + 11 (turret azimuth), value 1.0f
            b[145] = 3;
            BinaryPrimitives.WriteUInt32BigEndian(b.AsSpan(148), 4107);
            BinaryPrimitives.WriteSingleBigEndian(b.AsSpan(152), 1.0f);
            return b;
        }

        static Datagram datagram(byte[] b)
        {
            // 0x7f000001 is 127.0.0.1.
            return new Datagram(b, b.Length, new Util.IPv4Address(0x7f000001), Util.TimeSource.now());
        }

        [Fact]
        public void EntityStateDatagramBecomesDecodedEntityStatePdu()
        {
            Pdu pdu = new PduFactory().createPdu(datagram(entityStatePdu(1, 2, 3)));

            var es = Assert.IsType<EntityStatePdu>(pdu);
            Assert.Equal(7, es.protocolVersion);
            Assert.Equal(1, es.pduType);
            Assert.Equal(0x12345678u, es.timestamp);
            Assert.Equal(160, es.length);
            Assert.Equal("1:2:3", es.entityId.ToString());
            Assert.Equal(2, es.forceId);
            Assert.Equal("1:2:225:1:9:0:0", es.entityType.ToString());
            Assert.Equal(new Util.Vector3(1.5f, -2.5f, 3f), es.linearVelocity);
            Assert.Equal(-2707000.25, es.location.X);
            Assert.Equal(-4353000.5, es.location.Y);
            Assert.Equal(3700000.75, es.location.Z);
            Assert.Equal(new Util.Vector3(0.5f, -0.25f, 0.125f), es.orientation);
            Assert.Equal(4, es.deadReckoningAlgorithm);
            Assert.Equal("VR-Link", es.markingText);
            var part = Assert.Single(es.artParts);
            Assert.Equal(3, part.changeIndicator);
            Assert.Equal(4107u, part.parameterType);
            // The 8-byte value at 152 is read as one big-endian 64-bit number, so the float
            // written at its start sits in the top 32 bits: 1.0f is 0x3F800000, giving
            // 0x3F80000000000000.
            Assert.Equal(1.0f, BitConverter.Int32BitsToSingle((int)(part.parameterValue >> 32)));
        }

        /// <summary>
        /// Only the 12-byte header is given. A type the factory does not handle yields a base Pdu
        /// that still reports its type.
        /// </summary>
        [Fact]
        public void UnknownPduTypeGivesPlainPdu()
        {
            byte[] b = new byte[12];
            b[0] = 7; b[2] = 199;
            Pdu pdu = new PduFactory().createPdu(datagram(b));
            Assert.Equal(typeof(Pdu), pdu.GetType());
            Assert.Equal(199, pdu.pduType);
        }

        [Fact]
        public void BigEndianReadersTakeNetworkOrder()
        {
            // 0x8001 read as signed 16 bits is 0x8001 - 0x10000 = -32767. 0xc0000000 as a float is
            // sign 1, exponent 128, mantissa 0, which is -2.0.
            byte[] b = { 0x80, 0x01, 0x02, 0x03, 0xc0, 0x00, 0x00, 0x00, 0, 0, 0, 0 };
            Assert.Equal(0x8001, Util.BigEndianConverter.ReadUInt16(b, 0));
            Assert.Equal(-32767, Util.BigEndianConverter.ReadInt16(b, 0));
            Assert.Equal(0x80010203u, Util.BigEndianConverter.ReadUInt32(b, 0));
            Assert.Equal(0x80010203c0000000ul, Util.BigEndianConverter.ReadUInt64(b, 0));
            Assert.Equal(-2.0f, Util.BigEndianConverter.ReadSingle(b, 4));
            var reader = new Util.BigEndianBinaryReader(new System.IO.MemoryStream(b));
            Assert.Equal(0x80, reader.ReadByte());
            Assert.Equal(0x0102, reader.ReadUInt16());
            // ClockTime takes hour from the first four bytes and timePastHour from the next four.
            ClockTime time = DecoderFactory.decode<ClockTime>(b, 0);
            Assert.Equal(0x80010203u, time.hour);
            Assert.Equal(0xc0000000u, time.timePastHour);
        }

        [Fact]
        public void EntityTypeFromBytesReadsCountryBigEndian()
        {
            // Country bytes 0x01, 0x02 read big-endian give 258; read little-endian they would
            // give 513.
            var t = new EntityType(new byte[] { 1, 2, 0x01, 0x02, 3, 4, 5, 6 });
            Assert.Equal(258, t.country);
            Assert.Equal(3, t.field(EntityType.EnumFields.CATEGORY));
            Assert.Equal("1:2:258:3:4:5:6", t.ToString());
        }

        [Fact]
        public void AggregateWithSilentEntitySystemsFindsTheVariableDatumsAfterThem()
        {
            // one entity id (so 2 bytes of padding), two silent entity systems with 1 and 0 appearance records, one variable datum
            byte[] b = new byte[132 + 6 + 2 + 16 + 12 + 4 + 16];
            // The 188 bytes break down as follows: a 132-byte fixed part, and one 6-byte entity id
            // padded to 8 so the silent systems start at 140. Then come systems of 4 + 8 + 4 and 4
            // + 8 bytes, a 4-byte datum count, and a 16-byte datum.
            b[0] = 7; b[2] = 33;
            // Offset 126 holds the entity-id count (1) and 130 the silent-system count (2), as the
            // assertions below expect.
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(126), 1);
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(130), 2);
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(132), 7);
            int pos = 140;
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(pos), 5);
            // Each silent system holds an entity count, an appearance-record count, an 8-byte
            // entity type, then 4 bytes per record.
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(pos + 2), 1);
            b[pos + 4] = 1; b[pos + 5] = 1;
            BinaryPrimitives.WriteUInt32BigEndian(b.AsSpan(pos + 12), 0xdeadbeef);
            pos += 16;
            BinaryPrimitives.WriteUInt16BigEndian(b.AsSpan(pos), 9);
            b[pos + 4] = 3;
            pos += 12;
            BinaryPrimitives.WriteUInt32BigEndian(b.AsSpan(pos), 1);
            BinaryPrimitives.WriteUInt32BigEndian(b.AsSpan(pos + 4), 240000);
            // The datum length is in bits: 64 bits are 8 data bytes, filling the 4 + 4 + 8 =
            // 16-byte record.
            BinaryPrimitives.WriteUInt32BigEndian(b.AsSpan(pos + 8), 64);
            b[pos + 12] = 0xab;

            var agg = Assert.IsType<AggregateStatePdu>(new PduFactory().createPdu(datagram(b)));
            // Site 7 was written at offset 132.
            Assert.Equal("7:0:0", Assert.Single(agg.entityIds).ToString());
            var silent = agg.silentEntitySystems;
            Assert.Equal(2, silent.Length);
            Assert.Equal(5, silent[0].numberOfEntities);
            Assert.Equal("1:1:0:0:0:0:0", silent[0].entityType.ToString());
            Assert.Equal(0xdeadbeefu, Assert.Single(silent[0].appearanceRecords));
            Assert.Equal(9, silent[1].numberOfEntities);
            Assert.Equal(1u, agg.numberOfVariableDatums);
            var datum = Assert.Single(agg.variableDatums);
            Assert.Equal(240000u, datum.id);
            Assert.Equal(0xab, datum.data[0]);
        }
    }
}
