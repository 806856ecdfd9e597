// Stand-in server (see Program.cs): request dispatch and the mapping of client paths under the root.
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using Lorririx.API.Common;

namespace NetExamServer
{
    /// <summary>
    /// Answers one request: every gate is a partial of this class.
    /// </summary>
    public partial class Server
    {
        public readonly string Root;

        public Server(string root)
        {
            Root = Directory.CreateDirectory(root).FullName;
            foreach (string dir in new[] { "data", "material", "ExamPage", "data_bak", "temp" })
                Directory.CreateDirectory(Path.Combine(Root, dir));
            MakeSystem();
        }

        /// <summary>
        /// Answers the listener's connections one at a time, for ever.
        /// </summary>
        public void Serve(TcpListener listener)
        {
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    try
                    {
                        RequestInfo req = (RequestInfo)new BinaryFormatter().Deserialize(stream);
                        byte[] reply = Handle(req);
                        stream.Write(reply, 0, reply.Length);
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex);
                    }
                }
            }
        }

        public byte[] Handle(RequestInfo req)
        {
            try
            {
                switch (req.Gate)
                {
                    case "DATABASE": return Database(req);
                    case "FILE": return FileGate(req);
                    case "LICENSE": return License(req);
                    case "REMOTE": return Remote(req);
                    case "CENTRE": return Centre(req);
                    case "PAPER": return Paper(req);
                }
                return Error("unknown gate " + req.Gate);
            }
            catch (Exception ex)
            {
                return Error(ex.Message);
            }
        }

        static byte[] Text(string text)
        {
            return Encoding.Default.GetBytes(text ?? string.Empty);
        }

        static byte[] Error(string message)
        {
            return Text("ERR:" + message);
        }

        static string Param(RequestInfo req, int index)
        {
            return req.Params != null && req.Params.Length > index ? req.Params[index] : null;
        }

        /// <summary>
        /// A client path ("\data_bak\x.bak", "Material\Store_1") as a full path under the root.
        /// Each part matches an existing entry whatever its case; nothing may lead outside the root.
        /// </summary>
        public string MapPath(string clientPath)
        {
            string path = Root;
            foreach (string part in (clientPath ?? "").Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (part == "." || part == "..")
                    throw new UnauthorizedAccessException("path leaves the root: " + clientPath);
                string next = Path.Combine(path, part);
                if (Directory.Exists(path) && !File.Exists(next) && !Directory.Exists(next))
                {
                    foreach (string entry in Directory.GetFileSystemEntries(path))
                    {
                        if (string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase))
                            next = entry;
                    }
                }
                path = next;
            }
            return path;
        }

        /// <summary>
        /// LICENSE: the stand-in is never registered. GETINFO gives
        /// "ProdID|Customer|IsReg|RegCode|Authorize"; a registration code is always refused.
        /// </summary>
        byte[] License(RequestInfo req)
        {
            if (req.Operate == "GETINFO")
                return Text("0000|未注册用户|0||0000000000");
            return Text("注册码无效，注册失败。");
        }
    }
}
