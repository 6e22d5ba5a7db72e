/*
 * Handles the focus feature, in which employees in certain duty roles publish a set of houses to
 * departments. pubFocus writes a JApi_Focus row, its houses in JApi_FocusSum and its recipient
 * departments in JApi_FocusRecever. The readers find the newest focus per department and keep only
 * houses in buildings that the viewer's departments cover. HasLooked stores viewed focuses in
 * JApi_FocusRecord. Window checks compare the current time, formatted as yyyy-mm-dd hh:mi:ss text,
 * against caller strings, so those strings need the same format to order correctly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELNONO.APP.DBUtility;
using System.Data;
using System.Data.SqlClient;
using ApiModel;
using SELNONO.APP.Domain;

namespace SELNONO.APP.Compoent
{
    public class FocusDAL
    {
        /// <summary>
        /// 是否有聚焦首页权限
        /// </summary>
        /// <param name="deptId"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public static int getMainFocusInfo(int deptId,string city,out int focusID,int emplId)
        {
            // Takes the newest focus sent to the department (highest AutoID) and resets it to 0 in
            // these cases: there is none, the employee already has it recorded as seen, the
            // employee created it, the employee's duty name is outside the two listed, or the
            // department's DeptType is empty. Example: the latest receiver row points to focus 57,
            // and the employee has no record for 57 and did not create it. The call then returns 1
            // with focusID 57. After HasLooked(emplId, 57), the same call returns 0.
            string s = @"declare @FocusID int
                           set @FocusID = 0
                           select top 1 @FocusID = FocusID from JApi_FocusRecever where DeptID = @DeptID order by AutoID desc
                           if @FocusID = 0 or exists(select 1 from JApi_FocusRecord where FocusID = @FocusID and EmplID = @CreaterID) or exists(select 1 from JApi_Focus where AutoID = @FocusID and CreaterID = @CreaterID) 
                           or exists(select 1 from Employee where EmplID = @CreaterID and DutyName not in ('员工','店长')) or exists(select 1 from Department where DeptID = @DeptID and DeptType = '')
                           begin
	                           set @FocusID = 0
                           end
                           select @FocusID";
            SqlParameter[] list = { 
                new SqlParameter("@DeptID",deptId),
                new SqlParameter("@CreaterID",emplId)
            };

            DataTable dt = MultiDBHelperSQL<int>.GetTable(s, city, list);
            // Set before the table is read, so the out value is 0 when no row comes back.
            focusID = 0;
            if (dt.Rows.Count > 0)
            {
                focusID = Convert.ToInt32(dt.Rows[0][0]);
            }
            int focus = 0;
            if (focusID > 0)
            {
                focus = 1;
            }
            return focus;
        }
        /// <summary>
        /// 记录看过聚焦
        /// </summary>
        /// <param name="emplId"></param>
        /// <param name="focusID"></param>
        /// <param name="city"></param>
        public static int HasLooked(int emplId,int focusID,string city)
        {
            // Overwrites the FocusID on the employee's existing rows, or inserts one if there are
            // none. Only the latest viewed focus is kept, and that is what the seen check in
            // getMainFocusInfo compares against.
            string s = @"if exists(select 1 from JApi_FocusRecord where EmplID = @EmplID)
begin
	update JApi_FocusRecord set FocusID = @FocusID  where EmplID = @EmplID
end
else
begin
	insert into JApi_FocusRecord(FocusID,EmplID,CreateTime) values(@FocusID,@EmplID,convert(varchar(20),getdate(),120))
end";

            SqlParameter[] list = { 
                new SqlParameter("@EmplID",emplId),
                new SqlParameter("@FocusID",focusID)
            };

            return MultiDBHelperSQL<int>.ExcuteSql(s, city, list);            
        }

        /// <summary>
        /// 获取聚焦列表
        /// </summary>
        /// <param name="deptId"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public static IList<HouseListModel> getFocusHouseList(int deptId, string city,int emplId)
        {
            // Uses the same newest-focus lookup as getMainFocusInfo but skips its seen, creator
            // and role checks, so houses are listed even after they have been viewed. A house is
            // kept only if its BuildID appears in DeptBuild for some department the employee
            // belongs to through EmplDept. When there is no focus, @FocusID stays 0 and only rows
            // stored under FocusID 0 could match.
            string s = @"declare @FocusID int
set @FocusID = 0
select top 1 @FocusID = FocusID from JApi_FocusRecever where DeptID = @DeptID order by AutoID desc
select 2 as SKInfo,h.BuildName,dyname,fhname,DistrictName,fang,ting,BuiltArea,Housezx,Saletotal as Price,h.HouseID,HouseNo from House as h, 
(select HouseID,case when exists(select 1 from DeptBuild b, EmplDept d where b.DeptID = d.Deptid and d.EmplID = @EmplID and b.BuildID = JApi_FocusSum.BuildID) then 1 else 0 end as LookPower from JApi_FocusSum where FocusID = @FocusID) a 
where a.LookPower = 1 and h.HouseID = a.HouseID";

            SqlParameter[] list = { 
                new SqlParameter("@DeptID",deptId),
                new SqlParameter("@EmplID",emplId)
            };

            return MultiDBHelperSQL<HouseListModel>.ExcuteQuery(s, city, list);            
        }
        /// <summary>
        /// 获取区域下拉列表
        /// </summary>
        /// <param name="emplId"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public static IList<SumDeptModel> getSumDeptList(int emplId, string city)
        {
            // Returns each department the employee belongs to whose DeptLevel and Statu match the
            // listed values, together with its leader's name and ID. A department whose LeaderID
            // has no Employee row drops out of the join.
            string s = @"select DeptName,e.EmplName,e.EmplID from Department as d,Employee as e where d.LeaderID = e.EmplID and exists(select 1 from (select DeptID from EmplDept as ed where EmplID = @EmplID and exists(select 1 from Department where DeptID = ed.DeptID and DeptLevel = '区域' and Statu = '')) as x where x.DeptID = d.DeptID)";

            SqlParameter[] list = { 
                new SqlParameter("@EmplID",emplId)                
            };

            return MultiDBHelperSQL<SumDeptModel>.ExcuteQuery(s, city, list);     
        }
        /// <summary>
        /// 获取区域经理发聚焦的日期
        /// </summary>
        /// <param name="emplId"></param>
        /// <param name="city"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static IList<DeptPushModel> getDeptPushList(int emplId, string city, string beginDate, string endDate)
        {
            // Counts the employee's focuses per day, using the first ten characters of CreateTime,
            // which is the yyyy-mm-dd part. beginDate and endDate are compared as strings, so they
            // must use that same form; both ends are inclusive.
            string s = @"select left(CreateTime,10) as PushDate,count(1) as SumCount from JApi_Focus where CreaterID = @CreaterID and left(CreateTime,10) >= @beginDate and left(CreateTime,10) <= @endDate group by left(CreateTime,10)";

            SqlParameter[] list = { 
                new SqlParameter("@CreaterID",emplId),                
                new SqlParameter("@beginDate",beginDate),
                new SqlParameter("@endDate",endDate)
            };

            return MultiDBHelperSQL<DeptPushModel>.ExcuteQuery(s, city, list);     
        }
        /// <summary>
        /// 获取一天内的聚焦
        /// </summary>
        /// <param name="emplId"></param>
        /// <param name="pushDate"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public static IList<JLPushModel> getOneDayPushList(int emplId, string pushDate, string city)
        {
            // pushDate is matched against the yyyy-mm-dd prefix of CreateTime, giving every focus
            // the employee created on that day.
            string s = @"select CreateTime as PushTime,AutoID as FocusID from JApi_Focus where CreaterID = @CreaterID and left(CreateTime,10) = @pushDate";

            SqlParameter[] list = { 
                new SqlParameter("@CreaterID",emplId),                
                new SqlParameter("@pushDate",pushDate)
            };

            return MultiDBHelperSQL<JLPushModel>.ExcuteQuery(s, city, list);     
        }

        public static IList<HouseListModel> getJLHouseList(int emplId, string city, int focusID)
        {
            // Applies the same building-access filter as getFocusHouseList, but to a focus chosen
            // by the caller instead of the department's newest one.
            string s = @"select 2 as SKInfo,h.BuildName,dyname,fhname,DistrictName,fang,ting,BuiltArea,Housezx,Saletotal as Price,h.HouseID,HouseNo from House as h, 
(select HouseID,case when exists(select 1 from DeptBuild b, EmplDept d where b.DeptID = d.Deptid and d.EmplID = @EmplID and b.BuildID = JApi_FocusSum.BuildID) then 1 else 0 end as LookPower from JApi_FocusSum where FocusID = @FocusID) a 
where a.LookPower = 1 and h.HouseID = a.HouseID";

            SqlParameter[] list = { 
                new SqlParameter("@EmplID",emplId),
                new SqlParameter("@FocusID",focusID)                
            };

            return MultiDBHelperSQL<HouseListModel>.ExcuteQuery(s, city, list);     
        }
        /// <summary>
        /// 获取最近200条发配置聚焦
        /// </summary>
        /// <param name="emplId"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public static IList<JLPushModel> getJLFocusList(int emplId, string city)
        {
            // Returned newest first by AutoID, capped at 200 rows.
            string s = @"select top 200 AutoID as FocusID, CreateTime as PushTime from JApi_Focus where CreaterID = @CreaterID order by AutoID desc";

            SqlParameter[] list = { 
                new SqlParameter("@CreaterID",emplId)                
            };

            return MultiDBHelperSQL<JLPushModel>.ExcuteQuery(s, city, list);     
        }
        /// <summary>
        /// 发配置聚焦
        /// </summary>
        /// <returns></returns>
        public static int pubFocus(int emplId, string emplName, string beginTime, string endTime, string city, string houseInfo, int deptId)
        {
            // The batch returns -1 when the current time is outside [beginTime, endTime] and -2
            // when the employee already created a focus inside that window. Otherwise it returns
            // the new row's identity. Only the window and the duplicate are checked here, not the
            // employee's role.
            string s = @"declare @focusId int = -1
declare @nowTime varchar(20) = convert(varchar(20),getdate(),120)
if @nowTime >= @beginTime and @nowTime <= @endTime
begin
	if not exists(select 1 from JApi_Focus where CreaterID = @CreaterID and CreateTime >= @beginTime and CreateTime <= @endTime)
	begin
		--发起聚焦
		insert into JApi_Focus(Creater,CreaterID,CreateTime) values(@Creater,@CreaterID,@nowTime)
		set @focusId = SCOPE_IDENTITY()
	end
	else
	begin
		set @focusId = -2
	end
end
select @focusId";

            SqlParameter[] list = { 
                new SqlParameter("@beginTime",beginTime),
                new SqlParameter("@endTime",endTime),
                new SqlParameter("@Creater",emplName),
                new SqlParameter("@CreaterID",emplId)
            };

            DataTable dt = MultiDBHelperSQL<int>.GetTable(s, city, list);
            // Stays 0 if no row comes back, so the method returns a positive id, -1, -2 or 0.
            int focusID = 0;
            if (dt.Rows.Count > 0)
            {
                focusID = Convert.ToInt32(dt.Rows[0][0]);
            }
            if (focusID > 0)
            {
                //处理聚集房源
                try
                {
                    // houseInfo holds entries separated by '|', each in the form HouseID~BuildID.
                    // Example: "101~7|102~7" inserts two JApi_FocusSum rows, both with BuildID 7.
                    // An entry without a second part throws on houseInfoArray[1], which sends
                    // control to the rollback below.
                    string[] houseArray = houseInfo.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    s = @"insert into JApi_FocusSum(HouseID,BuildID,FocusID) values(@HouseID,@BuildID,@FocusID)";
                    foreach (var house in houseArray)
                    {
                        string[] houseInfoArray = house.Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
                        list = new SqlParameter[] { 
                            new SqlParameter("@HouseID",houseInfoArray[0]),               
                            new SqlParameter("@BuildID",houseInfoArray[1]),
                            new SqlParameter("@FocusID",focusID)
                        };
                        MultiDBHelperSQL<int>.ExcuteSql(s, city, list);
                        // A failure in this extra procedure is logged and swallowed, so it does
                        // not undo the focus. It runs only when Common.Getversion(city) returns
                        // "zalrovel".
                        try
                        {
                            if(Common.Getversion(city)=="zalrovel")
                            {
                                SqlParameter[] sp ={
                                                     new SqlParameter("@HouseID",houseInfoArray[0]),  
                                                     new SqlParameter("@Type",3),
                                                     new SqlParameter("@JJRate","0")
                                 };
                                MultiDBHelperSQL<int>.ExcuteProcedure("Usp_INSERT_HouseSortElement", city, sp);
                            }
                    
                        }
                        catch(Exception ee)
                        {
                            CommonTool.WriteLog("调用Usp_INSERT_HouseSortElement出错，" + ee.Message, "/debug.txt");
                        }
                    }
                    //处理部门
                    s = @"if exists(select 1 from Employee where EmplID = @EmplID and (DutyName = '区域经理' or DutyName = '战区总监'))
                            begin
	                            insert into JApi_FocusRecever(DeptID,FocusID,CreaterID) select DeptID,@FocusID as FocusID,@EmplID as CreaterID from EmplDept where EmplID = @EmplID
                            end
                            else if exists(select 1 from Employee as e,Department as d where EmplID = @EmplID and DutyName = '大区经理' and d.LeaderID = e.EmplID and d.DeptLevel = '区域') 
                            begin
	                            declare @x table(
		                            DeptTree varchar(60),
		                            TreeLength int
	                            )
	                            insert into @x select DeptTree,len(DeptTree) from Department where DeptID in (select d.DeptID from Employee as e,Department as d where EmplID = @EmplID and DutyName = '大区经理' and d.LeaderID = e.EmplID and d.DeptLevel = '区域') and Statu = ''
	                            insert into JApi_FocusRecever(DeptID,FocusID,CreaterID) select DeptID,@FocusID as FocusID,@EmplID as CreaterID from Department as d where d.Statu = '' and exists(select 1 from @x where left(d.DeptTree,TreeLength) = DeptTree)
                                --添加一个他自己的部门
                                insert into JApi_FocusRecever(DeptID,FocusID,CreaterID) values(@DeptID,@FocusID,@EmplID)
                            end";

                    list = new SqlParameter[] { 
                        new SqlParameter("@EmplID",emplId),
                        new SqlParameter("@FocusID",focusID),
                        new SqlParameter("@DeptID",deptId)
                    };
                    // Recipients depend on role. The first two listed duty names send the focus to
                    // every department in the creator's EmplDept. The third sends it to the deptId
                    // argument and to all departments with empty Statu whose DeptTree starts with
                    // the DeptTree of a listed-level department the creator leads. Any other
                    // employee gets no recipient rows.
                    MultiDBHelperSQL<int>.ExcuteSql(s, city, list);
                }
                catch (Exception)
                {
                    // Any exception in the house or recipient steps deletes the focus's houses,
                    // then its recipients, then the focus row itself. The method then returns 0 as
                    // if nothing had been created.
                    s = "delete from JApi_FocusSum where FocusID = @AutoID delete from JApi_FocusRecever where FocusID = @AutoID delete from JApi_Focus where AutoID = @AutoID";
                    list = new SqlParameter[] { 
                        new SqlParameter("@AutoID",focusID)
                    };
                    MultiDBHelperSQL<int>.ExcuteSql(s, city, list);
                    focusID = 0;
                }
            }

            return focusID;
        }

        /// <summary>
        /// 获取发聚焦权限
        /// </summary>
        /// <returns></returns>
        public static PushModel getFocusPower(int emplId, string city, string beginTime,string endTime)
        {
            // Power is filled from the single result row; if the table is empty, it keeps whatever
            // new PushModel() gives it.
            PushModel model = new PushModel();

            // addPower needs one of four role cases plus an open window with no focus already
            // created in it. pushPower is 1 for those same roles regardless of the window. tjPower
            // is 1 for a wider list of duty names or for an EmplPermi grant of the listed APP
            // permission. Example: a qualifying employee who already published inside the window
            // gets addPower 0, pushPower 1 and tjPower 1.
            string s = @"declare @addPower int = 0
declare @pushPower int = 0
declare @tjPower int = 0
declare @nowTime varchar(20) = convert(varchar(20),getdate(),120)
if exists(select 1 from Employee where EmplID = @EmplID and DutyName = '区域经理') or exists(select 1 from Employee where EmplID = @EmplID and DutyName = '事业部总经理') or exists(select 1 from Employee where EmplID = @EmplID and DutyName = '战区总监')  or exists(select 1 from Employee as e,Department as d where EmplID = @EmplID and DutyName = '大区经理' and d.LeaderID = e.EmplID and d.DeptLevel = '区域')
begin
    if @nowTime >= @beginTime and @nowTime <= @endTime and not exists(select 1 from JApi_Focus where CreaterID = @EmplID and CreateTime >= @beginTime and CreateTime <= @endTime)
    begin
	    set @addPower = 1
    end
	set @pushPower = 1
end
if exists(select 1 from Employee where EmplID = @EmplID and DutyName in ('事业部总经理','总经理','总监','区域经理','副总经理','战区总监','大区经理')) or exists(select 1 from EmplPermi where EmplID = @EmplID and PermiID = (select PermiID from Permission where PermissionName = '聚焦统计' and FunctionName = 'APP'))
begin
	set @tjPower = 1
end
select @addPower as addPower,@pushPower as pushPower,@tjPower as tjPower";

            SqlParameter[] ls = { 
                new SqlParameter("@EmplID",emplId),
                new SqlParameter("@beginTime",beginTime),
                new SqlParameter("@endTime",endTime)
            };

            DataTable dt = MultiDBHelperSQL<int>.GetTable(s, city, ls);
            if (dt.Rows.Count > 0)
            {
                model.Power = ModelConvertHelper<PushPowerModel>.ConvertToModel(dt.Rows[0]);
            }

            return model;
        }

        /// <summary>
        /// Narrower than addPower in getFocusPower: it checks three role cases instead of four, and
        /// the employee's own department must also have the listed DeptType. Returns 1 only when
        /// those hold, the current time is inside the window and no focus was created in it;
        /// otherwise it returns 0.
        /// </summary>
        public static int isCanPubFocus(int emplId, string city, string beginTime, string endTime)
        {
            string s = @"declare @addPower int = 0
declare @nowTime varchar(20) = convert(varchar(20),getdate(),120)
if (exists(select 1 from Employee where EmplID = @EmplID and DutyName = '区域经理') or exists(select 1 from Employee where EmplID = @EmplID and DutyName = '战区总监') or exists(select 1 from Employee as e,Department as d where EmplID = @EmplID and DutyName = '大区经理' and d.LeaderID = e.EmplID and d.DeptLevel = '区域')) and exists(select 1 from Department where DeptID = 
(select DeptID from Employee e where e.EmplID = @EmplID) and DeptType = '二手房') 
begin
    if @nowTime >= @beginTime and @nowTime <= @endTime and not exists(select 1 from JApi_Focus where CreaterID = @EmplID and CreateTime >= @beginTime and CreateTime <= @endTime)
    begin
	    set @addPower = 1
    end
end
select @addPower as addPower";
            SqlParameter[] ls = { 
                new SqlParameter("@EmplID",emplId),
                new SqlParameter("@beginTime",beginTime),
                new SqlParameter("@endTime",endTime)
            };

            DataTable dt = MultiDBHelperSQL<int>.GetTable(s, city, ls);
            int res = 0;
            if(dt.Rows.Count > 0)
            {
                res = Convert.ToInt32(dt.Rows[0][0]);
            }

            return res;
        }

        public static int notPubFocus(int emplId, string emplName, string city)
        {
            // For an employee in the two listed role cases whose department has the listed
            // DeptType, this inserts a JApi_FocusNotPub row and returns 1. It does so only if the
            // employee has neither a focus nor a not-publish row dated today, matched by the
            // yyyy-mm-dd prefix of CreateTime. A second call on the same day therefore returns 0.
            string s = @"declare @addPower int = 0
if (exists(select 1 from Employee where EmplID = @EmplID and DutyName = '区域经理') or exists(select 1 from Employee as e,Department as d where EmplID = @EmplID and DutyName = '大区经理' and d.LeaderID = e.EmplID and d.DeptLevel = '区域')) and exists(select 1 from Department where DeptID = 
(select DeptID from Employee e where e.EmplID = @EmplID) and DeptType = '二手房') 
begin
    if not exists(select 1 from JApi_Focus where CreaterID = @EmplID and CreateTime like convert(varchar(10),getdate(),120)+'%') and not exists(select 1 from JApi_FocusNotPub where EmplID = @EmplID and CreateTime like convert(varchar(10),getdate(),120)+'%')
    begin
	    set @addPower = 1
        insert into JApi_FocusNotPub(EmplID,EmplName,CreateTime) values(@EmplID,@EmplName,convert(varchar(20),getdate(),120))
    end
end
select @addPower as addPower";
            SqlParameter[] ls = { 
                new SqlParameter("@EmplID",emplId),
                new SqlParameter("@EmplName",emplName)
            };

            DataTable dt = MultiDBHelperSQL<int>.GetTable(s, city, ls);
            // Stays 0 when no row comes back.
            int res = 0;
            if (dt.Rows.Count > 0)
            {
                res = Convert.ToInt32(dt.Rows[0][0]);
            }

            return res;
        }
    }
}
