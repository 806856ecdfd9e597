// Stand-in server (see Program.cs): the FILE gate.
using System.IO;
using System.Text;
using Lorririx.API.Common;

namespace NetExamServer
{
    public partial class Server
    {
        byte[] FileGate(RequestInfo req)
        {
            string path = MapPath(Param(req, 0));
            switch (req.Operate)
            {
                case "MKDIR":
                    Directory.CreateDirectory(path);
                    return Text("OK");
                case "MKFILE":
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    if (!File.Exists(path))
                        File.WriteAllBytes(path, new byte[0]);
                    return Text("OK");
                case "DELDIR":
                    FileSystemHelper.DelTree(path);
                    return Text("OK");
                case "DELFILE":
                    File.Delete(path);
                    return Text("OK");
                case "GETFILELIST":
                    // "name:size|name:size" of the files that match the pattern; "" when there are none.
                    StringBuilder list = new StringBuilder();
                    if (Directory.Exists(path))
                    {
                        foreach (string file in Directory.GetFiles(path, Param(req, 1) ?? "*"))
                            list.Append(list.Length > 0 ? "|" : "").Append(Path.GetFileName(file)).Append(":").Append(new FileInfo(file).Length);
                    }
                    return Text(list.ToString());
                case "UPLOAD":
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, req.Data ?? new byte[0]);
                    return Text("OK");
                case "DOWNLOAD":
                    if (!File.Exists(path))
                        return Error("文件不存在：" + Param(req, 0));
                    return File.ReadAllBytes(path);
                case "DOWNFOLDER":
                    // The folder's contents as a zip archive; an empty one when there is no folder.
                    string zip = Path.Combine(MapPath("temp"), Func.ShortGuid() + ".zip");
                    string from = Directory.Exists(path) ? path : Directory.CreateDirectory(Path.Combine(MapPath("temp"), Func.ShortGuid())).FullName;
                    try
                    {
                        FileSystemHelper.Compress2(from + Path.DirectorySeparatorChar, zip);
                        return File.ReadAllBytes(zip);
                    }
                    finally
                    {
                        File.Delete(zip);
                        if (from != path)
                            Directory.Delete(from);
                    }
            }
            return Error("unknown operation " + req.Operate);
        }
    }
}
