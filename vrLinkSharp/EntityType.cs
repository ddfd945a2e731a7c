/*
 * Holds a seven-field numeric entity type and tests other types against it, with -1 in any field
 * of this instance acting as a wildcard. An instance gets its fields from explicit values, from a
 * string, or from the default, which sets every field to -1 and so matches any type. ToString
 * writes the fields back in the same order, joined by colons. All three constructors fill the
 * fields through init, so the field order is set in one place.
 */
using System;

namespace lorsaRen
{
    /**
    * Used for matching entity states by type.
    */
    public class EntityType
    {
        /// <summary>
        /// Order is the same as the field order used by ToString, init and the string constructor.
        /// </summary>
        public enum EnumFields { KIND, DOMAIN, COUNTRY, CATEGORY, SUBCATEGORY, SPECIFIC, EXTRA };
        protected string myString;
        public Int32 kind;
        public Int32 domain;
        public Int32 country;
        public Int32 category;
        public Int32 subCategory;
        public Int32 specific;
        public Int32 extra;

        /**
        * String representation in standard 7 field colon separated format.
        */
        public override string ToString()
        {
            return String.Format("{0}:{1}:{2}:{3}:{4}:{5}:{6}",
                kind, domain, country, category, subCategory, specific, extra);
        }

        public EntityType()
        {
            // With every field at -1, matches() on this instance returns true for any other type.
            init(-1,-1,-1,-1,-1,-1,-1);
        }

        public EntityType(int k, int d, int c, int cat, int sc, int s, int e)
        {
            init(k, d, c, cat, sc, s, e);
        }

        /**
        * Creates an entity type from a DIS style enumeration. Can have
        * a variable number of fields as long as it at least has 7.
        */
        public EntityType(string ent)
        {
            // Only the first seven numbers found are used: "1:2:225:1:1:3:0:9" gives kind 1
            // through extra 0, and the 9 is dropped. If fewer than seven are found, the result is
            // the all-wildcard type.
            int[] fields = StringHelper.getAllNumbersInString(ent);
            if (fields.Length >= 7)
                init(fields[0], fields[1], fields[2], fields[3], fields[4], fields[5], fields[6]);
            else
                init(-1, -1, -1, -1, -1, -1, -1);
        }

        /**
        * Returns true if this type matches exactly to another type.
        * Variables set to -1 are treated as wildcards.
        */
        public bool matches(EntityType other)
        {
            // Wildcards apply only to this instance's fields, so the test is one-way. A type
            // 1:2:-1:1:1:3:0 matches 1:2:225:1:1:3:0, but 1:2:225:1:1:3:0 does not match
            // 1:2:-1:1:1:3:0, because 225 is not equal to -1.
            if ((kind == other.kind || kind == -1) &&
                (domain == other.domain || domain == -1) &&
                (country == other.country || country == -1) &&
                (category == other.category || category == -1) &&
                (subCategory == other.subCategory || subCategory == -1) &&
                (specific == other.specific || specific == -1) &&
                (extra == other.extra || extra == -1))
                return true;
            else
                return false;
        }

        public int field(EnumFields field)
        {
            switch (field)
            {
                case EnumFields.KIND: return (kind);
                case EnumFields.DOMAIN: return (domain);
                case EnumFields.COUNTRY: return (country);
                case EnumFields.CATEGORY: return (category);
                case EnumFields.SUBCATEGORY: return (subCategory);
                case EnumFields.SPECIFIC: return (specific);
                case EnumFields.EXTRA: return (extra);
            }
            // Reached only for a value outside the enum. The -1 it returns is the same as the
            // wildcard value, so a caller cannot tell it apart from a wildcard field.
            return (-1);
        }

        protected void init(Int32 k, Int32 d, Int32 c, Int32 cat, Int32 sc, Int32 s, Int32 e)
        {
            kind = k;
            domain = d;
            country = c;
            category = cat;
            subCategory = sc;
            specific = s;
            extra = e;
        }
    }
}
