using System;
using System.Globalization;
using System.Xml;
using lorsaRen;

namespace f18
{
    /// <summary>
    /// Reads the value of an f18-Sharp.xml setting from its node's text;
    /// a vector is three numbers separated by commas or spaces, e.g. "0, 0, -1230"
    /// </summary>
    static class XMLHelper
    {
        /// <summary>
        /// Surrounding whitespace in the node text is ignored.
        /// </summary>
        public static string getStringValue(XmlNode n)
        {
            return n.InnerText.Trim();
        }

        public static int getIntValue(XmlNode n)
        {
            // Invariant culture means "." is always the decimal mark, whatever the machine's
            // locale.
            return int.Parse(getStringValue(n), CultureInfo.InvariantCulture);
        }

        public static double getDoubleValue(XmlNode n)
        {
            return double.Parse(getStringValue(n), CultureInfo.InvariantCulture);
        }

        public static bool getBoolValue(XmlNode n)
        {
            string value = getStringValue(n);
            // "1" is true and "0" is false; anything else goes to bool.Parse, which accepts true
            // or false in any case and throws otherwise.
            return value == "1" || (value != "0" && bool.Parse(value));
        }

        public static Vector3d getVectorValue(XmlNode n)
        {
            // Commas and whitespace both separate values. Fewer than three values throws, and
            // extra values are ignored.
            string[] values = getStringValue(n).Split(new[] { ',', ' ', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            return new Vector3d(double.Parse(values[0], CultureInfo.InvariantCulture),
                                double.Parse(values[1], CultureInfo.InvariantCulture),
                                double.Parse(values[2], CultureInfo.InvariantCulture));
        }
    }
}
