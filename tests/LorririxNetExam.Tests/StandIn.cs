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

        /// <summary>
        /// Turns a bank into one of an older version: no KnowText, RepeatFlag, Title or Result,
        /// and one result row that holds only its Score, 5.
        /// </summary>
        public static QuesStoreHandler MakeOldBank(string storeId)
        {
            QuesStoreHandler bank = new QuesStoreHandler(storeId);
            bank.ExecCommand(new[] { "alter table Store_Questions drop column KnowText", "alter table Store_Questions drop column RepeatFlag",
                "alter table Paper_Questions drop column Title", "alter table Rslt_Questions drop column Result", "insert into Rslt_Questions(QuesId, Score) values(1, 5)" });
            return bank;
        }
    }
}
