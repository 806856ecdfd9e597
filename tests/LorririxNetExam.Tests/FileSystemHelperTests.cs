/*
 * Round-trips a folder tree through FileSystemHelper's zip and unzip, then copies it, empties the
 * copy and deletes the whole tree, checking file text and an empty subfolder along the way. Every
 * path lies under one randomly named folder in the temp directory, and the finally block removes
 * that folder even when an assertion fails.
 */
using System.IO;
using Lorririx.API.Common;
using Xunit;

namespace LorririxNetExam.Tests
{
    public class FileSystemHelperTests
    {
        [Fact]
        public void ArchiveRoundTripKeepsTheFolderTree()
        {
            string root = Path.Combine(Path.GetTempPath(), Func.ShortGuid());
            string src = Path.Combine(root, "pack");
            Directory.CreateDirectory(Path.Combine(src, "sub", "empty"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "甲");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "乙");
            try
            {
                // A trailing separator packs the folder's contents; without one the folder name is kept.
                Assert.True(FileSystemHelper.Compress2(src + Path.DirectorySeparatorChar, Path.Combine(root, "inner.zip")));
                // Without the separator the archive holds the pack folder itself, so its files
                // unpack one level deeper, under out\pack.
                Assert.True(FileSystemHelper.Compress2(src, Path.Combine(root, "outer.zip")));
                FileSystemHelper.DeCompress(Path.Combine(root, "inner.zip"), Path.Combine(root, "in"));
                FileSystemHelper.DeCompress(Path.Combine(root, "outer.zip"), Path.Combine(root, "out"));

                Assert.Equal("甲", File.ReadAllText(Path.Combine(root, "in", "a.txt")));
                Assert.Equal("乙", File.ReadAllText(Path.Combine(root, "in", "sub", "b.txt")));
                // An empty folder holds no files, so this checks that the archive keeps directory
                // entries of their own.
                Assert.True(Directory.Exists(Path.Combine(root, "in", "sub", "empty")));
                Assert.Equal("乙", File.ReadAllText(Path.Combine(root, "out", "pack", "sub", "b.txt")));

                FileSystemHelper.CopyDirectory(src, Path.Combine(root, "copy"));
                Assert.Equal("甲", File.ReadAllText(Path.Combine(root, "copy", "a.txt")));
                // EmptyFolder removes the contents but keeps the folder, so GetFileSystemEntries
                // can still list it and finds nothing.
                FileSystemHelper.EmptyFolder(Path.Combine(root, "copy"));
                Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(root, "copy")));
            }
            finally
            {
                FileSystemHelper.DelTree(root);
            }
            // This is checked after the finally block, to show that DelTree removes the whole
            // tree, root included.
            Assert.False(Directory.Exists(root));
        }
    }
}
