/*
 * Exercises RequestHandler and FileTransfer against the site server that StandIn starts. It covers
 * SQL commands, scalars and multi-table queries, batches and their rollback, and table import. It
 * also covers file upload, download and listing, FILE messages, backup and restore of the system
 * database, commands aimed at a second server, and the licence reply. All tests share that one
 * server, its database and the static SysEnv, so they run one after another, and rows or files one
 * test leaves behind are seen by the next.
 */
using System;
using System.Data;
using System.IO;
using Lorririx.API.Common;
using Xunit;

namespace LorririxNetExam.Tests
{
    public class RequestHandlerTests
    {
        /// <summary>
        /// Touching StandIn.Site runs StandIn's static constructor first. That starts the site
        /// server on a free loopback port under a temporary root and points SysEnv.ServerIP,
        /// ServerPort and AppPath at it, which every RequestHandler call below relies on.
        /// </summary>
        static RequestHandlerTests()
        {
            StandIn.Site.ToString();
        }

        [Fact]
        public void DatabaseRequestsRoundTrip()
        {
            // The id becomes the ParaName of this test's row, so each later statement finds only
            // that row.
            string id = Func.ShortGuid();
            Assert.Equal(1, RequestHandler.ExecCommand("insert into Sys_Param(ParaName,ParaValue) values('" + id + "','1')"));
            // The value goes as a SerialParameter, so its apostrophe needs no SQL quoting; the
            // next assert reads it back unchanged, Chinese character included.
            Assert.Equal(1, RequestHandler.ExecCommand("update Sys_Param set ParaValue = @v where ParaName = '" + id + "'", new SerialParameter("@v", "它's")));
            Assert.Equal("它's", RequestHandler.ExecuteScalar("select ParaValue from Sys_Param where ParaName = '" + id + "'"));
            // A query that finds no row yields an empty string rather than null.
            Assert.Equal("", RequestHandler.ExecuteScalar("select ParaValue from Sys_Param where ParaName = 'none'"));

            // Two statements and two names: each result set lands in the table of the matching
            // name, so rows are reached by name, not position.
            DataSet ds = RequestHandler.ExecuteQuery(new[] { "select * from Store_QuestionType order by DM", "select * from Sys_Param where ParaName = '" + id + "'" }, new[] { "Store_QuestionType", "Sys_Param" });
            Assert.Equal("单选题", ds.Tables["Store_QuestionType"].Rows[0]["MC"]);
            Assert.Single(ds.Tables["Sys_Param"].Rows);

            // A batch runs in one transaction and counts every statement's rows.
            Assert.Equal(2, RequestHandler.ExecCommand(new[] { "update Sys_Param set ParaValue='2' where ParaName='" + id + "'", "delete from Sys_Param where ParaName='" + id + "'" }));

            // The DataTable's name picks the target table. NotAColumn has no counterpart and the
            // import must still count 1 row; after AcceptChanges the row is no longer marked as
            // added, yet it is taken.
            DataTable users = new DataTable("Sys_User");
            users.Columns.Add("UserId");
            users.Columns.Add("UserName");
            users.Columns.Add("NotAColumn");
            users.Rows.Add(id, "导入", "x");
            users.AcceptChanges();
            Assert.Equal(1, RequestHandler.ImportInto(users));
            Assert.Equal("导入", RequestHandler.ExecuteScalar("select UserName from Sys_User where UserId='" + id + "'"));
            RequestHandler.ExecCommand("delete from Sys_User where UserId='" + id + "'");
        }

        [Fact]
        public void BadSqlRaisesTheServersError()
        {
            Exception ex = Assert.ThrowsAny<Exception>(() => RequestHandler.ExecuteQuery("select * from NoSuchTable", "x"));
            Assert.Contains("NoSuchTable", ex.Message);
            // The second statement is invalid, so the whole batch throws, and the DM '8' insert
            // made before it must not remain.
            Assert.ThrowsAny<Exception>(() => RequestHandler.ExecCommand(new[] { "insert into Store_QuestionType(DM,MC) values('8','x')", "bad sql" }));
            // The failed batch is rolled back whole.
            Assert.Equal("", RequestHandler.ExecuteScalar("select MC from Store_QuestionType where DM='8'"));
        }

        [Fact]
        public void FilesGoUpAndComeBack()
        {
            string local = Path.Combine(StandIn.ClientDir, "up.txt");
            File.WriteAllText(local, "附件");
            // RequestHandler.SendFile answers "OK" while FileTransfer.SendFile answers "TRANSEND";
            // the second target's sub folder does not exist yet, so the upload has to create it.
            Assert.Equal("OK", RequestHandler.SendFile(local, @"\Material\Store_T\a.txt"));
            Assert.Equal("TRANSEND", FileTransfer.SendFile(local, @"\Material\Store_T\sub\b.txt"));
            // A listed file comes back as "name:length", filtered by the second argument; no match
            // gives "".
            Assert.Equal("a.txt:" + new FileInfo(local).Length, RequestHandler.GetFileList(@"\Material\Store_T", "a.txt"));
            Assert.Equal("", RequestHandler.GetFileList(@"\Material\Store_T", "none.txt"));

            string back = Path.Combine(StandIn.ClientDir, "back", "a.txt");
            // This path differs in case from the upload path and lacks its leading backslash, and
            // the local back folder does not exist; the download must still find the file and
            // create the folder.
            FileTransfer.DownFile(back, @"material\store_t\a.txt");
            Assert.Equal("附件", File.ReadAllText(back));
            RequestHandler.DownFolder(Path.Combine(StandIn.ClientDir, "folder"), @"material\Store_T");
            Assert.Equal("附件", File.ReadAllText(Path.Combine(StandIn.ClientDir, "folder", "sub", "b.txt")));

            RequestHandler.SendMsg("FILE", "MKDIR", new[] { @"T\11\dir" });
            RequestHandler.SendMsg("FILE", "MKFILE", new[] { @"T\20\f.doc" });
            Assert.True(Directory.Exists(StandIn.OnServer(@"T\11\dir")));
            Assert.True(File.Exists(StandIn.OnServer(@"T\20\f.doc")));
            RequestHandler.SendMsg("FILE", "DELFILE", new[] { @"material\Store_T\a.txt" });
            RequestHandler.SendMsg("FILE", "DELDIR", new[] { @"T" });
            Assert.False(Directory.Exists(StandIn.OnServer("T")));

            // A missing file raises an error and leaves no local file; a missing folder comes back empty.
            string missing = Path.Combine(StandIn.ClientDir, "missing.txt");
            Assert.ThrowsAny<Exception>(() => RequestHandler.DownFile(missing, @"material\Store_T\a.txt"));
            Assert.False(File.Exists(missing));
            RequestHandler.DownFolder(Path.Combine(StandIn.ClientDir, "none"), @"material\NoSuchFolder");
            // GetFileSystemEntries throws on a missing folder, so this also requires DownFolder to
            // create the local folder when the server folder is missing.
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(StandIn.ClientDir, "none")));
            // Nothing may be written outside the server's root.
            Assert.ThrowsAny<Exception>(() => RequestHandler.SendFile(local, @"..\escape.txt"));
        }

        [Fact]
        public void SystemDatabaseBacksUpAndRestores()
        {
            RequestHandler.ExecCommand("replace into Sys_Param(ParaName,ParaValue) values('BakTest','before')");
            Assert.Equal("OK", RequestHandler.BackupSysDataBase());
            // The GETFILELIST reply separates entries with '|', each "name:size"; the first entry
            // is taken as the backup just made.
            string[] item = RequestHandler.SendMsg("FILE", "GETFILELIST", new[] { "data_bak" }).Split('|')[0].Split(':');
            Assert.EndsWith(".bak", item[0]);

            RequestHandler.ExecCommand("update Sys_Param set ParaValue='after' where ParaName='BakTest'");
            Assert.StartsWith("OK", RequestHandler.RestoreDataBase(@"\data_bak\" + item[0]));
            Assert.Equal("before", RequestHandler.ExecuteScalar("select ParaValue from Sys_Param where ParaName='BakTest'"));

            string local = Path.Combine(StandIn.ClientDir, "local.bak");
            // The two-argument RestoreDataBase sends the local copy to the given temporary server
            // path and restores from there.
            FileTransfer.DownFile(local, @"\data_bak\" + item[0]);
            RequestHandler.ExecCommand("update Sys_Param set ParaValue='again' where ParaName='BakTest'");
            Assert.Equal("OK", RequestHandler.RestoreDataBase(local, @"\temp\temp.bak"));
            Assert.Equal("before", RequestHandler.ExecuteScalar("select ParaValue from Sys_Param where ParaName='BakTest'"));
            Assert.NotEqual("OK", RequestHandler.RestoreDataBase(@"\data_bak\none.bak"));
            RequestHandler.SendMsg("FILE", "DELFILE", new[] { @"data_bak\" + item[0] });

            // A file that is no database is refused before it reaches the system database.
            File.WriteAllText(StandIn.OnServer(@"data_bak\bad.bak"), "no database");
            Assert.Equal("备份文件不是数据库。", RequestHandler.RestoreDataBase(@"\data_bak\bad.bak"));
            Assert.Equal("before", RequestHandler.ExecuteScalar("select ParaValue from Sys_Param where ParaName='BakTest'"));
            File.Delete(StandIn.OnServer(@"data_bak\bad.bak"));
        }

        [Fact]
        public void CommandGoesStraightToAnotherServer()
        {
            int port;
            StandIn.Start(Path.Combine(StandIn.ClientDir, "other"), 0, out port);
            // The overload with host and port sends the insert only to the second server, so the
            // site's database has no Far row.
            Assert.Equal(1, RequestHandler.ExecCommand("127.0.0.1", port, "insert into Sys_Param(ParaName,ParaValue) values('Far','1')"));
            Assert.Equal("", RequestHandler.ExecuteScalar("select ParaValue from Sys_Param where ParaName='Far'"));
        }

        [Fact]
        public void LicenceReplyIsUnregistered()
        {
            // Split on '|', the unregistered reply has "0" in field 2, an empty field 3 and no '1'
            // in field 4.
            string[] info = RequestHandler.SendMsg("LICENSE", "GETINFO", null).Split('|');
            Assert.Equal("0", info[2]);
            Assert.Equal("", info[3]);
            Assert.DoesNotContain('1', info[4]);
            Assert.NotEqual("OK", RequestHandler.SendMsg("LICENSE", "REGISTER", new[] { "ANY-CODE" }));
        }
    }
}
