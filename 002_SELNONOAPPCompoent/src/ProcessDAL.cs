/*
 * Handles data access for an approval workflow. Each method either builds parameterized SQL or
 * calls a stored procedure against the database chosen by the city argument, then maps the rows to
 * domain models. The payment methods fill or clear the payer fields on QtqkA or XfqkA, chosen by
 * task name. getProcessDetail splits the many result sets of Proc_ProcessDetail into one detail
 * model and several out lists. The outing and leave region lists task types, nodes and approvers,
 * adds requests through procedures that report a message, and records leave approvals. Calls share
 * no state.
 */
using SELNONO.APP.DBUtility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using SELNONO.APP.Domain;
using System.Data;
using System.Collections;

namespace SELNONO.APP.Compoent
{
    public class ProcessDAL
    {
        /// <summary>
		/// 获取当前用户的任务信息
		/// </summary>
		/// <param name="emplId">用户ID</param>
		/// <returns></returns>
        public static IList<ProcessModel> getProcessList(int emplId, string city)
        {
            SqlParameter[] para = new SqlParameter[]
            { 
			new SqlParameter("@EmplID",emplId)};
            return MultiDBHelperSQL<ProcessModel>.ExcuteProcedureQuery("Proc_ProcessList", city, para);
        }

        /// <summary>
        /// 财控_新房请款，其他请款 存款操作
        /// </summary>
        /// <param name="emplid"></param>
        /// <param name="emplName"></param>
        /// <param name="workid"></param>
        /// <param name="ckrq"></param>
        /// <param name="ckzh"></param>
        /// <param name="city"></param>
        /// <param name="taskname"></param>
        /// <returns></returns>
        public static int CKOperation(int emplid, string emplName, int workid, string ckrq, string ckzh, string city, string taskname)
        {
            string sql = string.Empty;
            // Only '其它请款' (QtqkA) and '新房请款' (XfqkA) pick a statement. Both write the same four
            // payer columns of the row whose PaymentAID equals workid.
            if (taskname == "其它请款")
            {
                sql = "UPDATE QtqkA SET PayerID=@PayerID, Payer=@Payer, PayDate=@PayDate, PayAccount=@PayAccount WHERE PaymentAID=@PaymentAID";
            }
            else if (taskname == "新房请款")
            {
                sql = "UPDATE XfqkA SET PayerID=@PayerID, Payer=@Payer, PayDate=@PayDate, PayAccount=@PayAccount WHERE PaymentAID=@PaymentAID";
            }
            // emplid and emplName record who made the deposit. ckrq and ckzh are stored as given,
            // as PayDate and PayAccount strings.
            SqlParameter[] para = new SqlParameter[]
            {
                new SqlParameter("@PayerID",emplid),
                new SqlParameter("@Payer",emplName),
                new SqlParameter("@PayDate",ckrq),
                new SqlParameter("@PayAccount",ckzh),
                new SqlParameter("@PaymentAID",workid)
            };

            return MultiDBHelperSQL<int>.ExcuteSql(sql, city, para);
        }
        /// <summary>
        /// 财控_驳回修改
        /// </summary>
        /// <param name="workid"></param>
        /// <param name="city"></param>
        /// <param name="taskname"></param>
        /// <returns></returns>
        public static int CKOperation(int workid, string city, string taskname)
        {
            string sql = string.Empty;
            // This overload undoes the one above. It chooses the table by the same two task names
            // and resets PayerID to 0 and the other three payer columns to empty strings.
            if (taskname == "其它请款")
            {
                sql = "UPDATE QtqkA SET PayerID=0, Payer='', PayDate='', PayAccount='' WHERE PaymentAID=@PaymentAID";
            }
            else if (taskname == "新房请款")
            {
                sql = "UPDATE XfqkA SET PayerID=0, Payer='', PayDate='', PayAccount='' WHERE PaymentAID=@PaymentAID";
            }
            SqlParameter[] para = new SqlParameter[]
            {               
                new SqlParameter("@PaymentAID",workid)
            };

            return MultiDBHelperSQL<int>.ExcuteSql(sql, city, para);
        }

        /// <summary>
        /// 获取存款单据 - 存款账户列表集合
        /// </summary>
        /// <param name="workid"></param>
        /// <returns></returns> 
        public static List<string> GetList_CKZH(string workid, string ct)
        {
            // The list is created up front, so an empty option set returns an empty list, never
            // null.
            List<string> ckzhList = new List<string>();
            System.Data.SqlClient.SqlParameter[] para = null;
            // Reads the account names set up under option type '存款单据' and option name '存款账户', in
            // Xh order. ct picks the database as city does elsewhere, and null is passed for the
            // parameters because the query has none.
            DataTable dt = MultiDBHelperSQL<ProcessModel>.GetTable(" SELECT B.Item as Item FROM OptionClass A, OptionItem B WHERE A.OptionID = B.OptionID AND A.OptionType = '存款单据' AND A.OptionName = '存款账户' ORDER BY B.Xh", ct, para);

            // Both paths return the same list; the count check only skips the loop.
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    ckzhList.Add(dr["Item"].ToString());
                }
                return ckzhList;
            }
            return ckzhList;
        }


        /// <summary>
        /// 获取当前任务的详情
        /// </summary>
        /// <param name="taskName"></param>
        /// <param name="workId"></param>
        /// <returns></returns>
        public static ProcessDetailModel getProcessDetail(string taskName, int workId, out IList<SKDetail> skDetail,
            out IList<ProcessJL> processJL,
            out IList<ProcessPath> processPath,
            out IList<FJInfo> fjInfo,
            out IList<SKDetail> pkdetail,
            out IList<SKDetail> ht6,
            out IList<SKDetail> ht7,
            out IList<SKDetail> ht8,
            out IList<SKDetail> ht9,
            string city, bool isNew, out List<List<string>> tyList)
        {
            SqlParameter[] para = new SqlParameter[]
            { 
			    new SqlParameter("@TaskName",taskName),  //任务名称
                new SqlParameter("@WorkID",workId)}; //单据ID
            // The result sets are read by position, so their order in Proc_ProcessDetail and the
            // indexes below must stay in step.
            DataSet ds = MultiDBHelperSQL<ProcessModel>.GetMultiDataTable("Proc_ProcessDetail", city, para);    //调用存储过程
            // A blank model is returned when table 3 is missing or has no rows.
            ProcessDetailModel detail = new ProcessDetailModel();
            // These out lists start empty, so callers get a non-null list when a later table is
            // missing or the task name does not use it.
            skDetail = new List<SKDetail>();
            pkdetail = new List<SKDetail>();
            ht6 = new List<SKDetail>();
            ht7 = new List<SKDetail>();
            ht8 = new List<SKDetail>();
            ht9 = new List<SKDetail>();
            tyList = new List<List<string>>();

            // Tables 0 to 2 are read with no count check, so the procedure must return at least
            // three result sets. Later tables are optional and are guarded below.
            processJL = ModelConvertHelper<ProcessJL>.ConvertToModelList(ds.Tables[0]);    //审批记录              
            processPath = ModelConvertHelper<ProcessPath>.ConvertToModelList(ds.Tables[1]);   //流程路径              
            fjInfo = ModelConvertHelper<FJInfo>.ConvertToModelList(ds.Tables[2]);   //附件路径   

            if (ds.Tables.Count >= 4)  //任务详情
            {
                if (ds.Tables[3].Rows.Count > 0)
                {
                    detail = ModelConvertHelper<ProcessDetailModel>.ConvertToModel(ds.Tables[3].Rows[0]);
                    if (taskName == "合同")  //合同列表中金额需要加上定物
                    {
                        // The dw value is added to both Price and CustoPrice, and the decimal sum
                        // is written back as a string. For example, Price "100000" and dw "5000"
                        // give "105000".
                        detail.Price = (Convert.ToDecimal(detail.Price) + Convert.ToDecimal(detail.dw)).ToString("G0");
                        detail.CustoPrice = (Convert.ToDecimal(detail.CustoPrice) + Convert.ToDecimal(detail.dw)).ToString("G0");
                    }
                }
            }
            if (ds.Tables.Count >= 5)  //收款详情
            {
                // Table 4 is mapped only for these task names. For any other task, skDetail stays
                // empty even when the table exists.
                if (taskName == "收款" || taskName == "请款" || taskName == "负结利" || taskName == "PK管理" || taskName == "合同" || taskName == "通用申请" || taskName == "其它收款" || taskName == "其它请款" || taskName == "新房请款" || taskName == "金融用章申请")
                {
                    skDetail = ModelConvertHelper<SKDetail>.ConvertToModelList(ds.Tables[4]);
                    // For a new general application (isNew true), the lines are regrouped by
                    // RowNum into tyList. skDetail is then emptied, so the lines come back only
                    // through tyList.
                    if (taskName == "通用申请" && isNew) //新通用申请自动排版
                    {
                        // A new group starts whenever RowNum differs from the current one, so the
                        // lines must arrive ordered by RowNum. For example, RowNum 1,1,2,3,3 with
                        // contents a,b,c,d,e gives [[a,b],[c],[d,e]]. If the first RowNum is not
                        // 1, tyList begins with an empty group.
                        int rowNum = 1;
                        List<string> ls = new List<string>();
                        for (int i = 0; i < skDetail.Count; i++)
                        {
                            if (skDetail[i].RowNum == rowNum)
                            {
                                ls.Add(skDetail[i].Content);
                            }
                            else
                            {
                                rowNum = skDetail[i].RowNum;
                                tyList.Add(ls);
                                ls = new List<string>();
                                ls.Add(skDetail[i].Content);
                            }
                        }
                        // The last open group is added after the loop. With no lines at all, this
                        // adds one empty list.
                        tyList.Add(ls);
                        skDetail = new List<SKDetail>();
                    }
                }


            }
            // Table 5 fills pkdetail only for 'PK管理' and '合同'.
            if (ds.Tables.Count >= 6)  //pk详情
            {
                if (taskName == "PK管理" || taskName == "合同")
                {
                    pkdetail = ModelConvertHelper<SKDetail>.ConvertToModelList(ds.Tables[5]);
                }

            }
            // The four contract tables are read only when exactly ten result sets come back. With
            // any other count, ht6 to ht9 stay empty.
            if (ds.Tables.Count == 10)  //合同详情
            {
                if (taskName == "合同")
                {
                    ht6 = ModelConvertHelper<SKDetail>.ConvertToModelList(ds.Tables[6]);
                    ht7 = ModelConvertHelper<SKDetail>.ConvertToModelList(ds.Tables[7]);
                    ht8 = ModelConvertHelper<SKDetail>.ConvertToModelList(ds.Tables[8]);
                    ht9 = ModelConvertHelper<SKDetail>.ConvertToModelList(ds.Tables[9]);
                }
            }


            return detail;
        }

        /// <summary>
        /// 删除流程节点记录
        /// </summary>
        /// <param name="proceNewsId"></param>
        /// <returns></returns>
        public static void delPeoceNews(int proceNewsId, string city)
        {
            // Deletes a single workflow node record by its id. The count from ExcuteSql is not
            // returned, so callers cannot tell whether a row existed.
            string sql = "DELETE FROM ProceNews WHERE ProceNewsID = @ProceNewsID";
            SqlParameter[] para = new SqlParameter[]
            {
                new SqlParameter("@ProceNewsID",proceNewsId)
            };
            MultiDBHelperSQL<FJInfo>.ExcuteSql(sql, city, para);
        }

        /// <summary>
        /// 归属人操作
        /// </summary>
        /// <param name="workId"></param>
        /// <param name="isInsert"></param>
        /// <param name="city"></param>
        public static void GsrOperate(int workId, int isInsert, int isAgree, string city)
        {
            // The one @workid parameter serves the procedures and the delete statement alike, and
            // each call runs only one of them.
            SqlParameter[] para = new SqlParameter[]
            { 
                 new SqlParameter("@workid",workId)   
            };
            // When isAgree is 1, InsertHCGSR runs if isInsert is 1 and DeleteHCGSR runs for any
            // other isInsert. Any other isAgree instead deletes the ProceNews rows of the '增加归属人'
            // and '删除归属人' tasks for this work id.
            if (isAgree == 1)
            {
                if (isInsert == 1)
                {
                    MultiDBHelperSQL<FJInfo>.ExcuteProcedure("InsertHCGSR", city, para);
                }
                else
                {
                    MultiDBHelperSQL<FJInfo>.ExcuteProcedure("DeleteHCGSR", city, para);
                }
            }
            else
            {
                MultiDBHelperSQL<FJInfo>.ExcuteSql("delete ProceNews where TaskID in (select TaskID from TaskType where TaskName = '删除归属人' or TaskName = '增加归属人') and WorkID = @workid", city, para);
            }
        }

        /// <summary>
        /// 获取归属人审批信息
        /// </summary>
        /// <param name="processNewsId"></param>
        /// <returns></returns>
        public static GsrInfo getSpInfo(int processNewsId, int isDel, string taskName, int isJl, string city)
        {
            // All four inputs go to Proc_GetGsrInfo unchanged, and the procedure decides what they
            // select.
            SqlParameter[] para = new SqlParameter[]
            {                 
                 new SqlParameter("@ProceNewsID",processNewsId),
                 new SqlParameter("@IsDel",isDel),                   
                 new SqlParameter("@taskName",taskName), 
                 new SqlParameter("@IsJL",isJl)   
            };
            IList<GsrInfo> gslist = MultiDBHelperSQL<GsrInfo>.ExcuteProcedureQuery("Proc_GetGsrInfo", city, para);
            GsrInfo gs = new GsrInfo();
            // Only the first row is used. With no rows, a new GsrInfo is returned rather than
            // null.
            if (gslist.Count > 0)
            {
                gs = gslist[0];
            }
            return gs;
        }

        #region  外出报备
        /// <summary>
        /// 获取外出申请任务类型
        /// </summary>
        /// <returns></returns>
        public static IList<TaskProcmodel> getTaskProcList(string city)
        {
            // Lists the '外出报备' process types that are not disabled ('停用'). Names containing '默认'
            // come from the first branch and the rest from the second, so each type appears once.
            // The NOLOCK hints let the reads see uncommitted rows.
            string sql = @" SELECT  TaskProcID ,
                                            TaskPName
                                    FROM    TaskProc with(nolock)
                                    WHERE   Statu <> '停用'
                                            AND TaskID IN ( SELECT  TaskID
                                                            FROM    TaskType  with(nolock) 
                                                            WHERE   TaskName = '外出报备' )
                                            AND TaskPName LIKE '%默认%'
                                    UNION ALL
                                    SELECT  TaskProcID ,
                                            TaskPName
                                    FROM    TaskProc 
                                    WITH            (
                                              NOLOCK)
                                    WHERE   Statu <> '停用'
                                            AND TaskID IN ( SELECT  TaskID
                                                            FROM    TaskType
                                                            WHERE   TaskName = '外出报备' )
                                            AND TaskPName NOT LIKE '%默认%'";
            // This overload passes no parameters, since the query has none.
            return MultiDBHelperSQL<TaskProcmodel>.ExcuteQuery(sql, city);
        }

        /// <summary>
        /// 获取流程节点列表
        /// </summary>
        /// <param name="taskProcID"></param>
        /// <returns></returns>
        public static IList<Processspmodel> AddProcessList(int taskProcID, string city)
        {
            // Returns the active nodes of the chosen outing process, matched through TysqProcID,
            // in ProceOrder.
            string sql = @"SELECT B.ProceID  ProceID , B.ProceName  ProceName, B.OperType  OperType  FROM TaskType A, Process B WITH (NOLOCK)
                                           WHERE A.TaskName='外出报备' AND A.TaskID=B.TaskID AND B.Statu<>'停用' AND B.TysqProcID=@taskProcID
                                           ORDER BY B.ProceOrder";
            SqlParameter[] para = new SqlParameter[]
            {                 
                 new SqlParameter("@taskProcID",taskProcID)
            };
            return MultiDBHelperSQL<Processspmodel>.ExcuteQuery(sql, city, para);

        }

        /// <summary>
        /// 获取审批人列表
        /// </summary>
        /// <param name="proceID"></param>
        /// <returns></returns>
        public static IList<SpEmpModel> selSp(int proceID, string city)
        {
            // Approvers are employees whose Statu is empty or '见习' and whose position is granted
            // on the node in ProcePermi. Because of the IN subquery, an employee appears once even
            // when several grants match.
            string sql = @"SELECT EmplID,EmplName,DutyName FROM dbo.Employee WITH(NOLOCK) WHERE Statu IN ('','见习') " +
                        @"  and  PositiID IN (SELECT PositiID FROM ProcePermi WITH(nolock) WHERE  ProceID =@proceID )";
            SqlParameter[] para = new SqlParameter[]
            {                 
                 new SqlParameter("@proceID",proceID)
            };
            return MultiDBHelperSQL<SpEmpModel>.ExcuteQuery(sql, city, para);

        }

        /// <summary>
        /// 显示审批列表
        /// </summary>
        /// <param name="emplId"></param>
        /// <returns></returns>
        public static IList<qjspList> selSpList(int emplId, string city)
        {
            // Lists leave requests waiting on this approver: submitted (TjspTime not empty) but
            // not yet decided (SpTime empty), newest first. The inner joins drop any request whose
            // department or employee row is missing.
            string sql = @"SELECT A.QjxxID  qjxxid, A.Qjlb  qjlb, A.Qjts  qjts, B.DeptName  deptname, C.EmplName  emplname, A.sprName  sprname, A.Creater  Creater, A.CreateTime  CreateTime" +
                         @"   FROM Qjxx A WITH (NOLOCK), Department B WITH (NOLOCK), Employee C WITH (NOLOCK)  " +
                         @"  WHERE A.DeptID = B.DeptID AND A.EmplID = C.EmplID   " +
                         @"   AND A.TjspTime <>''" +
                         @" AND A.sprID =@emplId" +
                         @" AND A.SpTime = '' ORDER BY A.CreateTime DESC";
            SqlParameter[] para = new SqlParameter[]
            {                 
                 new SqlParameter("@emplId",emplId)
            };
            return MultiDBHelperSQL<qjspList>.ExcuteQuery(sql, city, para);
        }

        /// <summary>
        /// 请假添加
        /// </summary>
        /// <returns></returns>
        public static string QjsqAddList(int emplId, string Qjlb, string Qjqsrq, string Qjqssj, string Qjjsrq, string Qjjssj,
            double Qjts, string Qjsy, string Sjjsrq, string Sjjssj, double Sjts, string Xjsj, int CreaterID, string EmplName, int spname, string city)
        {
            // The catch below means the caller always gets a string, either the procedure's
            // message or the retry text.
            try
            {
                SqlParameter[] para = new SqlParameter[]
            {                 
                 new SqlParameter("@EmplID",emplId),
                 new SqlParameter("@Qjlb",Qjlb),
                 new SqlParameter("@Qjqsrq",Qjqsrq),
                 new SqlParameter("@Qjqssj",Qjqssj),
                 new SqlParameter("@Qjjsrq",Qjjsrq),
                 new SqlParameter("@Qjjssj",Qjjssj),
                 new SqlParameter("@Qjts",Qjts),
                 new SqlParameter("@Qjsy",Qjsy),
                 new SqlParameter("@Sjjsrq",Sjjsrq),
                 new SqlParameter("@Sjjssj",Sjjssj),
                 new SqlParameter("@Sjts",Sjts),
                 new SqlParameter("@Xjsj",Xjsj), 
                 new SqlParameter("@CreaterID",CreaterID), 
                 new SqlParameter("@Creater",EmplName),
                 new SqlParameter("@SpEmpId",spname),
                 new SqlParameter("@mess",SqlDbType.VarChar,50)                 
                 
            };
                // Index 15 is @mess, the procedure's text result, and it is returned as is.
                para[15].Direction = ParameterDirection.Output;
                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("JApi_QJ_ADD", city, para);
                return para[15].Value.ToString();
            }
            catch (Exception)
            {
                // Any failure, including connection errors, is reported as "请重试".
                return "请重试";

            }
        }

        /// <summary>
        /// 外出报备添加
        /// </summary>
        /// <returns></returns>
        public static string WcbbAddList(int emplId, string bbrq, string bbsj, string bbdd, string bbsy, int CreaterID, string EmplName, string CreateTime, string szMode, string LcidStr, string LcmcStr, string YgidStr, string CzlxStr, string city)
        {
            try
            {
                // The Lcid, Lcmc, Ygid and Czlx strings are passed to JApi_WCBB_ADD as given.
                SqlParameter[] para = new SqlParameter[]
            {                 
                 new SqlParameter("@EmplID",emplId),
                 new SqlParameter("@bbrq",bbrq),
                 new SqlParameter("@bbsj",bbsj),
                 new SqlParameter("@bbdd",bbdd),
                 new SqlParameter("@bbsy",bbsy),
                 new SqlParameter("@CreaterID",CreaterID),
                 new SqlParameter("@Creater",EmplName),
                 new SqlParameter("@CreateTime",CreateTime),
                 new SqlParameter("@szMode",szMode),
                 new SqlParameter("@LcidStr",LcidStr),
                 new SqlParameter("@LcmcStr",LcmcStr),
                 new SqlParameter("@YgidStr",YgidStr),
                 new SqlParameter("@CzlxStr",CzlxStr),
                 new SqlParameter("@mess",SqlDbType.VarChar,50) ,
                 new SqlParameter("@NextProcID",SqlDbType.Int) ,
                 new SqlParameter("@NextPName",SqlDbType.VarChar,30),
                 new SqlParameter("@NextPStatu",SqlDbType.VarChar,10) ,
                 new SqlParameter("@NextSprID",SqlDbType.Int) ,
                 new SqlParameter("@NextSpr",SqlDbType.VarChar,50) 
            };
                // Indexes 13 to 18 are @mess and the five next-step values. All six are outputs,
                // but only @mess is read back, so the next-node details stop at this method.
                para[13].Direction = ParameterDirection.Output;
                para[14].Direction = ParameterDirection.Output;
                para[15].Direction = ParameterDirection.Output;
                para[16].Direction = ParameterDirection.Output;
                para[17].Direction = ParameterDirection.Output;
                para[18].Direction = ParameterDirection.Output;
                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("JApi_WCBB_ADD", city, para);
                return para[13].Value.ToString();
            }
            catch (Exception)
            {
                // Any exception becomes '请重试', the same as for the leave request.
                return "请重试";

            }
        }

        /// <summary>
        /// 审批
        /// </summary>
        /// <param name="qjxxid"></param>
        /// <param name="Spyj"></param>
        /// <param name="spjg"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public static int QjsP(int qjxxid, string Spyj, string spjg, string city)
        {
            try
            {
                // SpTime is set from DateTime.Now.ToString(), so its format follows the server's
                // current culture. A non-empty SpTime also drops the request from selSpList, which
                // requires SpTime = ''.
                string sql = @"UPDATE Qjxx SET Spyj = @Spyj, Spjg = @Spjg, SpTime = @sptime WHERE QjxxID = @qjxxid";
                SqlParameter[] para = new SqlParameter[]
            {                 
                 new SqlParameter("@Spyj",Spyj),
                 new SqlParameter("@Spjg",spjg),
                 new SqlParameter("@sptime",DateTime.Now.ToString()),
                 new SqlParameter("@qjxxid",qjxxid)
            };
                return MultiDBHelperSQL<int>.ExcuteSql(sql, city, para);
            }
            catch (Exception)
            {
                // Exceptions are swallowed and reported as 0.
                return 0;
            }
        }

        /// <summary>
        /// Returns the leave request with this id, joined to the employee and department names. The
        /// left joins keep the request even when those rows are missing, and an unknown id gives an
        /// empty list.
        /// </summary>
        public static IList<LeaveModel> getleavedetails(int workid, string city)
        {
            string sql = @"SELECT "+
            @"   A.QjxxID, "+
            @"   e.EmplName, "+
            @"   A.DutyName, "+
            @"   d.DeptName, "+
            @"   A.ZqDeptName, " +
            @"   A.DqDeptName, " +
            @"   A.QyDeptName, " +
            @"   A.MdDeptName, "+
            @"   A.Qjlb, "+
            @"   A.Qjqsrq, "+
            @"   A.Qjqssj, "+
            @"   A.Qjjsrq, " +
            @"   A.Qjjssj, "+
            @"   A.Qjts, "+
            @"   A.Qjsy, "+
            @"   A.Sjjsrq, "+
            @"   A.Sjjssj, "+
            @"   A.Sjts, "+
            @"   A.Xjsj, "+
            @"   a.TjspTime, "+
            @"   A.SprName, "+
            @"   A.Creater, " +
            @"   A.CreateTime, "+
            @"   a.SpTime, "+
            @"   a.Spyj, "+
            @"   a.Spjg "+
            @" FROM "+
            @"    Qjxx A  WITH(NOLOCK) "+
            @" LEFT JOIN dbo.Employee e WITH(NOLOCK) ON e.EmplID = A.EmplID "+
            @" LEFT JOIN dbo.Department d WITH(NOLOCK) " +
            @" ON d.DeptID = A.DeptID "+
            @" WHERE A.QjxxID = @WorkID";
            SqlParameter[] para = new SqlParameter[]
            {                 
                 new SqlParameter("@workid",workid)
            };
            return MultiDBHelperSQL<LeaveModel>.ExcuteQuery(sql, city, para);
        }


        /// <summary>
        /// 获取V8用户可请假人信息
        /// </summary>
        /// <param name="city"></param>
        /// <returns></returns>
        public static IList<SpEmpModel> selqjsp(string city)
        {
            // Returns employees whose Statu is empty or '见习' and whose PositionName is 'KPI主管', as
            // the approvers to choose from.
            return MultiDBHelperSQL<SpEmpModel>.ExcuteQuery(@"SELECT EmplID,EmplName,DutyName FROM dbo.Employee WITH(NOLOCK) WHERE Statu IN ('','见习') " +
                        @"  AND  PositionName='KPI主管' ", city);
        }
        #endregion
    }
}
