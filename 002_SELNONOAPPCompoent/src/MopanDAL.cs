/*
 * Holds data access for rounds: an initiator starts a round for chosen participants, participants
 * submit entries, and the round is then closed. It also holds building address and unit lookups
 * and mortgage case queries. Each method builds SqlParameters and passes SQL text or a procedure
 * name, together with ct, to MultiDBHelperSQL, which returns a typed list, a DataTable or a row
 * count. Rounds are tracked through JApi_MP_Canyu.Kaishi. MP_Xianshi looks for a participant row
 * still at 0, while MP_Ygtj and MP_CloseMP set it to 1, after which that round no longer counts as
 * open for the participant.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SELNONO.APP.DBUtility;

using ApiModel;
using System.Data;
using System.Data.SqlClient;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// Data access for survey rounds, building lookups and mortgage cases; ct is the URL-encoded
    /// city that each helper call connects with.
    /// </summary>
    public static class MopanDAL
    {
        /// <summary>
        /// App_出单
        /// </summary>
        /// <param name="eid">发起人编号</param>
        /// <param name="ct">链接字符串</param>
        /// <param name="CyIds">参与员工Ids</param>
        /// <param name="Bmid">部门编号</param>
        /// <returns></returns>
        public static IList<MP_FaqiModel> MPproc_Faqi(string eid, string ct, string CyIds, string Bmid)
        {
            // CyIds carries every participant id in one string. The procedure receives it whole,
            // so how the ids are split is left to the procedure.
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@EmplId",eid),
                new SqlParameter("@CyIds",CyIds),
                new SqlParameter("@Bmid",Bmid)
            };

            return MultiDBHelperSQL<MP_FaqiModel>.ExcuteProcedureQuery("JApi_MPproc_Faqi", ct, parameters);
        }
        /// <summary>
        /// App_摸盘记录
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <param name="mpid"></param>
        /// <param name="lp"></param>
        /// <param name="hx"></param>
        /// <param name="dz"></param>
        /// <param name="dy"></param>
        /// <param name="fh"></param>
        /// <param name="jm"></param>
        /// <param name="tn"></param>
        /// <param name="bj"></param>
        /// <param name="dijia"></param>
        /// <returns></returns>
        public static string MPproc_Mpjilu(string eid, string ct, string mpid, string lp, string hx, string dz, string dy, string fh, string jm, string tn, string bj, string dijia)
        {
            // Every field of the entry is passed as text exactly as received. Type conversion and
            // checks happen inside JApi_MPproc_Mpjilu.
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@MP_Faqi_Id",mpid),
                new SqlParameter("@EmplId",eid),
                new SqlParameter("@LoupanName",lp),
                new SqlParameter("@Huxing",hx),
                new SqlParameter("@Dongzuo",dz),
                new SqlParameter("@Danyuan",dy),
                new SqlParameter("@Fanghao",fh),
                new SqlParameter("@Jianmian",jm),
                new SqlParameter("@Taonei",tn),
                new SqlParameter("@Baojia",bj),
                new SqlParameter("@Dijia",dijia)
            };

            try
            {
                // The procedure's answer is the first cell of its first result table, as a string.
                return MultiDBHelperSQL<DataTable>.GetMultiDataTable("JApi_MPproc_Mpjilu", ct, parameters).Tables[0].Rows[0][0].ToString();
            }
            catch (Exception)
            {
                // Any exception, including a result with no table or no row, is turned into "1". A
                // caller therefore cannot tell such a failure from a procedure that itself
                // returned "1".
                return "1";
            }
        }

        /// <summary>
        /// App_员工摸盘详细
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <param name="mpid"></param>
        /// <returns></returns>
        public static IList<MPproc_ListModel> MPproc_ListB(string eid, string ct, string mpid)
        {
            SqlParameter[] parameters = new SqlParameter[]{

                new SqlParameter("@EmplId",eid),
                new SqlParameter("@mpid",mpid)
            };

            // The procedure receives both the employee and the round id, so the details returned
            // are limited to that pair.
            return MultiDBHelperSQL<MPproc_ListModel>.ExcuteProcedureQuery("JApi_MPproc_ListB", ct, parameters);
        }

        /// <summary>
        /// App_员工销摸盘记录
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <param name="mpid"></param>
        /// <param name="jiluid"></param>
        /// <returns></returns>
        public static int MPproc_DelListB(string eid, string ct, string mpid, string jiluid)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                
                new SqlParameter("@jiluid",jiluid),
                new SqlParameter("@mpid",mpid)
            };

            // Returns the count reported by ExcuteProcedureNonQuery. Only the entry id and the
            // round id are sent to the procedure.
            return MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("JApi_MPproc_DelListB", ct, parameters);
        }
        /// <summary>
        /// App_发起人最近一次摸盘参与人列表
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static IList<MP_AllYGModel> MP_AllYG(string eid, string ct)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@EmplId",eid)
            };
            // The subquery picks the initiator's newest FaqiTime. Participants of every round by
            // that initiator with exactly that time are returned, so two rounds started at the
            // same time are listed together. Time comes from a correlated lookup on the round row.
            return MultiDBHelperSQL<MP_AllYGModel>.ExcuteQuery("select (select FaqiTime from JApi_MP_Faqi as f where f.Id = b.MP_Faqi_Id) as Time,b.EmplId,b.EmplName,b.JiaGou,b.MP_Faqi_Id from JApi_MP_Faqi as a,JApi_MP_Canyu as b where a.Id = b.MP_Faqi_Id and a.FaqiRenid = @EmplId and a.FaqiTime = (select top (1) FaqiTime from JApi_MP_Faqi as c where c.FaqiRenid = @EmplId order by FaqiTime desc)", ct, parameters);
        }
        /// <summary>
        /// App_参与人摸盘列表
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <param name="ygid"></param>
        /// <returns></returns>
        public static IList<MPproc_ListModel> MPproc_ListA(string eid, string ct, string ygid)
        {
            // ygid alone selects the rows, so the eid argument does not filter this query.
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@ygid",ygid)
            };
            // The round is the latest one the employee took part in. Zhengque codes 1 to 5
            // become text labels; Duicuo = 1 with Zhengque = 0 reads as a timeout, and any other
            // value is returned unchanged.
            return MultiDBHelperSQL<MPproc_ListModel>.ExcuteQuery(" select  isnull(a.FqTime,'') as Time,a.Id,a.LoupanName,a.Huxing,a.Dongzuo,a.Danyuan,a.Fanghao,a.Jianmian,a.Taonei,a.Baojia,a.Duicuo, a.Dijia,case when a.Zhengque = 1 then '地址错了' when a.Zhengque = 2 then '建面错了'  when a.Zhengque = 3 then '套内错了' when a.Zhengque = 4 then '建面和套内都错了' when a.Zhengque = 5 then '价格错了' when  a.Duicuo = 1 and a.Zhengque = 0  then '超时' else a.Zhengque end Zhengque,a.TaoneiD,a.JianmianD from JApi_MP_JiluB as a where EmplId = @ygid and mp_faqi_id = (select top(1) MP_Faqi_Id from JApi_MP_Canyu where EmplId = @ygid order by MP_Faqi_Id desc)", ct, parameters);
        }
        /// <summary>
        /// App_结束摸盘
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <param name="mpid"></param>
        /// <returns></returns>
        public static int MP_CloseMP(string eid, string ct, string mpid)
        {
            // Both updates run in one batch and act only on round mpid of this initiator; the
            // result counts rows from both statements.
            string sql = "update JApi_MP_Canyu set Kaishi = 1 where MP_Faqi_Id in (select Id from JApi_MP_Faqi where FaqiRenid = @EmplId and Id = @FaqiId)";
            // The statements are joined with a space into one batch. EndTime uses style 120,
            // yyyy-mm-dd hh:mi:ss.
            sql += " update JApi_MP_Faqi set EndTime = convert(varchar(20),getdate(),120) where FaqiRenid = @EmplId and Id = @FaqiId";
            // If no round matches both the initiator and mpid, result is 0 and the statistics step
            // below is skipped.
            int result = MultiDBHelperSQL<int>.ExcuteSql(sql, ct, new SqlParameter[] { new SqlParameter("@EmplId", eid), new SqlParameter("@FaqiId", mpid) });
            //记录导购出示时间
            if (result > 0)
            {
                // Sets Gtime only after the round was closed. Any exception in this step is
                // swallowed, so it never changes the returned count.
                sql = "update JApi_MP_Tongji set Gtime = convert(varchar(19),Getdate(),120) where FaqiId = @FaqiId";
                try
                {
                    MultiDBHelperSQL<int>.ExcuteSql(sql, ct, new SqlParameter[] { new SqlParameter("@FaqiId", mpid) });
                }
                catch (Exception)
                {

                }
            }
            // The count is the total rows touched by both updates. For example, three participants
            // plus the round row give 4.
            return result;
        }

        /// <summary>
        /// 权限配置
        /// </summary>
        /// <param name="emplid"></param>
        /// <returns></returns>
        public static IList<MPproc_QuanxianModel2> MPproc_Quanxian2(string emplid, string ct)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                
                new SqlParameter("@EmplId",emplid)
            };
            // Permission rows come entirely from JApi_MPproc_Quanxian2 for this employee.
            return MultiDBHelperSQL<MPproc_QuanxianModel2>.ExcuteProcedureQuery("JApi_MPproc_Quanxian2", ct, parameters);
        }

        /// <summary>
        /// 员工开始摸盘
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="mpid"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static int MP_Ygtj(string eid, string ct, string mpid)
        {
            // Marks only this participant's row for the round as started. Other participants of
            // the same round are left as they are.
            string sql = "update JApi_MP_Canyu set Kaishi = 1 where EmplId = @EmplId and MP_Faqi_Id = @FaqiId";
            int result = MultiDBHelperSQL<int>.ExcuteSql(sql, ct, new SqlParameter[] { new SqlParameter("@EmplId", eid), new SqlParameter("@FaqiId", mpid) });
            // Ttime is written only when a participant row was actually changed, so an unknown
            // employee or round leaves JApi_MP_Yuangong untouched.
            if (result > 0)
            {
                // convert to varchar(19) keeps style 120 down to seconds, for example 2000-01-01
                // 08:30:00.
                sql = "update JApi_MP_Yuangong set Ttime = convert(varchar(19),Getdate(),120) where FaqiId = @FaqiId and Empid = @EmplId";
                try
                {
                    MultiDBHelperSQL<int>.ExcuteSql(sql, ct, new SqlParameter[] { new SqlParameter("@EmplId", eid), new SqlParameter("@FaqiId", mpid) });
                }
                catch (Exception)
                {

                }
            }
            // Returns the row count of the Kaishi update, not of the Ttime update.
            return result;
        }

        /// <summary>
        /// 查询用户是否已经开始摸盘
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static string MP_Xianshi(int eid, string ct)
        {
            // eid is an int, so concatenating it cannot change the SQL. When no round is open,
            // the answer is "0".
            string sql = "select top (1) MP_Faqi_Id as Mp_Xianshi from JApi_MP_Canyu where EmplId = " + eid + " and Kaishi = 0";
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(sql, ct, null);

            // Returns the id of one round in which this employee has not started yet.
            return dt.Rows.Count > 0 ? dt.Rows[0]["Mp_Xianshi"].ToString() : "0";
        }

        /// <summary>
        /// 获取楼盘的地址
        /// </summary>
        /// <param name="ct"></param>
        /// <param name="lpid"></param>
        /// <returns></returns>
        public static IList<string> DDL_Lpdz(string ct, string lpid)
        {
            // A null lpid is bound as an empty string because a null parameter value would not be
            // sent.
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@BuildName",lpid ?? "")
            };
            // DISTINCT applies to the pair of combined name and BuildDzID, so one address text can
            // appear more than once when several ids share it. The rows are sorted by id.
            IList<BankAndCompModel> list = MultiDBHelperSQL<BankAndCompModel>.ExcuteQuery("select distinct (dzname + dzback) as CompName,BuildDzID as Sid from BuildingDz where BuildID in (select BuildID from Building where BuildName = @BuildName) order by BuildDzID", ct, parameters);
            IList<string> list_return = new List<string>();
            // Only the address text is kept; the ids are dropped.
            foreach (BankAndCompModel m in list)
            {
                list_return.Add(m.CompName);
            }
            return list_return;
        }

        /// <summary>
        /// 查询信访按揭通讯录
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static IList<Ajtxinfo> SelectAjtx(int eid, string ct)
        {
            string proName = "Proc_AJtxInfo";
            SqlParameter[] pms = new SqlParameter[] {
                new SqlParameter("@emplID",eid)
            };
            // The result shape is fixed by Proc_AJtxInfo; the method only passes the employee id.
            return MultiDBHelperSQL<Ajtxinfo>.ExcuteProcedureQuery(proName, ct, pms);
        }

        /// <summary>
        /// 查询谈话提醒的个数
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static int SelectAjtxCount(int eid, string dutyname, string ct)
        {
            // For dutyname '员工' only the employee's own cases are checked. Otherwise the check
            // also covers cases held by staff in departments the employee leads. The condition
            // groups as (Zlqf not '是' and signed up to a day ago) or (Zt in the listed states or
            // Zlqf '是', and signed up to three days ago).
            string sql = @"declare @counts int = 0
if @dutyname = '员工'
begin
	if exists (SELECT 1 as counts FROM dbo.Ajxx aj inner JOIN dbo.Employee zft ON aj.AjjbrID = zft.EmplID 
	WHERE (aj.Zlqf <> '是' AND aj.Qyrq <= CONVERT(VARCHAR(10), DATEADD(DAY, -1, GETDATE()), 23) or (aj.Zt in ('已交件','证回公司','已放款') or aj.Zlqf = '是') AND aj.Qyrq <= CONVERT(VARCHAR(10), DATEADD(DAY, -3, GETDATE()), 23)) 		
	AND aj.AjjbrID = @emplId)
	set @counts = 0
	else
	set @counts = 0
end
else
begin
	if exists (SELECT 1 as counts FROM dbo.Ajxx aj inner JOIN dbo.Employee zft ON aj.AjjbrID = zft.EmplID 
	WHERE (aj.Zlqf <> '是' AND aj.Qyrq <= CONVERT(VARCHAR(10), DATEADD(DAY, -1, GETDATE()), 23) or (aj.Zt in ('已交件','证回公司','已放款') or aj.Zlqf = '是') AND aj.Qyrq <= CONVERT(VARCHAR(10), DATEADD(DAY, -3, GETDATE()), 23)) 		
	AND (aj.AjjbrID = @emplId or zft.DeptID in (select DeptID from Department where Statu = '' and LeaderID = @emplId)))
	set @counts = 0
	else
	set @counts = 0
end
select @counts as counts";
            SqlParameter[] pms = new SqlParameter[] {
                new SqlParameter("@dutyname",dutyname),
                new SqlParameter("@emplId",eid)
            };
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(sql, ct, pms);
            // The batch always ends with a single select, so row 0 exists. The value is parsed
            // back from text into an int.
            return Convert.ToInt32(dt.Rows[0]["counts"].ToString());
        }
        /// <summary>
        /// 按揭详情查询
        /// </summary>
        /// <param name="ct"></param>
        /// <param name="ajid"></param>
        /// <returns></returns>
        public static IList<AjdetailModel> Ajdetail(string ct, string ajid)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@AjID",ajid)
            };
            // With more than one matching Ajysk row, top 1 returns only one of them. Ajysk.Cost is
            // exposed as mortgageservicecharge and is NULL when no Ajysk row matches.
            return MultiDBHelperSQL<AjdetailModel>.ExcuteQuery("select top 1 A.AjID AjID,Ajbh,Mfmc,Mfdh,MfSfzhm,Wydz,Skr,Skzh,Jkrmc,Dyrmc,Dyrdh,DyrSfzhm,Ajyh,Ajcb,Pggs,Pgf,Hkfs,Dkll,Ghj,Dkje,Dknx,Sfdz,Zlqf,Qzlmx,Amount,Ywly,Qjlb,Bz,Qyrq,ZzptJE,Tdlx,Hjlx,IsWdsfz,gpf,ghf,qdf,Lpmc,OutMmedium,aj.Cost mortgageservicecharge from Ajxx A with(nolock) LEFT JOIN Ajysk aj  with(nolock) ON aj.AjID = a.AjID where A.AjID = @AjID", ct, parameters);
        }

        public static IList<AjztgxModel> HistoryRecord(string ct, string ajid, int eid)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@AjID",ajid)
            };
            // eid is an int, so concatenating it cannot change the SQL. Status rows are returned
            // newest first by ID, each with the borrower name jkr from Ajxx.
            return MultiDBHelperSQL<AjztgxModel>.ExcuteQuery("select *,(select Jkrmc from Ajxx as b where AjID = a.AjID) as jkr from Ajztgx as a where AjID = @AjID and EmplID = " + eid+ " order by ID desc", ct, parameters);
        }

        /// <summary>
        /// 信放摸盘总数
        /// </summary>
        /// <param name="empid"></param>
        /// <param name="ct"></param>
        /// <param name="mpid"></param>
        /// <returns></returns>
        public static int MP_Count(string empid, string ct, string mpid)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@FaqiId",mpid),
                new SqlParameter("@EmplId",empid)
            };
            // count(1) counts this employee's entries in round mpid. An aggregate without GROUP BY
            // yields one row even when nothing matches.
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable("select count(1) as count from JApi_MP_JiluB where MP_Faqi_Id = @FaqiId and EmplId = @EmplId", ct, parameters);
            int count = 0;
            try
            {
                // Any read or parse failure leaves the count at 0.
                count = Convert.ToInt32(dt.Rows[0]["count"].ToString());
            }
            catch (Exception)
            {

                count = 0;
            }

            return count;
        }

        public static IList<string> DDL_Lpdy(string ct, string lpid, string dz)
        {
            // Null inputs become empty strings before they are bound.
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@DzName",dz ?? ""),
                new SqlParameter("@BuildName",lpid ?? "")
            };
            // GROUP BY gives each unit name once, in sorted order, for the given building number
            // and building name.
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable("select dyname from House where dzname = @DzName and BuildID in (select BuildID from Building where BuildName = @BuildName) group by dyname order by dyname", ct, parameters);
            IList<string> list_return = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                // Each unit name is converted to a string; a NULL value gives an empty string.
                list_return.Add(dr["dyname"].ToString());
            }

            return list_return;
        }
    }
}
