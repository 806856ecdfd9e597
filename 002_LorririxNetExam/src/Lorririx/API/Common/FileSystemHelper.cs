/*
 * Works with folders on the local disk: zip packing and unpacking through System.IO.Compression,
 * recursive copying, and deletion. Compress2 builds entry names relative to a base folder with
 * forward slashes. DeCompress resolves each entry against the target folder and skips entries that
 * land outside it. Errors surface as exceptions, and the two zip methods return true whenever they
 * finish.
 */
using System.IO;
using System.IO.Compression;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 文件夹的复制、删除与压缩
    /// </summary>
    public static class FileSystemHelper
    {
        /// <summary>
        /// 把文件夹压缩为zip文件。路径以"\"结尾时条目相对于该文件夹，否则保留文件夹名
        /// </summary>
        public static bool Compress2(string sourceDir, string zipFile)
        {
            bool inside = sourceDir.EndsWith("\\") || sourceDir.EndsWith("/");
            DirectoryInfo dir = new DirectoryInfo(sourceDir.TrimEnd('\\', '/'));
            // Example: "D:\exam\" gives the entries "a.txt" and "sub/", while "D:\exam" gives
            // "exam/", "exam/a.txt" and "exam/sub/".
            string baseDir = inside ? dir.FullName : dir.Parent.FullName;
            // ZipArchiveMode.Create opens the file as new and fails if it already exists, so an
            // old archive is removed first.
            if (File.Exists(zipFile))
                File.Delete(zipFile);
            using (ZipArchive zip = ZipFile.Open(zipFile, ZipArchiveMode.Create))
            {
                if (!inside)
                    zip.CreateEntry(dir.Name + "/");
                foreach (FileSystemInfo item in dir.GetFileSystemInfos("*", SearchOption.AllDirectories))
                {
                    // Cuts the base folder off the full path and uses '/' as the entry separator.
                    string name = item.FullName.Substring(baseDir.Length).TrimStart('\\', '/').Replace('\\', '/');
                    if (item is DirectoryInfo)
                        zip.CreateEntry(name + "/");
                    else
                        zip.CreateEntryFromFile(item.FullName, name);
                }
            }
            return true;
        }

        /// <summary>
        /// 把zip文件解压到文件夹
        /// </summary>
        public static bool DeCompress(string zipFile, string destDir)
        {
            string target = Directory.CreateDirectory(destDir.TrimEnd('\\', '/')).FullName;
            using (ZipArchive zip = ZipFile.OpenRead(zipFile))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string path = Path.GetFullPath(Path.Combine(target, entry.FullName.Replace('\\', '/')));
                    // An entry whose resolved path leaves target, for example through .. segments,
                    // is not written.
                    if (!path.StartsWith(target))
                        continue;
                    if (entry.FullName.EndsWith("/"))
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    // Parent folders are created because an archive may hold files without entries
                    // for their folders; existing files are overwritten.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    entry.ExtractToFile(path, true);
                }
            }
            return true;
        }

        /// <summary>
        /// 复制文件夹及其全部内容；源文件夹不存在时不做什么
        /// </summary>
        public static void CopyDirectory(string sourceDir, string destDir)
        {
            if (!Directory.Exists(sourceDir))
                return;
            // Files overwrite existing ones, and each subfolder is copied by recursion into a
            // folder of the same name.
            Directory.CreateDirectory(destDir);
            foreach (string file in Directory.GetFiles(sourceDir))
                File.Copy(file, Path.Combine(destDir, Path.GetFileName(file)), true);
            foreach (string sub in Directory.GetDirectories(sourceDir))
                CopyDirectory(sub, Path.Combine(destDir, Path.GetFileName(sub)));
        }

        /// <summary>
        /// 删除文件夹及其全部内容；文件夹不存在时不做什么
        /// </summary>
        public static void DelTree(string dir)
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// 清空文件夹，保留文件夹本身
        /// </summary>
        public static void EmptyFolder(string dir)
        {
            // Throws if dir does not exist, unlike DelTree.
            foreach (string file in Directory.GetFiles(dir))
                File.Delete(file);
            foreach (string sub in Directory.GetDirectories(dir))
                Directory.Delete(sub, true);
        }
    }
}
