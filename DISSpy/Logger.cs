/*
 * Sends printed output both to a file and to an in-memory capture, registering them with the
 * global Printer as "file" and "log". While showLogWindow is true, it shows the captured lines in
 * an ImGui window.
 */
using System.Security;
using System.Numerics;
using ImGuiNET;

namespace DISSpy
{
   public class Logger
   {
      public bool showLogWindow = false;
      public Logger(string aFilename)
      {
         myFileSink = new Util.FilePrintSink(aFilename);
         myLogSink = new Util.CaptureSink();

         Util.Printer.addPrintSink("file", myFileSink);
         Util.Printer.addPrintSink("log", myLogSink);
      }

      public void shutdown()
      {
         myFileSink.Dispose();
      }

      public void doUi()
      {         
         if (showLogWindow)
         {
            ImGui.SetNextWindowFocus();
            // Begin clears showLogWindow through the ref when the user closes the window; End is
            // called whether or not Begin returned true, as ImGui requires.
            if (ImGui.Begin("Log Window", ref showLogWindow))
            {      
                // Walks the capture from the end so the newest lines appear first.
                for (int i = myLogSink.myLines.Count - 1; i >= 0; i--)
                {
                  ImGui.Text(myLogSink.myLines[i]);
                }      
            }
            ImGui.End();
         }
      }

      private Util.CaptureSink myLogSink = null;
      private Util.FilePrintSink myFileSink = null;
   }
}
