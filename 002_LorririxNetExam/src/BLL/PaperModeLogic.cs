/*
 * Reads and writes paper templates. Mode_List holds one row per template, and Mode_Param holds
 * that template's parameter rows keyed by ModeId. Question counts come from the store's own
 * question database, opened through QuesStoreHandler. Loaders build a PaperModeEntity from the two
 * template queries, sometimes merged with counts grouped by question type, knowledge range and
 * difficulty. Writers build SQL text with quotes doubled by EscapeSql and pass a batch of
 * statements to RequestHandler.ExecCommand. UpdateMode and UpdateModePara then send a REFRESHMODE
 * message for the template, discarding any exception that send throws.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
    public class PaperModeLogic
    {
        #region 方法

        #region 初始化预读

        /// <summary>
        /// An empty role or role "1" sees every template. Any other role sees templates whose
        /// UserId is the current user's, empty or null. The store list and question types are
        /// returned unfiltered in both cases.
        /// </summary>
        public System.Data.DataSet InitializeLoad()
        {
            string[] sql;
            if (SysEnv.UserRole == string.Empty || SysEnv.UserRole == "1")//管理员 可以方式所有模板
            {
                sql = new string[]{ 
					string.Format(@"select * from Mode_List"),
					string.Format(@"select * from Store_List"),
					@"select * from Store_QuestionType"};
            }
            else            //不是管理员
            {
                sql = new string[]{ 
					string.Format(@"select * from Mode_List where UserId  = '{0}' or UserId = '' or UserId is null",EscapeSql(SysEnv.UserId)),
					string.Format(@"select * from Store_List"),
					@"select * from Store_QuestionType"};
            }
            // Table names pair with the sql array by position, so the three result tables are
            // named in the same order as the queries.
            string[] tbln = new string[] { "Mode_List", "Store_List", "Store_QuestionType" };
            return RequestHandler.ExecuteQuery(sql, tbln);
        }
        #endregion

        #region 操作模板

        #region 生成试卷模式参数
        /// <summary>
        /// Builds one unsaved parameter per group of question type, knowledge range and difficulty
        /// found in the store. EnableCount is the group's question count, and QuestionCount and
        /// Score stay at their default of 0. For example, three questions of type A with range K1
        /// and level 2 give one entity with EnableCount 3.
        /// </summary>
        public List<PaperModeParaEntity> genNewModeParams(string modeId, string storeId)
        {
            List<PaperModeParaEntity> lstPaperModeParaEntity = new List<PaperModeParaEntity>();
            QuesStoreHandler qsh = new QuesStoreHandler(storeId);
            // ifnull turns null KnowRange and EasyLevel into '', so null and empty values fall
            // into one group. The left join keeps questions whose KnowRange has no Store_KownPoint
            // row; their KnowPoint is DBNull, which ToString turns into "".
            string strSql = "select a.QuesType,ifnull(a.KnowRange,'') KnowRange,ifnull(a.EasyLevel,'') EasyLevel,count(*) QuesCount,b.MC as KnowPoint from Store_Questions a left join Store_KownPoint b on a.KnowRange=b.DM group by a.QuesType,ifnull(a.KnowRange,''),ifnull(a.EasyLevel,'')  order by a.QuesType";
            DataTable dt = qsh.ExecuteQuery(strSql, "Store_Param").Tables[0];
            foreach (DataRow row in dt.Rows)
            {
                PaperModeParaEntity pmp = new PaperModeParaEntity();

                pmp.ModeId = modeId;
                pmp.QuestionType = row["QuesType"].ToString().Trim();
                pmp.KnowRange = row["KnowRange"].ToString().Trim();
                pmp.KnowText = row["KnowPoint"].ToString().Trim();
                pmp.EasyLevel = row["EasyLevel"].ToString().Trim();
                pmp.EasyText = Func.getEasyLevelName(pmp.EasyLevel);
                pmp.EnableCount = Func.ConvertToInt32(row["QuesCount"].ToString());
                lstPaperModeParaEntity.Add(pmp);
            }
            return lstPaperModeParaEntity;
        }
        #endregion

        #region 读取存储数据

        public DataTable ReadStoreInfo()
        {
            string SqlStoreInfo = "select * from Store_List";
            DataSet dsStoreInfo = RequestHandler.ExecuteQuery(SqlStoreInfo, "Store_List");
            return dsStoreInfo.Tables[0];
        }
        #endregion

        #region 获取模板详细信息

        /// <summary>
        /// Returns the saved parameters as stored, with Score taken straight from the column. If no
        /// Mode_List row matches, ModeId and the header fields stay unset, but ParaCollection is
        /// still filled from Mode_Param. The inner join drops parameter rows whose QuesType has no
        /// Store_QuestionType row.
        /// </summary>
        public PaperModeEntity GetModeDetail(string ModeId)
        {
            PaperModeEntity pme = new PaperModeEntity();

            string[] sqlSelect = {"select * from Mode_List where ModeId = '"+ EscapeSql(ModeId)+"'",
										 "select a.*,b.MC from Mode_Param as a inner join Store_QuestionType as b on a.QuesType = b.DM where a.ModeId='"+EscapeSql(ModeId)+"'"};
            string[] tblNames = { "Mode_List", "Mode_Param" };

            // The loops below look tables up by these names, so tblNames must match the names used
            // there.
            DataSet dsMode = RequestHandler.ExecuteQuery(sqlSelect, tblNames);
            foreach (DataRow row in dsMode.Tables["Mode_List"].Rows)
            {
                pme.ModeId = ModeId;
                pme.ModeName = row["ModeName"].ToString().Trim();
                pme.StoreId = row["StoreId"].ToString().Trim();
                pme.TotalScore = Func.ConvertToInt32(row["TotalScore"].ToString().Trim() == "" ? "0" : row["TotalScore"].ToString().Trim());
                pme.KnowPoint = row["KnowRange"].ToString().Trim();
                pme.Master = row["Master"].ToString().Trim();
                pme.UserId = row["UserId"].ToString().Trim();
            }
            foreach (DataRow row2 in dsMode.Tables["Mode_Param"].Rows)
            {
                PaperModeParaEntity pmpe = new PaperModeParaEntity();

                pmpe.ModeId = ModeId;
                pmpe.QuestionType = row2["QuesType"].ToString().Trim();
                pmpe.QuestionTypeName = row2["MC"].ToString().Trim();
                pmpe.EasyLevel = row2["EasyLevel"].ToString().Trim();
                pmpe.KnowRange = row2["KnowRange"].ToString().Trim();
                pmpe.QuestionCount = Func.ConvertToInt32(row2["Amount"].ToString().Trim());
                pmpe.Score = decimal.Parse(row2["Score"].ToString().Trim());
                pme.ParaCollection.Add(pmpe);
            }

            return pme;
        }

        /// <summary>
        /// 获取模块内容
        /// </summary>
        /// <param name="ModeId"></param>
        /// <returns></returns>
        public PaperModeEntity GetModeEntity(string ModeId)
        {
            PaperModeEntity pme = new PaperModeEntity();

            string[] sqlSelect = {string.Format("select * from Mode_List where ModeId = '{0}'",EscapeSql(ModeId)),
                                    string.Format("select a.*,b.MC from Mode_Param as a inner join Store_QuestionType as b on a.QuesType = b.DM where a.ModeId='{0}' order by a.QuesType",EscapeSql(ModeId))
                                 };
            string[] tblNames = { "Mode_List", "Mode_Param" };

            DataSet dsMode = RequestHandler.ExecuteQuery(sqlSelect, tblNames);
            foreach (DataRow row in dsMode.Tables["Mode_List"].Rows)
            {
                pme.ModeId = ModeId;
                pme.ModeName = row["ModeName"].ToString().Trim();
                pme.StoreId = row["StoreId"].ToString().Trim();
                pme.TotalScore = Func.ConvertToInt32(row["TotalScore"].ToString().Trim() == "" ? "0" : row["TotalScore"].ToString().Trim());
                pme.KnowPoint = row["KnowRange"].ToString().Trim();
                pme.Master = row["Master"].ToString().Trim();
                pme.UserId = row["UserId"].ToString().Trim();
            }

            string strSql = "select a.QuesType,ifnull(a.KnowRange,'') KnowRange,ifnull(a.EasyLevel,'') EasyLevel,count(*) QuesCount,b.MC as KnowText from Store_Questions a left join Store_KownPoint b on a.KnowRange=b.DM group by a.QuesType,ifnull(a.KnowRange,''),ifnull(a.EasyLevel,'')  order by a.QuesType";
            // pme.StoreId is only known after the Mode_List loop, so the store query must come
            // after it.
            QuesStoreHandler qsh = new QuesStoreHandler(pme.StoreId);
            DataSet dsStats = qsh.ExecuteQuery(strSql, "Store_Param");
            if (dsStats != null && dsStats.Tables.Count > 0)
            {
                foreach (DataRow dr in dsStats.Tables[0].Rows)
                {
                    PaperModeParaEntity pmpe = new PaperModeParaEntity();

                    pmpe.ModeId = ModeId;
                    pmpe.QuestionType = dr["QuesType"].ToString().Trim();
                    pmpe.KnowRange = dr["KnowRange"].ToString().Trim();
                    pmpe.KnowText = dr["KnowText"].ToString().Trim();
                    pmpe.EasyLevel = dr["EasyLevel"].ToString().Trim();
                    pmpe.EnableCount = Func.ConvertToInt32(dr["QuesCount"].ToString());
                    // The filter compares whole strings, so a saved KnowRange or EasyLevel holding
                    // several comma-separated codes matches no single group here.
                    DataRow[] drs = dsMode.Tables["Mode_Param"].Select(string.Format("QuesType='{0}' and KnowRange='{1}' and EasyLevel='{2}'", pmpe.QuestionType, pmpe.KnowRange, pmpe.EasyLevel));
                    if (drs.Length > 0)
                    {
                        // Only the first matching saved row is used.
                        pmpe.QuestionCount = Func.ConvertToInt32(drs[0]["Amount"].ToString());
                        pmpe.SumScore = decimal.Parse(drs[0]["Score"].ToString());
                        // A zero count gives a per-question Score of 0 instead of dividing by
                        // zero.
                        pmpe.Score = pmpe.QuestionCount > 0 ? pmpe.SumScore / pmpe.QuestionCount : 0;
                    }
                    pme.ParaCollection.Add(pmpe);
                }
            }

            return pme;
        }
        /// <summary>
        /// 获取模板、样本信息
        /// </summary>
        /// <param name="modeId"></param>
        /// <param name="tblSchema"></param>
        /// <returns></returns>
        public PaperModeEntity getMode(string ModeId, out DataTable tblSchema)
        {
            PaperModeEntity pme = new PaperModeEntity();

            string[] sqlSelect = {string.Format("select * from Mode_List where ModeId = '{0}'",EscapeSql(ModeId)),
                                    string.Format("select a.*,b.MC from Mode_Param as a inner join Store_QuestionType as b on a.QuesType = b.DM where a.ModeId='{0}' order by a.QuesType",EscapeSql(ModeId))
                                 };
            string[] tblNames = { "Mode_List", "Mode_Param" };

            DataSet dsMode = RequestHandler.ExecuteQuery(sqlSelect, tblNames);
            foreach (DataRow row in dsMode.Tables["Mode_List"].Rows)
            {
                pme.ModeId = ModeId;
                pme.ModeName = row["ModeName"].ToString().Trim();
                pme.StoreId = row["StoreId"].ToString().Trim();
                pme.TotalScore = Func.ConvertToInt32(row["TotalScore"].ToString().Trim() == "" ? "0" : row["TotalScore"].ToString().Trim());
                pme.KnowPoint = row["KnowRange"].ToString().Trim();
                pme.Master = row["Master"].ToString().Trim();
                pme.UserId = row["UserId"].ToString().Trim();
            }

            string strSql = "select a.QuesType,ifnull(a.KnowRange,'') KnowRange,ifnull(a.EasyLevel,'') EasyLevel,count(*) QuesCount,b.MC as KnowText from Store_Questions a left join Store_KownPoint b on a.KnowRange=b.DM group by a.QuesType,ifnull(a.KnowRange,''),ifnull(a.EasyLevel,'')  order by a.QuesType";
            QuesStoreHandler qsh = new QuesStoreHandler(pme.StoreId);
            // tblSchema must be filled before the loop, because Compute in the loop reads it.
            tblSchema = qsh.ExecuteQuery(strSql, "Store_Param").Tables[0];
            foreach (DataRow row2 in dsMode.Tables["Mode_Param"].Rows)
            {
                PaperModeParaEntity pmpe = new PaperModeParaEntity();

                pmpe.ModeId = ModeId;
                pmpe.Id = Func.ConvertToInt32(row2["ID"].ToString());
                pmpe.QuestionType = row2["QuesType"].ToString().Trim();
                pmpe.KnowRange = row2["KnowRange"].ToString().Trim();
                pmpe.KnowText = row2["KnowText"].ToString();
                pmpe.EasyLevel = row2["EasyLevel"].ToString().Trim();
                pmpe.EasyText = row2["EasyText"].ToString();
                // For type A, KnowRange "K1,K2" and EasyLevel "2", the filter selects the K1 and
                // K2 groups at level 2, and their QuesCount values are summed.
                pmpe.EnableCount = Func.ConvertToInt32(tblSchema.Compute("sum(QuesCount)", getCountFilter(pmpe)).ToString());
                pmpe.QuestionCount = Func.ConvertToInt32(row2["Amount"].ToString());
                pmpe.SumScore = decimal.Parse(row2["Score"].ToString());
                pmpe.Score = pmpe.QuestionCount > 0 ? pmpe.SumScore / pmpe.QuestionCount : 0;
                pme.ParaCollection.Add(pmpe);
            }

            return pme;
        }
        #endregion

        /// <summary>
        /// 模板名称是否重复
        /// </summary>
        /// <param name="ModeName"></param>
        /// <returns>true :已存在;false:不存在</returns>
        public bool ModeNameIsExist(string ModeName)
        {
            string sqlModeName = "select count(*) from Mode_List where ModeName='" + EscapeSql(ModeName) + "'";
            string Count = RequestHandler.ExecuteScalar(sqlModeName);
            // Any count above 0 means the name is taken.
            return (Func.ConvertToInt32(Count) > 0);
        }

        /// <summary>
        ///  模板名称是否存在(修改过程中）
        /// </summary>
        /// <param name="ModeName"></param>
        /// <returns>true :已存在;false:不存在</returns>
        public bool ModeNameIsExist(string ModeId, string ModeName)
        {
            // Leaves out the template being edited, so keeping its own name does not count as a
            // duplicate.
            string sqlModeName = "select count(*) from Mode_List where ModeName='" + EscapeSql(ModeName) + "' and ModeId<>'" + EscapeSql(ModeId) + "'";
            string Count = RequestHandler.ExecuteScalar(sqlModeName);
            return (Func.ConvertToInt32(Count) > 0);
        }

        /// <summary>
        /// 模板是否存在
        /// </summary>
        /// <param name="ModeId"></param>
        /// <returns></returns>
        public bool ModeIsExist(string ModeId)
        {
            string sqlModeNumber = "select count(*) from Mode_List where  ModeId ='" + EscapeSql(ModeId) + "'";
            string Count = RequestHandler.ExecuteScalar(sqlModeNumber);
            return (Func.ConvertToInt32(Count) > 0);
        }
        /// <summary>
        /// 创建模板ID
        /// </summary>
        /// <returns></returns>
        public string GenNewModeId()
        {
            // Guid.ToString() gives the 36-character hyphenated form.
            return System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 增加模板
        /// </summary>
        /// <param name="pme">模板实体</param>
        public void AddMode(PaperModeEntity pme)
        {
            List<string> lstSql = new List<string>();
            // TotalScore is inserted unquoted as an integer. Master, SubjectId and UserId are
            // written only here, because UpdateMode and UpdateModePara do not change them.
            lstSql.Add(string.Format("insert into Mode_List(ModeId,ModeName,StoreId,TotalScore,KnowRange,Master,SubjectId,PaperTypeId,UserId) values('{0}','{1}','{2}',{3},'{4}','{5}','{6}','{7}','{8}')",
                EscapeSql(pme.ModeId), EscapeSql(pme.ModeName), EscapeSql(pme.StoreId), pme.TotalScore, EscapeSql(pme.KnowPoint), EscapeSql(pme.Master), EscapeSql(pme.SubjectId), EscapeSql(pme.PaperTypeId), EscapeSql(pme.UserId)));

            foreach (PaperModeParaEntity pmpe in pme.ParaCollection)
            {
                // The parameter Score is a decimal formatted with the current culture. A comma
                // decimal separator would break the statement. A row read by getMode holds its
                // total in SumScore (Score is then per question), so that total is stored.
                lstSql.Add("insert into Mode_Param(ModeId,QuesType,EasyLevel,KnowRange,EasyText,KnowText,Amount,Score) values('" + EscapeSql(pme.ModeId)
                    + "','" + EscapeSql(pmpe.QuestionType) + "','" + EscapeSql(pmpe.EasyLevel) + "','" + EscapeSql(pmpe.KnowRange) + "','" + EscapeSql(pmpe.EasyText) + "','" + EscapeSql(pmpe.KnowText) + "'," + pmpe.QuestionCount + "," + (pmpe.SumScore != 0 ? pmpe.SumScore : pmpe.Score) + ")");
            }
            // The header insert comes first in the batch, followed by one insert per parameter.
            RequestHandler.ExecCommand(lstSql.ToArray());
        }

        /// <summary>
        /// Inserts one row under pmpe.ModeId and writes Score as it is, so a row read by getMode
        /// would store its per-question value.
        /// </summary>
        public void AddParam(PaperModeParaEntity pmpe)
        {
            string strSql = string.Format("insert into Mode_Param(ModeId,QuesType,EasyLevel,KnowRange,EasyText,KnowText,Amount,Score) values('{0}','{1}','{2}','{3}','{4}','{5}',{6},{7})",
                EscapeSql(pmpe.ModeId), EscapeSql(pmpe.QuestionType), EscapeSql(pmpe.EasyLevel), EscapeSql(pmpe.KnowRange), EscapeSql(pmpe.EasyText), EscapeSql(pmpe.KnowText), pmpe.QuestionCount, pmpe.Score);
            RequestHandler.ExecCommand(strSql);
        }


        /// <summary>
        /// 修改模板
        /// </summary>
        /// <param name="pme">模板实体</param>
        public void UpdateMode(PaperModeEntity pme)
        {
            // Replaces all parameter rows rather than editing them. Any Id held from an earlier
            // getMode therefore no longer names a row afterwards. The inserts set neither EasyText
            // nor KnowText, and they write Score as it is.
            List<string> lstSql = new List<string>();
            lstSql.Add(string.Format("update Mode_List set ModeName= '{0}',StoreId = '{1}',TotalScore = {2},KnowRange ='{3}',PaperTypeId='{4}' where  ModeId = '{5}'",
                EscapeSql(pme.ModeName), EscapeSql(pme.StoreId), pme.TotalScore, EscapeSql(pme.KnowPoint), EscapeSql(pme.PaperTypeId), EscapeSql(pme.ModeId)));
            // The delete must come before the inserts in the list; placed after them, it would
            // remove the new rows too.
            lstSql.Add("delete from Mode_Param where ModeId = '" + EscapeSql(pme.ModeId) + "'");
            foreach (PaperModeParaEntity pmpe in pme.ParaCollection)
            {
                lstSql.Add("insert into Mode_Param(ModeId,QuesType,EasyLevel,KnowRange,Amount,Score) values('" + EscapeSql(pme.ModeId)
                    + "','" + EscapeSql(pmpe.QuestionType) + "','" + EscapeSql(pmpe.EasyLevel) + "','" + EscapeSql(pmpe.KnowRange) + "'," + pmpe.QuestionCount + "," + pmpe.Score + ")");
            }
            RequestHandler.ExecCommand(lstSql.ToArray());
            // The message is sent only after the statements have run. An exception from the send
            // is discarded, so the saved change stands either way.
            try
            {
                RequestHandler.SendMsg("PAPER", "REFRESHMODE", new string[] { pme.ModeId });
            }
            catch
            { }
        }

        /// <summary>
        /// Updates Amount and Score in place by row Id. Rows whose Id is not in ParaCollection are
        /// kept, and an Id of 0 matches nothing. Score holds the row total: SumScore for a row read
        /// by getMode (Score is then per question), else Score.
        /// </summary>
        public void UpdateModePara(PaperModeEntity pme)
        {
            List<string> lstSql = new List<string>();
            lstSql.Add(string.Format("update Mode_List set ModeName= '{0}',StoreId = '{1}',TotalScore = {2},KnowRange ='{3}',PaperTypeId='{4}' where  ModeId = '{5}'",
                EscapeSql(pme.ModeName), EscapeSql(pme.StoreId), pme.TotalScore, EscapeSql(pme.KnowPoint), EscapeSql(pme.PaperTypeId), EscapeSql(pme.ModeId)));
            foreach (PaperModeParaEntity pmpe in pme.ParaCollection)
            {
                // Id is written unquoted as an integer.
                lstSql.Add(string.Format("update Mode_Param set Amount={0},Score={1} where ID={2}", pmpe.QuestionCount, pmpe.SumScore != 0 ? pmpe.SumScore : pmpe.Score, pmpe.Id));
            }
            RequestHandler.ExecCommand(lstSql.ToArray());
            try
            {
                RequestHandler.SendMsg("PAPER", "REFRESHMODE", new string[] { pme.ModeId });
            }
            catch
            { }
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="ModeId">模板ID</param>
        public void DelMode(string ModeId)
        {
            // Parameter rows are deleted before the template row in the same call.
            string[] sql = { "delete from Mode_Param where ModeId = '" + EscapeSql(ModeId) + "'", "delete from Mode_List where ModeId = '" + EscapeSql(ModeId) + "'" };
            RequestHandler.ExecCommand(sql);
        }
        /// <summary>
        /// 批量删除模板
        /// </summary>
        /// <param name="lstModeId">模板ID列表</param>
        public void DelModes(List<string> lstModeId)
        {
            // Each id adds its own pair of deletes to one batch. An empty list passes an empty
            // array.
            List<string> lstsql = new List<string>();
            foreach (string ModeId in lstModeId)
            {
                lstsql.Add("delete from Mode_Param where ModeId = '" + EscapeSql(ModeId) + "'");
                lstsql.Add("delete from Mode_List where ModeId = '" + EscapeSql(ModeId) + "'");
            }
            RequestHandler.ExecCommand(lstsql.ToArray());
        }

        public void DelParam(List<string> lstId)
        {
            List<string> sqlList = new List<string>();
            foreach (string id in lstId)
            {
                // Each id goes through Func.ConvertToInt32 and is written unquoted as a number.
                sqlList.Add(string.Format("delete from Mode_Param where Id = {0}", Func.ConvertToInt32(id)));
            }
            RequestHandler.ExecCommand(sqlList.ToArray());
        }

        /// <summary>
        /// 获取模块参数
        /// </summary>
        /// <param name="ModeId">模块ID</param>
        /// <returns></returns>
        public DataTable GetModeParas(string ModeId)
        {
            // The inner join drops parameter rows whose QuesType has no Store_QuestionType row.
            // Unlike GetModeEntity, this query has no ordering.
            string SqlquesParams = "select a.*,b.MC from Mode_Param as a inner join Store_QuestionType as b on a.QuesType = b.DM where a.ModeId= '" + EscapeSql(ModeId) + "'";
            DataSet dsParams = RequestHandler.ExecuteQuery(SqlquesParams, "Mode_Param");
            return dsParams.Tables[0];
        }


        /// <summary>
        /// 获取题型编号
        /// </summary>
        /// <param name="TypeName">名称</param>
        /// <returns></returns>
        public string GetTypeCode(string TypeName)
        {
            string sqlTypeCode = "select DM from Store_QuestionType where MC = '" + EscapeSql(TypeName) + "'";
            // The scalar is trimmed before it is returned.
            return RequestHandler.ExecuteScalar(sqlTypeCode).Trim();
        }
        /// <summary>
        /// 获取所有考试类型(试题大类)
        /// </summary>
        /// <returns></returns>
        public DataTable ReadQuestionType()
        {
            string sqlQuestionTypes = "select * from Store_QuestionType";
            DataSet dsQuestionTypes = RequestHandler.ExecuteQuery(sqlQuestionTypes, "Store_QuestionType");
            // A null DataSet gives null rather than a table.
            return dsQuestionTypes == null ? null : dsQuestionTypes.Tables[0];
        }

        /// <summary>
        /// 读取知识点
        /// </summary>
        /// <returns></returns>
        public DataTable ReadKownpoint(string storeId)
        {
            // Reads from the given store's database through QuesStoreHandler, not through
            // RequestHandler.
            QuesStoreHandler qsh = new QuesStoreHandler(storeId);
            string sqlKP = "select * from Store_KownPoint";
            DataSet dsKP = qsh.ExecuteQuery(sqlKP, "Store_KownPoint");
            return dsKP == null ? null : dsKP.Tables[0];
        }

        /// <summary>
        /// 获取题库中可选择的题目总数 为模板编辑和试卷生成页面 服务的
        /// </summary>
        /// <returns></returns>
        public int GetEnableQuestionCount(string storeId, string QuestionType, string KnowledgePoints, string EasyLevel)
        {
            QuesStoreHandler qsc = new QuesStoreHandler(storeId);
            string sql;
            // An empty KnowledgePoints or EasyLevel means no filter on that field. KnowledgePoints
            // holds knowledge point names, which are mapped to codes through store_KownPoint.
            if (KnowledgePoints == "" && EasyLevel == "")
                sql = string.Format(@"select count(*) from Store_Questions where QuesType = '{0}'",
                    EscapeSql(QuestionType));
            else if (KnowledgePoints != "" && EasyLevel == "")
                sql = string.Format(@"select count(*) from Store_Questions where QuesType = '{0}' and KnowRange in (select DM from store_KownPoint where MC in ({1}))",
                    EscapeSql(QuestionType), Func.AddFormat(KnowledgePoints));
            else if (KnowledgePoints == "" && EasyLevel != "")
                sql = string.Format(@"select count(*) from Store_Questions where QuesType = '{0}' and EasyLevel = '{1}'",
                    EscapeSql(QuestionType), EscapeSql(EasyLevel));
            else
                sql = string.Format(@"select count(*) from Store_Questions where QuesType = '{0}' and KnowRange in (select DM from store_KownPoint where MC in ({1})) and EasyLevel = '{2}'",
                    EscapeSql(QuestionType), Func.AddFormat(KnowledgePoints), EscapeSql(EasyLevel));
            // The count comes back as text and is turned into an int by Func.ConvertToInt32.
            string result = qsc.ExecuteScalar(sql);
            return Func.ConvertToInt32(result);
        }
        #endregion


        /// <summary>
        /// Builds a DataTable filter for the store statistics table from a parameter whose
        /// KnowRange and EasyLevel may hold comma-separated values. Values of one field are joined
        /// with "or", and the two fields are joined with "and". An "_all_" value drops that field's
        /// filter entirely. For example, type A, KnowRange "K1,K2" and EasyLevel "_all_" give
        /// "QuesType='A' and (KnowRange='K1' or KnowRange='K2')".
        /// </summary>
        public string getCountFilter(PaperModeParaEntity p)
        {
            string filter = "";
            string knowFilter = "";
            string easyFilter = "";
            // An empty KnowRange splits into one empty element, so it matches rows whose KnowRange
            // is '' or null.
            string[] knows = p.KnowRange.Split(new char[] { ',' });
            string[] easyLevels = p.EasyLevel.Split(new char[] { ',' });
            foreach (string s in knows)
            {
                if (knowFilter != "") knowFilter += " or ";
                if (string.IsNullOrEmpty(s))
                    knowFilter += "(KnowRange='' or KnowRange is null)";
                else
                {
                    // The " or " already appended is discarded along with the rest, because the
                    // filter is reset to empty before breaking. For example, "K1,_all_" ends with
                    // no knowledge filter.
                    if (s == "_all_")
                    {
                        knowFilter = "";
                        break;
                    }
                    knowFilter += string.Format("KnowRange='{0}'", s);
                }
            }
            foreach (string et in easyLevels)
            {
                if (easyFilter != "") easyFilter += " or ";
                // This or-pair is not bracketed here, but the whole easy filter is wrapped in
                // brackets when the final string is built.
                if (string.IsNullOrEmpty(et))
                    easyFilter += "EasyLevel='' or EasyLevel is null";
                else
                {
                    if (et == "_all_")
                    {
                        easyFilter = "";
                        break;
                    }
                    easyFilter += string.Format("EasyLevel='{0}'", et);
                }
            }
            if (knowFilter != "" && easyFilter != "")
            {
                filter = string.Format("QuesType='{0}' and ({1}) and ({2})", p.QuestionType, knowFilter, easyFilter);
            }
            else if (knowFilter == "" && easyFilter == "")
            {
                filter = string.Format("QuesType='{0}'", p.QuestionType);
            }
            else
            {
                // Here exactly one of the two parts is empty, so joining both strings leaves only
                // the non-empty one.
                filter = string.Format("QuesType='{0}' and ({1}{2})", p.QuestionType, knowFilter, easyFilter);
            }
            return filter;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps a value inside its quoted SQL literal. A null value
            // is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
