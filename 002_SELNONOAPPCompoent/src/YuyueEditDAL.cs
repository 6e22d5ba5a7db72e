/*
 * Handles viewing-appointment data for houses: it looks up a single booking, creates one, runs an
 * audit step, and updates a booking's end time. The lookup, create and audit work goes through
 * stored procedures, while the end-time change is a direct UPDATE. Every method passes its ct
 * selector to MultiDBHelperSQL to pick the database. Creation first checks the requested date
 * locally and returns -3 without touching the database when it fails.
 */
using ApiModel;
using SELNONO.APP.DBUtility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.Script.Serialization;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// Stateless static methods; nothing is cached between calls.
    /// </summary>
    public class YuyueEditDAL
    {
        /// <summary>
        /// 带看预约详情
        /// </summary>
        /// <param name="yyid">带看预约id</param>
        /// <param name="type">带看预约来源(dz/agent)</param>
        /// <param name="ca">类型(租,售)</param>
        /// <param name="ct">数据库名</param>
        /// <returns>带看预约详情</returns>
        public static IList<YyxqModel> Yuyuexiangqing(string yyid, string type, string ca, string ct)
        {            
            // Runs the procedure with three positional arguments; null inputs are sent as "".
            string sql = @"exec Proc_FindSingleBook @yyid,@type,@ca";
            SqlParameter[] prcPmt = { new SqlParameter("@yyid", yyid ?? ""), new SqlParameter("@type", type ?? ""), new SqlParameter("@ca", ca ?? "") };
            return MultiDBHelperSQL<YyxqModel>.ExcuteQuery(sql, ct, prcPmt);
        }

        /// <summary>
        /// Overload that also passes the agent id as a fourth positional argument, for callers
        /// whose booking lookup depends on the viewing agent.
        /// </summary>
        public static IList<YyxqModel> Yuyuexiangqing(string yyid, string type, string ca,string eid ,string ct)
        {
            string sql = @"exec Proc_FindSingleBook @yyid,@type,@ca,@eid";
            SqlParameter[] prcPmt = { new SqlParameter("@yyid", yyid ?? ""), new SqlParameter("@type", type ?? ""), new SqlParameter("@ca", ca ?? ""), new SqlParameter("@eid", eid ?? "") };
            return MultiDBHelperSQL<YyxqModel>.ExcuteQuery(sql, ct, prcPmt);
        }       
        /// <summary>
        /// 带看预约录入
        /// </summary>        
        /// <param name="customerID">客源id</param>
        /// <param name="houseID">房源id</param>
        /// <param name="houseNo">房源编号</param>
        /// <param name="houseInfo">房源信息(简介)</param>
        /// <param name="bookMoney">带看预约费</param>
        /// <param name="type">出租或者出售</param>
        /// <param name="OrderDate">预约日期</param>
        /// <param name="OrderDateTimeStart">预约时间-开始时间</param>
        /// <param name="OrderDateTimeEnd">预约时间-结束时间</param>
        /// <param name="eid">经纪人id</param>
        /// <param name="ct"></param>
        /// <returns>新增后的带看预约id</returns>
        public static int AddYuyue(string userid, string customerID, string houseID, string houseNo, 
            string houseInfo,string bookMoney, string type,string memo, string OrderDate,
            string OrderDateTimeStart,string OrderDateTimeEnd, string eid,string ct)
        {
            // Midnight of today, obtained by formatting the date and parsing it back, so that only
            // whole days are compared.
            DateTime now = System.Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd"));
            // OrderDate must parse as a date; an unparseable string throws a FormatException out
            // of this method before anything is written.
            DateTime selDate = System.Convert.ToDateTime(OrderDate);
            TimeSpan sTime = selDate.Subtract(now);
            // The appointment must fall on a later calendar day. For example, OrderDate equal to
            // today gives 0 days and returns -3, while tomorrow gives 1 day and continues to the
            // insert.
            if (sTime.TotalDays <= 0)
            {
                return -3;
            }

            // @bookTime is always sent empty, and eid is not among the parameters sent to the
            // procedure.
            SqlParameter[] prcPmt = {new SqlParameter("@userid",userid),
                                    new SqlParameter("@customerID",customerID),
                                    new SqlParameter("@houseID",houseID),
                                    new SqlParameter("@houseNo",houseNo),
                                    new SqlParameter("@houseInfo",houseInfo),
                                    new SqlParameter("@bookMoney",bookMoney),
                                    new SqlParameter("@bookTime",""),
                                    new SqlParameter("@type",type),
                                    new SqlParameter("@memo",memo),
                                    new SqlParameter("@OrderDate",OrderDate),                                    
                                    new SqlParameter("@OrderDateTimeStart",OrderDateTimeStart),                               
                                    new SqlParameter("@OrderDateTimeEnd",OrderDateTimeEnd)
                                    };
            // The result is whatever ExcuteProcedureNonQuery reports for the procedure.
            return MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("Proc_AddBookInfo", ct, prcPmt);
        }

        /// <summary>
        /// 带看预约审核(中指的)
        /// </summary>
        /// <param name="yy"></param>
        /// <param name="yyid"></param>
        /// <returns></returns>
        public static int YuyueAudit(string yy, string yyid, string check, string te, string ca, string type, string ct)
        {
            // The ca argument is sent under the name @typeca, and type is sent separately as
            // @type.
            SqlParameter[] procParameters = { 
                                            new SqlParameter("@yy",yy), 
                                            new SqlParameter("@id",yyid), 
                                            new SqlParameter("@check",check), 
                                            new SqlParameter("@te",te), 
                                            new SqlParameter("@typeca",ca), 
                                            new SqlParameter("@type",type) 
                                     };
            return MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("PROC_Audit", ct, procParameters);
        }
        public static int Yyrqsy(string yyid, string syrq, string ct, string zushou, string type)
        {
            string sql = "";
            // type "带看" targets the agentBook tables and any other value targets the dzBook
            // tables. Within each pair, zushou "租" picks the Rent table and anything else picks
            // the Sale table. For example, "带看" with "售" updates agentBookSale.
            if (type == "带看")
            {
                if (zushou == "租")
                {
                    sql = "update agentBookRent set OrderDateTimeEnd = @syrq where agentBookRentID = @yyid";
                }
                else
                {
                    sql = "update agentBookSale set OrderDateTimeEnd = @syrq where agentBookSaleID = @yyid";
                }
            }
            else
            {
                if (zushou == "租")
                {
                    sql = "update dzBookRent set OrderDateTimeEnd = @syrq where dzBookRentID = @yyid";
                }
                else
                {
                    sql = "update dzBookSale set OrderDateTimeEnd = @syrq where dzBookSaleID = @yyid";
                }
            }
            // Only OrderDateTimeEnd is changed, set to the syrq text; null inputs become "".
            SqlParameter[] prcPmt = { new SqlParameter("@syrq", syrq ?? ""), new SqlParameter("@yyid", yyid ?? "") };
            return MultiDBHelperSQL<int>.ExcuteSql(sql, ct, prcPmt);
        }
    }
}
