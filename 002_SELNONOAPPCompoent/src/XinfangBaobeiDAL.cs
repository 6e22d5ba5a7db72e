/*
 * Reads and writes the new-house report workflow: it creates a report for a building, picks a
 * sales consultant for it, and moves the report's Step and NowStep through verification,
 * subscription and signing. Each step change also adds a row to Japi_NewHousePushList, sends a
 * push to the people involved through JPushSend, and usually adds a change note to
 * Japi_NewHouseUpdate. NewBaobeidetail later reads the push-list rows and the report's current
 * step back as a timeline. The rest of the class is lookups over buildings, units, employees,
 * departments, attachments and editable fields. Every query passes the city value through to
 * MultiDBHelperSQL, and most parameters go through CreateParam, which turns null into an empty
 * string. The database tables are the only state these methods share; nothing is cached in the
 * class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELNONO.APP.DBUtility;
using System.Data;
using System.Data.SqlClient;
using ApiModel;
using SELNONO.APP.Domain;
using System.Transactions;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 新房报备接口
    /// </summary>
    public static class XinfangBaobeiDAL
    {
        #region 新房报备接口
        /// <summary>
        /// 新房报备添加接口
        /// </summary>
        /// <param name="company">渠道公司名</param>
        /// <param name="buildid">楼盘id</param>
        /// <param name="buildname">楼盘名</param>
        /// <param name="cusname1">购房人姓名</param>
        /// <param name="custel1">购房人电话</param>
        /// <param name="cusname2">购房人姓名2</param>
        /// <param name="custel2">购房人电话2</param>
        /// <param name="cusname3">购房人姓名3</param>
        /// <param name="custel3">购房人电话3</param>
        /// <param name="eid">操作人id</param>
        /// <param name="deptid">操作人所在部门id</param>
        /// <param name="ct">城市</param>
        /// <param name="name">操作人厂牌姓名</param>
        /// <param name="ename">操作人姓名</param>
        /// <param name="dname">部门名</param>
        /// <param name="isTest">测试标识 0正式 1测试</param>
        /// <param name="zcphone">返回置业顾问电话</param>
        /// <param name="phone">操作人电话</param>
        /// <param name="areaname">片区名</param>
        /// <param name="zcid">置业顾问id</param>
        /// <param name="arrivetime">到访时间</param>
        /// <param name="wylx">报备类型</param>
        /// <param name="emplid">老带新人</param>
        /// <returns>-2无置业顾问，0失败，大于0成功</returns>
        public static int AddBaobei(string company, string buildid, string buildname, string cusname1, string custel1, string cusname2, string custel2, string cusname3, string custel3, string eid, string deptid, string ct, string name, string ename, string dname, string isTest, out string zcphone, string phone = "", string areaname = "",string zcid="", string arrivetime = "", string wylx = "", int emplid = 0,string carId="")
        {
            // A consultant id supplied by the caller is used as given. An empty zcid, or the value
            // "0", falls through to the rotation over the building's consultants in the else
            // branch.
            if (!string.IsNullOrEmpty(zcid) && zcid!="0")
            {
                // zcphone is an out parameter, so it is set before any lookup. Every return path
                // then leaves it assigned, even when the lookup finds nothing.
                zcphone = "";
                string zcdeptid = "0";
                SqlParameter[] zcparams = { CreateParam("@zcid", zcid) };
                // Only an employee whose AccoStatu and Statu are both empty strings qualifies. If
                // no row comes back, Rows[0] throws before anything is inserted, so no report is
                // written.
                DataTable zctable = MultiDBHelperSQL<DataTable>.GetTable("select DeptID,Phone from Employee with(nolock) where  AccoStatu='' AND Statu='' AND   EmplID = @zcid", ct, zcparams);
                zcdeptid = zctable.Rows[0]["DeptID"].ToString();
                zcphone = zctable.Rows[0]["Phone"].ToString();
                // One batch inserts the report at Step 1 '待确认' and returns SCOPE_IDENTITY(), the
                // new AutoID, under the column alias count. CreateTime comes from the server clock
                // in style 20 (yyyy-mm-dd hh:mi:ss, 19 characters), which fits varchar(20). The
                // referrer emplid is stored in CEmplID, the column Baobeilishi filters on when
                // type is "1".
                string reportsql = "insert into Japi_NewHouseReport (CompanyName,BuildID,BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,EmplID,DeptID,Step,NowStep,ZCID,ZCDeptID,CreateTime,EmplName,DeptName,AreaName,ArriveTime,wylx,CEmplID,carId) values (@company,@buildid,@buildname,@cusname1,@custel1,@cusname2,@custel2,@cusname3,@custel3,@eid,@deptid,1,'待确认',@zcid,@zcdeptid,convert(varchar(20),getdate(),20),@ename,@dname,@areaname,@arrivetime,@wylx,@emplid,@carid);select SCOPE_IDENTITY() as count";
                // CreateParam takes object, so the int emplid is bound as its value even when it
                // is 0. Null strings are sent as empty strings rather than DBNull.
                SqlParameter[] reportparams = { CreateParam("@company", company),
                                           CreateParam("@buildid", buildid),
                                           CreateParam("@buildname", buildname),
                                           CreateParam("@cusname1", cusname1),
                                           CreateParam("@custel1", custel1),
                                           CreateParam("@cusname2", cusname2),
                                           CreateParam("@custel2", custel2),
                                           CreateParam("@cusname3", cusname3),
                                           CreateParam("@custel3", custel3),
                                           CreateParam("@eid", eid),
                                           CreateParam("@deptid", deptid),
                                           CreateParam("@zcid", zcid),
                                           CreateParam("@zcdeptid", zcdeptid),
                                           CreateParam("@ename", ename),
                                           CreateParam("@dname", dname),
                                           CreateParam("@areaname", areaname),
                                           CreateParam("@arrivetime", arrivetime),
                                           CreateParam("@wylx", wylx),
                                           CreateParam("@emplid", emplid),
                                           CreateParam("@carid", carId)
                                        };
                // The identity comes back as a decimal-typed value. It is converted through its
                // string form, so "57" becomes 57.
                int reportid = Convert.ToInt32(MultiDBHelperSQL<int>.GetTable(reportsql, ct, reportparams).Rows[0]["count"].ToString());
                if (reportid > 0)
                {
                    // The push text is built from the operator's badge name and the first buyer's
                    // name. The same text is reused below as the push-list row's PushInfo.
                    string pushinfo = NewHouseDAL.getZCPushInfo(name, cusname1);
                    // zcid is split on commas, so a value such as "12,15" gets one push per id.
                    // The push-list row below still stores the whole unsplit string.
                    foreach (string zcemplid in zcid.Split(','))
                    {
                        // Each push has its own try block, so a failing push does not stop the
                        // next id or the push-list insert, and nothing about it is logged on this
                        // path.
                        try
                        {
                            JPushSend.SendMsg(pushinfo, zcemplid, reportid, ct, "1", "10000");
                        }
                        catch (Exception)
                        {

                        }
                    }
                    // The push-list row is written at Step 0 '报备'. It becomes the first entry in
                    // the timeline that NewBaobeidetail builds.
                    SqlParameter[] pushparams = { CreateParam("@reportid", reportid),
                                           CreateParam("@pushinfo", pushinfo),
                                           CreateParam("@zcid", zcid),
                                           CreateParam("@zcdeptid", zcdeptid),
                                           CreateParam("@createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                        };
                    MultiDBHelperSQL<int>.ExcuteSql("insert into Japi_NewHousePushList (ReportID,PushInfo,Step,NowStep,ToEmplID,ToDeptID,Data,CreateTime) values (@reportid,@pushinfo,0,'报备',@zcid,@zcdeptid,'',@createtime)", ct, pushparams);
                    // This path returns the new report id. The rotation paths below return the
                    // push-list insert count instead, so callers can rely only on the result being
                    // greater than 0 for success.
                    return reportid;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                // Candidates are the employees linked to the building with EmplClass 'ZC'. The
                // query has no ORDER BY, so the rotation order follows whatever row order the
                // database returns.
                string sqlstr = " select EmplId from BuildEmpl with(nolock) where EmplClass = 'ZC' and BuildID = @buildid ";
                SqlParameter[] sqlparams = { new SqlParameter("@buildid", buildid) };
                DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(sqlstr, ct, sqlparams);
                // zclist holds the candidate ids as strings in query order. The rotation index
                // below points into this list.
                List<string> zclist = new List<string>();
                foreach (DataRow dr in dt.Rows)
                {
                    zclist.Add(dr["EmplId"].ToString());
                }
                SqlParameter[] buildzcparams = { CreateParam("@buildid", buildid) };
                // Japi_BuildZC holds the building's pointer to the consultant who was assigned
                // last. Only its first row is read.
                DataTable buildzctable = MultiDBHelperSQL<DataTable>.GetTable("select * from Japi_BuildZC with(nolock) where BuildId = @buildid", ct, buildzcparams);
                // i ends as the index in zclist of the consultant the pointer names, or -1 when
                // there is no pointer row or the pointer matches nobody.
                int i = -1;
                // The loop does not break on a match, so with duplicates the last one wins. For
                // example, with zclist [A,B,A] and pointer A, i becomes 2. An empty zclist never
                // enters the loop and leaves i at -1.
                for (int j = 0; j < zclist.Count; j++)
                {
                    // With no pointer row at all, the loop stops on its first pass. The method
                    // then goes to the first-consultant path, which inserts a pointer row.
                    if (buildzctable.Rows.Count == 0)
                    {
                        i = -1;
                        break;
                    }
                    if (buildzctable.Rows[0]["ZCId"].ToString() == zclist[j])
                    {
                        i = j;
                    }
                }
                // The incoming zcid was empty or "0" and is replaced by the consultant chosen
                // here. zcdeptid and zcphone start empty and stay empty if the method returns -2.
                zcid = "";
                string zcdeptid = "";
                zcphone = "";
                // This insert differs from the one above: it takes CreateTime as a parameter and
                // does not write AreaName, ArriveTime, wylx, CEmplID or carId, so those inputs are
                // not stored on this path.
                string reportsql = "insert into Japi_NewHouseReport (CompanyName,BuildID,BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,EmplID,DeptID,Step,NowStep,ZCID,ZCDeptID,CreateTime,EmplName,DeptName) values (@company,@buildid,@buildname,@cusname1,@custel1,@cusname2,@custel2,@cusname3,@custel3,@eid,@deptid,1,'待确认',@zcid,@zcdeptid,@createtime,@ename,@dname);select SCOPE_IDENTITY() as count";
                // Both rotation sub-branches write this same push-list row at Step 0 '报备',
                // addressed to the chosen consultant and his department.
                string pushsql = "insert into Japi_NewHousePushList (ReportID,PushInfo,Step,NowStep,ToEmplID,ToDeptID,Data,CreateTime) values (@reportid,@pushinfo,0,'报备',@zcid,@zcdeptid,'',@createtime)";
                // Without a usable pointer, the first consultant is taken. The pointer row is
                // inserted for the building, or moved to him when it holds a consultant no longer
                // in the list.
                if (i == -1)
                {
                    //默认第一个置业顾问
                    if (zclist.Count > 0)
                    {
                        // The first candidate in query order is chosen. That id is then written
                        // into the pointer so the next report moves on to the second candidate.
                        zcid = zclist[0];
                        SqlParameter[] emplparams = { CreateParam("@zcid", zcid) };
                        // Unlike the caller-chosen path, this lookup does not filter on AccoStatu
                        // or Statu. An employee id with no Employee row makes Rows[0] throw before
                        // anything is written.
                        DataTable zctable = MultiDBHelperSQL<DataTable>.GetTable("select DeptID,Phone from Employee with(nolock) where EmplID = @zcid", ct, emplparams);
                        zcdeptid = zctable.Rows[0]["DeptID"].ToString();
                        zcphone = zctable.Rows[0]["Phone"].ToString();
                        SqlParameter[] insertzcparams = { CreateParam("@buildid", buildid), CreateParam("@zcid", zcid) };
                        // The report is written only after the pointer write succeeds. A failed
                        // pointer write returns 0 and no report exists.
                        if (MultiDBHelperSQL<DataTable>.ExcuteSql(buildzctable.Rows.Count == 0 ? "insert into Japi_BuildZC (BuildId,ZCId) values (@buildid,@zcid)" : "update Japi_BuildZC set ZCId = @zcid where BuildId = @buildid", ct, insertzcparams) > 0)
                        {
                            // The parameters match the shorter insert statement. @createtime is
                            // the application clock formatted as yyyy-MM-dd HH:mm:ss.
                            SqlParameter[] reportparams = { CreateParam("@company", company),
                                           CreateParam("@buildid", buildid),
                                           CreateParam("@buildname", buildname),
                                           CreateParam("@cusname1", cusname1),
                                           CreateParam("@custel1", custel1),
                                           CreateParam("@cusname2", cusname2),
                                           CreateParam("@custel2", custel2),
                                           CreateParam("@cusname3", cusname3),
                                           CreateParam("@custel3", custel3),
                                           CreateParam("@eid", eid),
                                           CreateParam("@deptid", deptid),
                                           CreateParam("@zcid", zcid),
                                           CreateParam("@zcdeptid", zcdeptid),
                                           CreateParam("@createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                           CreateParam("@ename", ename),
                                           CreateParam("@dname", dname)
                                        };
                            // If the insert yields no identity, the method returns 0, and the
                            // pointer has already moved to this consultant.
                            int reportid = Convert.ToInt32(MultiDBHelperSQL<int>.GetTable(reportsql, ct, reportparams).Rows[0]["count"].ToString());
                            if (reportid > 0)
                            {
                                string pushinfo = NewHouseDAL.getZCPushInfo(name, cusname1);
                                // Pushes are sent only when isTest is "0". A test report still
                                // gets its push-list row below.
                                if (isTest == "0")
                                {
                                    foreach (string zcemplid in zcid.Split(','))
                                    {
                                        try
                                        {
                                            JPushSend.SendMsg(pushinfo, zcemplid, reportid, ct, "1", "10000");
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failed push is written to the debug log and the
                                            // loop goes on with the next id.
                                            CommonTool.WriteLog("报备成功推送报错：" + ex.Message, "/debug.txt");
                                        }
                                    }
                                }
                                SqlParameter[] pushparams = { CreateParam("@reportid", reportid),
                                           CreateParam("@pushinfo", pushinfo),
                                           CreateParam("@zcid", zcid),
                                           CreateParam("@zcdeptid", zcdeptid),
                                           CreateParam("@createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                        };
                                // This returns the affected-row count of the push-list insert,
                                // normally 1, not the report id.
                                return MultiDBHelperSQL<int>.ExcuteSql(pushsql, ct, pushparams);
                            }
                            else
                            {
                                return 0;
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        // -2 means the building has no consultant with EmplClass 'ZC'. Nothing has
                        // been written at this point.
                        return -2;
                    }
                }
                else
                {
                    // This advances the rotation one place and wraps at the end. With zclist
                    // [A,B,C]: pointer B gives i = 1 and picks C; pointer C gives i = 2 = Count -
                    // 1 and wraps to A.
                    if (i < zclist.Count - 1)
                    {
                        zcid = zclist[i + 1];
                    }
                    else
                    {
                        zcid = zclist[0];
                    }
                    // The department and phone of the newly chosen consultant are looked up here.
                    // They go into the report, the push-list row and the out parameter.
                    SqlParameter[] emplparams = { CreateParam("@zcid", zcid) };
                    DataTable zctable = MultiDBHelperSQL<DataTable>.GetTable("select DeptID,Phone from Employee with(nolock) where EmplID = @zcid", ct, emplparams);
                    zcdeptid = zctable.Rows[0]["DeptID"].ToString();
                    zcphone = zctable.Rows[0]["Phone"].ToString();
                    SqlParameter[] updatezcparams = { CreateParam("@zcid", zcid), CreateParam("@buildid", buildid) };
                    // A pointer row must exist here, because i is only set when the first pointer
                    // row matched, so an update is enough. If it affects no row, the method
                    // returns 0 and no report is written.
                    if (MultiDBHelperSQL<int>.ExcuteSql("update Japi_BuildZC set ZCId = @zcid where BuildId = @buildid", ct, updatezcparams) > 0)
                    {
                        SqlParameter[] reportparams = { CreateParam("@company", company),
                                           CreateParam("@buildid", buildid),
                                           CreateParam("@buildname", buildname),
                                           CreateParam("@cusname1", cusname1),
                                           CreateParam("@custel1", custel1),
                                           CreateParam("@cusname2", cusname2),
                                           CreateParam("@custel2", custel2),
                                           CreateParam("@cusname3", cusname3),
                                           CreateParam("@custel3", custel3),
                                           CreateParam("@eid", eid),
                                           CreateParam("@deptid", deptid),
                                           CreateParam("@zcid", zcid),
                                           CreateParam("@zcdeptid", zcdeptid),
                                           CreateParam("@createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                           CreateParam("@ename", ename),
                                           CreateParam("@dname", dname)
                                        };
                        // This is the same report insert as the first-consultant path, with the
                        // rotated consultant's id and department.
                        int reportid = Convert.ToInt32(MultiDBHelperSQL<int>.GetTable(reportsql, ct, reportparams).Rows[0]["count"].ToString());
                        if (reportid > 0)
                        {
                            string pushinfo = NewHouseDAL.getZCPushInfo(name, cusname1);
                            // As in the other branch, test reports skip the pushes but still get
                            // their push-list row.
                            if (isTest == "0")
                            {
                                foreach (string zcemplid in zcid.Split(','))
                                {
                                    try
                                    {
                                        JPushSend.SendMsg(pushinfo, zcemplid, reportid, ct, "1", "10000");
                                    }
                                    catch (Exception ex)
                                    {
                                        CommonTool.WriteLog("报备成功推送报错：" + ex.Message, "/debug.txt");
                                    }
                                }
                            }
                            SqlParameter[] pushparams = { CreateParam("@reportid", reportid),
                                           CreateParam("@pushinfo", pushinfo),
                                           CreateParam("@zcid", zcid),
                                           CreateParam("@zcdeptid", zcdeptid),
                                           CreateParam("@createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                        };
                            // This returns the push-list insert count, not the report id.
                            return MultiDBHelperSQL<int>.ExcuteSql(pushsql, ct, pushparams);
                        }
                        else
                        {
                            // 0 here means the pointer was already moved to this consultant but
                            // the report insert produced no identity.
                            return 0;
                        }
                    }
                    else
                    {
                        // 0 here means the pointer update changed nothing, so no report was
                        // written.
                        return 0;
                    }
                }
            }
        }
        /// <summary>
        /// 客户带看修改报备信息接口 (实际变成核实了，原来是带看后直接认购，这里新加一个核实功能，将状态换成核实)
        /// </summary>
        /// <param name="eid">操作人id</param>
        /// <param name="edeptid">操作人部门id</param>
        /// <param name="ename">操作人名</param>
        /// <param name="bbid">报备id</param>
        /// <param name="name1">购房人姓名</param>
        /// <param name="phone1">购房人电话</param>
        /// <param name="name2">购房人2姓名</param>
        /// <param name="phone2">购房人2电话</param>
        /// <param name="name3">购房人3姓名</param>
        /// <param name="phone3">购房人3电话</param>
        /// <param name="ct">城市</param>
        /// <param name="bname">楼盘名</param>
        /// <param name="jjrid">经纪人id</param>
        /// <param name="cusname">客户姓名</param>
        /// <param name="isTest">测试标识 0正式 1测试</param>
        /// <param name="jjrdeptid">经纪人部门id</param>
        public static int UpdateDaikan(string eid, string edeptid, string ename, string bbid, string name1, string phone1, string name2, string phone2, string name3, string phone3, string ct, string bname, string jjrid, string cusname, string isTest, string jjrdeptid)
        {
            // The report is loaded once so that its current buyer names and phones can be compared
            // with the values passed in.
            SqlParameter[] reportparams = { CreateParam("@bbid", bbid) };
            DataTable reportdt = MultiDBHelperSQL<DataTable>.GetTable("select * from Japi_NewHouseReport with(nolock) where autoid = @bbid", ct, reportparams);
            string sj = "";
            string sjsql = "";
            // For each column whose stored value differs from the new one, the loop adds a
            // readable note to sj and a SET fragment to sjsql. Unchanged columns are left out of
            // the update. If no report row matches bbid, both strings stay empty.
            foreach (DataRow dr in reportdt.Rows)
            {
                // For example, stored CusName1 "A" with name1 "B" adds the note 客户姓名1从【A】改变为【B】，
                // and adds "CusName1 = @name1," to sjsql.
                if (dr["CusName1"].ToString() != name1 && dr["CusName1"].ToString() != null)
                {
                    sj += "客户姓名1从【" + dr["CusName1"].ToString() + "】改变为【" + name1 + "】，";
                    sjsql += "CusName1 = @name1,";
                }
                if (dr["CusTel1"].ToString() != phone1 && dr["CusTel1"].ToString() != null)
                {
                    sj += "客户电话1从【" + dr["CusTel1"].ToString() + "】改变为【" + phone1 + "】，";
                    sjsql += "CusTel1 = @phone1,";
                }
                if (dr["CusName2"].ToString() != name2 && dr["CusName2"].ToString() != null)
                {
                    sj += "客户姓名2从【" + dr["CusName2"].ToString() + "】改变为【" + name2 + "】，";
                    sjsql += "CusName2 = @name2,";
                }
                if (dr["CusTel2"].ToString() != phone2 && dr["CusTel2"].ToString() != null)
                {
                    sj += "客户电话2从【" + dr["CusTel2"].ToString() + "】改变为【" + phone2 + "】，";
                    sjsql += "CusTel2 = @phone2,";
                }
                if (dr["CusName3"].ToString() != name3 && dr["CusName3"].ToString() != null)
                {
                    sj += "客户姓名3从【" + dr["CusName3"].ToString() + "】改变为【" + name3 + "】，";
                    sjsql += "CusName3 = @name3,";
                }
                if (dr["CusTel3"].ToString() != phone3 && dr["CusTel3"].ToString() != null)
                {
                    sj += "客户电话3从【" + dr["CusTel3"].ToString() + "】改变为【" + phone3 + "】，";
                    sjsql += "CusTel3 = @phone3,";
                }
            }
            // The status change always leads the log text, whether or not any buyer field changed.
            sj = "报备状态从【已带看】改变为【已核实】，" + sj;
            int count = 0;
            // All seven parameters are passed every time. Parameters that the built SET clause
            // does not reference are simply not used by the statement.
            SqlParameter[] updateparams = { CreateParam("@bbid", bbid),
                                           CreateParam("@name1", name1),
                                           CreateParam("@phone1", phone1),
                                           CreateParam("@name2", name2),
                                           CreateParam("@phone2", phone2),
                                           CreateParam("@name3", name3),
                                           CreateParam("@phone3", phone3)
                                        };
            // With no changed columns, the update sets only step 7 and nowstep '已核实'. sjsql is
            // empty here, so nothing else is appended and no comma is needed.
            if (sjsql == "")
            {
                count = MultiDBHelperSQL<int>.ExcuteSql("update Japi_NewHouseReport set step = 7,nowstep = '已核实'" + sjsql + " where Autoid = @bbid", ct, updateparams);
            }
            else
            {
                // The trailing comma is trimmed before the fragments are appended. For example,
                // "CusName1 = @name1,CusTel2 = @phone2," becomes "CusName1 = @name1,CusTel2 =
                // @phone2" after "nowstep = '已核实',".
                sjsql = sjsql.Trim(',');
                count = MultiDBHelperSQL<int>.ExcuteSql("update Japi_NewHouseReport set step = 7,nowstep = '已核实'," + sjsql + " where Autoid = @bbid", ct, updateparams);
            }
            // A bbid that matches no report updates nothing, and the method returns -2 without
            // sending pushes or writing a log.
            if (count > 0)
            {
                var pushinfo = NewHouseDAL.getJJRPushInfo(bname, cusname, "已核实");
                // Each comma-separated agent id gets a push. Convert.ToInt32(bbid) throws on a
                // non-numeric id. These pushes have no try block, so an exception ends the method
                // after the report update has already been written.
                foreach (string jjremplid in jjrid.Split(','))
                {
                    JPushSend.SendMsg(pushinfo, jjremplid, Convert.ToInt32(bbid), ct, "7", "10000");
                }
                // The push-list row records Step 6 '已带看', the step being left, while the report
                // itself is now at 7. NewBaobeidetail relies on this pattern when it relabels past
                // steps.
                string sqlstr1 = @"insert into Japi_NewHousePushList (ReportID,PushInfo,Step,NowStep,ToEmplID,ToDeptID,Data,CreateTime) 
                    values (@reportid,@pushinfo,6,'已带看',@zcid,@zcdeptid,'',@createtime)";
                SqlParameter[] sqlparams1 = { new SqlParameter("@reportid", bbid),
                                           new SqlParameter("@pushinfo", pushinfo),
                                           new SqlParameter("@zcid", jjrid),
                                           new SqlParameter("@zcdeptid", jjrdeptid),
                                           new SqlParameter("@createtime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                        };
                // The push-list count is overwritten below. The method's result comes from the log
                // insert alone.
                count = MultiDBHelperSQL<int>.ExcuteSql(sqlstr1, ct, sqlparams1);
                //修改日志
                SqlParameter[] logparams = { CreateParam("@bbid", bbid),
                                           CreateParam("@data", sj),
                                           CreateParam("@eid", eid),
                                           CreateParam("@ename", ename),
                                           CreateParam("@createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                        };
                // The change log stores the sj text built above, with the operator's id and name.
                // The method returns this insert's row count.
                return MultiDBHelperSQL<int>.ExcuteSql("insert into Japi_NewHouseUpdate (ReportID,Data,CreateID,CreateName,CreateTime) values (@bbid,@data,@eid,@ename,@createtime)", ct, logparams);
            }
            else
            {
                return -2;
            }
        }
        /// <summary>
        /// (新增) 认购并进入签约流程
        /// </summary>
        public static int AddRengou(string eid, string zcdeptid, string bbid, string rgje, string dzid, string dzname, string dyname, string fhid, string fhname, string zdyfh, string rgxm, string rgtel, string rgidcard, string rgaddr, string qyje, string ename, string ct, string bname, string jjrid, string jjrdeptid, string cusname, string isTest, SELNONO.APP.Domain.RenGouInfo info, List<SELNONO.APP.Domain.Japi_XfJbr> jbrlist, out string msg)
        {
			// msg is the out channel for errors. Whether the transaction is committed depends only
			// on whether msg is still empty at the end.
			msg = "";
            int count = 0;
            // All database work below runs inside one TransactionScope. It is committed only when
            // Complete is reached, and otherwise rolled back when the scope is disposed.
            using (TransactionScope scope = new TransactionScope())
            {
                try
                {
                    // The subscription record goes into Japi_NewHouseRGInfo. It holds the unit
                    // chosen (DZ building, DY unit, FH room) plus the buyer and payment fields
                    // from info.
                    string sqlstr = " insert into Japi_NewHouseRGInfo (ReportID,RGJE,DZID,DZName,DYName,FHID,FHName,ZDYFH,RGXM,RGXM1,RGTel,RGIDCard,RGIDCard1,RGAddr,CreateID,CreateName,CreateTime,XMJB,SFDF,FWLX,RGTel1,BKSJ,RGSJ,YJ,XJJL,SKSJ,POSNum,KPJE,ZYJE,FKH,FTH,FXJ, TPF, POSCost, QTYL,EJGSID,EJGSNo, EJGSMC, KFSZYGW, QYZJ,PTSWID, PTSW, TDSJ,IsSsyj,FWMJ,XJJLWF,BuiltArea,InnerArea,FaWu,FaWuID) values (@ReportID,@RGJE,@DZID,@DZName,@DYName,@FHID,@FHName,@ZDYFH,@RGXM,@RGXM1,@RGTel,@RGIDCard,@RGIDCard1,@RGAddr,@CreateID,@CreateName,@CreateTime,@XMJB,@SFDF,@FWLX,@RGTel1,@BKSJ,@RGSJ,@YJ,@XJJL,@SKSJ,@POSNum,@KPJE,@ZYJE,@FKH,@FTH,@FXJ,@TPF,@POSCost,@QTYL,@EJGSID,@EJGSNo,@EJGSMC,@KFSZYGW,@QYZJ,@PTSWID,@PTSW,@TDSJ,@IsSsyj,@fwmj,@xjjlwf,@builtarea,@innerarea,@fawu,@fawuid)";
                    // The picker's placeholder text '请选择' is turned into id "0" and an empty name.
                    // An unselected building or room is then stored as 0 and "" rather than as the
                    // placeholder.
                    if (!string.IsNullOrEmpty(dzid) && dzid == "请选择")
                    {
                        dzid = "0";
                        dzname = "";
                    }
                    if (!string.IsNullOrEmpty(dyname) && dyname == "请选择")
                    {
                        dyname = "";
                    }
                    if (!string.IsNullOrEmpty(fhname) && fhname == "请选择")
                    {
                        fhid = "0";
                        fhname = "";
                    }
                    // Some fields are defaulted instead of sent as given. TDSJ is sent only when
                    // SFTD is "是". EJGSID and EJGSNo are 0 and "" whenever EJGSMC is empty. The
                    // areas default to "0". FaWuID plus "" is empty only when FaWuID has no value,
                    // and then 0 is sent.
                    SqlParameter[] sqlparams = { new SqlParameter("@ReportID", bbid),
                                               new SqlParameter("@RGJE", rgje),
                                               new SqlParameter("@DZID", dzid),
                                               new SqlParameter("@DZName", dzname),
                                               new SqlParameter("@DYName", dyname),
                                               new SqlParameter("@FHID", fhid),
                                               new SqlParameter("@FHName", fhname),
                                               new SqlParameter("@ZDYFH", zdyfh),
                                               new SqlParameter("@RGXM", rgxm),
                                               new SqlParameter("@RGXM1",info.RGXM1),
                                               new SqlParameter("@RGTel", rgtel),
                                               new SqlParameter("@RGIDCard", rgidcard),
                                               new SqlParameter("@RGIDCard1", info.RGIDCard1),
                                               new SqlParameter("@RGAddr", (string.IsNullOrEmpty(rgaddr) ? "" : rgaddr)),
                                               new SqlParameter("@CreateID", eid),
                                               new SqlParameter("@CreateName", ename),
                                               new SqlParameter("@CreateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                               new SqlParameter("@XMJB",info.XMJB),
                                               new SqlParameter("@SFDF",info.SFDF),
                                               new SqlParameter("@FWLX",info.FWLX),
                                               new SqlParameter("@RGTel1", info.RGTel1),
                                               new SqlParameter("@BKSJ", info.BKSJ),
                                               new SqlParameter("@RGSJ", info.RGSJ),
                                               new SqlParameter("@YJ", info.YJ),
                                               new SqlParameter("@XJJL", info.XJJL),
                                               new SqlParameter("@SKSJ", info.SKSJ),
                                               new SqlParameter("@POSNum", info.POSNum),
                                               new SqlParameter("@KPJE", info.KPJE),
                                               new SqlParameter("@ZYJE", info.ZYJE),
                                               new SqlParameter("@FKH", info.FKH),
                                               new SqlParameter("@FTH", info.FTH),
                                               new SqlParameter("@FXJ", info.FXJ),
                                               new SqlParameter("@TPF", info.TPF),
                                               new SqlParameter("@POSCost", info.POSCost),
                                               new SqlParameter("@QTYL", info.QTYL), 
                                               new SqlParameter("@EJGSMC", string.IsNullOrEmpty(info.EJGSMC)?"":info.EJGSMC),
                                               new SqlParameter("@KFSZYGW", info.KFSZYGW),
                                               new SqlParameter("@QYZJ", info.QYZJ),
                                               new SqlParameter("@PTSW",  info.PTSW),
                                               new SqlParameter("@TDSJ", info.SFTD == "是" ? info.TDSJ : ""),
                                               new SqlParameter("@PTSWID",  info.PTSWID),
                                               new SqlParameter("@EJGSID", string.IsNullOrEmpty(info.EJGSMC)?0:info.EJGSID),
                                               new SqlParameter("@EJGSNo", string.IsNullOrEmpty(info.EJGSMC)?"":info.EJGSNo),
                                               new SqlParameter("@IsSsyj", info.IsSsyj),
                                               new SqlParameter("@fwmj", string.IsNullOrEmpty(info.FWMJ)?"":info.FWMJ),
                                               new SqlParameter("@xjjlwf", string.IsNullOrEmpty(info.XJJLWF)?"":info.XJJLWF),
                                               new SqlParameter("@builtarea", string.IsNullOrEmpty(info.JZMJ)?"0":info.JZMJ),
                                               new SqlParameter("@innerarea", string.IsNullOrEmpty(info.TNMJ)?"0":info.TNMJ),
                                               new SqlParameter("@fawu",string.IsNullOrEmpty(info.FaWu)?"":info.FaWu),
                                               new SqlParameter("@fawuid",string.IsNullOrEmpty(info.FaWuID+"")?0:info.FaWuID)
                };

                    // If the insert affects no row, everything below is skipped. msg stays empty,
                    // the scope still completes, and the method returns 0.
                    count = MultiDBHelperSQL<int>.ExcuteSql(sqlstr, ct, sqlparams);
                    if (count > 0)
                    {

                        // Each listed handler is added through AddJbr, which skips an employee
                        // already recorded for this report. Repeated calls therefore do not
                        // duplicate rows.
                        if (jbrlist != null && jbrlist.Count > 0)
                        {
                            foreach (var item in jbrlist)
                            {
                                AddJbr(item.EmplID, Convert.ToInt32(bbid), ct);
                            }
                        }
                        // The agents get a push with status '待签约'. Each id in the comma list is
                        // sent separately, and a push exception is caught by the outer catch and
                        // rolls the scope back.
                        var pushinfo = NewHouseDAL.getJJRPushInfo(bname, cusname, "待签约");
                        foreach (string jjremplid in jjrid.Split(','))
                        {
                            JPushSend.SendMsg(pushinfo, jjremplid, Convert.ToInt32(bbid), ct, "1", "10000");
                        }
                        // The push-list row records Step 11 '待认购', the step being left.
                        // NewBaobeidetail shows Step 11 entries as the clickable subscription
                        // record.
                        string sqlstr1 = @"insert into Japi_NewHousePushList (ReportID,PushInfo,Step,NowStep,ToEmplID,ToDeptID,Data,CreateTime) 
                    values (@reportid,@pushinfo,11,'待认购',@zcid,@jjrdeptid,'',@createtime)";
                        SqlParameter[] sqlparams1 = { new SqlParameter("@reportid", bbid),
                                           new SqlParameter("@pushinfo", pushinfo),
                                           new SqlParameter("@zcid", jjrid),
                                           new SqlParameter("@jjrdeptid", jjrdeptid),
                                           new SqlParameter("@createtime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                        };
                        count = MultiDBHelperSQL<int>.ExcuteSql(sqlstr1, ct, sqlparams1);
                        // The report moves to Step 12 '待签约'.
                        sqlstr = "update Japi_NewHouseReport set NowStep = '待签约',Step = 12 where AutoID = @bbid";
                        SqlParameter[] stepparams = { CreateParam("@bbid", bbid) };
                        count = MultiDBHelperSQL<int>.ExcuteSql(sqlstr, ct, stepparams);
                        sqlstr = "insert into Japi_NewHouseUpdate (ReportID,Data,CreateID,CreateName,CreateTime) values (@bbid,'报备状态从【待认购】改变为【待签约】',@eid,@ename,@createtime)";
                        // The log parameters are built now but used only after the optional
                        // procedure call below. The log row is therefore written last.
                        SqlParameter[] logparams = { CreateParam("@bbid", bbid),
                                           CreateParam("@eid", eid),
                                           CreateParam("@ename", ename),
                                           CreateParam("@createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                        };
                        // Only when IsSsyj is "是" does Usp_BbToXfxx_Add run, inside the same
                        // scope. Any text it returns in @ErrorInfo becomes msg and causes the
                        // rollback below.
                        if (info.IsSsyj == "是")
                        {
                            // 如果是实名 则生成签约信息
                            SqlParameter[] outps = new SqlParameter[]{
                                 new SqlParameter("@BbID", bbid),
                                 new SqlParameter("@ErrorInfo", SqlDbType.VarChar,100)
                            };
                            // @ErrorInfo is the last parameter and is switched to Output. Its
                            // value can be read after the call, up to 100 characters.
                            outps[outps.Length - 1].Direction = ParameterDirection.Output;
                            count = MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("Usp_BbToXfxx_Add", ct, outps);
                            // A NULL output value becomes an empty string through ToString, which
                            // counts as success.
                            msg = outps[outps.Length - 1].Value.ToString();
                            if (!string.IsNullOrEmpty(msg))
                            {
                                CommonTool.WriteLog(msg, "/debug.txt");
                            }
                        }
                        // count now holds the log insert's row count, which is what the method
                        // returns on success.
                        count = MultiDBHelperSQL<int>.ExcuteSql(sqlstr, ct, logparams);

                    }
                }catch(Exception ex)
                {
                    // Any exception in the steps above ends up as msg. The method does not throw;
                    // it reports failure through msg and a -1 result.
                    msg = ex.Message;
                }
                // Complete is called only on an empty msg. An exception or a procedure error
                // leaves the scope uncompleted, so the inserts and the step change above are
                // discarded together.
                if (string.IsNullOrEmpty(msg))
                {
                    scope.Complete();
                }
                else
                {
                    // -1 tells the caller the whole subscription was rolled back. msg holds the
                    // reason.
                    count = -1;
                }
                
            }
            // The results are: -1 on error or rollback, 0 when the first insert changed nothing,
            // and otherwise the log insert's row count.
            return count;
        }
        /// <summary>
        /// 4024（新房报备）查看楼盘信息-地幢
        /// </summary>
        /// <param name="bid">楼盘id</param>
        /// <param name="ct">城市</param>
        /// <returns>地幢信息列表</returns>
        public static List<BuildingDz> SelectDZ(string bid, string ct)
        {
            // All building blocks (DZ) of the building are returned with id, name and Dzback.
            string strSql = "select * from BuildingDz with(nolock) where BuildID = @bid";
            SqlParameter[] sqlparams = { CreateParam("@bid", bid) };
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(strSql, ct, sqlparams);
            List<BuildingDz> list = new List<BuildingDz>();
            // The counter i only records whether any row was read. With no rows the method returns
            // null, not an empty list, so callers must check for null.
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                i++;
                BuildingDz build = new BuildingDz();
                build.Dzid = dr["BuildDzID"].ToString();
                build.Dzname = dr["Dzname"].ToString();
                build.Dzback = dr["Dzback"].ToString();
                list.Add(build);
            }
            if (i == 0)
            {
                return null;
            }
            return list;
        }
        /// <summary>
        /// 4025（新房报备）查看楼盘信息-栋源
        /// </summary>
        /// <param name="ct">城市</param>
        /// <returns>栋源信息列表</returns>
        public static List<BuildingDY> SelectDY(string bid, string dzid, string ct)
        {
            // Grouping by DyName yields each unit name once for the chosen building and block.
            string strSql = "select DyName from BuildingFh with(nolock) where BuildID = @bid and BuildDzID = @dzid group by DyName";
            SqlParameter[] sqlparams = { CreateParam("@bid", bid), CreateParam("@dzid", dzid) };
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(strSql, ct, sqlparams);
            List<BuildingDY> list = new List<BuildingDY>();
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                i++;
                BuildingDY build = new BuildingDY();
                // Buildid is copied from the bid argument, not read from the row. Each item
                // carries only the unit name and the building id it was asked for.
                build.Buildid = bid;
                build.Dyname = dr["DyName"].ToString();
                list.Add(build);
            }
            if (i == 0)
            {
                return null;
            }
            return list;
        }
        /// <summary>
        /// 4026（新房报备）查看楼盘信息-房号
        /// </summary>
        /// <param name="ct">城市</param>
        /// <returns>房号信息列表</returns>
        public static List<BuildingFH> SelectFH(string ct, string dyname, string bid, string dzid)
        {
            // Rooms are matched on building, block and unit name together. Only the room id and
            // room name are read.
            string strSql = "select BuildFhID,fhname from BuildingFh with(nolock) where BuildID = @bid and BuildDzID = @dzid and dyname = @dyname";
            SqlParameter[] sqlparams = { CreateParam("@bid", bid), CreateParam("@dzid", dzid), CreateParam("@dyname", dyname) };
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(strSql, ct, sqlparams);
            List<BuildingFH> list = new List<BuildingFH>();
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                i++;
                BuildingFH build = new BuildingFH();
                build.Buildfhid = dr["BuildFhID"].ToString();
                build.BuildFH = dr["fhname"].ToString();
                list.Add(build);
            }
            if (i == 0)
            {
                return null;
            }
            return list;
        }
        /// <summary>
        /// 4028（新房报备）查看报备单详情-签约信息
        /// </summary>
        /// <param name="ct">城市</param>
        /// <param name="bbid">报备id</param>
        /// <returns>签约信息</returns>
        public static List<NewHouseInfoModel_ZC> Selectqy(string ct, int bbid)
        {
            // bbid is an int and is joined into the SQL text rather than passed as a parameter.
            // top(1) means the list holds at most one item, and null is returned when there is
            // none.
            string str = "select top(1) * from Japi_NewHouseRGInfo with(nolock) where ReportId = " + bbid;
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(str, ct);
            List<NewHouseInfoModel_ZC> list = new List<NewHouseInfoModel_ZC>();
            int i = 0;
            foreach (DataRow dr in dt.Rows)
            {
                i++;
                NewHouseInfoModel_ZC model = new NewHouseInfoModel_ZC();
                model.Autoid = dr["Autoid"].ToString();
                model.Reportid = dr["Reportid"].ToString();
                model.Rgje = dr["Rgje"].ToString();
                model.Dzid = dr["Dzid"].ToString();
                model.Dzname = dr["Dzname"].ToString();
                model.Dyname = dr["Dyname"].ToString();
                model.Fhid = dr["Fhid"].ToString();
                model.Fhname = dr["Fhname"].ToString();
                model.Zdyfh = dr["Zdyfh"].ToString();
                model.Rgxm = dr["Rgxm"].ToString();
                model.Rgtel = dr["Rgtel"].ToString();
                model.Rgidcard = dr["Rgidcard"].ToString();
                model.Rgaddr = dr["Rgaddr"].ToString();
                // Qyje is always an empty string here. The subscription table does not store a
                // contract price; Updateqy writes one to Japi_NewHouseInfo.
                model.Qyje = "";
                model.Createid = dr["Createid"].ToString();
                model.Createname = dr["Createname"].ToString();
                model.Createtime = dr["Createtime"].ToString();

                model.XMJB = dr["XMJB"].ToString();
                model.SFDF = dr["SFDF"].ToString();
                model.FWLX = dr["FWLX"].ToString();
                model.RGTel1 = dr["RGTel1"].ToString();
                model.RGTel2 = dr["RGTel2"].ToString();
                model.BKSJ = dr["BKSJ"].ToString();
                model.RGSJ = dr["RGSJ"].ToString();
                model.YJ = dr["YJ"].ToString();
                model.XJJL = dr["XJJL"].ToString();
                model.SKSJ = dr["SKSJ"].ToString();
                model.POSNum = dr["POSNum"].ToString();
                model.KPJE = dr["KPJE"].ToString();
                model.ZYJE = dr["ZYJE"].ToString();
                model.FKH = dr["FKH"].ToString();
                model.FTH = dr["FTH"].ToString();
                model.FXJ = dr["FXJ"].ToString();
                model.TPF = dr["TPF"].ToString();
                model.POSCost = dr["POSCost"].ToString();
                model.QTYL = dr["QTYL"].ToString();
                // EJGSID and PTSWID are converted directly and FaWuID through ToString, so a NULL
                // in any of them throws.
                model.EJGSID = Convert.ToInt32(dr["EJGSID"]);
                model.EJGSNo = dr["EJGSNo"].ToString();
                model.EJGSMC = dr["EJGSMC"].ToString();
                model.KFSZYGW = dr["KFSZYGW"].ToString();
                model.QYZJ = dr["QYZJ"].ToString();
                model.PTSWID = Convert.ToInt32(dr["PTSWID"]);
                model.PTSW = dr["PTSW"].ToString();
                model.SFTD = dr["SFTD"].ToString();
                model.TDSJ = dr["TDSJ"].ToString();
                model.IsSsyj = dr["IsSsyj"].ToString();
                model.Rgxm1 = dr["RGXM1"].ToString();
                model.Rgidcard1 = dr["RGIDCARD1"].ToString();

                model.FWMJ = dr["FWMJ"].ToString();
                model.XJJLWF = dr["XJJLWF"].ToString();
                model.BuiltArea = dr["BuiltArea"].ToString();
                model.InnerArea = dr["InnerArea"].ToString();
                model.FaWu = dr["FaWu"].ToString();
                // FaWuID is parsed from its string form. A NULL gives "", which
                // Convert.ToInt32(string) rejects.
                model.FaWuID = Convert.ToInt32(dr["FaWuID"].ToString());

                list.Add(model);
            }
            if (i == 0)
            {
                return null;
            }
            return list;
        }
        /// <summary>
        /// 4029（新房报备）更新签约信息
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ename">操作人姓名</param>
        /// <param name="zcdeptid">经纪人部门</param>
        /// <param name="ct">城市</param>
        /// <param name="bbid">报备ID</param>
        /// <param name="dzid">栋幢ID</param>
        /// <param name="dzname">栋幢名</param>
        /// <param name="dyname">栋源</param>
        /// <param name="fhid">房号ID</param>
        /// <param name="fhname">房号</param>
        /// <param name="zdyfh">自定义房号</param>
        /// <param name="rgxm">入住人</param>
        /// <param name="regtel">入住人电话</param>
        /// <param name="rgidcard">入住人身份证</param>
        /// <param name="rgaddr">入住人地址</param>
        /// <param name="qyje">实际成交价</param>
        /// <param name="bname">楼盘名</param>
        /// <param name="jjrid">经纪人id</param>
        /// <param name="jjrdeptid">经纪人部门id</param>
        /// <param name="cusname">客户姓名</param>
        /// <param name="isTest">测试标识 0正式 1测试</param>
        public static int Updateqy(string eid, string ename, string zcdeptid, string ct,string regtel, string bbid,string rgid, string rgje, string dzid, string dzname, string dyname, string fhid, string fhname, string zdyfh, string rgxm, string rgidcard, string rgaddr, string qyje, string bname, string jjrid, string jjrdeptid, string cusname, string isTest, SELNONO.APP.Domain.RenGouInfo info, IList<SELNONO.APP.Domain.Japi_XfJbr> jbrlist)
        {
            // Signing writes a separate row to Japi_NewHouseInfo with the same subscription fields
            // plus Qyje and QYSJ. Unlike AddRengou, it runs without a transaction, so each
            // statement below is committed on its own.
            string sqlstr = " insert into Japi_NewHouseInfo (ReportID,RGJE,DZID,DZName,DYName,FHID,FHName,ZDYFH,RGXM,RGXM1,RGTel,RGIDCard,RGIDCard1,RGAddr,Qyje,CreateID,CreateName,CreateTime,XMJB,SFDF,FWLX,RGTel1,BKSJ,RGSJ,YJ,XJJL,SKSJ,POSNum,KPJE,ZYJE,FKH,FTH,FXJ, TPF, POSCost, QTYL, EJGSMC, KFSZYGW, QYZJ, PTSW, TDSJ,EJGSID,EJGSNo,PTSWID,FWMJ,XJJLWF,QYSJ,BuiltArea,InnerArea,FaWu,FaWuID)  values (@ReportID,@RGJE,@DZID,@DZName,@DYName,@FHID,@FHName,@ZDYFH,@RGXM,@RGXM1,@RGTel,@RGIDCard,@RGIDCard1,@RGAddr,@Qyje,@CreateID,@CreateName,@CreateTime,@XMJB,@SFDF,@FWLX,@RGTel1,@BKSJ,@RGSJ,@YJ,@XJJL,@SKSJ,@POSNum,@KPJE,@ZYJE,@FKH,@FTH,@FXJ,@TPF,@POSCost,@QTYL,@EJGSMC,@KFSZYGW,@QYZJ,@PTSW,@TDSJ,@EJGSID,@EJGSNo,@PTSWID,@fwmj,@xjjlwf,@qysj,@jzmj,@tnmj,@fawu,@fawuid) ";
            // The '请选择' placeholders are reset in the same way as in AddRengou. An unselected
            // block or room is stored as id 0 with an empty name.
            if (!string.IsNullOrEmpty(dzid) && dzid == "请选择")
            {
                dzid = "0";
                dzname = "";
            }
            if (!string.IsNullOrEmpty(dyname) && dyname == "请选择")
            {
                dyname = "";
            }
            if (!string.IsNullOrEmpty(fhname) && fhname == "请选择")
            {
                fhid = "0";
                fhname = "";
            }
            // Qyje defaults to "0" when empty. Unlike AddRengou, EJGSMC, TDSJ, EJGSID and EJGSNo
            // are passed through from info without defaulting.
            SqlParameter[] sqlparams = { new SqlParameter("@ReportID", bbid),
                                               new SqlParameter("@RGJE", rgje),
                                               new SqlParameter("@DZID", dzid),
                                               new SqlParameter("@DZName", dzname),
                                               new SqlParameter("@DYName", dyname),
                                               new SqlParameter("@FHID", fhid),
                                               new SqlParameter("@FHName", fhname),
                                               new SqlParameter("@ZDYFH", zdyfh),
                                               new SqlParameter("@RGXM", rgxm),
                                               new SqlParameter("@RGXM1", info.RGXM1),
                                               new SqlParameter("@RGTel", regtel),
                                               new SqlParameter("@RGIDCard", rgidcard),
                                               new SqlParameter("@RGIDCard1", info.RGIDCard1),
                                               new SqlParameter("@RGAddr", (string.IsNullOrEmpty(rgaddr) ? "" : rgaddr)),
                                               new SqlParameter("@Qyje", string.IsNullOrEmpty(qyje) ? "0" : qyje),
                                               new SqlParameter("@CreateID", eid),
                                               new SqlParameter("@CreateName", ename),
                                               new SqlParameter("@CreateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                               new SqlParameter("@XMJB", info.XMJB),
                                               new SqlParameter("@SFDF", info.SFDF),
                                               new SqlParameter("@FWLX", info.FWLX),
                                               new SqlParameter("@RGTel1", info.RGTel1),
                                               new SqlParameter("@BKSJ", info.BKSJ),
                                               new SqlParameter("@RGSJ", info.RGSJ),
                                               new SqlParameter("@YJ", info.YJ),
                                               new SqlParameter("@XJJL", info.XJJL),
                                               new SqlParameter("@SKSJ", info.SKSJ),
                                               new SqlParameter("@POSNum", info.POSNum),
                                               new SqlParameter("@KPJE", info.KPJE),
                                               new SqlParameter("@ZYJE", info.ZYJE),
                                               new SqlParameter("@FKH", info.FKH),
                                               new SqlParameter("@FTH", info.FTH),
                                               new SqlParameter("@FXJ", info.FXJ),
                                               new SqlParameter("@TPF", info.TPF),
                                               new SqlParameter("@POSCost", info.POSCost),
                                               new SqlParameter("@QTYL", info.QTYL),
                                               new SqlParameter("@EJGSMC",  info.EJGSMC),
                                               new SqlParameter("@KFSZYGW", info.KFSZYGW),
                                               new SqlParameter("@QYZJ", info.QYZJ),
                                               new SqlParameter("@PTSW", info.PTSW),
                                               new SqlParameter("@TDSJ",  info.TDSJ),
                                               new SqlParameter("@EJGSID", info.EJGSID),
                                               new SqlParameter("@EJGSNo", info.EJGSNo),
                                               new SqlParameter("@PTSWID", info.PTSWID),
                                               new SqlParameter("@fwmj", string.IsNullOrEmpty(info.FWMJ)?"":info.FWMJ),
                                               new SqlParameter("@xjjlwf", string.IsNullOrEmpty(info.XJJLWF)?"":info.XJJLWF),
                                               new SqlParameter("@qysj", string.IsNullOrEmpty(info.QYSJ)?"":info.QYSJ),
                                               new SqlParameter("@jzmj", string.IsNullOrEmpty(info.JZMJ)?"0":info.JZMJ),
                                               new SqlParameter("@tnmj", string.IsNullOrEmpty(info.TNMJ)?"0":info.TNMJ),
                                               new SqlParameter("@fawu",string.IsNullOrEmpty(info.FaWu)?"":info.FaWu),
                                               new SqlParameter("@fawuid",string.IsNullOrEmpty(info.FaWuID+"")?0:info.FaWuID)
                };

            // If the insert affects no row, the method returns 0 and none of the later steps run.
            int count = MultiDBHelperSQL<int>.ExcuteSql(sqlstr, ct, sqlparams);
            if (count > 0)
            {
                // Handlers are recorded through AddJbr as in AddRengou. Ones already stored for
                // this report are skipped.
                if (jbrlist != null && jbrlist.Count > 0)
                {
                    foreach (var item in jbrlist)
                    {
                        AddJbr(item.EmplID, Convert.ToInt32(bbid), ct);
                    }
                }
                // The agents are told the report now waits for invoicing ('待开票'). A push exception
                // propagates after the signing row has been written.
                var pushinfo = NewHouseDAL.getJJRPushInfo(bname, cusname, "待开票");
                foreach (string jjremplid in jjrid.Split(','))
                {
                    JPushSend.SendMsg(pushinfo, jjremplid, Convert.ToInt32(bbid), ct, "1", "10000");
                }
                // The push-list row records Step 12 '待签约', the step being left, while the report
                // moves to 14.
                string sqlstr1 = @"insert into Japi_NewHousePushList (ReportID,PushInfo,Step,NowStep,ToEmplID,ToDeptID,Data,CreateTime) 
                    values (@reportid,@pushinfo,12,'待签约',@zcid,@jjrdeptid,'',@createtime)";
                SqlParameter[] sqlparams1 = { new SqlParameter("@reportid", bbid),
                                           new SqlParameter("@pushinfo", pushinfo),
                                           new SqlParameter("@zcid", jjrid),
                                           new SqlParameter("@jjrdeptid", jjrdeptid),
                                           new SqlParameter("@createtime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                        };
                count = MultiDBHelperSQL<int>.ExcuteSql(sqlstr1, ct, sqlparams1);
                // The report moves to Step 14 '待开票'.
                sqlstr = "update Japi_NewHouseReport set NowStep = '待开票',Step = 14 where AutoID = @bbid";
                SqlParameter[] stepparams = { CreateParam("@bbid", bbid) };
                count = MultiDBHelperSQL<int>.ExcuteSql(sqlstr, ct, stepparams);
                // The log text is fixed and records the move from '待签约' to '待开票'.
                sqlstr = "insert into Japi_NewHouseUpdate (ReportID,Data,CreateID,CreateName,CreateTime) values (@bbid,'报备状态从【待签约】改变为【待开票】',@eid,@ename,@createtime)";
                SqlParameter[] logparams = { CreateParam("@bbid", bbid),
                                           CreateParam("@eid", eid),
                                           CreateParam("@ename", ename),
                                           CreateParam("@createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                        };
                count = MultiDBHelperSQL<int>.ExcuteSql(sqlstr, ct, logparams);
            }
            // On success this is the log insert's row count. The intermediate counts are
            // overwritten and not checked.
            return count;
        }
        /// <summary>
        /// 4030（新房报备）查看楼盘报备信息列表
        /// </summary>
        /// <param name="ct">城市</param>
        /// <param name="statu">用户查看 传0 经纪人查看 传 1</param>
        /// <param name="bbid">报备id</param>
        /// <returns>报备信息列表</returns>
        public static List<BaobeiInfoModel_ZC> NewBaobeidetail(string ct, string statu, string bbid)
        {
            string str = "";
            // dianhua is the phone of the first employee found among the comma-separated EmplID
            // values, split by F_SplitStr. xianshi is the building's isSeeAll flag, which decides
            // the phone masking below.
            str = @"select *,(select top(1) Phone from Employee with(nolock) where EmplID in (select Col from F_SplitStr(a.EmplID,','))) as dianhua,(select isSeeAll from Building with(nolock) where BuildID = a.BuildID) as xianshi from Japi_NewHouseReport as a with(nolock) where Autoid = @bbid";
            SqlParameter[] sqlparams = { CreateParam("@bbid", bbid) };
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(str, ct, sqlparams);
            List<BaobeiInfoModel_ZC> list = new List<BaobeiInfoModel_ZC>();
            foreach (DataRow dr in dt.Rows)
            {
                BaobeiInfoModel_ZC model = new BaobeiInfoModel_ZC();
                model.ReportID = dr["Autoid"].ToString();
                model.BuildName = dr["Buildname"].ToString();
                model.wylx = dr["wylx"].ToString();
                // Full buyer phones are shown once the report is past Step 5, or when statu is
                // "0". Otherwise they are shown only if the building's isSeeAll is 1.
                if (Convert.ToInt32(dr["step"]) > 5 || statu == "0")
                {
                    model.CusName1 = dr["Cusname1"].ToString();
                    model.CusTel1 = dr["Custel1"].ToString();
                    model.CusName2 = dr["Cusname2"].ToString();
                    model.CusTel2 = dr["Custel2"].ToString();
                    model.CusName3 = dr["Cusname3"].ToString();
                    model.CusTel3 = dr["Custel3"].ToString();
                }
                else
                {
                    if (dr["xianshi"].ToString() == "1")
                    {
                        model.CusName1 = dr["Cusname1"].ToString();
                        model.CusTel1 = dr["Custel1"].ToString();
                        model.CusName2 = dr["Cusname2"].ToString();
                        model.CusTel2 = dr["Custel2"].ToString();
                        model.CusName3 = dr["Cusname3"].ToString();
                        model.CusTel3 = dr["Custel3"].ToString();
                    }
                    else
                    {
                        model.CusName1 = dr["Cusname1"].ToString();
                        // The mask keeps the first three and last four characters. For example,
                        // "13812345678" becomes "138****5678". It needs at least four characters;
                        // an empty value stays empty.
                        model.CusTel1 = dr["Custel1"].ToString() == "" ? "" : dr["Custel1"].ToString().Substring(0,3) + "****" + dr["Custel1"].ToString().Substring(dr["Custel1"].ToString().Length - 4,4);
                        model.CusName2 = dr["Cusname2"].ToString();
                        model.CusTel2 = dr["Custel2"].ToString() == "" ? "" :dr["Custel2"].ToString().Substring(0, 3) + "****" + dr["Custel2"].ToString().Substring(dr["Custel2"].ToString().Length - 4, 4);
                        model.CusName3 = dr["Cusname3"].ToString();
                        model.CusTel3 = dr["Custel3"].ToString() == "" ? "" : dr["Custel3"].ToString().Substring(0, 3) + "****" + dr["Custel3"].ToString().Substring(dr["Custel3"].ToString().Length - 4, 4);
                    }
                }
                model.EmplName = dr["emplname"].ToString();
                model.Phone = dr["dianhua"].ToString();
                model.CreateTime = dr["Createtime"].ToString();
                // With statu "0", timeline rows are limited to Step 13 or below. Otherwise every
                // push-list row is included, in insertion order.
                if (statu == "0")
                {
                    str = "select * from Japi_NewHousePushList with(nolock) where ReportID = @bbid and Step <= 13 order by autoid";
                }
                else
                {
                    str = "select * from Japi_NewHousePushList with(nolock) where ReportID = @bbid order by autoid";
                }
                SqlParameter[] pushparams = { CreateParam("@bbid", bbid) };
                DataTable pushtable = MultiDBHelperSQL<DataTable>.GetTable(str, ct, pushparams);
                List<BaobeilcModel_ZC> list1 = new List<BaobeilcModel_ZC>();
                // Each push-list row becomes one timeline entry. Its step, label, time and Data
                // content are copied as stored, and it starts as not clickable with Flag "1".
                foreach (DataRow pushrow in pushtable.Rows)
                {
                    BaobeilcModel_ZC model1 = new BaobeilcModel_ZC();
                    model1.Lcid = pushrow["step"].ToString();
                    model1.StepName = pushrow["nowstep"].ToString();
                    model1.Lctime = pushrow["createtime"].ToString();
                    model1.Content = pushrow["data"].ToString();
                    model1.Isclick = "0";
                    model1.Flag = "1";
                    list1.Add(model1);
                }
                // The report's current step is appended as the last entry, with no time or
                // content. Push rows record the step being left, so this entry is the only one
                // showing where the report is now.
                BaobeilcModel_ZC model2 = new BaobeilcModel_ZC();
                model2.Lcid = dr["step"].ToString();
                model2.StepName = dr["nowstep"].ToString();
                model2.Lctime = "";
                model2.Content = "";
                model2.Isclick = "0";
                model2.Flag = "1";
                list1.Add(model2);

                // Every entry except the last is a past step and is relabeled. For example, Step 1
                // becomes '已确认', because NewBaobeiqueren writes Step 1 while moving the report to
                // 2.
                for (int i = 0; i < list1.Count; i++)
                {
                    if (i < list1.Count - 1)
                    {
                        if (list1[i].Lcid == "1")
                        {
                            list1[i].StepName = "已确认";
                        }
                        if (list1[i].Lcid == "2")
                        {
                            list1[i].StepName = "已报备";
                        }
                        if (list1[i].Lcid == "3")
                        {
                            list1[i].StepName = "已审核";
                        }
                        if (list1[i].Lcid == "4")
                        {
                            // A Step 4 entry takes over the content of the entry before it, and
                            // that earlier entry is cleared. A Step 4 entry at the head of the
                            // list has no previous entry to read.
                            list1[i].Content = list1[i - 1].Content;
                            list1[i - 1].Content = "";
                        }
                        // A past Step 11 is the subscription AddRengou recorded. It becomes
                        // clickable, with a link text that leads to SelectBblistDetail with lcid
                        // "11".
                        if (list1[i].Lcid == "11")
                        {
                            list1[i].Content = "查看认购信息";
                            list1[i].StepName = "已认购";
                            list1[i].Isclick = "1";
                        }
                        // A Step 12 followed directly by 13 keeps the label '待签约'. Otherwise it is
                        // shown as signed and clickable, with SelectBblistDetail serving lcid
                        // "12".
                        if (list1[i].Lcid == "12")
                        {
                            if (list1[i + 1].Lcid == "13")
                            {
                                list1[i].StepName = "待签约";
                            }
                            else
                            {
                                list1[i].Content = "查看签约信息";
                                list1[i].StepName = "已签约";
                                list1[i].Isclick = "1";
                            }

                        }
                        // A past Step 16 becomes clickable to show the delivery record, which
                        // SelectBblistDetail serves for lcid "16".
                        if (list1[i].Lcid == "16")
                        {
                            list1[i].Content = "查看送达信息";
                            list1[i].Isclick = "1";
                        }

                    }
                    else
                    {
                        // For the current step, Flag is set to "0" when the step is 4, 10 or 13. A
                        // current Step 4 also takes over the previous entry's content.
                        if (list1[i].Lcid == "4")
                        {
                            list1[i].Flag = "0";
                            list1[i].Content = list1[i - 1].Content;
                            list1[i - 1].Content = "";
                        }
                        if (list1[i].Lcid == "10")
                        {
                            list1[i].Flag = "0";
                        }
                        if (list1[i].Lcid == "13")
                        {
                            list1[i].Flag = "0";
                        }
                    }
                }
                List<BaobeilcModel_ZC> newlist = new List<BaobeilcModel_ZC>();
                if (statu == "0")
                {
                    for (int i = 0; i < list1.Count; i++)
                    {
                        // With statu "0", only entries whose numeric step is below the
                        // StepName.待开票 value are kept. Lcid is parsed with Convert.ToInt32, so
                        // every step value must be numeric.
                        if (Convert.ToInt32(list1[i].Lcid) < (int)StepName.待开票)
                        {
                            newlist.Add(list1[i]);
                        }
                    }
                }
                else
                {
                    newlist = list1;
                }
                model.list = newlist;
                list.Add(model);
            }
            // One model is produced per matching report. For a single AutoID the list holds one
            // item, or none when the id is unknown.
            return list;
        }
        /// <summary>
        /// 查看报备单详情-列表（认购，签约，送达）
        /// </summary>
        /// <param name="ct">城市</param>
        /// <param name="bbid">报备id</param>
        /// <param name="lcid">流程id</param>
        public static object SelectBblistDetail(string ct, string bbid, string lcid, string vir)
        {
            // lcid chooses which detail to return: "11" gives the subscription rows, "12" the
            // signing rows and "16" the delivery rows. The return type is object, so the caller
            // must cast to the list type that matches the lcid it sent.
            if (lcid == "11")
            {
                #region 认购
                string str = "select * from Japi_NewHouseRGInfo with(nolock) where reportid = @bbid";
                SqlParameter[] sqlparams = { CreateParam("@bbid", bbid) };
                DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(str, ct, sqlparams);
                List<RengouModel_ZC> list = new List<RengouModel_ZC>();
                foreach (DataRow dr in dt.Rows)
                {
                    RengouModel_ZC model = new RengouModel_ZC();
                    model.Aotuid = dr["Autoid"].ToString();
                    model.Reportid = dr["Reportid"].ToString();
                    model.Rgje = dr["Rgje"].ToString();
                    model.Dzid = dr["Dzid"].ToString();
                    model.Dzname = dr["Dzname"].ToString();
                    model.Dyname = dr["Dyname"].ToString();
                    model.Fhid = dr["Fhid"].ToString();
                    model.Fhname = dr["Fhname"].ToString();
                    model.Zdyfh = dr["Zdyfh"].ToString();
                    model.Rgxm = dr["Rgxm"].ToString();
                    model.Rgtel = dr["Rgtel"].ToString();
                    model.Rgidcard = dr["Rgidcard"].ToString();
                    model.Rgaddr = dr["Rgaddr"].ToString();
                    model.Createid = dr["Createid"].ToString();
                    model.Createname = dr["Createname"].ToString();
                    model.Createtime = dr["Createtime"].ToString();
                    list.Add(model);
                }
                return list; 
                #endregion
            }
            else if (lcid == "12")
            {
                #region 签约
                string str = "select * from Japi_NewHouseInfo with(nolock) where reportid = @bbid";
                SqlParameter[] sqlparams = { CreateParam("@bbid", bbid) };
                DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(str, ct, sqlparams);
                List<QianyueModel_ZC> list = new List<QianyueModel_ZC>();
                foreach (DataRow dr in dt.Rows)
                {
                    QianyueModel_ZC model = new QianyueModel_ZC();
                    model.Aotuid = dr["Autoid"].ToString();
                    model.Reportid = dr["Reportid"].ToString();
                    model.Rgje = dr["Rgje"].ToString();
                    model.Dzid = dr["Dzid"].ToString();
                    model.Dzname = dr["Dzname"].ToString();
                    model.Dyname = dr["Dyname"].ToString();
                    model.Fhid = dr["Fhid"].ToString();
                    model.Fhname = dr["Fhname"].ToString();
                    model.Zdyfh = dr["Zdyfh"].ToString();
                    model.Qyje = dr["Qyje"].ToString();
                    model.Rgxm = dr["Rgxm"].ToString();
                    model.Rgtel = dr["Rgtel"].ToString();
                    model.Rgidcard = dr["Rgidcard"].ToString();
                    model.Rgaddr = dr["Rgaddr"].ToString();
                    model.Createid = dr["Createid"].ToString();
                    model.Createname = dr["Createname"].ToString();
                    model.Createtime = dr["Createtime"].ToString();
                    list.Add(model);
                }
                return list;
                #endregion
            }
            else if(lcid == "16")
            {
                #region 送达
                string str = "select * from Japi_NewHouseBill with(nolock) where reportid = @bbid";
                SqlParameter[] sqlparams = { CreateParam("@bbid", bbid) };
                DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(str, ct, sqlparams);
                List<SongdaModel_ZC> list = new List<SongdaModel_ZC>();
                foreach (DataRow dr in dt.Rows)
                {
                    SongdaModel_ZC model = new SongdaModel_ZC();
                    model.Autoid = dr["Autoid"].ToString();
                    model.Reportid = dr["Reportid"].ToString();
                    model.Addr = dr["Addr"].ToString();
                    model.Createid = dr["Createid"].ToString();
                    model.Createname = dr["Createname"].ToString();
                    model.Createtime = dr["Createtime"].ToString();
                    // The image path is vir, then NewHouseBill, the report id and 1.png, joined
                    // with backslashes. For example, vir "V" and report 42 give
                    // "V\NewHouseBill\42\1.png".
                    model.Url = vir + @"\NewHouseBill\" + dt.Rows[0]["reportId"].ToString() + @"\1.png";
                    list.Add(model);
                }
                return list; 
                #endregion
            }
            else
            {
                // Any other lcid returns null.
                return null;
            }
        }
        /// <summary>
        /// 置业顾问对报备单进行确认
        /// </summary>
        /// <param name="bbids">报备ids</param>
        /// <param name="eid">操作人</param>
        /// <param name="ct">城市</param>
        /// <returns>1 成功</returns>
        public static int NewBaobeiqueren(string bbids,string eid,string ct)
        {
            // Ids are processed independently. A failure on one does not stop the others, but
            // the result is 0.
            string[] arr = bbids.Split(',');
            string sqlstr = "";
            int i = 0;
            int result = 1;
            string sms = "";
            DataTable dt  = null;
            foreach(string bbid in arr)
            {
                i = 0;
                // Confirmation moves each report to Step 2 '待报备'.
                sqlstr = "update Japi_NewHouseReport set Step = 2,NowStep = '待报备' where AutoID = @bbid";
                try
                {
                    SqlParameter[] updateparams = { CreateParam("@bbid", bbid) };
                    // An update exception counts as no change, so no push is sent for that id, and
                    // the result becomes 0.
                    i = MultiDBHelperSQL<int>.ExcuteSql(sqlstr, ct, updateparams);
                }
                catch (Exception)
                {
                    i = 0;
                    result = 0;
                }
                if (i > 0)
                {
                    sqlstr = "select EmplID,BuildName,CusName1,DeptName from Japi_NewHouseReport with(nolock) where AutoID = @bbid";
                    SqlParameter[] selectparams = { CreateParam("@bbid", bbid) };
                    dt = MultiDBHelperSQL<DataTable>.GetTable(sqlstr, ct, selectparams);
                    // EmplID may hold several comma-separated agent ids, and each gets the same
                    // message.
                    string[] jjrids = dt.Rows[0]["EmplID"].ToString().Split(',');
                    sms = "您在【" + dt.Rows[0]["BuildName"].ToString() + "】报备的客户【" + dt.Rows[0]["CusName1"].ToString() + "】状态已更新至【待报备】";
                    foreach (string jjremplid in jjrids)
                    {
                        try
                        {
                            JPushSend.SendMsg(sms, jjremplid, Convert.ToInt32(bbid), ct, "1", "10000");
                        }
                        catch (Exception)
                        {

                        }
                    }
                    // ToDeptID is filled from the report's DeptName column. This push-list row,
                    // unlike those written by the other methods, stores a department name there.
                    SqlParameter[] pushparams = { CreateParam("@reportid", bbid),
                                           CreateParam("@pushinfo", sms),
                                           CreateParam("@toemplid", dt.Rows[0]["EmplID"].ToString()),
                                           CreateParam("@todeptid", dt.Rows[0]["DeptName"].ToString()),
                                           CreateParam("@createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                        };
                    // The row is written at Step 1 '待确认', the step being left. Exceptions from the
                    // lookup or this insert are not caught and end the whole call, including the
                    // remaining ids.
                    i = MultiDBHelperSQL<int>.ExcuteSql("insert into Japi_NewHousePushList (ReportID,PushInfo,Step,NowStep,ToEmplID,ToDeptID,Data,CreateTime) values (@reportid,@pushinfo,1,'待确认',@toemplid,@todeptid,'',@createtime)", ct, pushparams);
                }
            }
            // result is 1 unless some update threw. Ids whose update changed no row are skipped
            // without lowering it.
            return result;
        }
        /// <summary>
        /// 报备查询接口
        /// </summary>
        public static JJRReportList SelectReport(JJRReportList jl, string ct)
        {
            JJRReportList report = new JJRReportList();
            string custel = "";
            // Each non-empty phone is appended with a leading comma, and a final comma closes the
            // list. For example, CusTel1 "111" and CusTel3 "333" give ",111,333,".
            if (jl.CusTel1 != "")
            {
                custel += "," + jl.CusTel1;
            }
            if (jl.CusTel2 != "")
            {
                custel += "," + jl.CusTel2;
            }
            if (jl.CusTel3 != "")
            {
                custel += "," + jl.CusTel3;
            }
            custel += ",";
            // jl.BuildName is bound to @buildid and compared with the BuildID column.
            SqlParameter[] countparams = { CreateParam("@buildid", jl.BuildName), CreateParam("@custel", custel) };
            // charindex(column, @custel) > 0 is true when a stored phone occurs in the comma list.
            // In SQL Server, an empty or NULL stored phone gives 0 or NULL, so empty slots never
            // match.
            int i = Convert.ToInt32(MultiDBHelperSQL<DataTable>.GetTable("select count(1) as counts from Japi_NewHouseReport with(nolock) where BuildID = @buildid and (charindex(CusTel1,@custel) > 0 or charindex(CusTel2,@custel) > 0 or charindex(CusTel3,@custel) > 0)", ct, countparams).Rows[0]["counts"].ToString());
            if (i > 0)
            {
                SqlParameter[] selectparams = { CreateParam("@buildid", jl.BuildName), CreateParam("@custel", custel) };
                // Only the first matching report is examined, to find out which of the caller's
                // phones collided.
                DataTable dt = MultiDBHelperSQL<DataTable>.GetTable("select top(1) CusTel1,CusTel2,CusTel3 from Japi_NewHouseReport with(nolock) where BuildID = @buildid and (charindex(CusTel1,@custel) > 0 or charindex(CusTel2,@custel) > 0 or charindex(CusTel3,@custel) > 0)", ct, selectparams);
                foreach (DataRow dr in dt.Rows)
                {
                    // The nine checks compare each stored phone slot with each of the caller's
                    // phones, in order. The first hit copies the caller's name and phone into
                    // CusName1 and CusTel1 of the result and stops.
                    if (dr["CusTel1"].ToString() == jl.CusTel1 && jl.CusTel1 != "")
                    {
                        report.CusName1 = jl.CusName1;
                        report.CusTel1 = jl.CusTel1;
                        break;
                    }
                    if (dr["CusTel1"].ToString() == jl.CusTel2 && jl.CusTel2 != "")
                    {
                        report.CusName1 = jl.CusName2;
                        report.CusTel1 = jl.CusTel2;
                        break;
                    }
                    if (dr["CusTel1"].ToString() == jl.CusTel3 && jl.CusTel3 != "")
                    {
                        report.CusName1 = jl.CusName3;
                        report.CusTel1 = jl.CusTel3;
                        break;
                    }
                    if (dr["CusTel2"].ToString() == jl.CusTel1 && jl.CusTel1 != "")
                    {
                        report.CusName1 = jl.CusName1;
                        report.CusTel1 = jl.CusTel1;
                        break;
                    }
                    if (dr["CusTel2"].ToString() == jl.CusTel2 && jl.CusTel2 != "")
                    {
                        report.CusName1 = jl.CusName2;
                        report.CusTel1 = jl.CusTel2;
                        break;
                    }
                    if (dr["CusTel2"].ToString() == jl.CusTel3 && jl.CusTel3 != "")
                    {
                        report.CusName1 = jl.CusName3;
                        report.CusTel1 = jl.CusTel3;
                        break;
                    }
                    if (dr["CusTel3"].ToString() == jl.CusTel1 && jl.CusTel1 != "")
                    {
                        report.CusName1 = jl.CusName1;
                        report.CusTel1 = jl.CusTel1;
                        break;
                    }
                    if (dr["CusTel3"].ToString() == jl.CusTel2 && jl.CusTel2 != "")
                    {
                        report.CusName1 = jl.CusName2;
                        report.CusTel1 = jl.CusTel2;
                        break;
                    }
                    if (dr["CusTel3"].ToString() == jl.CusTel3 && jl.CusTel3 != "")
                    {
                        report.CusName1 = jl.CusName3;
                        report.CusTel1 = jl.CusTel3;
                        break;
                    }
                }
                // ReportID is used as a flag, not an id: 1 means at least one report on this
                // building already carries one of these phones, and 0 means none does.
                report.ReportID = 1;
            }
            else
            {
                report.ReportID = 0;
            }

            return report;
        }
        /// <summary>
        /// 报备历史记录
        /// </summary>
        public static IList<Baobeilishi> Baobeilishi(string eid,string type,string city, BBHistoryInfo query)
        {
            IList<Baobeilishi> list = new List<Baobeilishi>();
            string strwhere = "";
            List<SqlParameter> sqlparams = new List<SqlParameter>();
            // @eid is used by both queries below: as CEmplID for type "1", otherwise as ZCID.
            sqlparams.Add(CreateParam("@eid", eid));
            
            // Only one filter applies, in priority order: customer name, then phone, then employee
            // name. Each is a contains match on all three buyer slots where relevant.
            if (query != null && !string.IsNullOrEmpty(query.cusname))
            {
                strwhere += " and (CusName1 like @cusname or CusName2 like @cusname or CusName3 like @cusname) ";
                sqlparams.Add(CreateParam("@cusname", "%" + query.cusname + "%"));
            }
            else if (query != null && !string.IsNullOrEmpty(query.cusphone))
            {
                strwhere += " and (CusTel1 like @cusphone or CusTel2 like @cusphone or CusTel3 like @cusphone) ";
                sqlparams.Add(CreateParam("@cusphone", "%" + query.cusphone + "%"));
            }
            else if (query != null && !string.IsNullOrEmpty(query.emplname))
            {
                strwhere += " and EmplName like @emplname ";
                sqlparams.Add(CreateParam("@emplname", "%" + query.emplname + "%"));
            }
            if (type == "1")
            {
                // Type "1" lists the reports whose CEmplID is this employee, the referrer
                // AddBaobei stores. jjrname is the employee's own name, repeated on every row.
                DataTable dt = MultiDBHelperSQL<DataTable>.GetTable("select CompanyName,BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select EmplName from Employee with(nolock) where EmplID = @eid) as jjrname,(select EmplName from Employee as e   with(nolock) where   e.EmplID = a.ZCID) as Zcname,CreateTime,AutoID from Japi_NewHouseReport as a with(nolock) where CEmplID = @eid " + strwhere + " order by a.createtime desc,AutoID desc", city, sqlparams.ToArray());
                foreach (DataRow dr in dt.Rows)
                {
                    Baobeilishi model = new Baobeilishi();
                    model.Qudao = dr["CompanyName"].ToString();
                    model.Buildname = dr["BuildName"].ToString();
                    model.Kehuname1 = dr["CusName1"].ToString();
                    model.Kehuphone1 = dr["CusTel1"].ToString();
                    model.Kehuname2 = dr["CusName2"].ToString();
                    model.Kehuphone2 = dr["CusTel2"].ToString();
                    model.Kehuname3 = dr["CusName3"].ToString();
                    model.Kehuphone3 = dr["CusTel3"].ToString();
                    model.Jjrname = dr["jjrname"].ToString();
                    model.Zcname = dr["Zcname"].ToString();
                    model.Createtime = dr["CreateTime"].ToString();
                    model.AutoID = Convert.ToInt32(dr["AutoID"].ToString());
                    list.Add(model);
                }
            }
            else
            {
                // Other types list the reports assigned to this employee as consultant. Newest
                // first, with AutoID breaking ties.
                DataTable dt = MultiDBHelperSQL<DataTable>.GetTable("select CompanyName,BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,EmplID,(select EmplName from Employee as e  with(nolock) where  e.EmplID = a.ZCID) as Zcname,CreateTime,AutoID from Japi_NewHouseReport as a  with(nolock) where  ZCID = @eid " + strwhere + " order by a.createtime desc,AutoID desc", city, sqlparams.ToArray());
                foreach (DataRow dr in dt.Rows)
                {
                    Baobeilishi model = new Baobeilishi();
                    model.Qudao = dr["CompanyName"].ToString();
                    model.Buildname = dr["BuildName"].ToString();
                    model.Kehuname1 = dr["CusName1"].ToString();
                    model.Kehuphone1 = dr["CusTel1"].ToString();
                    model.Kehuname2 = dr["CusName2"].ToString();
                    model.Kehuphone2 = dr["CusTel2"].ToString();
                    model.Kehuname3 = dr["CusName3"].ToString();
                    model.Kehuphone3 = dr["CusTel3"].ToString();
                    model.Jjrname = dr["emplid"].ToString();
                    // One trailing comma is removed before splitting. For example, "101,102,"
                    // becomes "101,102".
                    if (model.Jjrname.EndsWith(","))
                    {
                        model.Jjrname = model.Jjrname.Substring(0, model.Jjrname.Length - 1);
                    }
                    string jjrname = "";
                    if (!string.IsNullOrEmpty(model.Jjrname))
                    {
                        SqlParameter[] emplparams = { CreateParam("@emplids", model.Jjrname) };
                        // Each listed agent id is resolved to a name. Names are joined with a
                        // trailing comma, such as "X,Y,". An empty EmplID gives an empty Jjrname.
                        foreach (DataRow dr1 in MultiDBHelperSQL<DataTable>.GetTable("select emplname from employee  with(nolock) where  emplid in (select Col from F_SplitStr(@emplids,','))", city, emplparams).Rows)
                        {
                            jjrname = jjrname + dr1["emplname"].ToString() + ",";
                        }
                    }
                    model.Jjrname = jjrname;
                    model.Zcname = dr["Zcname"].ToString();
                    model.Createtime = dr["CreateTime"].ToString();
                    model.AutoID = Convert.ToInt32(dr["AutoID"].ToString());
                    list.Add(model);
                }
            }           
            return list;
        }
        /// <summary>
        /// Records one handler for a report, together with his department at each level of the
        /// hierarchy. Calling it twice for the same report and employee adds only one row.
        /// </summary>
        public static void AddJbr(int emplid,int bbid,string city)
        {
            // The employee's DeptTree is matched against every department whose own DeptTree is a
            // prefix of it, once for each level name ('门店', '区域', '大区', '战区'). A level with no
            // such ancestor keeps its initial 0, and an unknown employee still gets a row filled
            // with zeros.
            string sqlstr = @" declare @zqdeptid int = 0,@dqdeptid int = 0,@qydeptid int = 0,@mddeptid int = 0,@deptid int = 0,@positiid int = 0,@depttree varchar(60)
 
            if not exists(select 1 from Japi_XfJbr  with(nolock) where  BbID = @bbid and EmplID = @emplid)
            begin
        select @positiid = PositiID, @deptid = DeptID from Employee  with(nolock) where  EmplID = @emplid
        select @depttree = DeptTree from Department  with(nolock) where  DeptID = @deptid
        select @mddeptid = DeptID from Department  with(nolock) where  @depttree like DeptTree +'%' and DeptLevel = '门店'
        select @qydeptid = DeptID from Department  with(nolock) where  @depttree like DeptTree +'%' and DeptLevel = '区域'
        select @dqdeptid = DeptID from Department  with(nolock) where  @depttree like DeptTree +'%' and DeptLevel = '大区'
        select @zqdeptid = DeptID from Department  with(nolock) where  @depttree like DeptTree +'%' and DeptLevel = '战区'
        insert into Japi_XfJbr(BbID, ZqDeptID, DqDeptID, QyDeptID, MdDeptID, DeptID, EmplID, PositiID)
        values(@bbid, @zqdeptid, @dqdeptid, @qydeptid, @mddeptid, @deptid, @emplid, @positiid)
            end";
            SqlParameter[] parm = {
                    new SqlParameter("@bbid", bbid),
                    new SqlParameter("@emplid", emplid)
            };
            MultiDBHelperSQL<int>.ExcuteSql(sqlstr, city, parm);
        }
        /// <summary>
        /// Returns the whole report row mapped to NHReportModel. Index 0 is taken without checking
        /// the count, so the report must exist.
        /// </summary>
        public static NHReportModel SelectReportInfo(int autoid, string city)
        {
            string sqlstr = " select * from Japi_NewHouseReport with(nolock) where AutoID = @autoid ";
            SqlParameter[] parm = {
                    new SqlParameter("@autoid", autoid)
            };
            return MultiDBHelperSQL<NHReportModel>.ExcuteQuery(sqlstr, city, parm)[0];
        }

        public static IList<Employee> GetEmplAndZc(int bbid, string city,string type="")
        {
            // The report's EmplID string, separated by ';' or ',', is turned into XML nodes and
            // split. For example, "101;102" becomes <n>101</n><n>102</n>. The employees matched
            // are those ids plus the report's ZCID.
            string sqlstr = @" select * from Employee with(nolock) where EmplID in (SELECT b.vv FROM(SELECT CONVERT(XML,'<n>'+REPLACE(REPLACE(EmplID,';',','),',','</n><n>')+'</n>') AS xmlval FROM Japi_NewHouseReport WHERE AutoID =  @autoid)  a CROSS APPLY(SELECT k.n.value('.', 'nvarchar(80)') vv FROM a.xmlval.nodes('n') k(n)) b) or EmplID = (select ZCID from Japi_NewHouseReport  with(nolock) where  AutoID = @autoid) ";
            if(type == "签约")
            {
                // For "签约", the people returned are instead the handlers AddJbr recorded for this
                // report in Japi_XfJbr.
                sqlstr = @" select * from Employee with(nolock) where EmplID in(select EmplID from Japi_XfJbr  with(nolock) where  BbID = @autoid) ";
            }
            SqlParameter[] parm = {
                    new SqlParameter("@autoid", bbid)
            };
            return MultiDBHelperSQL<Employee>.ExcuteQuery(sqlstr, city, parm);
        }
        public static int AddFj(int bbid, string taskid,string taskname, string wjm, string xtwjm, string createrid, string creater, string city)
        {
            // The attachment row takes the server time in style 120 (yyyy-mm-dd hh:mi:ss), file
            // type 'JPG' and Degree 0. WorkID is the report id and Fjmc the task name, the two
            // keys GetFjinfo searches by.
            string sqlstr = @" declare @now varchar(20) = convert(varchar(20),getdate(),120)
                                insert into FjInfo(TaskID,WorkID,Fjmc,Wjm,Wjlx,Xtwjm,Degree,CreaterID,Creater,CreateTime)
                                values(@taskid, @bbid, @taskname, @wjm, 'JPG', @xtwjm, 0, @createrid, @creater, @now) ";
            // ".JPG" is appended to the stored system file name. For example, xtwjm "abc" is
            // stored as "abc.JPG".
            SqlParameter[] parm = {
                    new SqlParameter("@bbid", bbid),
                    new SqlParameter("@taskname", taskname),
                    new SqlParameter("@wjm", wjm),
                    new SqlParameter("@xtwjm", xtwjm+ ".JPG"),
                    new SqlParameter("@createrid", createrid),
                    new SqlParameter("@creater", creater),
                    new SqlParameter("@taskid", taskid)
            };
            return MultiDBHelperSQL<int>.ExcuteSql(sqlstr, city, parm);
        }
        public static TaskType GetTaskTypeInfo(string taskname, string city)
        {
            string sqlstr = @" select * from TaskType with(nolock) where TaskName = @taskname ";
            SqlParameter[] parm = {
                    new SqlParameter("@taskname", taskname)
            };
            // The first task type with this exact name is returned, or null when there is none.
            IList<TaskType> list = MultiDBHelperSQL<TaskType>.ExcuteQuery(sqlstr, city, parm);
            if(list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
        public static IList<Employee> GetPtsy(string city,string emplname)
        {
            // At most ten active employees with this exact position name are returned, ordered by
            // name.
            string sqlstr = " select top 10 * from Employee with(nolock)  where PositionName = '新房平台商务专员' and Statu = '' ";
            if (!string.IsNullOrEmpty(emplname))
            {
                sqlstr += " and emplname like @emplname ";
            }
            sqlstr += " order by emplname ";
            // @emplname is always passed, even when the SQL does not use it. A null name gives
            // "%%".
            SqlParameter[] parm = {
                    CreateParam("@emplname", "%" + emplname + "%")
            };
            return MultiDBHelperSQL<Employee>.ExcuteQuery(sqlstr, city, parm);
        }
        public static IList<DepartmentModel> GetDept(string city,string parentid)
        {
            // Active departments are returned, and children of parentid only when one is given.
            // CreateParam sends a null parentid as an empty string, which is not used because the
            // clause is then absent.
            string sqlstr = " select * from Department with(nolock)  where Statu = '' ";
            if (!string.IsNullOrEmpty(parentid))
            {
                sqlstr += " and ParentID = @parentid";
            }
            SqlParameter[] parm = {
                    CreateParam("@parentid", parentid)
            };
            return MultiDBHelperSQL<DepartmentModel>.ExcuteQuery(sqlstr, city, parm);
        }
        public static IList<Employee> GetAllEmpl(string city, string deptid,string name="")
        {
            // Without a name search, up to 100 employees are returned. With one, only 10 are. top
            // is an int, so it is safe to join into the SQL text.
            int top = 100;
            if (!string.IsNullOrEmpty(name))
            {
                top = 10;
            }
            string sqlstr = " select top " + top + " *,(select DeptName from Department with(nolock)  where DeptID = e.DeptID) DeptName from Employee e  with(nolock)  where e.Statu in ('','见习') ";
            // The department filter wins over the name filter. The name is matched against both
            // EmplName and Pinyin. Employees with Statu '' or '见习' are included.
            if (!string.IsNullOrEmpty(deptid))
            {
                sqlstr += " and DeptID = @deptid";
            }else if (!string.IsNullOrEmpty(name))
            {
                sqlstr += " and (EmplName like @name or Pinyin like @name )";
            }
            SqlParameter[] parm = {
                    CreateParam("@deptid", deptid),
                    CreateParam("@name", "%" + name + "%")
            };
            return MultiDBHelperSQL<Employee>.ExcuteQuery(sqlstr, city, parm);
        }
        public static IList<Xfejfx> GetAllFx(string city,string gsmc)
        {
            // Only approved ('审批完成') entries are searched, by company name, and at most ten are
            // returned, ordered by Gsmc.
            string sqlstr = " SELECT top 10 * FROM dbo.Xfejfx with(nolock)  WHERE ProcessStatu = '审批完成' ";
            if (!string.IsNullOrEmpty(gsmc))
            {
                sqlstr += " and Gsmc like @gsmc ";
            }
            sqlstr += " order by Gsmc ";
            SqlParameter[] parm = {
                    CreateParam("@gsmc", "%" + gsmc + "%")
            };
            return MultiDBHelperSQL<Xfejfx>.ExcuteQuery(sqlstr,city,parm);
        }
        public static NewBuild GetBuild(int buildid,string city)
        {
            string sqlstr = " select * from Building with(nolock)  where BuildID = @buildid ";
            SqlParameter[] parm = {
                    new SqlParameter("@buildid", buildid)
            };
            // Index 0 is taken without a check, so the building must exist.
            return MultiDBHelperSQL<NewBuild>.ExcuteQuery(sqlstr,city,parm)[0];
        }
        public static string GetBKSJ(string bbid,string city)
        {
            string re = "";
            // This finds the latest log row with exactly this status text and returns its
            // CreateTime. It returns an empty string when there is none.
            string sqlstr = "  select top 1 CreateTime from Japi_NewHouseUpdate with(nolock)  where ReportID= @autoid and Data = '报备状态从【已核实】改变为【已办卡】' order by CreateTime desc ";
            SqlParameter[] parm = {
                    new SqlParameter("@autoid", bbid)
            };
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(sqlstr,city,parm);
            if(dt!=null && dt.Rows.Count > 0)
            {
                re = dt.Rows[0]["CreateTime"].ToString();
            }
            return re;
        }
        public static Employee GetKfsZygw(int buildid,string city)
        {
            string sqlstr = " select * from BuildKfsEmpl with(nolock)  where BuildID = @buildid ";
            SqlParameter[] parm = {
                    new SqlParameter("@buildid", buildid)
            };
            // Rows from BuildKfsEmpl are mapped as Employee. The first one is returned, or null
            // when the building has none.
            IList<Employee> re = MultiDBHelperSQL<Employee>.ExcuteQuery(sqlstr, city, parm);
            if(re != null && re.Count > 0)
            {
                return re[0];
            }
            return null;
        }
        public static string GetUpdItem(string bbid,string item,string type, string city)
        {
            string re = "";
            // The table is chosen from two fixed names only. "签约" selects the signing table;
            // anything else selects the subscription table.
            string tablename = " Japi_NewHouseRGInfo ";

            if(type == "签约")
            {
                tablename = " Japi_NewHouseInfo ";
            }
            // QUOTENAME brackets the column name so it is read as one identifier. The report id
            // goes through sp_executesql as an nvarchar(50) parameter. The result column is named
            // after item, which is why it is read back by that name.
            string sqlstr = " declare @sql nvarchar(max) = N' select ' + QUOTENAME(@item) + N' from ' + @tablename + N'  where ReportID = @reportid '; exec sp_executesql @sql, N'@reportid nvarchar(50)', @reportid = @bbid ";
            SqlParameter[] parm = {
                    new SqlParameter("@item", item),
                    new SqlParameter("@tablename", tablename),
                    new SqlParameter("@bbid", bbid)
            };
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(sqlstr, city, parm);
            if(dt != null && dt.Rows.Count > 0)
            {
                re = dt.Rows[0][item].ToString();
            }
            return re;
        }
        /// <summary>
        /// A field edit runs in two steps: Usp_BbToXfxx_Update first, then the same column in the
        /// table chosen by type. The second step runs only if the procedure reports no error.
        /// </summary>
        public static void UpdXinfangItem(string bbid,string columnsname,string newvalue,string createrid,string type, string city,out string msg)
        {
            msg = "";
            try
            {
                // @ErrorInfo is the last parameter and is set to Output. Any text in it stops the
                // local update and is returned through msg.
                SqlParameter[] outps = new SqlParameter[]{
                     new SqlParameter("@BbID", bbid),
                     new SqlParameter("@ColumnsName", columnsname),
                     new SqlParameter("@NewValue", newvalue),
                     new SqlParameter("@CreaterID", createrid),
                     new SqlParameter("@Type", type),
                     new SqlParameter("@ErrorInfo", SqlDbType.VarChar,100)
                };
                outps[outps.Length - 1].Direction = ParameterDirection.Output;
                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("Usp_BbToXfxx_Update", city, outps);
                msg = outps[outps.Length - 1].Value.ToString();
                if (string.IsNullOrEmpty(msg))
                {
                    string tablename = " Japi_NewHouseRGInfo ";

                    if (type == "签约")
                    {
                        tablename = " Japi_NewHouseInfo ";
                    }
                    // The update is built like GetUpdItem's select. The new value is passed as
                    // nvarchar(max) and converted by SQL Server to the column's type. The two
                    // statements are not in a shared transaction.
                    string sqlstr = " declare @sql nvarchar(max) = N' update ' + @tablename + N' set ' + QUOTENAME(@item) + N' = @value  where ReportID = @reportid '; exec sp_executesql @sql, N'@value nvarchar(max), @reportid nvarchar(50)', @value = @newvalue, @reportid = @bbid ";
                    SqlParameter[] parm = {
                    new SqlParameter("@tablename", tablename),
                    new SqlParameter("@item", columnsname),
                    new SqlParameter("@newvalue", newvalue),
                    new SqlParameter("@bbid", bbid)
                };
                    MultiDBHelperSQL<int>.ExcuteSql(sqlstr, city, parm);
                }
            }catch(Exception ex)
            {
                // Exceptions are not rethrown. A non-empty msg is the only sign of failure, and
                // the procedure's work may already be committed.
                msg = ex.Message;
            }           
        }
        public static void ReMakeCard(string reportid, string city)
        {
            // This returns the report to Step 7 '已核实', the state UpdateDaikan sets. No push or log
            // row is written.
            string sqlstr = " update Japi_NewHouseReport set step = 7,nowstep = '已核实' where Autoid = @reportid ";
            SqlParameter[] parm = {
                    new SqlParameter("@reportid", reportid)
            };
            MultiDBHelperSQL<int>.ExcuteSql(sqlstr, city, parm);
        }
        public static IList<FjInfo> GetFjinfo(string bbid,string city,string type)
        {
            // Attachments are matched by WorkID (the report id) and Fjmc (the task name), as AddFj
            // stores them. FtpName is the TaskFtp of the first task type with that name.
            string sqlstr = " select *,(select top 1 TaskFtp from TaskType with(nolock)  where TaskName = @taskname) FtpName from FjInfo where WorkID = @bbid and Fjmc = @taskname ";
            SqlParameter[] parm = {
                    new SqlParameter("@taskname", type),
                    new SqlParameter("@bbid", bbid)
            };
            return MultiDBHelperSQL<FjInfo>.ExcuteQuery(sqlstr,city,parm);
        }
        public static string GetImidByEmplID(string emplid,string city,string type = "gfb")
        {
            string sqlstr = " select * from Employee with(nolock)  where EmplID = @emplid ";
            SqlParameter[] parm = {
                    new SqlParameter("@emplid", emplid)
            };
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(sqlstr, city, parm);
            // This returns the employee's im_id, or an empty string when no employee row exists.
            if(dt == null || dt.Rows.Count == 0)
            {
                return "";
            }
            else
            {
                return dt.Rows[0]["im_id"].ToString();
            }
        }
        public static IList<SELNONO.APP.Domain.Employee> GetFWEmpl(string city,string emplname="")
        {
            // This returns up to ten active employees with this exact position name. Unlike
            // GetPtsy, it has no ORDER BY.
            string sqlstr = " select top 10 * from Employee with(nolock)  where PositionName = '合同管理部经理' and Statu = '' ";
            if (!string.IsNullOrEmpty(emplname))
            {
                sqlstr += " and EmplName like @emplname ";
            }
            SqlParameter[] parm = {
                    CreateParam("@emplname", "%" + emplname + "%")
            };
            return MultiDBHelperSQL<SELNONO.APP.Domain.Employee>.ExcuteQuery(sqlstr, city, parm);
        }
        /// <summary>
        /// 创建参数，空值按空字符串处理
        /// </summary>
        private static SqlParameter CreateParam(string name, object value)
        {
            // Because value is typed object, the SqlParameter(string, object) constructor is
            // always chosen, even for an int such as 0. A null value is sent as an empty string,
            // never DBNull.
            return new SqlParameter(name, value ?? "");
        }
        #endregion

    }
}
