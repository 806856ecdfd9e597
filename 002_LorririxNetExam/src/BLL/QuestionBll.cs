/*
 * Reads and changes one question bank at a time. Methods that touch a bank open a QuesStoreHandler
 * for the bank id they are given, usually keep it in the shared store field, and run SQL against
 * tables such as Store_Questions, Store_OprateStep and Store_KownPoint. Question rows go in
 * through parameterised statements. Step rows and knowledge point values are spliced into SQL text
 * after SqlText doubles their quotes, and single question ids from callers pass through SqlNumber.
 * Adding a question inserts its row first, then uses the returned id for its step rows and for the
 * paths CreateWindowsDir sends to RequestHandler. Export writes a joined table with display
 * headings through ExcelHelper; import maps headings and type names back, then AutoPushKnowpoint
 * turns knowledge text into codes.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using Lorririx.API.Common ;
namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 个人题库操作管理类
    /// </summary>
    public class QuestionBll
    {
        /// <summary>
        /// 最大的QuestionId
        /// </summary>
        /// <param name="store"></param>
        /// <returns></returns>
        private string GetMaxQuestionId(QuesStoreHandler store)
        {
            // Only the maximum QuesId is read; the caller passes in the handler, so this method
            // does not touch the store field.
            string sql = "select max(QuesId) from Store_Questions";
            return store.ExecuteScalar(sql);         

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubling each quote lets the value sit inside a single-quoted SQL literal, for
            // example it's becomes it''s. A null value is passed back as null, and string.Format
            // then renders it as nothing between the quotes.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 只允许整数编号进入SQL
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumber(string value)
        {
            long n;
            // long.TryParse with its default style accepts surrounding spaces and a sign, so " 7 "
            // becomes 7. Anything that does not parse becomes the SQL word NULL. A comparison such
            // as QuesId = NULL matches no row, so a delete or select built from it affects
            // nothing.
            return long.TryParse(value, out n) ? n.ToString() : "NULL";
        }

        /// <summary>
        /// Shared handler that most public methods replace with one for the bank they were called
        /// with. A method therefore queries only the bank it was just given, not the one from an
        /// earlier call.
        /// </summary>
        QuesStoreHandler store;
        /// <summary>
        /// 设置题库密码
        /// </summary>
        /// <param name="storeId">题库编号</param>
        /// <param name="pwd">密码</param>
        /// <returns></returns>
        public int setPassword(string storeId, string pwd)
        {
            store = new QuesStoreHandler(storeId);
            string csql = @" CREATE TABLE Store_Pwd(`Passwords` varchar(30)  NULL);";
            // The delete runs before the insert, so Store_Pwd keeps a single row, and that is the
            // row getPassword reads.
            string[] sql ={
                    "delete from Store_Pwd" ,
                    string.Format ("insert into Store_Pwd(passwords) values('{0}')",SqlText(pwd)) 
                          };
            store.ExecCommand(csql);
            return store.ExecCommand(sql);
        }

        /// <summary>
        /// 获取所有题库创建密码
        /// </summary>
        /// <param name="storeId">题库编号</param>
        /// <returns></returns>
        public string getPassword(string storeId,string filename)
        {
           
            
            store = new QuesStoreHandler(storeId);
            // limit 1 returns the first stored row. After setPassword there is only one.
            string sql = string.Format("select passwords from Store_Pwd limit 1");
            return store.ExecuteScalar(sql);
        }
        /// <summary>
        /// 检测题库文件是否符合预置条件
        /// </summary>
        /// <param name="StoreId">题库ID</param>
        /// <returns></returns>
        public bool IsValidateStoreFile(string StoreId)   
        {            
            store = new QuesStoreHandler(StoreId);
            string result = store.ExecuteScalar("select 1 from Store_Questions");
            // The bank counts as valid unless ExecuteScalar returns an empty string for this probe
            // of Store_Questions.
            return result != string.Empty;
        }

        /// <summary>
        /// 创建操作题所需的目录和文件
        /// </summary>
        /// <param name="step"></param>
        /// <param name="storeId"></param>
        private  void CreateWindowsDir(QuestionStore.OprateStepEntity step,string storeId)
        {
            // Both paths are built from the bank id, the question id and one step parameter, in
            // the form storeId\quesId\Para1 and storeId\quesId\Para2.
            string TargetPath = storeId + "\\" + step.QuestionOprateStepID.Trim() + "\\" + step.Para1;
            string TeacherPath = storeId + "\\" + step.QuestionOprateStepID.Trim() + "\\" + step.Para2;

            // Step codes 11 through 17 give a directory at TargetPath, and any other code gives a
            // file. For example, code 12 requests MKDIR and code 5 requests MKFILE. A code that is
            // not numeric makes int.Parse throw a FormatException.
            if (int.Parse(step.OprateStepID.Trim()) >= 11 & int.Parse(step.OprateStepID.Trim()) <= 17)
            {
                RequestHandler.SendMsg("FILE", "MKDIR", new string[] { TargetPath });
            }
            else
            {
                RequestHandler.SendMsg("FILE", "MKFILE", new string[] { TargetPath });
            }
            // The condition is true only for codes 14, 16, 110 and 112, which also get a directory
            // at TeacherPath. Code 14 gets both directories. Code 112 gets a file at TargetPath
            // and a directory at TeacherPath.
            if (!(int.Parse(step.OprateStepID.Trim()) != 14 && int.Parse(step.OprateStepID.Trim()) != 16 && int.Parse(step.OprateStepID.Trim()) != 110) || int.Parse(step.OprateStepID.Trim()) == 112)
            {
                RequestHandler.SendMsg("FILE", "MKDIR", new string[] { TeacherPath });
            }
        }
        

        /// <summary>
        /// 获取题目分类列表
        /// </summary>
        /// <returns></returns>
        public List<MyListItem> getQuestionTypeList()
        {
            List<MyListItem> lst = new List<MyListItem>();
            // Unlike the bank methods, this query goes through RequestHandler, not a per-bank
            // QuesStoreHandler.
            string sql = "select * from Store_QuestionType order by DM";
            DataTable tbl = new DataTable();
            tbl  = RequestHandler.ExecuteQuery(sql, "Store_QuestionType").Tables[0];
            foreach (DataRow dr in tbl.Rows)
            {
                // Each row becomes an item built from MC and then DM. The items stay in DM order.
                lst.Add(new MyListItem(dr["MC"].ToString(), dr["DM"].ToString()));
            }
            return lst;
        }
        /// <summary>
        /// 得到系统当前的题库容量信息
        /// </summary>
        /// <param name="storeId">题库名称</param>
        /// <returns></returns>
        public void GetStoreCapacity(ref QuestionStoreEntity storeEntity)
        {
            store = new QuesStoreHandler(storeEntity.题库代码);
            DataRow[] rs;
            // Returns one row per question type with its count.
            string sql = "select QuesType,count(*) as NUM from Store_Questions group by QuesType";
            DataTable tbl = store.ExecuteQuery(sql, "capacity").Tables[0];
            // On an empty bank no row comes back, and every count on storeEntity keeps the value
            // it already had; nothing is reset to zero.
            if (tbl.Rows.Count > 0)
            {
                // The total is the sum of the per-type counts. For rows (1,10) and (3,5), 题目总数 is
                // 15, 单选题 is 10, 判断题 is 5, and the other types are 0.
                storeEntity.题目总数 = Convert.ToInt32(tbl.Compute("sum(NUM)", "").ToString());
                rs = tbl.Select("QuesType='1'");
                // A type with no questions produces no row, so Select returns an empty array and
                // the count falls back to 0.
                storeEntity.单选题 = rs.Length > 0 ? Func.ConvertToInt32(rs[0]["NUM"].ToString()) : 0;
                rs = tbl.Select("QuesType='2'");
                storeEntity.多选题 = rs.Length > 0 ? Func.ConvertToInt32(rs[0]["NUM"].ToString()) : 0;
                rs = tbl.Select("QuesType='3'");
                storeEntity.判断题 = rs.Length > 0 ? Func.ConvertToInt32(rs[0]["NUM"].ToString()) : 0;
                rs = tbl.Select("QuesType='4'");
                storeEntity.填空题 = rs.Length > 0 ? Func.ConvertToInt32(rs[0]["NUM"].ToString()) : 0;

                rs = tbl.Select("QuesType='5'");
                storeEntity.操作题 = rs.Length > 0 ? Func.ConvertToInt32(rs[0]["NUM"].ToString()) : 0;

                rs = tbl.Select("QuesType='6'");
                storeEntity.简答题 = rs.Length > 0 ? Func.ConvertToInt32(rs[0]["NUM"].ToString()) : 0;

                rs = tbl.Select("QuesType='7'");
                storeEntity.文字录入题 = rs.Length > 0 ? Func.ConvertToInt32(rs[0]["NUM"].ToString()) : 0;

            }
        }

        /// <summary>
        /// 读题库数据
        /// </summary>
        /// <param name="para">类型</param>
        /// <returns></returns>
        public DataSet ReadQuestionList(string StoreId)
        {
            store = new QuesStoreHandler(StoreId);

            string[] sqls = {"select * from Store_KownPoint",
                                "select * from store_questions",
                                "select * from Store_OprateStep"
                            };
            // These names label the three result tables in order, so callers can fetch each one by
            // table name.
            string[] tbls = { "Store_KownPoint", "Store_Questions", "Store_OprateStep" };
            return store.ExecuteQuery(sqls, tbls);            
        }

        /// <summary>
        /// 获取知识点
        /// </summary>
        /// <param name="StoreId"></param>
        /// <returns></returns>
        public DataSet ReadKnowList(string StoreId)        
        {
            store = new QuesStoreHandler(StoreId);
            string sql = "select * from Store_KownPoint";
            return store.ExecuteQuery(sql, "Store_KownPoint");
        }
        /// <summary>
        /// 根据题目ID 读取操作步骤
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="quesId"></param>
        /// <returns></returns>
        public DataTable getOprateStepByQuestId(string StoreId, string quesId)
        {
            store = new QuesStoreHandler(StoreId);
            // A quesId that does not parse turns into NULL, and the result is then an empty table.
            string sql = string.Format("select * from Store_OprateStep where QuesId={0}", SqlNumber(quesId));
            return store.ExecuteQuery(sql, "Store_OprateStep").Tables[0];
        }

        /// <summary>
        /// 准备数据集给导出用
        /// </summary>
        /// <param name="StoreId">题库编号</param>
        /// <returns></returns>
        public DataSet ReadQuestionListForExport(string StoreId)
        {
            store = new QuesStoreHandler(StoreId);

            // The Chinese aliases become the exported column headings. ConvertQuestionTypeText
            // relies on the 题型 alias. The left join keeps questions whose KnowRange matches no
            // point, leaving 知识点 empty for them. Rows are ordered by type and then by id.
            string[] sqls = {"select a.QuesType as 题型, a.Descript as 题目内容,a.Option1 as 选项A,a.Option2 as 选项B,a.Option3 as 选项C,a.Option4 as 选项D,a.Option5 as 选项E,a.Option6 as 选项F,b.MC as 知识点,a.EasyLevel as 难易度,a.QuesKey as 答案,a.Analytic as 答案解析 from Store_Questions a left join Store_KownPoint b on a.KnowRange=b.DM order by a.QuesType,a.QuesId",
                                "select * from Store_OprateStep"
                            };
             
            string[] tbls = { "Store_Questions", "Store_OprateStep" };
           
            return store.ExecuteQuery(sqls, tbls);          
            
        }

        /// <summary>
        /// 添加一道试题
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="qe"></param>
        /// <returns></returns>
        public string AddQuestion(string storeId, QuestionEntity qe)
        {
            store = new QuesStoreHandler(storeId);
            // Values go in as parameters, so question text needs no quote escaping, unlike the
            // step statements below.
            SerialParameter[] pms = new SerialParameter[]{
                new SerialParameter("@quesDescript",qe.questionDescript),
                new SerialParameter("@quesContent",qe.questionContent),
                new SerialParameter("@optionA",qe.optionA),
                new SerialParameter("@optionB",qe.optionB),
                new SerialParameter("@optionC",qe.optionC),
                new SerialParameter("@optionD",qe.optionD),
                new SerialParameter("@optionE",qe.optionE),
                new SerialParameter("@optionF",qe.optionF),
                new SerialParameter("@questionType",qe.questionType),
                new SerialParameter("@knowPoint",qe.knowPoint),
                new SerialParameter ("@knowText",qe.knowText),
                new SerialParameter("@easyLevel",qe.easyLevel),
                new SerialParameter("@imageFile",Path.GetFileName (qe.imageFile)),
                new SerialParameter("@answer",qe.Key),
                new SerialParameter("@analytic",qe.Analytic),
                new SerialParameter("@repeatFlag",qe.RepeatFlag)
            
            };

            // last_insert_rowid() in the same batch returns the QuesId the insert just created,
            // and ExecuteScalar hands it back as text.
            string sql = @"insert into Store_Questions(Descript,Content,Option1,Option2,Option3,Option4,Option5,Option6,QuesType,KnowRange,KnowText,EasyLevel,imagePath,QuesKey,Analytic,RepeatFlag)
                             values(@quesDescript,@quesContent,@optionA,@optionB,@optionC,@optionD,@optionE,@optionF,@questionType,@knowPoint,@knowText,@easyLevel,@imageFile,@answer,@analytic,@repeatFlag);select last_insert_rowid();";
            string questionId = store.ExecuteScalar (sql,pms);
            // If no id came back, no step rows or directories are created and the empty value is
            // returned.
            if (!string.IsNullOrEmpty(questionId))
            {
                List<string> lst = new List<string>();
                for (int i = 0; i < qe.OprateStepCollection.Count; i++)
                {
                    // Directories and files for the steps are made only for a Windows operation
                    // question, whose operation type "1" the editor keeps in optionA.
                    if (qe.optionA.Trim() == "1")
                    {
                        // The id must be set on the step before CreateWindowsDir runs, because
                        // that method builds both paths from it.
                        qe.OprateStepCollection[i].QuestionOprateStepID = questionId;
                        CreateWindowsDir(qe.OprateStepCollection[i], storeId);   
                    }
                    // The step rows use the new id unquoted, as a number. Every text value goes
                    // through SqlText.
                    string stepSql = string.Format("insert into Store_OprateStep(QuesId, StepDescript, OprateCode, Param1, Param2, Param3, Param4, Param5, Param6, Param7, Param8,HasScore) values({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')",
                       questionId, SqlText(qe.OprateStepCollection[i].StepDescript .Trim()) , SqlText(qe.OprateStepCollection[i].OprateStepID.Trim()), SqlText(qe.OprateStepCollection[i].Para1), SqlText(qe.OprateStepCollection[i].Para2), SqlText(qe.OprateStepCollection[i].Para3), SqlText(qe.OprateStepCollection[i].Para4), SqlText(qe.OprateStepCollection[i].Para5), SqlText(qe.OprateStepCollection[i].Para6), SqlText(qe.OprateStepCollection[i].Para7), SqlText(qe.OprateStepCollection[i].Para8), SqlText(qe.OprateStepCollection[i].HasScore));
                    lst.Add(stepSql);
                }
                // All step rows are written in one call, after every step has been processed. A
                // question with no steps makes no call.
                if(lst .Count>0)
                store.ExecCommand(lst.ToArray());
            }
            return questionId;
        }
        /// <summary>
        /// 更新试题
        /// </summary>
        /// <param name="qe"></param>
        /// <returns></returns>
        public bool UpdateQuestion(string storeId, QuestionEntity qe)
        {
            store = new QuesStoreHandler(storeId);
            List<string> lst = new List<string>();
            
            SerialParameter [] pms = new SerialParameter[]{
                new SerialParameter("@quesDescript",qe.questionDescript),
                new SerialParameter("@quesContent",qe.questionContent),
                new SerialParameter("@optionA",qe.optionA),
                new SerialParameter("@optionB",qe.optionB),
                new SerialParameter("@optionC",qe.optionC),
                new SerialParameter("@optionD",qe.optionD),
                new SerialParameter("@optionE",qe.optionE),
                new SerialParameter("@optionF",qe.optionF),
                new SerialParameter("@questionType",qe.questionType),
                new SerialParameter("@knowPoint",qe.knowPoint),
                new SerialParameter ("@knowText",qe.knowText),
                new SerialParameter("@easyLevel",qe.easyLevel),
                new SerialParameter("@imageFile",Path.GetFileName (qe.imageFile)),
                new SerialParameter("@answer",qe.Key),
                new SerialParameter("@analytic",qe.Analytic),
                new SerialParameter ("@quesionId",qe.questionID),
                new SerialParameter("@repeatFlag",qe.RepeatFlag)
            
            };
                string sql = "update Store_Questions set Descript=@quesDescript,Content = @quesContent, Option1 = @optionA,Option2=@optionB,Option3=@optionC,Option4 = @optionD,Option5 = @optionE,Option6 = @optionF,QuesType =@questionType,KnowRange =@knowPoint,KnowText=@knowText,EasyLevel =@easyLevel,imagePath =@imageFile,QuesKey =@answer,Analytic=@analytic,RepeatFlag=@repeatFlag where QuesId =@quesionId";
            

            // Steps are rewritten only when the update reached a row. An unknown questionID
            // returns false and leaves the steps as they were.
            int rows = store.ExecCommand(sql, pms);
            if (rows > 0)
            {
                // The old steps are deleted ahead of the inserts in the same array. The question
                // then holds exactly the current collection, and an empty collection removes every
                // step.
                lst.Add(string.Format("delete from Store_OprateStep where QuesId = {0}", SqlNumber(qe.questionID)));
                for (int n = 0; n < qe.OprateStepCollection.Count; n++)
                {
                    lst.Add(string.Format("insert into Store_OprateStep(QuesId, StepDescript, OprateCode, Param1, Param2, Param3, Param4, Param5, Param6, Param7, Param8,HasScore) values({0},'{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')",
                        SqlNumber(qe.questionID) , SqlText(qe.OprateStepCollection[n].StepDescript.Trim()), SqlText(qe.OprateStepCollection[n].OprateStepID.Trim()), SqlText(qe.OprateStepCollection[n].Para1), SqlText(qe.OprateStepCollection[n].Para2), SqlText(qe.OprateStepCollection[n].Para3), SqlText(qe.OprateStepCollection[n].Para4), SqlText(qe.OprateStepCollection[n].Para5), SqlText(qe.OprateStepCollection[n].Para6), SqlText(qe.OprateStepCollection[n].Para7), SqlText(qe.OprateStepCollection[n].Para8), SqlText(qe.OprateStepCollection[n].HasScore)));                    
                }
                store.ExecCommand(lst.ToArray());
                
            }
            return rows > 0;
        }
        /// <summary>
        /// 删除试题
        /// </summary>
        /// <param name="questionEntity"></param>
        /// <returns></returns>
        public int DelQuestion(string storeId, string questionId)
        {
            store = new QuesStoreHandler(storeId);
            // Removes the question together with its steps and its rows in Rslt_Questions. A
            // questionId that does not parse deletes nothing.
            string[] sql = new string[]{"delete from Store_Questions where QuesId = " + SqlNumber(questionId),
                                "delete from Store_OprateStep where QuesId =" + SqlNumber(questionId),
                                "delete from Rslt_Questions where  QuesId = " + SqlNumber(questionId)
                                   
            };
            
            return store.ExecCommand(sql);
        }
        /// <summary>
        /// 清空试题表
        /// </summary>
        public void EmptyQuestion(string storeId)
        {
            store = new QuesStoreHandler(storeId);
            // Clears questions, steps and result rows. Knowledge points in Store_KownPoint stay.
            string[] sql ={"delete from Store_Questions",
                                  "delete from Store_OprateStep",
                                    "delete from Rslt_Questions"};
            
            store.ExecCommand(sql);
        }

        /// <summary>
        /// 题目表导出
        /// </summary>
        /// <param name="storeId"></param>
        public void ExportQuestions(string storeId,string targetFileName)
        {
            store = new QuesStoreHandler(storeId);
            DataSet ds = ReadQuestionListForExport(storeId);
            ExcelHelper exp = new ExcelHelper(targetFileName);
            // Type codes in the 题型 column are replaced with type names before the workbook is
            // written.
            ConvertQuestionTypeText(ds.Tables["Store_Questions"]);
            exp.WriteBook(ds);
        }
        /// <summary>
        /// 题目表导入
        /// </summary>
        /// <param name="sourcefile"></param>
        public void ImportQuestions(string storeId,string sourcefile)
        {
            ExcelHelper excel = new ExcelHelper(sourcefile);
            // Only the first sheet is read. If no table comes back, the bank is left unchanged.
            DataTable tbl = excel.ReadSheet(0);
            if (tbl != null)
            {
                tbl.TableName = "Store_Questions";
                // A file written by ExportQuestions has display headings and type names: they are
                // turned back into the bank's columns and type codes, as for a dropped file.
                Dictionary<string, string> cols = QuestionFieldBinder.getQuestionColumnDictionary();
                foreach (string key in cols.Keys)
                {
                    // Headings that are not dictionary keys keep their names and are passed on
                    // unchanged.
                    if (tbl.Columns.Contains(key))
                        tbl.Columns[key].ColumnName = cols[key];
                }
                if (tbl.Columns.Contains("QuesType"))
                {
                    // Each type name is replaced in place by its code, using the reverse of the
                    // lookup ExportQuestions uses.
                    foreach (DataRow r in tbl.Rows)
                        r["QuesType"] = Func.GetQuestionTypeCode(r["QuesType"].ToString().Trim());
                }
                // The table import drops QuesId, fills Content from the stem and turns the
                // exported 知识点 names back into codes.
                ImportQuestions(storeId, tbl);
            }
        }
        /// <summary>
        /// 题目表导入
        /// </summary>
        /// <param name="sourcefile"></param>
        public void ImportQuestions(string storeId, DataTable tbl)
        {
            // A table with no QuesId column is accepted; the file overload hands its sheet on here.
            if (tbl.Columns.Contains("QuesId"))
                tbl.Columns.Remove("QuesId");
            tbl.TableName = "Store_Questions";
            // 编辑器显示Content：各来源的题目都像Word导入一样由题干生成Content
            DataImport.FillContent(tbl);

            // A local handler is used here, and the store field is not changed until
            // AutoPushKnowpoint replaces it.
            QuesStoreHandler store = new QuesStoreHandler(storeId);
            int ret = store.ImportInto(tbl);
            AutoPushKnowpoint(storeId);  // 导入试题后自动根据KnowText列填写KnowRange            
        }

        /// <summary>
        /// 知识点
        /// </summary>
        /// <param name="storeId"></param>
        public DataTable ReadStoreKownPoint(string StoreId)
        {
            store = new QuesStoreHandler(StoreId);
            string sql = "select * from Store_KownPoint";
            return store.ExecuteQuery(sql, "Store_KownPoint").Tables[0];
        }
        /// <summary>
        /// 增加知识点
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="Code"></param>
        /// <param name="Name"></param>
        public void AddKownPoint(string StoreId, string Code, string Name)
        {                       
            store = new QuesStoreHandler(StoreId);
            // The check matches on code or on name. Adding (A2, 基础) when (A1, 基础) already exists
            // throws, just as a repeated code does.
            string sql = string.Format("select count(*) from Store_KownPoint where DM='{0}' or MC='{1}'", SqlText(Code), SqlText(Name));
            string count = store.ExecuteScalar(sql);

            if (Func.ConvertToInt32(count) > 0)
            {
                throw new Exception("知识点重复！");
            }
            string sql1 = "insert into Store_KownPoint(DM,MC) values('" + SqlText(Code) + "','" + SqlText(Name) + "')";
            store.ExecCommand(sql1);
        }

        /// <summary>
        /// 获取添加知识点sql
        /// </summary>
        /// <param name="Code"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        public string getAddKnowPointSql(string Code, string Name)
        {
            // Builds the statement text without running it or checking for duplicates.
            return "insert into Store_KownPoint(DM,MC) values('" + SqlText(Code) + "','" + SqlText(Name) + "')";
        }

        /// <summary>
        /// 获取修改知识点sql
        /// </summary>
        /// <param name="oldCode"></param>
        /// <param name="newCode"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        public string getUpdateKnowPointSql(string oldCode, string newCode, string Name)
        {

            // Two statements joined by a semicolon: the point is renamed, and every question that
            // used the old code moves to the new one.
            return "update Store_KownPoint set DM = '" + SqlText(newCode) + "', MC = '" + SqlText(Name) + "' where DM='" + SqlText(oldCode) + "';update Store_Questions set KnowRange='" + SqlText(newCode) + "' where KnowRange='" + SqlText(oldCode) + "'";
        }
        /// <summary>
        /// 删除知识点
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="Code"></param>
        public void DelKownPoint(string StoreId, string Code)
        {
            store = new QuesStoreHandler(StoreId);
            // Questions lose their KnowRange but keep their KnowText. A later AutoPushKnowpoint
            // run will therefore add the point again from that text under a new code.
            string[] sql ={ "delete from Store_KownPoint where DM='" + SqlText(Code) + "'", 
                             "update Store_Questions set KnowRange='' where KnowRange='"+SqlText(Code)+"'" };
            store.ExecCommand(sql);
        }

        /// <summary>
        /// 修改知识点
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="oldCode"></param>
        /// <param name="newCode"></param>
        /// <param name="Name"></param>
        public void UpdateKownPoint(string StoreId, string oldCode, string newCode, string Name)
        {
            store = new QuesStoreHandler(StoreId);
            // Rows with the old code are left out of the check, so keeping the same code or name
            // passes. Only a clash with another point throws.
            string sql = "select count(*) from Store_KownPoint where  (DM <> '" + SqlText(oldCode) + "' and DM='" + SqlText(newCode) + "') or (DM <> '" + SqlText(oldCode) + "' and  MC = '" + SqlText(Name) + "') ";
            string count = store.ExecuteScalar(sql);
            if (Func.ConvertToInt32(count) > 0)
            {
                throw new Exception("信息重复！");
            }
            // The question update runs after the rename and moves KnowRange from oldCode to
            // newCode.
            string[] sql1 ={ "update Store_KownPoint set DM = '" + SqlText(newCode) + "', MC = '" + SqlText(Name) + "' where DM='" + SqlText(oldCode) + "'",
                               "update Store_Questions set KnowRange='" + SqlText(newCode) + "' where KnowRange='"+SqlText(oldCode)+"'" };
            store.ExecCommand(sql1);
        }
        /// <summary>
        /// 根据题目知识点自动推送到知识点表
        /// </summary>
        /// <param name="storeId"></param>
        public void AutoPushKnowpoint(string storeId)
        {
            store = new QuesStoreHandler(storeId);
            // Picks each distinct knowledge text that no point uses as its name yet.
            string sql = string.Format("select distinct KnowText from Store_Questions where KnowText is not null and KnowText<>'' and KnowText not in (select MC from Store_KownPoint)");
            DataTable _tbl = store.ExecuteQuery(sql, "KnowText").Tables[0];
            // New codes are the pinyin string of the name plus a running number starting at 1. For
            // example, the second new name gets the suffix 2. A code that the bank already uses
            // (from an earlier import) is skipped, so no two points share a code.
            int _cnt = 1;
            // The inserts are collected and run only at the end. The DM check inside the loop
            // therefore sees only codes that existed before this run, and codes made in this run
            // stay distinct because _cnt only goes up.
            List<string> _lst = new List<string>();
            foreach (DataRow r in _tbl.Rows)
            {

                string _newCode = Func.GetPYString(r[0].ToString()) + _cnt.ToString ();
                // The count is compared as text with "0", so any other result keeps raising the
                // suffix until the code is unused.
                while (store.ExecuteScalar("select count(*) from Store_KownPoint where DM=@DM", new SerialParameter[] { new SerialParameter("@DM", _newCode) }) != "0")
                    _newCode = Func.GetPYString(r[0].ToString()) + (++_cnt).ToString();
                _lst.Add(string.Format("insert into Store_KownPoint(DM,MC) Values('{0}','{1}')",SqlText(_newCode), SqlText(r[0].ToString())));
                _cnt++;
            }
            // Runs last, after the inserts in the same array, so every non-empty KnowText finds a
            // point with its name. With no new names, this update alone runs and refreshes
            // KnowRange for all questions.
            _lst.Add("update Store_Questions set KnowRange=(select dm from Store_KownPoint where Store_Questions.KnowText=Store_KownPoint.MC) where Store_Questions.KnowText<>'' and  Store_Questions.KnowText is not null");
            store.ExecCommand(_lst.ToArray());
        }

        /// <summary>
        /// 批量更改题目知识点
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="lst"></param>
        /// <param name="kownCode"></param>
        /// <returns></returns>
        public int BatchUpdateKownPoint(string StoreId,List<string> lst ,string kownCode)
        {
            store = new QuesStoreHandler(StoreId);
            // Func.Serialize turns the id list into the text that goes inside IN (...). The code,
            // by contrast, is written as a quoted literal.
            string keyIDS = Func.Serialize(lst);

            string sql = string.Format("update Store_Questions set KnowRange='{0}' where QuesId in ({1})", SqlText(kownCode), keyIDS);
            return store.ExecCommand(sql);
        }


        /// <summary>
        /// 批量更改难易度
        /// </summary>
        /// <param name="StoreId"></param>
        /// <param name="lst"></param>
        /// <param name="lvlCode"></param>
        /// <returns></returns>
        public int BatchUpdateEasyLevel(string StoreId, List<string> lst, string lvlCode)
        {
            store = new QuesStoreHandler(StoreId);
            // Builds the IN list the same way as BatchUpdateKownPoint.
            string keyIDS = Func.Serialize(lst);

            string sql = string.Format("update Store_Questions set EasyLevel='{0}' where QuesId in ({1})", SqlText(lvlCode), keyIDS);
            return store.ExecCommand(sql);
        }

        /// <summary>
        /// 将题型转换为显示用
        /// </summary>
        /// <param name="tbl"></param>
        public DataTable ConvertQuestionTypeText(DataTable tbl)
        {
            foreach (DataRow dr in tbl.Rows)
            {
                // The table must have a 题型 column, like the export query's. The passed table is
                // changed in place, and the same table is returned.
                dr["题型"] = Func.GetQuestionTypeName(dr["题型"].ToString().Trim());
            }
            // Marks the replaced names as unchanged, so the table holds no pending edits.
            tbl.AcceptChanges();
            return tbl;
        }

        /// <summary>
        /// 执行自定义传过来的sql
        /// </summary>
        /// <param name="sql"></param>
        public int CommitSql(string  StoreId,string [] sql)
        {
            store = new QuesStoreHandler(StoreId);
            // Runs the caller's statements unchanged on the given bank.
            return store.ExecCommand(sql);
        }

        /// <summary>
        /// 解决以前题库不能直接用的问题
        /// </summary>
        /// <param name="StoreId"></param>
        public void UpdateSchema(string StoreId)
        {
            try
            {
                // Statements run one at a time, in order. One that throws (a column the bank
                // already has) is skipped and the later statements still run.
                QuesStoreHandler store = new QuesStoreHandler(StoreId);
                // The final update needs the Result column added by the second statement, so it
                // has to stay after it. It copies Score into Result only where Result is still
                // empty.
                string[] sqls = new string[]{ "alter table Store_Questions add column KnowText varchar(100)",
                                          "alter table Rslt_Questions add Result decimal",
                                          "alter table Paper_Questions add Title varchar(100)",
                                          "alter table Store_Questions add column RepeatFlag varchar(20)",
                                          "update Rslt_Questions set Result = Score where Result is null and Score is not null"                                          
                                        };
                foreach (var sql in sqls)
                {
                    try
                    {
                        store.ExecCommand(sql);
                    }
                    catch
                    {
                    }
                }
                
            }
            catch
            {
            }

        }
    }
}
