// Stand-in for the tenant's InventoryCloud server: the command line.
//   mono InventoryCloudServer.exe --port 5080 --data /tmp/icdata [--token-minutes N] [--app-version V] [--newest-app-version V]
using System;
using System.Threading;

namespace InventoryCloudServer
{
    /// <summary>
    /// Starts the stand-in server from the command line and serves until the process is ended.
    /// </summary>
    public static class Program
    {
        /// <summary>Parses the command line, starts the server and waits.</summary>
        public static int Main(string[] args)
        {
            int nPort = 5080;
            string sDataFolder = null;
            int nTokenMinutes = -1;
            string sAppVersion = null;
            string sNewestAppVersion = null;

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port":
                        nPort = int.Parse(args[i + 1]);
                        break;
                    case "--data":
                        sDataFolder = args[i + 1];
                        break;
                    case "--token-minutes":
                        nTokenMinutes = int.Parse(args[i + 1]);
                        break;
                    case "--app-version":
                        sAppVersion = args[i + 1];
                        break;
                    case "--newest-app-version":
                        sNewestAppVersion = args[i + 1];
                        break;
                    default:
                        return Usage();
                }
            }
            if (args.Length % 2 != 0 || sDataFolder == null)
            {
                return Usage();
            }

            Server server = new Server(nPort, sDataFolder);
            server.Log = Console.Out;
            if (nTokenMinutes >= 0)
            {
                server.TokenMinutes = nTokenMinutes;
            }
            if (sAppVersion != null)
            {
                server.SupportedAppVersion = sAppVersion;
            }
            if (sNewestAppVersion != null)
            {
                server.NewestAppVersion = sNewestAppVersion;
            }
            server.Start();
            Console.WriteLine("InventoryCloud stand-in server on " + server.Url + " (data in " + sDataFolder + "); Tenant Name: " + server.Url);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static int Usage()
        {
            Console.Error.WriteLine("usage: InventoryCloudServer.exe --port N --data DIR [--token-minutes N] [--app-version V] [--newest-app-version V]");
            return 2;
        }
    }
}
