/*
 * Holds the names DIS Spy shows for enumeration values, entity types and bitfields, all loaded
 * once by the static constructor from an embedded text file. The file is read in sections: an enum
 * line starts a numbered value table, a bitfield line starts a numbered bitfield, and an entity,
 * aggregate or environmental line selects a type-name table. Each following line adds to the
 * current section. The lookups fall back to an Unknown text holding the number when a name is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DIS
{
    /// <summary>
    /// Enumeration tables, numbered as the tables of the data file (SISO-REF-010 style; DIS Spy's own from 250000 up)
    /// </summary>
    public enum DISEnumType
    {
        /// <summary>
        /// Each value is the table number used on the data file's enum line, so getString finds a
        /// table by casting the type to int.
        /// </summary>
        ProtocolVersion = 3,
        PduType = 4,
        ForceId = 6,
        Country = 29,
        DeadReckoningAlgorithm = 44,
        ArticulatedPartType = 56,
        ArticulatedPartParameterType = 57,
        StationLocation = 58,
        Warhead = 60,
        Fuse = 61,
        DetonationResult = 62,
        StateUpdateIndicator = 77,
        BeamFunction = 78,
        HighDensityTrackJam = 79,
        XBeamStatus = 80,
        StateChangeIndicator = 143,
        PropulsionPlantConfigurationIndicator = 148,
        UaScanPattern = 147,
        AggregateStateEnum = 205,
        FormationEnum = 207,
        PduStatusLvcIndicator = 212,
        PduStatusCoupledExtensionIndicator = 213,
        EnvironmentalProcessModelType = 248,
        EnvironmentTypeRecordType = 250,
        DetachedIndicator = 415,
        RelativeAlgorithm = 250044
    }

    /// <summary>
    /// Type of the other parameters of dead reckoning (DIS 7)
    /// </summary>
    public enum DeadReckoningParameterTypes : byte
    {
        NONE = 0,
        LOCAL_EULER = 1,
        WORLD_QUAT = 2
    }

    /// <summary>
    /// A bitfield: its name and its fields
    /// </summary>
    public class BitfieldDefinition
    {
        /// <summary>
        /// One field of a bitfield: bitCount bits starting at firstBit, with bit 0 the least
        /// significant, and valueNames indexed by the field's value.
        /// </summary>
        public class Field
        {
            public int firstBit;
            public int bitCount;
            public string name;
            public string[] valueNames;
        }

        public string name;
        public List<Field> fields = new List<Field>();
    }

    /// <summary>
    /// Names of DIS enumeration values, entity types and bitfields, read from the enumeration data
    /// that ships with DIS Spy (DISSpy.data.enumerations.txt)
    /// </summary>
    public static class EnumDictionary
    {
        /// <summary>
        /// A missing table and a missing value both give Unknown (value); withValue appends the
        /// number, so a name X for value 3 gives X (3).
        /// </summary>
        public static string getString(DISEnumType type, long value, bool withValue = false)
        {
            string name;
            if (!(myTables.TryGetValue((int)type, out var table) && table.TryGetValue(value, out name)))
                return string.Format("Unknown ({0})", value);
            return withValue ? string.Format("{0} ({1})", name, value) : name;
        }

        /// <summary>
        /// Gives one "name: value" string per field, in the order the file lists the fields; an
        /// unknown key gives a single Unknown bitfield entry.
        /// </summary>
        public static IEnumerable<string> getString(DISBitfieldType key, uint bits)
        {
            List<string> rval = new List<string>();
            if (!bitfields.TryGetValue(key, out var bitfield))
            {
                rval.Add(string.Format("Unknown bitfield ({0})", (int)key));
                return rval;
            }
            foreach (var field in bitfield.fields)
            {
                // With firstBit 3, bitCount 2 and bits 0x1C, 0x1C >> 3 is 3 and 3 & 3 is 3.
                // Shifting 1L instead of an int keeps a bitCount of 32 from overflowing.
                uint value = (bits >> field.firstBit) & (uint)((1L << field.bitCount) - 1);
                // A value past the end of the names, or one whose name is empty, is shown as its
                // number.
                string valueName = value < field.valueNames.Length && field.valueNames[value] != "" ? field.valueNames[value] : value.ToString();
                rval.Add(string.Format("{0}: {1}", field.name, valueName));
            }
            return rval;
        }

        public static string getString(DISBitfieldType key, byte bits)
        {
            return string.Join(", ", getString(key, (uint)bits));
        }

        public static string[] getEntityString(EntityType t)
        {
            return typeStrings(myEntityTypes, t);
        }

        public static string[] getAggregateString(EntityType t)
        {
            return typeStrings(myAggregateTypes, t);
        }

        public static string[] getEnvironmentalString(EntityType t)
        {
            return typeStrings(myEnvironmentalTypes, t);
        }

        public static IDictionary<DISBitfieldType, BitfieldDefinition> bitfields
        {
            get { return myBitfields; }
        }

        // kind, domain, country, category, subcategory, specific, extra: each named by the type up to that field
        private static string[] typeStrings(Dictionary<string, string> names, EntityType t)
        {
            // The key grows one field at a time: kind 1, domain 2 and country 3 look up "1", then
            // "1:2", then "1:2:3", and so on through seven levels.
            int[] fields = { t.kind, t.domain, t.country, t.category, t.subCategory, t.specific, t.extra };
            string[] rval = new string[7];
            string key = "";
            for (int i = 0; i < 7; i++)
            {
                key += (i == 0 ? "" : ":") + fields[i];
                if (!names.TryGetValue(key, out rval[i]))
                    rval[i] = i == 2 ? getString(DISEnumType.Country, fields[i]) : string.Format("Unknown ({0})", fields[i]);
            }
            return rval;
        }

        /// <summary>
        /// Runs before the first use of EnumDictionary. The static field initializers run first, so
        /// the dictionaries exist when load fills them. An exception while loading, such as a
        /// malformed number, makes every later use of the class throw TypeInitializationException.
        /// </summary>
        static EnumDictionary()
        {
            using (var reader = new System.IO.StreamReader(Util.Embedded.getStream("DISSpy.data.enumerations.txt")))
            {
                load(reader);
            }
        }

        private static void load(System.IO.TextReader reader)
        {
            // At most one of table, bitfield and types is set at a time: each header sets its own
            // and clears the other two, and value lines go to whichever is set. Lines before the
            // first header match none of them and are skipped.
            Dictionary<long, string> table = null;
            BitfieldDefinition bitfield = null;
            Dictionary<string, string> types = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                // Only the first word is split off, so the rest keeps its spaces; "12 Some Name"
                // gives the key 12 and the rest "Some Name".
                string[] words = line.Split(new[] { ' ' }, 2);
                string rest = words.Length > 1 ? words[1].Trim() : "";
                switch (words[0])
                {
                    case "enum":
                        table = new Dictionary<long, string>();
                        // Only the first word after enum is the table number, and a repeated
                        // number replaces the earlier table.
                        myTables[int.Parse(rest.Split(' ')[0], CultureInfo.InvariantCulture)] = table;
                        bitfield = null; types = null;
                        break;
                    case "bitfield":
                        string[] head = rest.Split(new[] { ' ' }, 2);
                        bitfield = new BitfieldDefinition { name = head[1] };
                        myBitfields[(DISBitfieldType)int.Parse(head[0], CultureInfo.InvariantCulture)] = bitfield;
                        table = null; types = null;
                        break;
                    case "entity":
                    case "aggregate":
                    case "environmental":
                        // The three type tables are never reset, so a section name can appear more
                        // than once and keeps adding to the same table.
                        types = words[0] == "entity" ? myEntityTypes : words[0] == "aggregate" ? myAggregateTypes : myEnvironmentalTypes;
                        table = null; bitfield = null;
                        break;
                    default:
                        if (table != null)
                        {
                            // A duplicate value or type key overwrites the earlier name.
                            table[long.Parse(words[0], CultureInfo.InvariantCulture)] = rest;
                        }
                        else if (types != null)
                        {
                            types[words[0]] = rest;
                        }
                        else if (bitfield != null)
                        {
                            // <first bit> <bit count> <name>[ = <value 0>|<value 1>|...]
                            string[] parts = rest.Split(new[] { ' ' }, 2);
                            // The text after the first = is the list of value names, split on |,
                            // so the n-th name belongs to value n; "Mode = Off|On" names 0 Off and
                            // 1 On. Without = the list is empty, and values print as numbers.
                            string[] nameValues = parts[1].Split(new[] { '=' }, 2);
                            bitfield.fields.Add(new BitfieldDefinition.Field
                            {
                                firstBit = int.Parse(words[0], CultureInfo.InvariantCulture),
                                bitCount = int.Parse(parts[0], CultureInfo.InvariantCulture),
                                name = nameValues[0].Trim(),
                                valueNames = nameValues.Length > 1 ? nameValues[1].Trim().Split('|') : new string[0]
                            });
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Keyed by table number, then by value.
        /// </summary>
        private static Dictionary<int, Dictionary<long, string>> myTables = new Dictionary<int, Dictionary<long, string>>();
        private static Dictionary<DISBitfieldType, BitfieldDefinition> myBitfields = new Dictionary<DISBitfieldType, BitfieldDefinition>();
        /// <summary>
        /// Keyed by the colon-joined type fields, as typeStrings builds them.
        /// </summary>
        private static Dictionary<string, string> myEntityTypes = new Dictionary<string, string>();
        private static Dictionary<string, string> myAggregateTypes = new Dictionary<string, string>();
        private static Dictionary<string, string> myEnvironmentalTypes = new Dictionary<string, string>();
    }
}
