using System;
using System.Collections.Generic;

namespace Util
{
    /// <summary>
    /// Writes each printed line to a file
    /// </summary>
    public class FilePrintSink : PrintSink, IDisposable
    {
        public FilePrintSink(string filename)
        {
            myWriter = new System.IO.StreamWriter(new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite));
            myWriter.AutoFlush = true;
        }

        public override void print(string line)
        {
            myWriter.WriteLine(line);
        }

        public void Dispose()
        {
            myWriter.Dispose();
        }

        private System.IO.StreamWriter myWriter;
    }

    /// <summary>
    /// Keeps every printed line
    /// </summary>
    public class CaptureSink : PrintSink
    {
        public override void print(string line)
        {
            myLines.Add(line);
        }

        public List<string> myLines = new List<string>();
    }
}
