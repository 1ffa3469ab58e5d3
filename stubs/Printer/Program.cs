// Stand-in for the mobile label printer: the command line.
//   PRINTER_PORT=/tmp/printer/ttyPRN PRINTER_OUTPUT=/tmp/printer/labels.zpl mono Printer.exe
using System;
using Mono.Unix;
using Mono.Unix.Native;

namespace Printer
{
    /// <summary>
    /// Starts the printer on the port and output file of the settings PRINTER_PORT and PRINTER_OUTPUT and receives
    /// until the process is ended (SIGTERM or SIGINT), then removes the port.
    /// </summary>
    public static class Program
    {
        /// <summary>Reads the settings, starts the printer and waits.</summary>
        public static int Main(string[] args)
        {
            string sPort = Environment.GetEnvironmentVariable("PRINTER_PORT");
            string sOutputFile = Environment.GetEnvironmentVariable("PRINTER_OUTPUT");
            if (string.IsNullOrEmpty(sPort) || string.IsNullOrEmpty(sOutputFile))
            {
                Console.Error.WriteLine("usage: PRINTER_PORT=<port> PRINTER_OUTPUT=<file> mono Printer.exe");
                return 2;
            }

            SerialPrinter printer = new SerialPrinter(sPort, sOutputFile);
            printer.Start();
            Console.WriteLine("Printer stand-in on port " + sPort + ", writing what it receives to " + sOutputFile);
            UnixSignal.WaitAny(new UnixSignal[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT) });
            printer.Stop();
            return 0;
        }
    }
}
