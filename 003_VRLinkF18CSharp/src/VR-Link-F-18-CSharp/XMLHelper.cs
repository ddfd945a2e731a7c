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
        public static string setStringValue(XmlNode n)
        {
            return n.InnerText.Trim();
        }

        public static int setIntValue(XmlNode n)
        {
            return int.Parse(setStringValue(n), CultureInfo.InvariantCulture);
        }

        public static double setDoubleValue(XmlNode n)
        {
            return double.Parse(setStringValue(n), CultureInfo.InvariantCulture);
        }

        public static bool setBoolValue(XmlNode n)
        {
            string value = setStringValue(n);
            return value == "1" || (value != "0" && bool.Parse(value));
        }

        public static Vector3d setVectorValue(XmlNode n)
        {
            string[] values = setStringValue(n).Split(new[] { ',', ' ', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            return new Vector3d(double.Parse(values[0], CultureInfo.InvariantCulture),
                                double.Parse(values[1], CultureInfo.InvariantCulture),
                                double.Parse(values[2], CultureInfo.InvariantCulture));
        }
    }
}
