/*
 * Entry point: reads optional command-line flags into DISSpyApp's static settings, then creates
 * the window and runs it at 30 updates and 30 frames per second.
 */
using System;

namespace DISSpy
{
   internal class Program
   {
      private static void Main(string[] args)
      {
          if (args.Length > 0)
          {
              // The index advances by two when a flag consumes its value and by one otherwise. For
              // example, "-P 4000 extra" sets port 4000 and then reports "extra" as unknown, while
              // "-P abc" reports an invalid port and then ignores "abc" as an unknown argument.
              for (int i = 0; i < args.Length;)
              {
                  if (args[i] == "--disPort" || args[i] == "-P")
                  {
                      if (args.Length > i + 1 && int.TryParse(args[i + 1], out int port))
                      {
                          DISSpyApp.theSpecifiedPort = port;
                          i += 2;
                      }
                      else
                      {
                          Console.WriteLine("Invalid DIS port argument");
                          ++i;
                      }
                  }
                  else if (args[i] == "--deviceAddress")
                  {
                      if (args.Length > i + 1)
                      {
                          DISSpyApp.theSpecifiedAdapter = args[i + 1];
                          i += 2;
                      }
                      else
                      {
                          Console.WriteLine("Invalid device address argument");
                          ++i;
                      }
                  }
                  else
                  {
                      Console.WriteLine("Ignoring unknown argument: {0}", args[i]);
                      ++i;
                  }
              }
          }
          else
          {
              // With no arguments the settings are assigned explicitly; the values equal the field
              // initialisers.
              DISSpyApp.theSpecifiedPort = 3000;
              DISSpyApp.theSpecifiedAdapter = "";
          }
          // Run blocks until the window closes, and using then disposes it.
          using (DISSpyApp app = new DISSpyApp()) 
          {
              app.Title = "DIS Spy";
              app.Run(30.0, 30.0);
          }
      }
   }
}
