/*
 * Manages a pool of display numbers in PhoneInfo and the call records in Talk_History. A free
 * number (IsUse = 1) is picked at random, bound to an employee with IsUse set to 0, rebound by
 * Subid, and released back to IsUse = 1. AddCallInfo records a call as not yet connected.
 * UpdCallInfo later writes the callback result, either onto the row with the same CallId or, for
 * type "2" calls, as a copy of the latest matching row. The remaining methods are lookups and
 * counts used for task and approval checks. Every query goes through MultiDBHelperSQL with the
 * city argument.
 */
using System;
using System.Web;
using SELNONO.APP.Domain;
using SELNONO.APP.DBUtility;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 好顿接口
    /// </summary>
    public class HaoDunDAL
    {
        public static string GetRandomPhone(string city)
        {
            // Stays empty when the pool has no usable row.
            string phone = "";

            // RAND() times the free count gives a random offset, and one of the free rows with a
            // larger AutoID is taken at random. If AutoIDs have gaps or the offset lands past the
            // highest free AutoID, no row matches and an empty string is returned.
            string sql = @" SELECT TOP 1  [t1].* FROM PhoneInfo  t1 JOIN (SELECT RAND()*(select count(*) from PhoneInfo where IsUse = 1) AS nid) t2 ON [t1].AutoID>[t2].[nid] where IsUse = 1 ORDER BY NEWID() ";

            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(sql, city, new SqlParameter[0]);

            if (dt != null && dt.Rows.Count > 0)
            {
                // Calling_Display is what callers get back. AddPhoneInfo later uses this same
                // value to find the row it binds.
                phone = dt.Rows[0]["Calling_Display"].ToString();
            }

            return phone;
        }

        public static int AddPhoneInfo(SELNONO.APP.Domain.PhoneInfo info, string city)
        {
            // Binds the number found by Calling_Display. IsUse = 0 takes it out of the pool that
            // GetRandomPhone draws from. DeptID is copied from the employee's row, and style 120
            // stores the time as text like "yyyy-mm-dd hh:mi:ss".
            string sql = @" update PhoneInfo set Phone = @phone,EmplID = @emplid,EmpName = @empname,DeptID = (select DeptID from Employee where EmplID = @emplid),IDCard = @idcard,IsUse = 0,Subid = @subid,BindingTime = convert(varchar(20),getdate(),120) where Calling_Display = @display ";

            SqlParameter[] sp = new SqlParameter[] {
                new SqlParameter("@phone",info.Phone),
                new SqlParameter("@emplid",info.EmplID),
                new SqlParameter("@empname",info.EmpName),
                new SqlParameter("@idcard",info.IDCard),
                new SqlParameter("@subid",info.Subid),
                new SqlParameter("@display",info.Calling_Display)
            };

            // Returns whatever ExcuteSql reports for the update.
            return MultiDBHelperSQL<int>.ExcuteSql(sql, city, sp);

        }

        public static int UpdPhoneInfo(SELNONO.APP.Domain.UpdBindingInfo info, string city)
        {
            // Same binding as AddPhoneInfo, but the row is found by Subid and Subid itself is left
            // unchanged.
            string sql = @" update PhoneInfo set Phone = @phone,EmplID = @emplid,EmpName = @empname,DeptID = (select DeptID from Employee where EmplID = @emplid),IDCard = @idcard,IsUse = 0,BindingTime = convert(varchar(20),getdate(),120) where Subid = @subid ";

            SqlParameter[] sp = new SqlParameter[] {
                new SqlParameter("@phone",info.caller),
                new SqlParameter("@emplid",info.empId),
                new SqlParameter("@empname",info.name),
                new SqlParameter("@idcard",info.cardno),
                new SqlParameter("@subid",info.subid)
            };

            return MultiDBHelperSQL<int>.ExcuteSql(sql, city, sp);

        }

        public static int DelPhoneInfo(SELNONO.APP.Domain.DelBindingInfo info, string city)
        {
            // Clears every binding field and sets IsUse back to 1, so GetRandomPhone can hand this
            // number out again.
            string sql = @" update PhoneInfo set Phone = '',EmplID = 0,EmpName = '',DeptID = 0,IDCard = '',IsUse = 1,Subid = '',BindingTime = '' where Subid = @subid ";

            SqlParameter[] sp = new SqlParameter[] {
                new SqlParameter("@subid",info.subid)
            };

            return MultiDBHelperSQL<int>.ExcuteSql(sql, city, sp);

        }

        public static int AddCallInfo(SELNONO.APP.Domain.Talk_Detail talk_Detail, string city)
        {
            // This runs before the insert so that, for a WorkID/TaskID pair, only the newest
            // Talk_History row keeps IsNew = 1. The two statements are sent as separate calls.
            string updsql = @" update Talk_History set IsNew = 0 where WorkID = @workid and TaskID = @taskid  ";

            SqlParameter[] usp = new SqlParameter[]
            {
                new SqlParameter("@workid",talk_Detail.WorkID),
                new SqlParameter("@taskid",talk_Detail.TaskID)
            };

            MultiDBHelperSQL<int>.ExcuteSql(updsql, city, usp);


            // The row starts with the not-connected result and the server time as CallTime.
            // UpdCallInfo later overwrites the result, matching on CallId.
            string sql = @" insert into Talk_History(TaskID,WorkID,EmplID,EmpName,DeptID,Createtime,Calling_Display,Calling_Num,Called_Num,IsNew,CallTime,CallId,Talk_Result) " +
                              " values(@taskid,@workid,@emplid,@emplname,@deptid,@createtime,@display,@callingnum,@callednum,1,convert(varchar(20),getdate(),120),@callid,@result) ";

            SqlParameter[] sp = new SqlParameter[]
            {
                new SqlParameter("@taskid",talk_Detail.TaskID),
                new SqlParameter("@workid",talk_Detail.WorkID),
                new SqlParameter("@emplid",talk_Detail.EmplID),
                new SqlParameter("@emplname",talk_Detail.EmplName),
                new SqlParameter("@deptid",talk_Detail.DeptID),
                new SqlParameter("@createtime",talk_Detail.CreateTime),
                new SqlParameter("@display",talk_Detail.Calling_Display),
                new SqlParameter("@callingnum",talk_Detail.Calling_Num),
                new SqlParameter("@callednum",talk_Detail.Called_Num),
                new SqlParameter("@callid",talk_Detail.CallId),
                new SqlParameter("@result","未接通")
            };

            return MultiDBHelperSQL<int>.ExcuteSql(sql, city, sp);
        }

        public static SELNONO.APP.Domain.Employee GetEmployeeInfo(string emplid, string city)
        {
            // An empty Employee is returned when no row matches. Null is returned only when the
            // query throws, so callers can tell the two cases apart.
            SELNONO.APP.Domain.Employee emply = new SELNONO.APP.Domain.Employee();

            try
            {
                string sql = @" select * from Employee where EmplID = @emplid ";

                SqlParameter[] sp = new SqlParameter[]
                {
                    new SqlParameter("@emplid",emplid)
                };

                IList<SELNONO.APP.Domain.Employee> list = MultiDBHelperSQL<SELNONO.APP.Domain.Employee>.ExcuteQuery(sql, city, sp);

                if (list != null && list.Count > 0)
                {
                    emply = list[0];
                }
            }
            catch (Exception ex)
            {
                SELNONO.APP.Compoent.CommonTool.Debug("查询员工异常：", ex.Message);
                return null;
            }

            return emply;
        }

        public static SELNONO.APP.Domain.ProceNewsInfo GetSpInfo(string taskname, string workid, string city)
        {
            SELNONO.APP.Domain.ProceNewsInfo spinfo = new SELNONO.APP.Domain.ProceNewsInfo();
            try
            {
                // By default the task id is the first one whose name matches. The taskname values
                // "-1" to "-4" replace the query with one on a booking table, and that table's id
                // and time are returned under the same column names.
                string sql = @" select TaskID,WorkID,SendTime CreateTime from ProceNews where taskid = (select top 1 taskid from tasktype where taskname = @taskname) and workid = @workid ";

                #region 特殊任务类型
                if (taskname == "-1")
                {
                    sql = @" select -1 TaskID,agentBookRentID WorkID, bookTime CreateTime from agentBookRent where agentBookRentID = @workid ";
                }
                else if (taskname == "-2")
                {
                    sql = @" select -2 TaskID,agentBookSaleID WorkID, bookTime CreateTime from agentBookSale where agentBookSaleID = @workid ";
                }
                else if (taskname == "-3")
                {
                    sql = @" select -3 TaskID,dzBookRentID WorkID, bookTime CreateTime from dzBookRent where dzBookRentID = @workid ";
                }
                else if (taskname == "-4")
                {
                    sql = @" select -4 TaskID,dzBookSaleID WorkID, bookTime CreateTime from dzBookSale where dzBookSaleID = @workid ";
                }
                #endregion

                SqlParameter[] sp = new SqlParameter[]
                {
                    new SqlParameter("@workid",workid),
                    new SqlParameter("@taskname",taskname ?? "")
                };

                IList<SELNONO.APP.Domain.ProceNewsInfo> list = MultiDBHelperSQL<SELNONO.APP.Domain.ProceNewsInfo>.ExcuteQuery(sql, city, sp);

                if (list != null && list.Count > 0)
                {
                    spinfo = list[0];
                }
            }
            catch (Exception ex)
            {
                SELNONO.APP.Compoent.CommonTool.Debug("查询审批信息异常", ex.Message);
                return null;
            }

            return spinfo;
        }

        public static SELNONO.APP.Domain.PhoneInfo GetPhoneInfo(string emplid, string city)
        {
            // Same pattern as GetEmployeeInfo: an empty object when nothing is bound, null on
            // error. If an employee has several numbers, only the first row is used.
            SELNONO.APP.Domain.PhoneInfo phinfo = new SELNONO.APP.Domain.PhoneInfo();

            try
            {
                string sql = @" select * from PhoneInfo where EmplID = @emplid ";

                SqlParameter[] sp = new SqlParameter[]
                {
                    new SqlParameter("@emplid",emplid)
                };

                IList<SELNONO.APP.Domain.PhoneInfo> list = MultiDBHelperSQL<SELNONO.APP.Domain.PhoneInfo>.ExcuteQuery(sql, city, sp);

                if (list != null && list.Count > 0)
                {
                    phinfo = list[0];
                }
            }
            catch (Exception ex)
            {
                SELNONO.APP.Compoent.CommonTool.Debug("查询绑定号码异常", ex.Message);
                return null;
            }

            return phinfo;

        }

        public static void UpdCallInfo(SELNONO.APP.Domain.TalkResultInfo info, string city)
        {
            try
            {
                // Direction code "2" and "0" get their own labels. Any other value, null included,
                // keeps this default.
                var releasedir = "主叫";

                if (info.releasedir == "2")
                {
                    releasedir = "被叫";
                }
                else if (info.releasedir == "0")
                {
                    releasedir = "平台";
                }

                // The connected text is kept when state is empty or is a code not listed below,
                // such as "1".
                var talkRes = "正常接通(收到ANM)";

                if (!string.IsNullOrEmpty(info.state))
                {
                    if (info.state == "0")
                    {
                        talkRes = "系统未知，仅表示未接通";
                    }
                    else if (info.state == "2")
                    {
                        talkRes = "用户忙";
                    }
                    else if (info.state == "3")
                    {
                        talkRes = "拒接";
                    }
                    else if (info.state == "4")
                    {
                        talkRes = "关机";
                    }
                    else if (info.state == "5")
                    {
                        talkRes = "空号";
                    }
                }


                var callid = info.callid;

                var calltype = "双呼";

                // Type "2" calls have no Talk_History row with this CallId. The latest row for the
                // same display number and callee is found instead, its task/work rows are marked
                // not new, and a copy carrying the callback's data is inserted. Nothing is written
                // when no row matches.
                if (info.calltype == "2")
                {
                    calltype = "回拨";

                    string getdetsql = "  select * from Talk_History with(nolock) where Calling_Display = @display and Called_Num = @callee order by CallTime desc ";

                    SqlParameter[] gsp = new SqlParameter[] {
                        new SqlParameter("@display",info.calleeDisplay),
                        new SqlParameter("@callee",info.callee)

                    };

                    var list = MultiDBHelperSQL<Talk_Detail>.ExcuteQuery(getdetsql, city, gsp);

                    Talk_Detail det = new Talk_Detail();
                    if (list != null && list.Count > 0)
                    {
                        // Several rows may match; the latest call comes first and is used.
                        det = list[0];
                        string updsql = @" update Talk_History set IsNew = 0 where TaskID = @taskid and WorkID = @workid ";

                        SqlParameter[] usp = new SqlParameter[]
                        {
                            new SqlParameter("@taskid",det.TaskID),
                            new SqlParameter("@workid",det.WorkID)
                        };

                        MultiDBHelperSQL<int>.ExcuteSql(updsql, city, usp);

                        string sql = @"insert into Talk_History(TaskID,WorkID,EmplID,EmpName,DeptID,Createtime,Calling_Display,Calling_Num,Called_Num,IsNew,CallTime,CallId,Bell_Time,Talk_Time,Who_Refused,Talk_Result,BackTime,StartTime,Extend1,Extend2,AudioPath,CallType) " +
                                        " values(@TaskID,@WorkID,@EmplID,@EmpName,@DeptID,@Createtime,@Calling_Display,@Calling_Num,@Called_Num,@IsNew,@CallTime,@CallId,@Bell_Time,@Talk_Time,@Who_Refused,@Talk_Result,convert(varchar(20),getdate(),120),@StartTime,@Extend1,@Extend2,@AudioPath,@CallType)";

                        // Talk time is the number of seconds from start to release. For example,
                        // starttime 10:00:00 and releasetime 10:00:45 give 45. An unparsable time
                        // throws here after the IsNew update has already run, and the catch below
                        // only logs it.
                        var talkTime = (Convert.ToDateTime(info.releasetime) - Convert.ToDateTime(info.starttime)).TotalSeconds;
                        SqlParameter[] sp = new SqlParameter[]
                        {
                            new SqlParameter("@TaskID",det.TaskID),
                            new SqlParameter("@WorkID",det.WorkID),
                            new SqlParameter("@EmplID",det.EmplID),
                            new SqlParameter("@EmpName",det.EmpName),
                            new SqlParameter("@DeptID",string.IsNullOrEmpty(det.DeptID) ? "0" : det.DeptID),
                            new SqlParameter("@Createtime",det.CreateTime),
                            new SqlParameter("@Calling_Display",det.Calling_Display),
                            new SqlParameter("@Calling_Num",det.Calling_Num),
                            new SqlParameter("@Called_Num",det.Called_Num),
                            new SqlParameter("@IsNew",1),
                            new SqlParameter("@CallTime",det.CallTime),
                            new SqlParameter("@CallId",info.callid),
                            new SqlParameter("@Bell_Time",info.waitCalleeduration ?? ""),
                            new SqlParameter("@Talk_Time",talkTime),
                            new SqlParameter("@Who_Refused",releasedir),
                            new SqlParameter("@Talk_Result",(talkTime > 0) ? "正常接通" : talkRes),
                            new SqlParameter("@StartTime",info.starttime),
                            new SqlParameter("@Extend1",info.extend1 ?? ""),
                            new SqlParameter("@Extend2",info.extend2 ?? ""),
                            new SqlParameter("@AudioPath",info.audioPath ?? ""),
                            new SqlParameter("@CallType",calltype)
                        };


                        MultiDBHelperSQL<int>.ExcuteSql(sql, city, sp);

                    }

                }
                else
                {
                    // Other call types update the existing row by CallId. Here the state text is
                    // stored as it is, with no talk-time override.
                    string sql = @" update Talk_History set Bell_Time=@belltime,Talk_Time=@talktime,Who_Refused=@refused,Talk_Result=@result,BackTime=convert(varchar(20),getdate(),120),StartTime=@starttime,Extend1=@extend1,Extend2=@extend2,AudioPath=@audiopath,CallType = @calltype where CallId = @callid ";

                    SqlParameter[] sp = new SqlParameter[]
                    {
                        new SqlParameter("@belltime",info.waitCalleeduration ?? ""),
                        new SqlParameter("@talktime",(Convert.ToDateTime(info.releasetime) - Convert.ToDateTime(info.starttime)).TotalSeconds),
                        new SqlParameter("@refused",releasedir),
                        new SqlParameter("@result",talkRes),
                        new SqlParameter("@starttime",info.starttime),
                        new SqlParameter("@callid",callid),
                        new SqlParameter("@extend1",info.extend1 ?? ""),
                        new SqlParameter("@extend2",info.extend2 ?? ""),
                        new SqlParameter("@audiopath",info.audioPath ?? ""),
                        new SqlParameter("@calltype",calltype)
                    };

                    MultiDBHelperSQL<int>.ExcuteSql(sql, city, sp);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the caller gets no signal that the call failed.
                SELNONO.APP.Compoent.CommonTool.Debug("推送回调错误：", ex.Message);
            }
        }

        public static string GetCusPhone(string city, string workid, string taskname,out int ishf)
        {
            SqlParameter[] sp = new SqlParameter[]
                   {
                            new SqlParameter("@workid",workid),
                            new SqlParameter("@taskname",taskname),
                            new SqlParameter("@phone",SqlDbType.VarChar,11),
                            new SqlParameter("@ishf",SqlDbType.Int)
                   };
            // The output parameters are found by their position from the end, so the order of the
            // array must stay as built.
            sp[sp.Length - 2].Direction = ParameterDirection.Output;
            sp[sp.Length - 1].Direction = ParameterDirection.Output;
            MultiDBHelperSQL<DataTable>.ExcuteProcedure("proc_getcusphone", city, sp);
            // Output values can be read only after the procedure has run. DBNull.ToString() gives
            // "", so an unset phone comes back empty.
            string phone = sp[sp.Length - 2].Value.ToString();
            ishf = Convert.ToInt32(sp[sp.Length - 1].Value);
            return phone;
        }

        public static TaskType GetTaskTypeInfo(string taskname, string city)
        {
            // Only TaskType rows whose TType is '业务' are matched.
            string sql = @"  select * from TaskType WHERE TType='业务'  and TaskName = @taskname ";

            SqlParameter[] gsp = new SqlParameter[] {
                        new SqlParameter("@taskname",taskname)
                    };

            var list = MultiDBHelperSQL<TaskType>.ExcuteQuery(sql, city, gsp);

            if (list != null && list.Count > 0)
            {
                return list[0];
            }

            return null;
        }

        public static int getTask(int TaskID, int WorkID,string city)
        {
            string sql = "";

            // Counts connected calls for a task item, with a minimum of 5 seconds for TaskID 11
            // and 20 seconds for all others. The prefix test with left() also counts longer
            // results that start with the connected text, such as the default "正常接通(收到ANM)"
            // written by UpdCallInfo.
            if (TaskID == 11)
            {
                sql = "select  isnull(count(*),0) from Talk_History with(nolock) where TaskID = @TaskID and WorkID = @WorkID AND left(Talk_Result, len('正常接通')) = '正常接通' and Talk_Time >= 5";
            }
            else
            {
                sql = "select  isnull(count(*),0) from Talk_History with(nolock) where TaskID = @TaskID and WorkID = @WorkID AND left(Talk_Result, len('正常接通')) = '正常接通' and Talk_Time >= 20";
            }

            SqlParameter[] gsp = new SqlParameter[] {
            new SqlParameter("@TaskID",TaskID),
            new SqlParameter("@WorkID",WorkID)
        };

            return Convert.ToInt32(MultiDBHelperSQL<int>.ExecuteScalar(sql, city, gsp));
        }

        public static talklogic CustomerInfo(int type, string  WorkID, string city)
        {
            string sql = "";
            // Type 1 reads the customer's phone numbers and type 2 the house owner's. Any other
            // type leaves sql empty.
            if (type == 1)
            {
                sql = " select CustomerTel1, CustomerTel2 from Customer with(nolock) where CustomerID =@WorkID ";
            }
            else if (type == 2)
            {
                sql = " select OwnerTel1, OwnerTel2 from House with(nolock) where HouseID  =@WorkID ";
            }


            SqlParameter[] gsp = new SqlParameter[] {
            new SqlParameter("@WorkID",WorkID)
        };

            var list = MultiDBHelperSQL<talklogic>.ExcuteQuery(sql, city, gsp);

            if (list != null && list.Count > 0)
            {
                return list[0];
            }

            return null;
        }

        public static cs getgj(int TaskID, string WorkID, string city)
        {
            string sql = "";
            // TaskID 11 reads a house follow-up row and TaskID 10 a customer follow-up row. The
            // second column differs (HouseID or CustomerID) between the two.
            if (TaskID == 11)
            {
                sql = "SELECT TOP 1  gjID,HouseID FROM dbo.HouseTSGJ  WITH(NOLOCK) WHERE HouseTSGJID= @WorkID ";
            }
            else if (TaskID == 10)
            {
                sql = "SELECT TOP 1 gjID,CustomerID FROM dbo.CustomerSaleGJ  WITH(NOLOCK) WHERE CustomerSaleGJID= @WorkID ";
            }

            SqlParameter[] gsp = new SqlParameter[] {
            new SqlParameter("@WorkID",WorkID)
        };

            var list = MultiDBHelperSQL<cs>.ExcuteQuery(sql, city, gsp);

            if (list != null && list.Count > 0)
            {
                return list[0];
            }

            return null;
        }

        public static ShenHe getshenhe(string szTel1, string szTel2, int userid, string city)
        {
            SqlParameter[] gsp = new SqlParameter[] {
            new SqlParameter("@FszTel1",szTel1),
            new SqlParameter("@FszTel2",szTel2),
            new SqlParameter("@UserID",userid)
        };

            // This overload runs the ShenHe_Tel procedure and returns its first row, or null when
            // there is none. The overload further down takes a work id instead.
            var list = MultiDBHelperSQL<ShenHe>.ExcuteProcedureQuery("ShenHe_Tel", city, gsp);

            if (list != null && list.Count > 0)
            {
                return list[0];
            }

            return null;
        }

        public static int gettszt(int type, string WorkID, string city)
        {
            string sql = "";
            // Each type is a different count for one work id. Type 1 counts follow-ups with gjID
            // 14 whose text contains 无效. Type 2 counts empty-number results on task 11. Type 3
            // counts today's task 25 calls with the listed results. Type 4 counts Score rows.
            if (type == 1)
            {
                sql = "SELECT  isnull(count(*),0)   from HouseTSGJ with(nolock) where  gjID = 14 and gjInfo like '%无效%'  and HouseTSGJID = @WorkID ";
            }
            else if (type == 2)
            {
                sql = "SELECT  isnull(count(*),0)  from Talk_History with(nolock) where TaskID = 11  and Talk_Result = '空号' AND  WorkID = @WorkID ";
            }
            else if (type == 3)
            {
                // The day window is built as text from 00:00:01 to 23:59:59 and compared against
                // CallTime as text.
                sql = "select  isnull(count(*),0)  from Talk_History with(nolock)  where TaskID = 25  and Talk_Result in ('正常接通', '拒接', '用户忙', '未接通', '语音信箱', '系统未知，仅表示未接通') and CallTime >= convert(varchar(10), getdate(), 120) + ' 00:00:01' and CallTime <= convert(varchar(10), getdate(), 120) + ' 23:59:59'  AND WorkID = @WorkID";
            }
            else if (type == 4)
            {
                sql = "select  isnull(count(*),0) from Score with(nolock) where CustomerSaleGJID = @WorkID ";
            }

            SqlParameter[] gsp = new SqlParameter[] {
            new SqlParameter("@WorkID",WorkID)
        };

            return Convert.ToInt32(MultiDBHelperSQL<int>.ExecuteScalar(sql, city, gsp));
        }

        public static int getcj(int CustomerID, string city)
        {
            SqlParameter[] sp = new SqlParameter[] {
                              new SqlParameter("@CustomerID",CustomerID)
                           };

            // Returns whatever ExcuteProcedureNonQuery reports for ShenHe_GetCJ.
            return MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("ShenHe_GetCJ", city, sp);
        }

        public static int getdzpk(int CustomerID, int emplid,  string szWorkID, string city)
        {
            string sql = "";
            // Finds viewing follow-ups (gjType '带看') by the same customer and employee on the same
            // calendar date as the given row, with ismastergj > 0. The date is compared as the
            // first 10 characters of Createtime. ExecuteScalar yields only the first id found.
            sql = "select CustomerSaleGJID from CustomerSaleGJ with(nolock)  WHERE CustomerID = @CustomerID and emplid = @emplid  and gjType = '带看' and  left(Createtime, 10) = (select left(CreateTime, 10) from CustomerSaleGJ with(nolock) where CustomerSaleGJID = @szWorkID) and ismastergj > 0";

            SqlParameter[] gsp = new SqlParameter[] {
            new SqlParameter("@CustomerID",CustomerID),
            new SqlParameter("@emplid",emplid),
            new SqlParameter("@szWorkID",szWorkID)
        };

            return Convert.ToInt32(MultiDBHelperSQL<int>.ExecuteScalar(sql, city, gsp));
        }

        public static int checkxz(int CustomerID, string city)
        {
            try
            {
                SqlParameter[] gsp = new SqlParameter[]{
                                new SqlParameter("@CustomerID",CustomerID),
                                new SqlParameter("@RETURN_VALUE","")
                            };
                // The procedure's return code is read through this parameter, so its "" initial
                // value plays no part. -1 from the catch marks a failure.
                gsp[1].Direction = ParameterDirection.ReturnValue;
                MultiDBHelperSQL<int>.ExcuteProcedureQuery("Usep_Ver_Customer_Repeat", city, gsp);
                return Convert.ToInt32(gsp[1].Value);
            }
            catch (Exception)
            {
                return -1;
            }
           
        }

        public static int lyts(int emplid, string city)
        {
            string sql = "";
            // Looks up the employee's id in Jgfyrzry under the '电话录音申诉' type.
            sql = "select EmplID from Jgfyrzry with(nolock) where Jblx = '电话录音申诉' and EmplID =@emplid";

            SqlParameter[] gsp = new SqlParameter[] {
            new SqlParameter("@emplid",emplid)
        };

            return Convert.ToInt32(MultiDBHelperSQL<int>.ExecuteScalar(sql, city, gsp));
        }

        public static ydf getshenhe(string  szWorkID, string city)
        {
            // Only follow-ups with gjID 14 whose text does not start with either of the two
            // status-change messages about the 【有效】 state are returned.
            string sql = "select EmplID, sprID from HouseTSGJ with(nolock) where HouseTSGJID = @szWorkID and gjID = 14 and  left(gjInfo, len('房源状态变化，当前状态变为【有效】')) <> '房源状态变化，当前状态变为【有效】' and  left(gjInfo, len('房源状态变化，正确的是【有效】')) <> '房源状态变化，正确的是【有效】'";

            SqlParameter[] gsp = new SqlParameter[] {
            new SqlParameter("@szWorkID",szWorkID)
        };

            var list = MultiDBHelperSQL<ydf>.ExcuteQuery(sql, city, gsp);

            if (list != null && list.Count > 0)
            {
                return list[0];
            }

            return null;
        }
        /// <summary>
        /// As a public static field, this one dictionary is created once and shared by every
        /// caller, so any change made through it is seen everywhere.
        /// </summary>
        public static Dictionary<string, string> GetDefaultHeaders = new Dictionary<string, string>() { { "userId", CommonTool.haodunId } };
    }
}
