using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lorririx.API.Common;
using NetExamServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorririxNetExam.Tests
{
    /// <summary>
    /// The stand-in site server, started once for the test run on a free loopback port with a
    /// temporary root; SysEnv points at it and AppPath at a temporary client folder.
    /// </summary>
    public static class StandIn
    {
        public static readonly Server Site;
        public static readonly string ClientDir;

        static StandIn()
        {
            string root = Path.Combine(Path.GetTempPath(), "netexam-" + Func.ShortGuid());
            Site = Start(Path.Combine(root, "site"), 0, out SysEnv.ServerPort);
            SysEnv.ServerIP = "127.0.0.1";
            ClientDir = Directory.CreateDirectory(Path.Combine(root, "client")).FullName;
            SysEnv.AppPath = ClientDir;
        }

        public static Server Start(string root, int port, out int boundPort)
        {
            Server server = new Server(root);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            boundPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() => server.Serve(listener)) { IsBackground = true }.Start();
            return server;
        }

        /// <summary>
        /// A path under the site server's root.
        /// </summary>
        public static string OnServer(string relative)
        {
            return Site.MapPath(relative);
        }
    }
}
