using System;
using System.Collections.Generic;
using Util;

/// <summary>
/// 4.5.2.3
/// </summary>
namespace DIS
{
    /// <summary>
    /// Reads every field straight from the datagram bytes on each access, so each getter decodes
    /// again. The offsets after the entity IDs depend on the counts and on earlier variable-length
    /// records.
    /// </summary>
    public class AggregateStatePdu : Pdu
    {
      public static Pdu create(Datagram d) {
        return new AggregateStatePdu(d);
      }

      public AggregateStatePdu(Datagram d)
        : base(d)
      {
      }
      
      /// <summary>
      /// Entity identification of the aggregate represented by this PDU
      /// </summary>
      public EntityIdentifier aggregateId
      {
        get
        {
          // Offset 12 is the first byte after the 12-byte PDU header.
          return DecoderFactory.decode<EntityIdentifier>(myData.bytes, 12, 0);
        }
      }

      /// <summary>
      /// Force ID of the aggregate represented by this PDU
      /// </summary>
      public byte forceId
      {
        get
        {
          return DecoderFactory.decode<byte>(myData.bytes, 18, 0);
        }
      }

      /// <summary>
      /// State of the aggregated entities
      /// </summary>
      public byte aggregateState
      {
        get
        {
          return DecoderFactory.decode<byte>(myData.bytes, 19, 0);
        }
      }

      /// <summary>
      /// Type of the aggregate
      /// </summary>
      public EntityType aggregateType
      {
        get
        {
          return DecoderFactory.decode<EntityType>(myData.bytes, 20, 0);
        }
      }

      /// <summary>
      /// Formation represented within this PDU
      /// </summary>
      public uint formation
      {
        get
        {
          return BigEndianConverter.ReadUInt32(myData.bytes, 28);
        }
      }

      /// <summary>
      /// Human readable text used to depict the aggregate, including the trailing NULL character
      /// </summary>
      public string aggregateMarking
      {
        get
        {
          // Byte 32 is not read here. The marking runs 31 bytes from 33 to 63, ending where
          // dimensions start at 64.
          return DecoderFactory.decode<string>(myData.bytes, 33, 31);
        }
      }

      /// <summary>
      /// Size values to indicate the overall size of the aggregate
      /// </summary>
      public Vector3 dimensions
      {
        get
        {
          // Fixed layout: dimensions 64..75 (12 bytes), orientation 76..87, centerOfMass 88..111
          // (24 bytes), velocity 112..123, then the four 16-bit counts at 124..131.
          return DecoderFactory.decode<Vector3>(myData.bytes, 64, 0);
        }
      }

      /// <summary>
      /// Orientation of the aggregate
      /// </summary>
      public Vector3 orientation
      {
        get
        {
          return DecoderFactory.decode<Vector3>(myData.bytes, 76, 0);
        }
      }

      /// <summary>
      /// Center of mass of the aggregate
      /// </summary>
      public Vector3d centerOfMass
      {
        get
        {
          return DecoderFactory.decode<Vector3d>(myData.bytes, 88, 0);
        }
      }

      /// <summary>
      /// Velocity of the aggregate
      /// </summary>
      public Vector3 velocity
      {
        get
        {
          return DecoderFactory.decode<Vector3>(myData.bytes, 112, 0);
        }
      }

      /// <summary>
      /// Number of aggregate identifier records that are included in this PDU
      /// </summary>
      public ushort numberOfAggregateIds
      {
        get
        {
          return BigEndianConverter.ReadUInt16(myData.bytes, 124);
        }
      }

      /// <summary>
      /// Number of entity records that aggregates included in this PDU
      /// </summary>
      public ushort numberOfEntityIds
      {
        get
        {
          return BigEndianConverter.ReadUInt16(myData.bytes, 126);
        }
      }

      /// <summary>
      /// Number of silent aggregates represented within this PDU
      /// </summary>
      public ushort numberOfSilentAggregateSystems
      {
        get
        {
          return BigEndianConverter.ReadUInt16(myData.bytes, 128);
        }
      }

      /// <summary>
      /// Number of silent entities represented within this PDU
      /// </summary>
      public ushort numberOfSilentEntitySystems
      {
        get
        {
          return BigEndianConverter.ReadUInt16(myData.bytes, 130);
        }
      }

      /// <summary>
      /// Number of variable data records 
      /// </summary>
      public uint numberOfVariableDatums
      {
          get
          {
              // This offset is found by walking every record before it, so each read also decodes
              // all silent entity systems.
              return BigEndianConverter.ReadUInt32(myData.bytes, numberOfVariableDatumsOffset);
          }
      }

      /// <summary>
      /// Identifiers of aggregates included in this PDU
      /// </summary>
      public EntityIdentifier[] aggregateIds
        {
          get
          {
            EntityIdentifier[] rval = new EntityIdentifier[numberOfAggregateIds];
            // Aggregate IDs follow the four counts, so they start at 124 + 4 * 2 = 132.
            int offset = 132;
            for (int idx = 0; idx < numberOfAggregateIds; idx++) {
              rval[idx] = DecoderFactory.decode<EntityIdentifier>(myData.bytes, offset, 0);
              offset += rval[idx].size;
            }
            return rval;
          }
        }

      /// <summary>
      /// Variable datum records that provide extended information directly related to an entity, such as ammunition remaining
      /// </summary>
      public VariableDatum[] variableDatums
      {
          get
          {
              // The count is read once because finding it walks the whole record chain.
              uint count = numberOfVariableDatums;
              List<VariableDatum> rval = new List<VariableDatum>();
              int offset = variableDatumRecordsOffset;
              for (uint idx = 0; idx < count; idx++)
              {
                  // Each datum's length field is taken as a count of bits. The next datum starts
                  // at offset plus the decoded size.
                  VariableDatum datum = new VariableDatum(myData.bytes.AsSpan()[offset..], VariableDatum.LengthDataType.Bits);
                  rval.Add(datum);
                  offset += datum.size;
              }
              return rval.ToArray();
          }
      }

        /// <summary>
        /// identifiers of enties included in this PDU
        /// </summary>
        public EntityIdentifier[] entityIds
        {
            get
            {
                EntityIdentifier[] rval = new EntityIdentifier[numberOfEntityIds];
                int offset = entityIdsOffset;
                for (int idx = 0; idx < numberOfEntityIds; idx++)
                {
                    rval[idx] = DecoderFactory.decode<EntityIdentifier>(myData.bytes, offset, 0);
                    offset += rval[idx].size;
                }
                return rval;
            }
        }

        /// <summary>
        /// Records that represent any silent entity in the simulation, that collectively represents on or more entity types equal to 1 PDU
        /// </summary>
        public SilentEntitySystem[] silentEntitySystems
        {
            get
            {
                SilentEntitySystem[] rval = new SilentEntitySystem[numberOfSilentEntitySystems];
                int offset = silentEntitySystemsOffset;
                for (int idx = 0; idx < numberOfSilentEntitySystems; idx++)
                {
                    // Silent entity records vary in length, so each one's size moves the offset to
                    // the next.
                    rval[idx] = DecoderFactory.decode<SilentEntitySystem>(myData.bytes, offset, 0);
                    offset += rval[idx].size;
                }
                return rval;
            }
        }

        /// <summary>
        /// Size in octets of Aggregate ID records
        /// </summary>
        public int sizeOfAggregateIds
        {
            get
            {
                // Each entity identifier is 6 bytes, matching EntityIdentifier.size.
                return numberOfAggregateIds * 6;
            }
        }

        /// <summary>
        /// Size in octets of Entity ID records
        /// </summary>
        public int sizeOfEntityIds
        {
            get
            {
                return numberOfEntityIds * 6;
            }
        }

        /// <summary>
        /// Size in octets of padding 1, the padding that appears after the entity ID records to make 64-bit boundaries for silent aggregate system lists
        /// </summary>
        public int sizeOfPadding1
        {
            get
            {
                // Makes the two ID lists together a multiple of 4 bytes. For example, 3 IDs take
                // 18 bytes, plus 2 gives 20, while 2 IDs take 12 and need none.
                if ((numberOfAggregateIds + numberOfEntityIds) % 2 != 0)
                    return 2;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Size in octets of the silent aggregate system records
        /// </summary>
        public int sizeOfSilentAggregateSystems
        {
            get
            {
                // Silent aggregate records are taken as a fixed 12 bytes each.
                return numberOfSilentAggregateSystems * 12;
            }
        }

        /// <summary>
        /// Size in octets of the silent entity system records
        /// </summary>
        public int sizeOfSilentEntitySystems
        {
            get
            {
                int rval = 0;
                // Record length depends on each record's appearance count, so every record is
                // decoded to sum the sizes.
                foreach (SilentEntitySystem ss in silentEntitySystems)
                {
                    rval += ss.size;
                }
                return rval;
            }
        }

      /// <summary>
      /// position in the array of bytes where entities IDs appears
      /// </summary>
      private int entityIdsOffset
      {
          get
          {
              // 132 is the end of the fixed part and the start of the aggregate ID list.
              return 132 + sizeOfAggregateIds;
          }
      }

      /// <summary>
      /// position in the array of bytes where padding1 appears
      /// </summary>
      private int padding1Offset
      {
          get
          {
              return entityIdsOffset + sizeOfEntityIds;
          }
      }

      /// <summary>
      /// position in the array of bytes where silent aggregate systems appears
      /// </summary>
      private int silentAggregateSystemsOffset
      {
          get
          {
              return padding1Offset + sizeOfPadding1;
          }
      }

      /// <summary>
      /// position in the array of bytes where silent entity systems appears
      /// </summary>
      private int silentEntitySystemsOffset
      {
          get
          {
              return silentAggregateSystemsOffset + sizeOfSilentAggregateSystems;
          }
      }

      /// <summary>
      /// position in the array of bytes where numberOfVariableDatums appears
      /// </summary>
      private int numberOfVariableDatumsOffset
      {
          get
          {
              // The offsets chain in wire order: entity IDs, padding, silent aggregates, silent
              // entities, then the datum count. Reordering breaks every later field.
              return silentEntitySystemsOffset + sizeOfSilentEntitySystems;
          }
      }

      /// <summary>
      /// position in the array of bytes where variable datum records appear
      /// </summary>
      private int variableDatumRecordsOffset
      {
          get
          {
              // Skips the 4-byte uint count to reach the first record.
              return numberOfVariableDatumsOffset + 4;
          }
      }
    }
}
