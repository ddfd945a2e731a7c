/*
 * Declares three callback signatures: one consuming a stream, one displaying a uint value and one
 * displaying a byte array.
 */
using System.IO;

namespace DISSpy
{
    public delegate void RuleCreator(Stream stream);
    public delegate void DisplayFixedFunc(uint val);
    public delegate void DisplayVarFunc(byte[] bytes);
}
