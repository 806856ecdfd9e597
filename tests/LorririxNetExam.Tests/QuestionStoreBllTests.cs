/*
 * Exercises QuestionStoreBll end to end against the server database and the bank files: creating
 * folders and banks, listing, renaming and moving them, copying one bank into another, backing up
 * and restoring through a zip archive, attaching a local SQLite file, closing versus deleting, the
 * system bank, and schema upgrade. Most tests build their banks with NewBankWithQuestion. They
 * read results back through QuestionBll, the Row helper, or direct queries on RequestHandler and
 * QuesStoreHandler. SysEnv holds the current role and user as shared static state, so the
 * constructor clears it before every test.
 */
using System.Data;
using System.IO;
using System.Linq;
using Lorririx.API.Common;
using Lorririx.NetExam.BLL;
using Xunit;

namespace LorririxNetExam.Tests
{
    public class QuestionStoreBllTests
    {
        /// <summary>
        /// Each test gets new instances, since xUnit constructs the class once for every test
        /// method.
        /// </summary>
        readonly QuestionStoreBll bll = new QuestionStoreBll();
        readonly QuestionBll questions = new QuestionBll();

        /// <summary>
        /// Runs before each test and clears the role and user that a previous test may have set,
        /// such as role 3 and user u2 in the visibility check, so no test inherits them.
        /// </summary>
        public QuestionStoreBllTests()
        {
            StandIn.Site.ToString();
            SysEnv.UserRole = string.Empty;
            SysEnv.UserId = string.Empty;
        }

        /// <summary>
        /// Reads a bank's Store_List row straight from the server database; Rows[0] throws when no
        /// row matches the id.
        /// </summary>
        DataRow Row(string storeId)
        {
            return RequestHandler.ExecuteQuery("select * from Store_List where StoreId='" + storeId + "'", "Store_List").Tables[0].Rows[0];
        }

        /// <summary>
        /// Creates a bank in root owned by u1 and adds one type 1 question with key A, so each bank
        /// made here starts with exactly one question.
        /// </summary>
        string NewBankWithQuestion(string text)
        {
            string id = bll.CreateNewStore("u1", "root");
            QuestionEntity q = new QuestionEntity();
            q.questionType = "1";
            q.questionDescript = text;
            q.Key = "A";
            questions.AddQuestion(id, q);
            return id;
        }

        [Fact]
        public void BanksAndFoldersAreMadeListedAndChanged()
        {
            string folder = "f" + Func.ShortGuid();
            // The folder row is inserted directly with Type 1 and GroupId root, and
            // CreateNewFolder is then expected to report one affected row for it.
            Assert.Equal(1, RequestHandler.ExecCommand("insert into Store_List(StoreId,StoreName,GroupId,Type,Flag) values('" + folder + "','目录','root',1,0)"));
            Assert.Equal(1, bll.CreateNewFolder("u1", folder));
            string id = bll.CreateNewStore("u1", folder);
            Assert.True(File.Exists(StandIn.OnServer(@"data\Store_" + id + ".db")));

            // The listing holds two rows: one of Type 1 and the new Type 0 bank, which keeps the
            // default name until it is renamed.
            DataTable list = bll.getStoreList(folder).Tables["Store_List"];
            Assert.Equal(2, list.Rows.Count);
            Assert.Single(list.Select("Type = 1"));
            Assert.Equal("新题库(未命名)", list.Select("Type = 0")[0]["StoreName"]);

            Assert.True(bll.Rename(id, "数学"));
            // An unknown id renames nothing and returns false.
            Assert.False(bll.Rename("none", "x"));
            // The quote in the password checks that it is stored unchanged.
            bll.SetPwd(id, "p'w");
            Assert.Equal(1, bll.setOpenFlag(id, 1));
            bll.MoveToGroup(new[] { id }, "root");
            DataRow row = Row(id);
            Assert.Equal("数学", row["StoreName"]);
            Assert.Equal("p'w", row["passwords"]);
            Assert.Equal("1", row["Flag"].ToString());
            Assert.Equal("root", row["GroupId"]);
            // After the move to root, the bank no longer appears in the folder's listing.
            Assert.Empty(bll.getStoreList(folder).Tables[0].Select("StoreId='" + id + "'"));

            // A personal user sees only their own and ownerless banks.
            SysEnv.UserRole = "3";
            SysEnv.UserId = "u2";
            Assert.Empty(bll.getStoreList("root").Tables[0].Select("StoreId='" + id + "'"));
        }

        [Fact]
        public void CopyAddsTheQuestionsToTheTarget()
        {
            string source = NewBankWithQuestion("一加一");
            string target = NewBankWithQuestion("二加二");
            new QuesStoreHandler(source).ExecCommand("insert into Store_KownPoint(DM,MC) values('k1','加法')");
            // The picture is written locally and sent into the source bank's material folder on
            // the server, so the copy has a file to carry over.
            File.WriteAllText(Path.Combine(StandIn.ClientDir, "pic.png"), "图");
            RequestHandler.SendFile(Path.Combine(StandIn.ClientDir, "pic.png"), @"material\Store_" + source + @"\pic.png");
            // Copying twice appends twice: the target's own question plus two copies gives 3 rows,
            // 2 of them with the source text.
            Assert.Equal("OK", bll.CopyStore(source, target));
            Assert.Equal("OK", bll.CopyStore(source, target));
            DataTable rows = questions.ReadQuestionList(target).Tables["Store_Questions"];
            Assert.Equal(3, rows.Rows.Count);
            Assert.Equal(2, rows.Select("Descript = '一加一'").Length);
            // A knowledge point comes once, and the material files come along.
            Assert.Equal("1", new QuesStoreHandler(target).ExecuteScalar("select count(*) from Store_KownPoint"));
            Assert.Equal("图", File.ReadAllText(StandIn.OnServer(@"material\Store_" + target + @"\pic.png")));
        }

        [Fact]
        public void BackupAndRestoreGoThroughALocalArchive()
        {
            string id = NewBankWithQuestion("备份题");
            string file = "Store_" + id + ".db";
            File.WriteAllText(Path.Combine(StandIn.ClientDir, "m.txt"), "素材");
            RequestHandler.SendFile(Path.Combine(StandIn.ClientDir, "m.txt"), @"material\Store_" + id + @"\m.txt");
            string archive = Path.Combine(StandIn.ClientDir, id + ".zip");
            // Another bank's file, left behind by an earlier backup that failed, is not packed.
            string staging = Directory.CreateDirectory(Path.Combine(StandIn.ClientDir, "temp", "store_bak", "data")).FullName;
            File.WriteAllText(Path.Combine(staging, "Store_other.db"), "另一个题库");

            // The archive must hold only this bank's file under store_bak/data, despite the stale
            // file staged beside it.
            Assert.True(bll.BackupStore(archive, file));
            string unpacked = Path.Combine(StandIn.ClientDir, "unpacked-" + id);
            FileSystemHelper.DeCompress(archive, unpacked);
            Assert.Equal(new[] { file }, Directory.GetFiles(Path.Combine(unpacked, "store_bak", "data")).Select(Path.GetFileName).ToArray());
            // An empty file name makes the backup return false.
            Assert.False(bll.BackupStore(archive, ""));
            // The bank's questions and its server material folder are wiped, so the restore has to
            // bring both back.
            questions.EmptyQuestion(id);
            RequestHandler.SendMsg("FILE", "DELDIR", new[] { @"material\Store_" + id });

            Assert.Equal("OK", bll.RestoreStore(archive, file));
            Assert.Single(questions.ReadQuestionList(id).Tables["Store_Questions"].Rows);
            Assert.Equal("素材", File.ReadAllText(StandIn.OnServer(@"material\Store_" + id + @"\m.txt")));
            // An empty file name stands for the system bank, which restore refuses with a message
            // instead of OK.
            Assert.Equal("系统题库不可还原。", bll.RestoreStore(archive, ""));
            string bad = Path.Combine(StandIn.ClientDir, "bad.zip");
            // An archive packed from an empty folder lacks the bank file, so restore rejects it as
            // an invalid backup.
            FileSystemHelper.Compress2(Directory.CreateDirectory(Path.Combine(StandIn.ClientDir, "empty")).FullName + "/", bad);
            Assert.Equal("不是有效的备份文件。", bll.RestoreStore(bad, file));
        }

        [Fact]
        public void LocalBankFileIsAttached()
        {
            string local = Path.Combine(StandIn.ClientDir, "local.db");
            SQLiteStore store = new SQLiteStore(local);
            store.CreateNewStore();
            DataTable q = store.ExecuteQuery(new[] { "select * from Store_Questions" }, new[] { "Store_Questions" }).Tables[0];
            // The values fill the first three columns of Store_Questions, and ImportInto reports
            // one imported row.
            q.Rows.Add(1, "1", "本地题");
            Assert.Equal(1, store.ImportInto(q));
            store.Close();

            // Attaching registers the file under the given name for u1 and returns a new bank id,
            // whose question is then read back through QuestionBll.
            string id = bll.AttachLocalStore("本地", local, "u1", "");
            Assert.Equal("本地", Row(id)["StoreName"]);
            Assert.Equal("本地题", questions.ReadQuestionList(id).Tables["Store_Questions"].Rows[0]["Descript"]);
        }

        [Fact]
        public void ClosingKeepsTheFileAndDeletingRemovesIt()
        {
            string id = NewBankWithQuestion("删");
            string file = StandIn.OnServer(@"data\Store_" + id + ".db");
            // A bank counts as in use once a Mode_List row refers to it.
            Assert.False(bll.IsInUsed(id));
            RequestHandler.ExecCommand("insert into Mode_List(ModeId,StoreId) values('m" + id + "','" + id + "')");
            Assert.True(bll.IsInUsed(id));

            // AbruptStore removes only the Store_List row: ExecuteScalar yields an empty string
            // when no row is found, and the db file stays on disk.
            Assert.Equal("OK", bll.AbruptStore(id));
            Assert.Equal("", RequestHandler.ExecuteScalar("select StoreId from Store_List where StoreId='" + id + "'"));
            Assert.True(File.Exists(file));

            string other = NewBankWithQuestion("删2");
            // DelStore also takes the file name and removes both the row and the file.
            Assert.Equal("OK", bll.DelStore(other, "Store_" + other + ".db"));
            Assert.False(File.Exists(StandIn.OnServer(@"data\Store_" + other + ".db")));
            Assert.Equal("", RequestHandler.ExecuteScalar("select StoreId from Store_List where StoreId='" + other + "'"));
            // A bank without its file cannot be opened.
            Assert.ThrowsAny<System.Exception>(() => questions.ReadQuestionList(other));
        }

        [Fact]
        public void SystemBankLivesInTheSystemDatabase()
        {
            string id = bll.CreateSystemStore();
            // A second call returns the same id rather than creating another system bank.
            Assert.Equal(id, bll.CreateSystemStore());
            // The system bank has no file name; its questions go into the server's own
            // Store_Questions table, which is queried here through RequestHandler.
            Assert.Equal("", Row(id)["FileName"]);
            QuestionEntity q = new QuestionEntity();
            q.questionType = "3";
            q.questionDescript = "系统题";
            string quesId = questions.AddQuestion(id, q);
            Assert.Equal("系统题", RequestHandler.ExecuteScalar("select Descript from Store_Questions where QuesId=" + quesId));
            // Upgrading the system bank is only required not to throw.
            bll.UpgradeStore(id);
        }

        [Fact]
        public void UpgradeAddsTheColumnsThatAnOlderBankLacks()
        {
            // The bank is created with an empty owner, then stripped of three columns so that it
            // looks like an older bank file.
            string id = bll.CreateNewStore("", "root");
            QuesStoreHandler bank = new QuesStoreHandler(id);
            foreach (string column in new[] { "KnowText", "RepeatFlag", "ErrTimes" })
                bank.ExecCommand("alter table Store_Questions drop column " + column);
            bll.UpgradeStore(id);
            QuestionEntity q = new QuestionEntity();
            q.questionType = "3";
            q.questionDescript = "旧题库";
            // Checks that the upgraded bank accepts a new question and returns its text.
            string quesId = questions.AddQuestion(id, q);
            Assert.Equal("旧题库", bank.ExecuteScalar("select Descript from Store_Questions where QuesId=" + quesId));
        }
    }
}
