// Starts the indicator stand-in from the command line, before the configurator:
//     mono Indicator.exe MODEL NUMBER [PORT]
// e.g. "Full 4", "Mimic 2" or "Touch 3" (an entry of the version table); PORT defaults to
// /dev/ttyUSB0, a name the configurator's port list finds. Ctrl+C stops it and removes the link.
using System;
using System.Threading;
using IED;

namespace Stubs
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            IndicatorModel model;
            int number;
            IndicatorVersion version = null;
            if (args.Length >= 2 && Enum.TryParse(args[0], true, out model) && int.TryParse(args[1], out number))
                version = IndicatorVersion.GetVersion(model, number);
            if (version == null)
            {
                Console.Error.WriteLine("Usage: mono Indicator.exe MODEL NUMBER [PORT], one of:");
                foreach (var entry in IndicatorVersion.Versions)
                    Console.Error.WriteLine("  {0} {1}", entry.Model, entry.Number);
                return 1;
            }

            string port = args.Length > 2 ? args[2] : "/dev/ttyUSB0";
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            using (new Indicator(version, port))
            {
                Console.WriteLine("{0} {1} ({2}) on {3}; Ctrl+C stops it.", version.Model, version.Number, version.Name, port);
                stop.WaitOne();
            }
            return 0;
        }
    }
}
