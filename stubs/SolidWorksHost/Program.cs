// Example host, not SolidWorks: the shortest program that does SolidWorks' part for the add-in. It
// creates the add-in object as SolidWorks does after COM activation (new SwAddin()), hands it the
// in-memory stand-in application through ConnectToSW, then calls DisconnectFromSW.
// Exit code: 0 connected and disconnected, 1 the add-in object could not be created, 2 ConnectToSW
// refused to load.
using System;
using System.Diagnostics;
using System.Reflection;

namespace SolidWorksHost
{
    internal static class Program
    {
        [STAThread]
        private static int Main()
        {
            VellaDor.SwAddin addin;
            try
            {
                addin = new VellaDor.SwAddin();
            }
            catch (Exception e)
            {
                // The innermost frame of the add-in's own code names where the constructor stopped.
                MethodBase where = null;
                foreach (StackFrame frame in new StackTrace(e).GetFrames())
                {
                    where = frame.GetMethod();
                    if (where.DeclaringType.Assembly == typeof(VellaDor.SwAddin).Assembly)
                    {
                        break;
                    }
                }
                string place = where.DeclaringType.Name + "." + where.Name;
                Console.Error.WriteLine("SwAddin could not be created: its constructor stopped in " + place + " ("
                    + e.GetType().Name + ": " + e.Message.Replace(Environment.NewLine, " ") + ")");
                if (where.DeclaringType.Name == "StringPool")
                {
                    Console.Error.WriteLine("The add-in's hidden string table (StringPool's encrypted resource) is not supplied.");
                }
                return 1;
            }

            SldWorks.SldWorksClass app = new SldWorks.SldWorksClass();
            bool connected = addin.ConnectToSW(app, 1);
            Console.WriteLine("ConnectToSW returned " + connected);
            if (!connected)
            {
                return 2;
            }
            addin.DisconnectFromSW();
            Console.WriteLine("DisconnectFromSW done");
            return 0;
        }
    }
}
