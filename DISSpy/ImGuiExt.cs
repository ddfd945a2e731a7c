using ImGuiNET;

namespace DISSpy
{
    public static class ImGuiExt
    {
        /// <summary>
        /// ImGui.Text of string.Format(format, args)
        /// </summary>
        public static void Text(string format, params object[] args)
        {
            // With no args the text is shown as is, so braces in it never reach string.Format.
            ImGui.Text(args.Length == 0 ? format : string.Format(format, args));
        }
    }

    /// <summary>
    /// Icons drawn in the views; no icon font ships, so they are text of the default font
    /// </summary>
    public static class Icons
    {
        public const string EXCLAMATION_TRIANGLE = "(!)";
    }
}
