/*
 * Serves the data access for new-house customer reports. It lists reports for an employee or for a
 * manager's departments, records step changes together with their push and log rows, builds
 * notification text, and runs a few lookups. Each query method builds a parameterized SQL batch
 * and passes it, with the city string that names the target database, to MultiDBHelperSQL. A step
 * change first calls getUpdateInfo for the log text and the next step, then updateClickInfo to
 * write them. The list queries later find those exact log texts again to fill TKSJ, TFSJ and QYSJ.
 * getSmsInfo combines GetEmplZqName, GetBuildMB and alllist to render a message from each
 * building's template.
 */
using SELNONO.APP.Domain;
using System;
using System.Data.SqlClient;
using ApiModel;
using SELNONO.APP.DBUtility;
using System.Collections.Generic;
using System.Text;
using System.Linq;
namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// The class holds no fields and every member is static, so calls share nothing but the
    /// database each city string selects and can be made in any order.
    /// </summary>
    public class NewHouseDAL
    {
        /// <summary>
        /// 根据渠道经理emplId获取报备列表
        /// </summary>
        /// <param name="step"></param>
        /// <param name="emplId"></param>
        /// <param name="city"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static IList<NewHouseModel1> getReportList1(int step, int emplId, string city, string startDate, string endDate, string key)
        {
            {
                // Whatever the caller passed, startDate is reassigned to seven days before now in
                // yyyy-MM-dd HH:mm:ss form. Called on day D at 10:00:00, the window therefore
                // opens on day D minus 7 at 10:00:00.
                startDate = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss");
            }
            {
                // endDate becomes the current moment, so the inclusive CreateTime bounds below
                // cover exactly the last seven days up to the call.
                endDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            {
                // The batch branches first on whether @Key is null or empty and then on @Step,
                // tested in this order: 7, then 8, then anything up to 5, else the rest (6 and 9
                // or higher). Step 7 derives Button from Building.Banka and step 8 from Banka and
                // UPka together. Steps up to 5 mask the phones. The last branch adds the latest
                // matching log times. Every branch keeps only rows whose ZCID is emplId. The inner
                // joins drop reports whose CEmplID or BuildID has no match, except that the last
                // branch does not join Building.
                string sql = @"if @Key = '' or @Key is null
begin
	if @Step = 7
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 then '办卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from (Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID ) inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step = 8
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 and b.UPka = 1 then '升级卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from (Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID ) inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step <= 5
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,case when b.isSeeAll = 1 or CusTel1 = '' then CusTel1 else left(CusTel1,3)+'****'+right(CusTel1,4) end as CusTel1,CusName2,case when b.isSeeAll = 1 or CusTel2 = '' then CusTel2 else left(CusTel2,3)+'****'+right(CusTel2,4) end as CusTel2,CusName3,case when b.isSeeAll = 1 or CusTel3 = '' then CusTel3 else left(CusTel3,3)+'****'+right(CusTel3,4) end as CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from (Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID ) inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button
        ,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data like '%改变为【已退卡】' order by createtime desc) TKSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待签约】改变为【已退房】' order by createtime desc) TFSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待认购】改变为【待签约】' order by createtime desc) QYSJ
        ,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx
        from Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID  where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
end
else
begin
	if @Step = 7
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 then '办卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from (Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID ) inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step = 8
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 and b.UPka = 1 then '升级卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from (Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID ) inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step <= 5
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,case when b.isSeeAll = 1 or CusTel1 = '' then CusTel1 else left(CusTel1,3)+'****'+right(CusTel1,4) end as CusTel1,CusName2,case when b.isSeeAll = 1 or CusTel2 = '' then CusTel2 else left(CusTel2,3)+'****'+right(CusTel2,4) end as CusTel2,CusName3,case when b.isSeeAll = 1 or CusTel3 = '' then CusTel3 else left(CusTel3,3)+'****'+right(CusTel3,4) end as CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from (Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID ) inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button 
        ,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data like '%改变为【已退卡】' order by createtime desc) TKSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待签约】改变为【已退房】' order by createtime desc) TFSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待认购】改变为【待签约】' order by createtime desc) QYSJ
        ,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx
        from Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
end";
                // @Key is used as a LIKE prefix on the names and phones of all three customer
                // slots. A key of 139 matches any slot whose phone starts with 139. WHERE reads
                // the raw columns, not the masked aliases, so the prefix also matches phones that
                // the step-5 branch masks. Any % or _ in the key acts as a LIKE wildcard.
                var pars = new[]{
                 new SqlParameter("@ZCID",emplId),
                new SqlParameter("@Step",step),
                new SqlParameter("@StartDate",startDate),
                new SqlParameter("@endDate",endDate),
                new SqlParameter("@Key",key),
            };
                // The result holds at most 80 rows, newest CreateTime first, with AutoID breaking
                // ties. For steps up to 5 where isSeeAll is not 1, a phone 12345678901 comes back
                // as 123****8901, while an empty phone stays empty.
                return MultiDBHelperSQL<NewHouseModel1>.ExcuteQuery(sql, city, pars);
            }
        }

        /// <summary>
        /// Uses the same branches and columns as getReportList1, but scopes by department instead
        /// of by ZCID. A report qualifies when EmplDept links emplId to the report's ZCDeptID, so
        /// an employee tied to several departments sees all their reports in one list.
        /// </summary>
        public static IList<NewHouseModel1> getManagerReportList1(int step, int emplId, string city, string startDate, string endDate, string key)
        {
            {
                // The window start is reassigned to seven days back from now, exactly as in
                // getReportList1.
                startDate = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss");
            }
            {
                // The window end is the moment of the call.
                endDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            {
                // The exists subquery ties @EmplID to each report's ZCDeptID through EmplDept.
                // Adding or removing EmplDept rows therefore widens or narrows this list without
                // any change here. The step branches, the phone masking and the log-time columns
                // match getReportList1, including the missing Building join in the final branch.
                string sql = @"if @Key = '' or @Key is null
begin
	if @Step = 7
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 then '办卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from (Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID ) inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step = 8
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 and b.UPka = 1 then '升级卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from (Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID) inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step <= 5
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,case when b.isSeeAll = 1 or CusTel1 = '' then CusTel1 else left(CusTel1,3)+'****'+right(CusTel1,4) end as CusTel1,CusName2,case when b.isSeeAll = 1 or CusTel2 = '' then CusTel2 else left(CusTel2,3)+'****'+right(CusTel2,4) end as CusTel2,CusName3,case when b.isSeeAll = 1 or CusTel3 = '' then CusTel3 else left(CusTel3,3)+'****'+right(CusTel3,4) end as CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from (Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID ) inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button
        ,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data like '%改变为【已退卡】' order by createtime desc) TKSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待签约】改变为【已退房】' order by createtime desc) TFSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待认购】改变为【待签约】' order by createtime desc) QYSJ 
        ,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx
        from Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
end
else
begin
	if @Step = 7
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 then '办卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from (Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID ) inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step = 8
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 and b.UPka = 1 then '升级卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from (Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID ) inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step <= 5
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,case when b.isSeeAll = 1 or CusTel1 = '' then CusTel1 else left(CusTel1,3)+'****'+right(CusTel1,4) end as CusTel1,CusName2,case when b.isSeeAll = 1 or CusTel2 = '' then CusTel2 else left(CusTel2,3)+'****'+right(CusTel2,4) end as CusTel2,CusName3,case when b.isSeeAll = 1 or CusTel3 = '' then CusTel3 else left(CusTel3,3)+'****'+right(CusTel3,4) end as CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from (Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID ) inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,e.EmplName,e.Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button
        ,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data like '%改变为【已退卡】' order by createtime desc) TKSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待签约】改变为【已退房】' order by createtime desc) TFSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待认购】改变为【待签约】' order by createtime desc) QYSJ
        ,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx
        from Japi_NewHouseReport as jnhr inner join Employee as e on  e.EmplID = jnhr.CEmplID  where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
end
";
                // Only @EmplID differs from the ZCID-based query; the batch uses it inside the
                // exists clause rather than comparing it with a report column.
                var pars = new[]{
                 new SqlParameter("@EmplID",emplId),
                new SqlParameter("@Step",step),
                new SqlParameter("@StartDate",startDate),
                new SqlParameter("@endDate",endDate),
                new SqlParameter("@Key",key),
            };
                // Rows map to NewHouseModel1, with the same 80-row cap and the same CreateTime and
                // AutoID ordering as the other list queries.
                return MultiDBHelperSQL<NewHouseModel1>.ExcuteQuery(sql, city, pars);
            }
        }

        /// <summary>
        /// 根据渠道经理emplId获取报备列表
        /// </summary>
        /// <param name="step"></param>
        /// <param name="emplId"></param>
        /// <param name="city"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static IList<NewHouseModel1> getReportList(int step, int emplId, string city, string startDate, string endDate, string key)
        {
            {
                // The date window is reassigned to the last seven days, as in the other list
                // methods.
                startDate = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss");
            }
            {
                endDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            {
                // Unlike getReportList1, EmplName and Phone come from scalar subqueries on
                // Employee rather than from a join. A report whose CEmplID has no Employee row
                // therefore still appears, with those two columns null. Every branch also returns
                // jnhr.carid. The last branch reads only Japi_NewHouseReport, so no join can
                // remove rows there.
                string sql = @"if @Key = '' or @Key is null
begin
	if @Step = 7
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 then '办卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx,jnhr.carid from Japi_NewHouseReport as jnhr inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step = 8
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 and b.UPka = 1 then '升级卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx,jnhr.carid from Japi_NewHouseReport as jnhr inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step <= 5
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,case when b.isSeeAll = 1 or CusTel1 = '' then CusTel1 else left(CusTel1,3)+'****'+right(CusTel1,4) end as CusTel1,CusName2,case when b.isSeeAll = 1 or CusTel2 = '' then CusTel2 else left(CusTel2,3)+'****'+right(CusTel2,4) end as CusTel2,CusName3,case when b.isSeeAll = 1 or CusTel3 = '' then CusTel3 else left(CusTel3,3)+'****'+right(CusTel3,4) end as CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx,jnhr.carid from Japi_NewHouseReport as jnhr  inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button 
        ,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data like '%改变为【已退卡】' order by createtime desc) TKSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待签约】改变为【已退房】' order by createtime desc) TFSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待认购】改变为【待签约】' order by createtime desc) QYSJ
        ,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx,jnhr.carid
        from Japi_NewHouseReport as jnhr  where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
end
else
begin
	if @Step = 7
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 then '办卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx,jnhr.carid from Japi_NewHouseReport as jnhr inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step = 8
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 and b.UPka = 1 then '升级卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx,jnhr.carid from Japi_NewHouseReport as jnhr inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step <= 5
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,case when b.isSeeAll = 1 or CusTel1 = '' then CusTel1 else left(CusTel1,3)+'****'+right(CusTel1,4) end as CusTel1,CusName2,case when b.isSeeAll = 1 or CusTel2 = '' then CusTel2 else left(CusTel2,3)+'****'+right(CusTel2,4) end as CusTel2,CusName3,case when b.isSeeAll = 1 or CusTel3 = '' then CusTel3 else left(CusTel3,3)+'****'+right(CusTel3,4) end as CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx,jnhr.carid from Japi_NewHouseReport as jnhr inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button
        ,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data like '%改变为【已退卡】' order by createtime desc) TKSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待签约】改变为【已退房】' order by createtime desc) TFSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待认购】改变为【待签约】' order by createtime desc) QYSJ
        ,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx,jnhr.carid
        from Japi_NewHouseReport as jnhr  where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and jnhr.ZCID = @ZCID and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
end";
                // @ZCID receives emplId, so this list shows reports whose ZCID is that employee,
                // in the same way as getReportList1.
                var pars = new[]{
                 new SqlParameter("@ZCID",emplId),
                new SqlParameter("@Step",step),
                new SqlParameter("@StartDate",startDate),
                new SqlParameter("@endDate",endDate),
                new SqlParameter("@Key",key),
            };
                // The 80-row cap and ordering are the same; carid reaches NewHouseModel1 only from
                // this method among the four list queries.
                return MultiDBHelperSQL<NewHouseModel1>.ExcuteQuery(sql, city, pars);
            }
        }

        /// <summary>
        /// Combines the department scope of getManagerReportList1 with the scalar-subquery employee
        /// columns of getReportList. Its SELECT lists have no carid column.
        /// </summary>
        public static IList<NewHouseModel1> getManagerReportList(int step, int emplId, string city, string startDate, string endDate, string key)
        {
            {
                // The window start is reassigned to seven days before now.
                startDate = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss");
            }
            {
                endDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            {
                // A report survives here even when its CEmplID matches no Employee row. It is
                // dropped when its BuildID matches no Building row, except in the final step
                // branch, which does not join Building. Department scope comes from the EmplDept
                // exists clause, as in getManagerReportList1.
                string sql = @"if @Key = '' or @Key is null
begin
	if @Step = 7
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 then '办卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from Japi_NewHouseReport as jnhr inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step = 8
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 and b.UPka = 1 then '升级卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from Japi_NewHouseReport as jnhr inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step <= 5
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,case when b.isSeeAll = 1 or CusTel1 = '' then CusTel1 else left(CusTel1,3)+'****'+right(CusTel1,4) end as CusTel1,CusName2,case when b.isSeeAll = 1 or CusTel2 = '' then CusTel2 else left(CusTel2,3)+'****'+right(CusTel2,4) end as CusTel2,CusName3,case when b.isSeeAll = 1 or CusTel3 = '' then CusTel3 else left(CusTel3,3)+'****'+right(CusTel3,4) end as CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from Japi_NewHouseReport as jnhr  inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button
        ,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data like '%改变为【已退卡】' order by createtime desc) TKSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待签约】改变为【已退房】' order by createtime desc) TFSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待认购】改变为【待签约】' order by createtime desc) QYSJ
        ,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx
        from Japi_NewHouseReport as jnhr  where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
end
else
begin
	if @Step = 7
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 then '办卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from Japi_NewHouseReport as jnhr inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step = 8
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,case when b.Banka = 1 and b.UPka = 1 then '升级卡' else '认购' end as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from Japi_NewHouseReport as jnhr inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else if @Step <= 5
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,case when b.isSeeAll = 1 or CusTel1 = '' then CusTel1 else left(CusTel1,3)+'****'+right(CusTel1,4) end as CusTel1,CusName2,case when b.isSeeAll = 1 or CusTel2 = '' then CusTel2 else left(CusTel2,3)+'****'+right(CusTel2,4) end as CusTel2,CusName3,case when b.isSeeAll = 1 or CusTel3 = '' then CusTel3 else left(CusTel3,3)+'****'+right(CusTel3,4) end as CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx from Japi_NewHouseReport as jnhr  inner join Building as b on jnhr.BuildID = b.BuildID where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
	else
	begin
		select top 80 jnhr.BuildID,'' as Extras,jnhr.AutoID as ReportID,jnhr.EmplID,jnhr.DeptID,jnhr.BuildName,CusName1,CusTel1,CusName2,CusTel2,CusName3,CusTel3,(select e.EmplName from Employee as e where e.EmplID = jnhr.CEmplID) as EmplName,(select e.Phone from Employee as e where e.EmplID = jnhr.CEmplID) as Phone,jnhr.DeptName,jnhr.CreateTime,'' as Button 
        ,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data like '%改变为【已退卡】' order by createtime desc) TKSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待签约】改变为【已退房】' order by createtime desc) TFSJ
		,(select top 1 CreateTime from Japi_NewHouseUpdate where ReportID = jnhr.AutoID and Data = '报备状态从【待认购】改变为【待签约】' order by createtime desc) QYSJ
        ,jnhr.AreaName,jnhr.ArriveTime,jnhr.wylx
        from Japi_NewHouseReport as jnhr where jnhr.CreateTime >= @StartDate and jnhr.CreateTime <= @EndDate and exists(select 1 from EmplDept as ed where ed.EmplID = @EmplID and jnhr.ZCDeptID = ed.DeptID) and Step = @Step and (CusTel1 like @Key+'%' or CusName1 like @Key+'%' or CusTel2 like @Key+'%' or CusName2 like @Key+'%' or CusTel3 like @Key+'%' or CusName3 like @Key+'%') order by jnhr.CreateTime desc,jnhr.AutoID desc
	end
end
";
                // The @EmplID name must stay as written, because the batch refers to it inside the
                // exists subquery in all eight branches.
                var pars = new[]{
                 new SqlParameter("@EmplID",emplId),
                new SqlParameter("@Step",step),
                new SqlParameter("@StartDate",startDate),
                new SqlParameter("@endDate",endDate),
                new SqlParameter("@Key",key),
            };
                return MultiDBHelperSQL<NewHouseModel1>.ExcuteQuery(sql, city, pars);
            }
        }
        /// <summary>
        /// 渠道报备时，获取渠道推送JJR的推送内容
        /// </summary>
        /// <param name="buildName">板块名称</param>
        /// <param name="cusName">客户姓名</param>
        /// <param name="stepName">状态名称</param>
        /// <returns></returns>
        public static string getJJRPushInfo(string buildName, string cusName, string stepName)
        {
            // A report moving to 待开票 is announced as 已签约, and any other step name is shown
            // unchanged. For example, ("A", "B", "已带看") yields 您在【A】报备的客户【B】状态已更新至【已带看】.
            if (stepName == "待开票")
            {
                return "您在【" + buildName + "】报备的客户【" + cusName + "】状态已更新至【已签约】";
            }
            else
            {
                return "您在【" + buildName + "】报备的客户【" + cusName + "】状态已更新至【" + stepName + "】";
            }
        }

        /// <summary>
        /// 渠道报备时，获取渠道推送战区营销中心的推送内容
        /// </summary>
        /// <param name="emplName">经纪人姓名</param>
        /// <param name="cusName">客户姓名</param>
        /// <returns></returns>
        public static string getZCPushInfo(string emplName, string cusName)
        {
            // Names are inserted exactly as given; string concatenation turns a null emplName or
            // cusName into empty text between the brackets.
            return "经纪人【" + emplName + "】已成功报备客户【" + cusName + "】，请核查！";
        }

        /// <summary>
        /// 渠道报备时，获取报备更新状态描述信息
        /// </summary>
        /// <param name="step"></param>
        /// <param name="button"></param>
        /// <param name="nextStep"></param>
        /// <returns></returns>
        public static string getUpdateInfo(int step, int button, out int nextStep)
        {
            // nextStep starts at 0. A button that matches no branch therefore returns nextStep 0
            // and text ending in 改变为【】.
            nextStep = 0;
            // Enum ToString gives the member name for a defined value and the plain digits for any
            // value StepName does not define. The text thus reads, for example, 报备状态从【待签约】改变为【.
            string updateInfo = "报备状态从【" + ((StepName)(step)).ToString() + "】改变为【";
            // The text built here is stored by updateClickInfo in Japi_NewHouseUpdate.Data. The
            // list queries look for it again by exact text, so renaming a StepName member changes
            // what TKSJ, TFSJ and QYSJ can find. Starting from 待签约, button YTF yields
            // 报备状态从【待签约】改变为【已退房】, which is the exact text the TFSJ subquery compares against.
            if (button == (int)ButtonType.JYCG)
            {
                updateInfo += StepName.待报备;
                nextStep = (int)StepName.待报备;
            }
            else if (button == (int)ButtonType.FHHSB || button == (int)ButtonType.FHHF)
            {
                updateInfo += StepName.待审核;
                nextStep = (int)StepName.待审核;
            }
            else if (button == (int)ButtonType.ZQD)
            {
                // Here the target is cast from the literal 4, so the text holds StepName's name
                // for 4, or "4" if it defines none, and nextStep is 4.
                updateInfo += (StepName)(4);
                nextStep = 4;
            }
            else if (button == (int)ButtonType.YDFYFF)
            {
                // The same rule applies with the literal 5: the text holds StepName's name for 5,
                // and nextStep becomes 5.
                updateInfo += (StepName)(5);
                nextStep = 5;
            }
            else if (button == (int)ButtonType.TK)
            {
                updateInfo += StepName.已带看;
                nextStep = (int)StepName.已带看;
            }
            else if (button == (int)ButtonType.YQY)
            {
                updateInfo += StepName.待认购;
                nextStep = (int)StepName.待认购;
            }
            else if (button == (int)ButtonType.YTF)
            {
                updateInfo += StepName.已退房;
                nextStep = (int)StepName.已退房;
            }
            else if (button == (int)ButtonType.YTK)
            {
                // The resulting text ends in 改变为【已退卡】, which is the suffix the TKSJ subquery
                // matches with LIKE, whatever the starting step was.
                updateInfo += StepName.已退卡;
                nextStep = (int)StepName.已退卡;
            }
            else if (button == (int)ButtonType.YCDD)
            {
                updateInfo += StepName.YCDD;
                nextStep = (int)StepName.YCDD;
            }
            else if (button == (int)ButtonType.YFK)
            {
                // Literal 13 is used for the target. getReportStepList also treats a current step
                // of 13 specially when it labels 待签约 history rows.
                updateInfo += (StepName)(13);
                nextStep = 13;
            }
            else if (button == (int)ButtonType.YKP)
            {
                updateInfo += StepName.已开票;
                nextStep = (int)StepName.已开票;
            }
            else if (button == (int)ButtonType.DKP)
            {
                // Literal 15 is used for the target. updateClickInfo inserts a bill row when the
                // step it records as the current one is 15.
                updateInfo += (StepName)(15);
                nextStep = 15;
            }
            else if (button == (int)ButtonType.YSK)
            {
                updateInfo += StepName.已收款;
                nextStep = (int)StepName.已收款;
            }
            // Closing the bracket completes the form 报备状态从【X】改变为【Y】 that the list queries compare
            // against.
            updateInfo += "】";
            return updateInfo;
        }

        /// <summary>
        /// 渠道报备时，获取待发送短信或微信的文本信息
        /// </summary>
        /// <param name="iswx">是否是微信</param>
        /// <param name="buildid">板块ID</param>
        /// <param name="buildname">板块名称</param>
        /// <param name="customername">客户姓名</param>
        /// <param name="customertel">客户电话</param>
        /// <param name="customername2">客户2姓名</param>
        /// <param name="customertel2">客户2电话</param>
        /// <param name="customername3">客户3姓名</param>
        /// <param name="customertel3">客户3电话</param>
        /// <param name="jjrname">经纪人姓名</param>
        /// <param name="jjrphone">经纪人手机</param>
        /// <param name="jjrdeptname">所属战区</param>
        /// <param name="emplid">所属战区内勤id 多个以逗号分开</param>
        /// <param name="city">公司City</param>
        /// <returns></returns>
        public static string getSmsInfo(bool iswx, string companyShortName, string buildid, string buildname, string customername, string customertel,
string customername2, string customertel2,
string customername3, string customertel3,
 string jjrname, string jjrphone, string jjrdeptname, string emplid, string city, string areaname, string arrivetime, string createtime = "", string wylx = "", string carId = "")
        {
            // Both branches overwrite this value, so the empty start only matters if an exception
            // occurs in between.
            string sendContent = "";
            // The SMS text and the WeChat fallback layout both stamp the current time here, not
            // the createtime argument. Only the WeChat template path uses createtime, through
            // alllist.
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Only the first id of a comma-separated emplid is used to look up the zone name. A
            // null emplid throws at Split before any text is built.
            string zqName = GetEmplZqName(emplid.Split(',')[0], city);
            // When iswx is false, the result is a flat list of key:value pairs joined by commas,
            // with the keys written in Latin letters.
            if (iswx == false)
            {
                sendContent = "companyShortName:" + companyShortName;
                sendContent += ",buildname:" + buildname;
                sendContent += ",wylx:" + wylx;
                sendContent += ",customername1:" + customername;
                sendContent += ",customertel1:" + customertel;
                sendContent += ",customername2:";
                // An empty second or third customer field is written as 无. A null one compares
                // unequal to "", so it is appended as nothing, giving customername2: with no
                // value.
                sendContent += customername2 == "" ? "无" : customername2;
                sendContent += ",customertel2:";
                sendContent += customertel2 == "" ? "无" : customertel2;
                sendContent += ",customername3:";
                sendContent += customername3 == "" ? "无" : customername3;
                sendContent += ",customertel3:";
                sendContent += customertel3 == "" ? "无" : customertel3;
                sendContent += ",jjrname:" + jjrname;
                sendContent += ",jjrphone:" + jjrphone;
                sendContent += ",jjrzqname:" + zqName;
                sendContent += ",createtime:" + time;
            }
            else
            {
                // The WeChat text is line-oriented. Each field goes on its own line after the
                // fixed heading line.
                StringBuilder text = new StringBuilder();
                text.Append("客源报备信息");
                // The building's template decides which fields appear and in what order, because
                // GetBuildMB returns its items sorted by Sort.
                var list = GetBuildMB(buildid, city);
                // alllist supplies every value the template can request, each under a
                // pipe-separated list of accepted labels.
                var smsInfo = alllist(zqName, companyShortName, buildname, customername, customertel, customername2, customertel2, customername3, customertel3, jjrname, jjrphone, jjrdeptname, emplid, city, createtime, areaname, arrivetime, wylx, carId);
                List<SmsInfoQuery> querylist = new List<SELNONO.APP.Domain.SmsInfoQuery>();
                foreach (var item in list)
                {
                    // A template item matches when it is a substring of an entry's whole label
                    // string. 客户电话 matches 联系方式|客户电话|客户联系方式. A bare 姓名 would match 客户姓名 first,
                    // since that entry comes before the agent entries in alllist.
                    int count = smsInfo.Where(e => e._name.Contains(item.Item)).Count();
                    if (count > 0)
                    {
                        // When several entries contain the item, the first in alllist order wins.
                        // The output line uses the template's own label, not the alias that
                        // matched.
                        var queryModel = smsInfo.Where(e => e._name.Contains(item.Item)).FirstOrDefault();
                        querylist.Add(new SELNONO.APP.Domain.SmsInfoQuery
                        {
                            _name = item.Item,
                            _value = queryModel._value
                        }
                            );
                        // Only the customer phone entry carries the custel marker. Hitting it
                        // pulls in the second and third customers directly after the first
                        // customer's phone line.
                        if (queryModel._fieldname == "custel")
                        {
                            // Second and third customer names always use the fixed labels 客户姓名2
                            // and 客户姓名3, whatever label the template gave the phone.
                            if (!string.IsNullOrEmpty(customername2))
                            {
                                querylist.Add(new SELNONO.APP.Domain.SmsInfoQuery
                                {
                                    _name = "客户姓名2",
                                    _value = customername2
                                }
                                            );
                            }
                            if (!string.IsNullOrEmpty(customertel2))
                            {
                                // Extra phone lines reuse the template's phone label with a digit
                                // appended. If the template says 客户电话, the second phone is shown
                                // as 客户电话2.
                                querylist.Add(new SELNONO.APP.Domain.SmsInfoQuery
                                {
                                    _name = item.Item + "2",
                                    _value = customertel2
                                }
                                          );
                            }
                            if (!string.IsNullOrEmpty(customername3))
                            {
                                querylist.Add(new SELNONO.APP.Domain.SmsInfoQuery
                                {
                                    _name = "客户姓名3",
                                    _value = customername3
                                }
                                            );
                            }
                            if (!string.IsNullOrEmpty(customertel3))
                            {
                                querylist.Add(new SELNONO.APP.Domain.SmsInfoQuery
                                {
                                    _name = item.Item + "3",
                                    _value = customertel3
                                }
                                          );
                            }

                        }

                    }
                    // A template item that matches nothing is kept as an empty line only when its
                    // Sort is 1. Unmatched items with any other Sort are dropped.
                    if (count == 0 && item.Sort == 1)
                    {
                        querylist.Add(new SELNONO.APP.Domain.SmsInfoQuery
                        {
                            _name = item.Item,
                            _value = ""
                        }
                                );
                    }
                }
                // The fixed layout further down is used only when the template produced no lines
                // at all, for example when the building has no template rows.
                if (querylist.Count > 0)
                {
                    foreach (var item in querylist)
                    {
                        text.Append("\n");
                        // An empty value is shown as the label with an ASCII colon and nothing
                        // after it. A filled value uses a full-width colon, so the two cases look
                        // different in the message.
                        if (string.IsNullOrEmpty(item._value))
                        {
                            text.AppendFormat("{0}:", item._name);
                        }
                        if (!string.IsNullOrEmpty(item._value))
                        {
                            text.AppendFormat("{0}：{1}", item._name, item._value);
                        }

                    }
                }
                else
                {

                    // The fallback layout always lists company, project, first customer, agent
                    // name, phone, zone and the current time, in that order.
                    text.Append("\n");
                    text.AppendFormat("渠道公司：{0}", companyShortName);
                    text.Append("\n");
                    text.AppendFormat("项目名称：{0}", buildname);
                    text.Append("\n");
                    text.AppendFormat("客户姓名1：{0}", customername);
                    text.Append("\n");
                    text.AppendFormat("客户电话1：{0}", customertel);
                    // In the fallback, the second customer's phone is written only when the second
                    // name is non-empty; the same rule holds for the third customer.
                    if (!string.IsNullOrEmpty(customername2))
                    {
                        text.Append("\n");
                        text.AppendFormat("客户姓名2：{0}", customername2);
                        text.Append("\n");
                        text.AppendFormat("客户电话2：{0}", customertel2);
                    }
                    if (!string.IsNullOrEmpty(customername3))
                    {
                        text.Append("\n");
                        text.AppendFormat("客户姓名3：{0}", customername3);
                        text.Append("\n");
                        text.AppendFormat("客户电话3：{0}", customertel3);
                    }
                    text.Append("\n");
                    text.AppendFormat("经纪人姓名：{0}", jjrname);
                    text.Append("\n");
                    text.AppendFormat("经纪人电话：{0}", jjrphone);
                    text.Append("\n");
                    text.AppendFormat("经纪人战区：{0}", zqName);
                    text.Append("\n");
                    text.AppendFormat("报备时间：{0}", time);
                }
                // Either path's text replaces the empty starting value and is returned unchanged.
                sendContent = text.ToString();

            }
            return sendContent;
        }

        /// <summary>
        /// 执行渠道报备后的更新操作
        /// </summary>
        /// <returns></returns>
        public static int updateClickInfo(int nextStep, int nowStep, int reportId, string pushInfo, string jjrEmplId, string jjrDeptID,
            string udpateInfo, string emplId, string emplName, string data, string city, string addr)
        {
            // The batch updates the report's Step and NowStep and then logs a push row that
            // records the step being left, not the new one. Next it appends the update text to
            // Japi_NewHouseUpdate, and adds a bill row with addr only when @Step, the current
            // step, equals 15. Both timestamps use style 120, which formats as yyyy-mm-dd
            // hh:mi:ss.
            string sql = "update Japi_NewHouseReport set Step = @NextStep,NowStep=@NextNowStep where AutoID = @ReportID\r\n" +
                           "                           insert into Japi_NewHousePushList(ReportID,PushInfo,Step,NowStep,ToEmplID,ToDeptID,CreateTime,Data) values(@ReportID,@PushInfo,@Step,@NowStep,@ToEmplID,@ToDeptID,convert(varchar(20),getdate(),120),@zy)\r\n" +
                           "                           insert into Japi_NewHouseUpdate(ReportID,Data,CreateID,CreateName,CreateTime) values(@ReportID,@Data,@CreateID,@CreateName,convert(varchar(20),getdate(),120))\r\n" +
                           "                           if @Step = 15\r\n" +
                           "                           begin\r\n" +
                           "                               insert into Japi_NewHouseBill(ReportID,Addr,CreateID,CreateName,CreateTime) values(@ReportID,@Addr,@CreateID,@CreateName,convert(varchar(20),getdate(),120))\r\n" +
                           "                           end";
            // NowStep columns store the StepName text, so they hold digits for any value the enum
            // does not define. @zy carries the data argument into the push row, and @Addr matters
            // only for the bill insert.
            var pars = new SqlParameter[]{
                new SqlParameter("@NextStep",nextStep),
                new SqlParameter("@NextNowStep",((StepName)nextStep).ToString()),
                new SqlParameter("@ReportID",reportId),
                new SqlParameter("@PushInfo",pushInfo),
                new SqlParameter("@Step",nowStep),
                new SqlParameter("@NowStep",((StepName)nowStep).ToString()),
                new SqlParameter("@ToEmplID",jjrEmplId),
                new SqlParameter("@ToDeptID",jjrDeptID),
                new SqlParameter("@Data",udpateInfo),
                new SqlParameter("@CreateID",emplId),
                new SqlParameter("@CreateName",emplName),
                new SqlParameter("@zy",data),
                    new SqlParameter("@Addr",addr),

            };
            // Returns whatever MultiDBHelperSQL's ExcuteSql reports for the whole batch.
            return MultiDBHelperSQL<int>.ExcuteSql(sql, city, pars);
        }

        /// <summary>
        /// 判断板块是否同时显示手机号和座机号
        /// </summary>
        /// <param name="buildId">板块id</param>
        /// <param name="city">数据库</param>
        /// <returns></returns>
        public static string getIsSeeAll(string buildId, string city)
        {
            // Looks up the building's isSeeAll flag, the same flag the list queries use to decide
            // whether phones are masked.
            string sql = "select isSeeAll from Building where BuildID = @BuildID";
            var pars = new SqlParameter("@BuildID", buildId);
            var dt = MultiDBHelperSQL<int>.GetTable(sql, city, pars);
            string flag = string.Empty;
            // Returns the first column of the first row as text. An unknown building yields an
            // empty string, and so does a database null, because DBNull converts to "".
            if (dt.Rows.Count > 0)
            {
                flag = dt.Rows[0][0].ToString();
            }
            return flag;
        }

        /// <summary>
        /// 获取推送列表
        /// </summary>
        /// <param name="emplId">o人员id</param>
        /// <param name="city">数据库</param>
        /// <param name="power">权限功能</param>
        /// <returns></returns>
        public static IList<NewHousePushModel> getPushList(int emplId, String city, int power)
        {
            string sql = string.Empty;
            // With power 0 only push rows whose Step is 13 or lower are listed. Any other power
            // value lists them all.
            if (power == 0)
            {
                // FengMian is built from the building id, so BuildID 12 gives
                // /img/HouseClass/PIC/12/1.jpg. A report matches when emplId is either its CEmplID
                // or its ZCID. At most 50 rows are returned, newest first.
                sql = "select top 50 PushInfo,jt.CreateTime,ReportID,jrt.BuildID,jrt.BuildName,'/img/HouseClass/PIC/'+convert(varchar,jrt.BuildID)+'/1.jpg' FengMian from Japi_NewHousePushList jt,Japi_NewHouseReport jrt where jt.ReportID = jrt.AutoID and (CEmplID = @EmplID or ZCID = @EmplID)  and jt.Step <= 13 order by createtime desc";
            }
            else
            {
                sql = "select top 50 PushInfo,jt.CreateTime,ReportID,jrt.BuildID,jrt.BuildName,'/img/HouseClass/PIC/'+convert(varchar,jrt.BuildID)+'/1.jpg' FengMian from Japi_NewHousePushList jt,Japi_NewHouseReport jrt where jt.ReportID = jrt.AutoID and (CEmplID = @EmplID or ZCID = @EmplID)  order by createtime desc";
            }
            var pars = new SqlParameter("@EmplID", emplId);
            return MultiDBHelperSQL<NewHousePushModel>.ExcuteQuery(sql, city, pars);
        }

        /// <summary>
        /// 获取战区内勤下属所有经纪人列表
        /// </summary>
        /// <param name="emplId">登录人id</param>
        /// <returns></returns>
        public static IList<JJRReportList> getJJRReportList(int emplId, string city)
        {
            // Returns every matching report with no row cap. Employee is joined on ZCID, so
            // EmplName and Phone describe the ZCID employee even when the match came through
            // CEmplID.
            string sql = "select jnhr.EmplID,CusTel1,CusTel2,CusTel3,CusName1,CusName2,CusName3,e.EmplName,e.Phone,BuildName,jnhr.CreateTime," +
                                     "AutoID as ReportID from Japi_NewHouseReport as jnhr inner join Employee as e on jnhr.ZCID = e.EmplID where (CEmplID = @EmplID or ZCID = @EmplID) order by CreateTime desc,jnhr.AutoID desc";
            var pars = new SqlParameter("@EmplID", emplId);
            return MultiDBHelperSQL<JJRReportList>.ExcuteQuery(sql, city, pars);
        }
        /// <summary>
        /// 获取战区下所有报备列表
        /// </summary>
        /// <param name="searchDeptId">战区deptId</param>
        /// <param name="city">公司数据库</param>
        /// <returns></returns>
        public static IList<JJRReportList> getJJRReportListByDeptId(int searchDeptId, string city)
        {
            // @tree becomes the department's DeptTree plus %, so all departments whose tree starts
            // with it count. A department with tree 001002 covers 001002 itself and every tree
            // beneath it. An unknown SearchDeptID leaves @tree null, and LIKE null then matches
            // nothing. Only departments whose Statu is empty count.
            string sql = @"declare @tree varchar(50)
select @tree = DeptTree + '%' from Department where DeptID = @SearchDeptID
select top 80 CusTel1,CusTel2,CusTel3,CusName1,CusName2,CusName3,e.EmplName,e.Phone,BuildName,jnhr.CreateTime,AutoID as ReportID from Japi_NewHouseReport as jnhr inner join Employee as e on jnhr.ZCID = e.EmplID where exists(select 1 from Department as d where d.DeptTree like @tree and d.Statu = '' and d.DeptID = jnhr.DeptID) order by CreateTime desc,jnhr.AutoID desc";
            var pars = new SqlParameter("@SearchDeptID", searchDeptId);
            return MultiDBHelperSQL<JJRReportList>.ExcuteQuery(sql, city, pars);
        }

        /// <summary>
        /// 获取报备状态列表
        /// </summary>
        /// <param name="reportId">报备id</param>
        /// <param name="city">数据库</param>
        /// <returns></returns>
        public static IList<JJRStepModel> getReportStepList(int reportId, string city)
        {
            // This runs two result sets in one call. The first is the push history with Step up to
            // 13, oldest first, each row flagged 1. The second is the report's current step,
            // returned only when that step is 14 or lower.
            string sql = @"select Step,NowStep as StepName,1 as Flag from Japi_NewHousePushList where ReportID = @ReportID and Step<=13 order by CreateTime asc 
            select Step,NowStep as StepName from Japi_NewHouseReport where AutoID = @ReportID and Step<=14";
            var pars = new[]{
                new SqlParameter("@ReportID",reportId)            
                    };
            // Both tables come from the single batch above, so the index order of the tables
            // follows the order of the two SELECTs.
            var dataSet = MultiDBHelperSQL<int>.GetMultiDataTable2(sql, city, pars);
            IList<JJRStepModel> details = new List<JJRStepModel>();
            // If the helper does not return exactly two tables, the method returns an empty list.
            if (dataSet.Tables.Count == 2)
            {
                JJRStepModel lastDetail = new JJRStepModel();
                if (dataSet.Tables[1].Rows.Count > 0)
                {
                    // The current row maps to lastDetail. Its Flag is 0 for YCDD, YKP and TK and 1
                    // otherwise, so a caller can tell those end states apart.
                    lastDetail = ModelConvertHelper<JJRStepModel>.ConvertToModel(dataSet.Tables[1].Rows[0]);
                    if (lastDetail.Step == (int)StepName.YCDD || lastDetail.Step == (int)StepName.YKP || lastDetail.Step == (int)StepName.TK)
                    {
                        lastDetail.Flag = 0;
                    }
                    else
                    {
                        lastDetail.Flag = 1;
                    }
                }
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    JJRStepModel model;
                    // Each history row is relabeled from its pending form to its completed form.
                    // 待确认 becomes 已确认, 待报备 becomes 已报备, 待审核 becomes 已审核 and 待认购 becomes 已认购. Any
                    // other step keeps the NowStep text stored in the push row.
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                    {
                        model = new JJRStepModel();
                        model.Flag = 1;
                        model.Step = Convert.ToInt32(dataSet.Tables[0].Rows[i]["Step"]);
                        if (model.Step == (int)StepName.待确认)
                        {
                            model.StepName = "已确认";
                        }
                        else if (model.Step == (int)StepName.待报备)
                        {
                            model.StepName = "已报备";
                        }
                        else if (model.Step == (int)StepName.待审核)
                        {
                            model.StepName = "已审核";
                        }
                        else if (model.Step == (int)StepName.待认购)
                        {
                            model.StepName = "已认购";
                        }
                        else if (model.Step == (int)StepName.待签约)
                        {
                            // A 待签约 history row keeps its stored text when the report currently
                            // sits at step 13, and otherwise reads 已签约.
                            if (lastDetail.Step == 13)
                            {
                                model.StepName = dataSet.Tables[0].Rows[i]["StepName"].ToString();
                            }
                            else
                            {
                                model.StepName = "已签约";
                            }
                        }
                        else
                        {
                            model.StepName = dataSet.Tables[0].Rows[i]["StepName"].ToString();
                        }
                        details.Add(model);
                    }
                }
                // The current step is appended last, after the history. When the report row was
                // filtered out, lastDetail stays newly constructed and is appended only if its
                // StepName is non-empty. A current step of 待开票 is never appended.
                if (!string.IsNullOrEmpty(lastDetail.StepName) && lastDetail.Step != (int)StepName.待开票)
                {
                    details.Add(lastDetail);
                }
            }
            return details;
        }

        /// <summary>
        /// 获取aio参数
        /// </summary>
        /// <param name="reportId">报备id</param>
        /// <param name="city">数据库</param>
        /// <returns></returns>
        public static AioNeedPara getAioNeedPara(int reportId, string city)
        {
            // Reads the building name, the first customer's name as CusName, and the report's
            // EmplID and DeptID.
            string sql = "select BuildName,CusName1 as CusName,EmplID,DeptID from Japi_NewHouseReport where AutoID = @AutoID";
            var pars = new[]{
                new SqlParameter("@AutoID",reportId)
            };
            var dt = MultiDBHelperSQL<int>.GetTable(sql, city, pars);
            // An unknown reportId returns a newly constructed AioNeedPara rather than null, so
            // callers receive an object whose values were never filled from a report.
            AioNeedPara model = new AioNeedPara();
            if (dt.Rows.Count > 0)
            {
                model = ModelConvertHelper<AioNeedPara>.ConvertToModel(dt.Rows[0]);
            }
            return model;
        }
        /// <summary>
        /// 字符串转unicode编码
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string StringToUnicode(string s)
        {
            // Each UTF-16 code unit becomes the prefix \u followed by four hex digits, high byte
            // first. For example, A gives \u0041.
            char[] charbuffers = s.ToCharArray();
            byte[] buffer;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < charbuffers.Length; i++)
            {
                // Encoding.Unicode is little-endian UTF-16, so buffer[0] holds the low byte. That
                // is why the format writes buffer[1] first. A character outside the Basic
                // Multilingual Plane arrives as two surrogate chars and produces two escapes.
                buffer = System.Text.Encoding.Unicode.GetBytes(charbuffers[i].ToString());
                sb.Append(String.Format("\\u{0:X2}{1:X2}", buffer[1], buffer[0]));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Unicode转字符串
        /// </summary>
        /// <param name="srcText"></param>
        /// <returns></returns>
        public static string UnicodeToString(string srcText)
        {
            string dst = "";
            string src = srcText;
            // The input is read in blocks of six characters. Leftover characters at the end are
            // ignored, so a 13-character input decodes only two blocks, and anything shorter than
            // six gives an empty string.
            int len = srcText.Length / 6;
            for (int i = 0; i <= len - 1; i++)
            {
                string str = "";
                // Each block drops its first two characters, whatever they are, and keeps four hex
                // digits. The prefix is never checked.
                str = src.Substring(0, 6).Substring(2);
                src = src.Substring(6);
                byte[] bytes = new byte[2];
                // The first two hex digits become the high byte. Non-hex text makes int.Parse
                // throw a FormatException.
                bytes[1] = byte.Parse(int.Parse(str.Substring(0, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                bytes[0] = byte.Parse(int.Parse(str.Substring(2, 2), System.Globalization.NumberStyles.HexNumber).ToString());
                dst += Encoding.Unicode.GetString(bytes);
            }
            return dst;
        }
        /// <summary>
        /// 获取战区 或部门名字
        /// </summary>
        /// <param name="emplid">员工Id</param>
        /// <param name="city">db</param>
        public static string GetEmplZqName(string emplid, string city)
        {
            // Starting from the employee's department tree, the batch picks the ancestor-or-self
            // department with DeptLevel 战区. Sorting prefixes of one tree by DeptTree puts the
            // shortest first, so the topmost match wins. Without one, it falls back to the topmost
            // ancestor of any level. An unknown employee leaves @depttree null and the result
            // empty.
            string sql = @" set @zqname = ''
  declare @deptid int, @depttree varchar(100)
  select @deptid = DeptID from Employee where EmplID = @emplid
  select @depttree = DeptTree from Department where DeptID = @deptid
  select top 1 @zqname = DeptName from Department where @depttree like DeptTree +'%' and DeptLevel = '战区' order by DeptTree
  if @zqname = '' or @zqname is null 
    select top 1 @zqname = DeptName from Department where @depttree like DeptTree +'%' order by DeptTree ";
            var pars = new SqlParameter[]
            {
                new SqlParameter("@emplid",emplid),
                new SqlParameter("@zqname",System.Data.SqlDbType.VarChar,100)
            };
            // @zqname must be an output parameter so the name assigned inside the batch can be
            // read back after ExcuteSql runs.
            pars[pars.Length - 1].Direction = System.Data.ParameterDirection.Output;
            MultiDBHelperSQL<int>.ExcuteSql(sql, city, pars);
            // Returns the output value as text. It is "" when no department matched, because the
            // batch sets the parameter to '' before searching.
            return pars[pars.Length - 1].Value.ToString();
        }

        /// <summary>
        /// Builds the value table that getSmsInfo searches. Each entry's label string lists
        /// accepted template labels separated by pipes, and the order of entries decides which one
        /// FirstOrDefault picks when a template item occurs in several.
        /// </summary>
        public static List<SmsInfoQuery> alllist(string zqname, string companyShortName, string buildname, string customername, string customertel,
string customername2, string customertel2,
string customername3, string customertel3,
 string jjrname, string jjrphone, string jjrdeptname, string emplid, string city, string createtime, string areaname, string arrivetime, string wylx, string carId)
        {
            List<SmsInfoQuery> list = new List<SELNONO.APP.Domain.SmsInfoQuery>();
            list.Add(new SmsInfoQuery
            {
                _name = "渠道公司|公司信息",
                _value = companyShortName
                ,
                _fieldname = ""
            }
                );
            list.Add(new SmsInfoQuery
            {
                _name = "项目名称|报备项目|带看楼盘",
                _value = buildname
                ,
                _fieldname = ""
            }
            );
            list.Add(new SmsInfoQuery
            {
                _name = "客户姓名",
                _value = customername
                ,
                _fieldname = ""
            }
            );
            // custel marks the single entry whose match makes getSmsInfo also emit the second and
            // third customers. Renaming this marker or moving the phone to another entry would
            // drop those lines.
            list.Add(new SmsInfoQuery
            {
                _name = "联系方式|客户电话|客户联系方式",
                _value = customertel
                ,
                _fieldname = "custel"
            }
            );
            list.Add(new SmsInfoQuery
            {
                _name = "经纪人姓名|员工姓名",
                _value = jjrname
                ,
                _fieldname = ""
            }
            );
            list.Add(new SmsInfoQuery
            {
                _name = "经纪人电话|经纪人联系方式|员工电话",
                _value = jjrphone
                ,
                _fieldname = ""
            }
            );
            list.Add(new SmsInfoQuery
            {
                _name = "经纪人战区|经纪人部门|门店",
                _value = zqname
                ,
                _fieldname = ""
            }
            );
            // The report time in template messages comes from the createtime argument, which
            // defaults to "". It is not the current time that the other layouts use.
            list.Add(new SmsInfoQuery
            {
                _name = "报备时间|报备提交时间",
                _value = createtime
                ,
                _fieldname = ""
            }
            );
            list.Add(new SmsInfoQuery
            {
                _name = "预计到访时间|预计到场时间|到访时间",
                _value = arrivetime
                ,
                _fieldname = ""
            }
            );
            list.Add(new SmsInfoQuery
            {
                _name = "带访点位|客户来自区域",
                _value = areaname
                ,
                _fieldname = ""
            }
            );
            list.Add(new SmsInfoQuery
            {
                _name = "物业类型",
                _value = wylx
                ,
                _fieldname = ""
            }
            );
            list.Add(new SmsInfoQuery
            {
                _name = "车牌号",
                _value = carId
                ,
                _fieldname = ""
            }
            );
            return list;
        }

        public static IList<BBMBInfo> GetBuildMB(string buildid, string city)
        {
            // Returns the building's template items, with each XfbbModel row joined to its
            // OptionItem text and sorted ascending by Sort. A building with no rows yields an
            // empty list, which sends getSmsInfo to its fixed layout.
            string sql = " SELECT Buildid,B.Item,Sort FROM XfbbModel  A ,dbo.OptionItem B WHERE A.BuildID = @buildid AND A.OptionItemID = B.OptionItemID order by Sort ";
            var pars = new[]
            {
                new SqlParameter("@buildid",buildid)

            };
            return MultiDBHelperSQL<BBMBInfo>.ExcuteQuery(sql, city, pars);
        }
    }
}
