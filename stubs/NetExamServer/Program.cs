// Stand-in for the exam site server and the exam centre, which are separate programs not in this
// repository. It listens on 127.0.0.1 only, takes one serialized RequestInfo per TCP connection and
// answers with bytes, doing the real work on SQLite files under its root folder. See README.md.
using System;
using System.Net;
using System.Net.Sockets;

namespace NetExamServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length < 2 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: NetExamServer <port> <root folder>");
                return 1;
            }
            Server server = new Server(args[1]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("NetExamServer listening on 127.0.0.1:{0}, root {1}", port, server.Root);
            server.Serve(listener);
            return 0;
        }
    }
}
