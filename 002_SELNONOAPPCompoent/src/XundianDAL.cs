/*
 * Reads and writes store-inspection records and house, key, photo and follow-up data for a mobile
 * app, one static method per operation with no shared state between calls. Each method either
 * builds a SQL statement or names a stored procedure, then hands it to MultiDBHelperSQL together
 * with a connection selector string (ct, city, or emp.data). That selector picks which database
 * the call runs against. Procedure results come back through output or return-value parameters
 * read after the call, and plain queries are mapped into model lists. Failures are handled per
 * method: some rethrow, while others return a sentinel value such as 0, -1, -3, null or an empty
 * model.
 */
using ApiModel;
using SELNONO.APP.DBUtility;
using SELNONO.APP.Domain;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// Stateless container of static data-access methods; every call opens its own work through
    /// MultiDBHelperSQL, so methods can be called in any order.
    /// </summary>
    public class XundianDAL
    {
        /// <summary>
        /// 门店门岗巡店
        /// </summary>
        /// <returns></returns>
        public static int Addxd(Employee emp, string more, string mdid, string mdname, string jingdu, string weidu,string dizhi)
        {
            // Createtime is sent as a formatted local-time string rather than a DateTime, so the
            // column receives the server clock's "yyyy-MM-dd HH:mm:ss" text.
            string sql = "insert into App_Xundian (Empid,Empname,Deptid,Deptname,Mdid,Mdname,Jingdu,Weidu,Dizhi,Createtime,Bz) values (@Empid,@Empname,@Deptid,@Deptname,@Mdid,@Mdname,@Jingdu,@Weidu,@Dizhi,@Createtime,@Bz)";
            // Nullable text inputs are coalesced to "" so every parameter carries a value; the
            // numeric ids from emp are passed as-is.
            SqlParameter[] prcPmt = {
                                    new SqlParameter("@Empid",emp.EmplID),
                                    new SqlParameter("@Empname",emp.EmplName ?? ""),
                                    new SqlParameter("@Deptid",emp.DeptID),
                                    new SqlParameter("@Deptname",emp.DeptName ?? ""),
                                    new SqlParameter("@Mdid",mdid ?? ""),
                                    new SqlParameter("@Mdname",mdname ?? ""),
                                    new SqlParameter("@Jingdu",jingdu ?? ""),
                                    new SqlParameter("@Weidu",weidu ?? ""),
                                    new SqlParameter("@Dizhi",dizhi ?? ""),
                                    new SqlParameter("@Createtime",System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                    new SqlParameter("@Bz",more ?? "")
                                    };
            // Unlike the other methods, the database is chosen by the employee's own data field
            // rather than a separate city argument.
            return MultiDBHelperSQL<int>.ExcuteSql(sql, emp.data, prcPmt);
        }

        /// <summary>
        /// 巡店列表
        /// </summary>
        /// <returns></returns>
        public static IList<App_XundianModel> Listxz(string eid, string ct, string begintime, string endtime, string mdid)
        {
            string sql = "";
            SqlParameter[] prcPmt;
            // A begintime of "0" means "today": both bounds are set to the current day, e.g.
            // "yyyy-MM-dd 00:00:00" to "yyyy-MM-dd 23:59:59".
            if (begintime == "0")
            {
                string today = System.DateTime.Now.ToString("yyyy-MM-dd");

                begintime = today + " 00:00:00";
                endtime = today + " 23:59:59";
            }
            else
            {
                // Otherwise begintime and endtime are expected to be bare dates, and whole-day
                // bounds are appended so the BETWEEN covers both end days inclusively.
                begintime = begintime + " 00:00:00";
                endtime = endtime + " 23:59:59";
            }
            // An mdid of "0" selects the employee's own records in the date range; any other mdid
            // lists all records for that store and ignores eid and both dates.
            if (mdid == "0")
            {
                // Isdel is the whole number of days between Createtime and now, so a record
                // created today yields 0.
                sql = "select *,DateDiff(dd,Createtime,getdate()) as Isdel from App_Xundian with(nolock)  where Empid = @eid and CreateTime between @begintime and @endtime";
                prcPmt = new SqlParameter[] { new SqlParameter("@eid", eid ?? ""), new SqlParameter("@begintime", begintime), new SqlParameter("@endtime", endtime) };
            }
            else
            {
                sql = "select *,DateDiff(dd,Createtime,getdate()) as Isdel from App_Xundian with(nolock)  where Mdid = @mdid";
                prcPmt = new SqlParameter[] { new SqlParameter("@mdid", mdid ?? "") };
            }
            return MultiDBHelperSQL<App_XundianModel>.ExcuteQuery(sql, ct, prcPmt);
        }

        /// <summary>
        /// 巡店详细
        /// </summary>
        /// <returns></returns>
        public static App_XundianModel Detailxd(string eid, string ct, string xdid)
        {
            // The eid argument is not used in the lookup; only the record Id filters the row.
            string sql = "select * from App_Xundian with(nolock)  where Id = @xdid";
            SqlParameter[] prcPmt = { new SqlParameter("@xdid", xdid ?? "") };
            IList<App_XundianModel> xundianList = MultiDBHelperSQL<App_XundianModel>.ExcuteQuery(sql, ct, prcPmt);
            // Indexing the first element throws when the query returns no rows, so a missing Id
            // yields a new, empty App_XundianModel instead of an exception.
            try
            {
                return xundianList[0];
            }
            catch (Exception)
            {
                return new App_XundianModel();
            }
        }

        /// <summary>
        /// 删除巡店
        /// </summary>
        /// <returns></returns>
        public static int Delxd(string eid, string ct, string xdid)
        {
            // Deletes by Id alone; eid is accepted but does not restrict which row is removed.
            string sql = "delete App_Xundian where Id = @xdid";
            SqlParameter[] prcPmt = { new SqlParameter("@xdid", xdid ?? "") };
            return MultiDBHelperSQL<int>.ExcuteSql(sql, ct, prcPmt);
        }

        /// <summary>
        /// 巡店搜索门店
        /// </summary>
        /// <returns></returns>
        public static IList<MendianDAL> Selectmd(string eid, string ct, string mdname)
        {
            // Returns only departments whose DeptLevel is '门店', matched by substring; a null or
            // empty mdname becomes '%%' and so matches every such department.
            string sql = "select DeptID as Mdid,DeptName as Mdname from Department  with(nolock)  where DeptLevel = '门店' and DeptName like '%' + @mdname + '%'";
            SqlParameter[] prcPmt = { new SqlParameter("@mdname", mdname ?? "") };
            return MultiDBHelperSQL<MendianDAL>.ExcuteQuery(sql, ct, prcPmt);
        }
        /// <summary>
        /// 添加巡店图片
        /// </summary>
        /// <returns></returns>
        public static ReturnPicAdd addpic(string type, int Id, int DeptID, string DeptName, int EmplID, string EmplName, string FileNames, string city)
        {             
            // Created before the try so that the catch block can still return it, with
            // ReturnPicAddId left at its default, when the procedure call or parse fails.
            ReturnPicAdd add = new ReturnPicAdd();
            try
            {
                SqlParameter[] procParameters = {
                                                new SqlParameter("@Id",Id),
                                                new SqlParameter("@DeptID",DeptID),
                                                new SqlParameter("@DeptName",DeptName),
                                                new SqlParameter("@EmplID",EmplID),
                                                new SqlParameter("@EmplName",EmplName),
                                                new SqlParameter("@FileNames",FileNames),
                                                new SqlParameter("@type",type),
                                                new SqlParameter("@RETURN_VALUE",SqlDbType.Int)
                                            };
                procParameters[procParameters.Length - 1].Direction = ParameterDirection.ReturnValue;
                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("JjrapiGenJinPic", city, procParameters);
                // The procedure's return value becomes ReturnPicAddId; int.Parse throws if it
                // comes back empty, which also falls through to the catch.
                add.ReturnPicAddId = int.Parse(procParameters[procParameters.Length - 1].Value.ToString());
                return add;

            }
            catch (Exception )
            {
                return add;

            }
            
        }
        /// <summary>
        /// 巡店钥匙箱存放地点
        /// </summary>
        /// <param name="sdeptid"></param>
        /// <param name="mess"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public static int InspectDepositKeyAdress(int sdeptid, out string mess,string city)
        {
            try
            {
                // Array order matters: @mess is read as the second-last element and the return
                // value as the last, so inserting a parameter in between would swap what is read.
                SqlParameter[] procParameters = {
                                                new SqlParameter("@CDeptID",sdeptid),
                                                new SqlParameter("@mess",SqlDbType.VarChar,50),                                                  
                                                new SqlParameter("@RETURN_VALUE",SqlDbType.Int)
                                            };
                procParameters[procParameters.Length - 2].Direction = ParameterDirection.Output;
                procParameters[procParameters.Length - 1].Direction = ParameterDirection.ReturnValue;
                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("InspectDepositKeyAdress", city, procParameters);
                mess = procParameters[procParameters.Length - 2].Value.ToString();
                return Convert.ToInt32(procParameters[procParameters.Length - 1].Value);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 巡店选择门店 钥匙箱
        /// </summary>
        /// <returns></returns>
        public static IList<MendianDAL> selmdkey(int deptid, string city)
        {
            // deptid is concatenated into the text. The query lists keys whose statu is '在店' for
            // that department, one row per iPoint/houseid/keyno combination, ordered by iPoint.
            string sql = "SELECT   iPoint ,houseid,keyno FROM dbo.HouseKey WITH(NOLOCK) WHERE  statu = '在店' and DeptID="+deptid+"" + "  GROUP BY iPoint ,houseid,keyno ORDER BY iPoint ";
            return MultiDBHelperSQL<MendianDAL>.ExcuteQuery(sql, city);
        }
        /// <summary>
        /// 修改跟进表保留钥匙后钥匙所在门店
        /// </summary>
        /// <returns></returns>
        public static int updkey(int kdeptid,int genjinid,int ctype,string city)
        {
            try
            {
                string sql = "";
                // A statement is built only when genjinid is positive and ctype is 1 or 2; in
                // every other case sql stays "".
                if (genjinid > 0)
                {
                    if (ctype == 1)
                    {
                        // ctype 1 only records the key's department id in the follow-up's gjMemo.
                        sql = @"update HouseTSGJ set gjMemo = " + kdeptid + " where HouseTSGJID = " + genjinid+"";
                    }
                    else if (ctype == 2)
                    {
                        // ctype 2 also reassigns the approver. It finds the leader of a '组别'
                        // department whose DeptTree starts with kdeptid's tree, and points the
                        // taskid 11 ProceNews/ProcePath rows for this follow-up at that leader. It
                        // then writes the same leader into sprid/sprname. If several leaders
                        // match, the variables keep whichever row is assigned last.
                        sql = "update HouseTSGJ set gjMemo = " + kdeptid + " where HouseTSGJID = " + genjinid+@"  declare @eid INT declare @ename varchar(30) select  @eid = isnull(emplid, ''), @ename = isnull(emplname, '')  from Employee WITH(NOLOCK)  WHERE emplid in (select LeaderID from Department WITH(NOLOCK)  where DeptLevel = '组别' and LeaderID<> 0 and DeptTree like(select DeptTree + '%' from Department where DeptID = "+kdeptid+ ")) and statu = '' and AccoStatu = '' update ProceNews set emplid = @eid where taskid = 11 and workid =" + genjinid+ " update ProcePath set emplid = @eid where taskid = 11 and workid =" + genjinid+ "  update HouseTSGJ set sprid = @eid, sprname = @ename where HouseTSGJID =" + genjinid+"  ";
                    }
                }
                return MultiDBHelperSQL<int>.ExcuteSql(sql,city);
            }
            catch (Exception)
            {
                // Any failure, including in the batched statements, is reported as 0 rather than
                // thrown.
                return 0;
            }
        }


        /// <summary>
        /// 钥匙录入
        /// </summary>
        /// <returns></returns>
        public static int Keyadd(int fhgjid, int fszHouseID, int UserID,int DeptID, string UserName, string DeptName, int iPoint, out int iBack, string city)
        {
            try
            {
                // The same user and department values are supplied three times, as the operator,
                // the "2" pair and the in-department, so all three roles get the caller's
                // identity.
                SqlParameter[] procParameters = {                       
                                                new SqlParameter("@gjid",fhgjid),
                                                new SqlParameter("@FszHouseID",fszHouseID),
                                                new SqlParameter("@UserID",UserID),
                                                new SqlParameter("@DeptID",DeptID),
                                                new SqlParameter("@UserName",UserName),
                                                new SqlParameter("@DeptName",DeptName),
                                                new SqlParameter("@EmplID2",UserID),
                                                new SqlParameter("@DeptID2",DeptID),
                                                new SqlParameter("@EmplName2",UserName),
                                                new SqlParameter("@DeptName2",DeptName),
                                                new SqlParameter("@inDeptID",DeptID),
                                                new SqlParameter("@inDeptName",DeptName),
                                                new SqlParameter("@iPoint",iPoint),                                                
                                                new SqlParameter("@iBack",SqlDbType.Int)
                                };
                // @iBack is last in the array, and it is the only parameter set to Output.
                procParameters[procParameters.Length - 1].Direction = ParameterDirection.Output;
                MultiDBHelperSQL<int>.ExcuteProcedureQuery("HouseKey_Add", city, procParameters);
                string iBackValue = procParameters[procParameters.Length - 1].Value.ToString();
                // The result is inverted from the raw output: an empty @iBack gives 1, and any
                // non-empty value gives -3.
                if (iBackValue == "" || string.IsNullOrEmpty(iBackValue))
                {
                    iBack = 1;
                }
                else
                {
                    iBack = -3;
                }

                return iBack;
            }
            catch (Exception)
            {
                // Exceptions also produce -3 and assign the out parameter, so iBack is always set
                // on return.
                return iBack = -3;
            }
        }

        /// <summary>
        /// 巡店房源钥匙编号
        /// </summary>
        /// <param name="id">房源ID</param>
        /// <returns>房源钥匙编号</returns>
        public static string housekey(int id,string city)
        {
            try
            {
                string sql = @"SELECT TOP 1 Housekf FROM dbo.House WITH(NOLOCK) WHERE HouseID=@id";
                SqlParameter[] prcParam = { new SqlParameter("@id", id) };
                DataTable dt = MultiDBHelperSQL<int>.GetTable(sql, city, prcParam);
                // With no matching house row the method returns an empty string, which is distinct
                // from the "-3" returned on failure.
                string housekey = string.Empty;
                if (dt.Rows.Count > 0)
                {
                    housekey = dt.Rows[0][0].ToString();
                }
                return housekey;
            }
            catch
            {
                return "-3";
            }
        }
        /// <summary>
        /// 写入带看跟进栏位.
        /// </summary>
        /// <param name="houseid">房源ID</param>
        /// <param name="emplid">跟进人</param>
        /// <param name="sklx">跟进类型</param>
        /// <param name="picmorein">跟进图片序号</param>
        /// <param name="sktype">跟进类型 出售或出租</param>
        /// <param name="mess">小视频地址</param>
        /// <returns></returns>
        public static int housesk(int houseid, int emplid, int sklx, string picmorein, string sktype, out string mess,string City)
        {
            try
            {
                // Parameter order is significant: @Message is read as second-last and
                // @RETURN_VALUE as last.
                SqlParameter[] procParameters = {
                                               new SqlParameter("@HouseID",houseid),
                                               new SqlParameter("@UserID",emplid),
                                               new SqlParameter("@Sklx",sklx),
                                               new SqlParameter("@PicmoreIN",picmorein),
                                               new SqlParameter("@FszType",sktype),
                                               new SqlParameter("@GetDateTime",System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                               new SqlParameter("@Message",SqlDbType.VarChar,50),                                               
                                               new SqlParameter("@RETURN_VALUE", SqlDbType.Int)
                                           };
                procParameters[procParameters.Length - 1].Direction = ParameterDirection.ReturnValue;
                procParameters[procParameters.Length - 2].Direction = ParameterDirection.Output;
                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("HouseSk_InputPic", City, procParameters);
                mess = procParameters[procParameters.Length - 2].Value.ToString();
                return Convert.ToInt32(procParameters[procParameters.Length - 1].Value.ToString());
            }
            catch (Exception )
            {
                throw;
            }
        }
        /// <summary>
        /// 获取当前门店
        /// </summary>
        /// <param name="emplid"></param>
        /// <returns></returns>
        public static IList<empmd> empgsmd(int emplid,string city)
        {
            // Joins the employee to their department d and then to d's parent d1, so mdDeptID and
            // mdDeptName describe the parent of the employee's own department. Both employee and
            // department must have an empty Statu. Because of the LEFT JOIN, the md fields can be
            // null when there is no parent.
            string sql = @"SELECT top 1 e.EmplID EmplID,d1.DeptID mdDeptID,d1.DeptName mdDeptName,d1.DeptLevel md FROM Employee e WITH(NOLOCK),dbo.Department d WITH(NOLOCK) LEFT JOIN dbo.Department d1 ON d1.DeptID = d.ParentID WHERE e.DeptID = d.DeptID  AND e.Statu = '' AND d.Statu = ''  AND e.EmplID =@emplid";
            SqlParameter[] param = {
                                new SqlParameter("@emplid",emplid)
                                   };
            return MultiDBHelperSQL<empmd>.ExcuteQuery(sql,city, param);
        }
        /// <summary>
        /// 是否显示
        /// </summary>
        /// <param name="houseID"></param>
        /// <param name="emplid"></param>
        /// <returns></returns>
        public static int isHouseKcShow(int houseID,int emplid, string city)
        {
            try
            {
                SqlParameter[] procParameters = {
                                               new SqlParameter("@HouseID",houseID),
                                               new SqlParameter("@emplid",emplid),                                                                                       
                                               new SqlParameter("@RETURN_VALUE", SqlDbType.Int)
                                           };
                // The procedure's return value is the whole result; there is no output message.
                procParameters[procParameters.Length - 1].Direction = ParameterDirection.ReturnValue;
                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("HouseKcShow", city, procParameters);
                return Convert.ToInt32(procParameters[procParameters.Length - 1].Value);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 置顶房源判断.
        /// </summary>
        /// <param name="tophouseid">置顶房源id</param>
        /// <param name="tophousegjid">置顶房源跟进id</param>
        /// <param name="operation">操作类型  1跟进新增时也给跟进赋值is_top  2跟进编辑时给is_top赋值</param>
        /// <param name="topemplid">操作人</param>
        /// <param name="city"></param>
        /// <param name="mess"></param>
        /// <returns>1-成功 0-失败</returns>
        public static int IsHouseGjTop(int tophouseid, int tophousegjid, int operation, int topemplid, string city,out string mess)
        {
            try
            {
                SqlParameter[] procParameters = {
                                               new SqlParameter("@houseid",tophouseid),
                                               new SqlParameter("@IsTopGjID",tophousegjid),
                                               new SqlParameter("@operation",operation),                                               
                                               new SqlParameter("@EmplID",topemplid),
                                               new SqlParameter("@mess",SqlDbType.VarChar,100),
                                               new SqlParameter("@RETURN_VALUE", SqlDbType.Int)
                                           };
                procParameters[procParameters.Length - 2].Direction = ParameterDirection.Output;
                procParameters[procParameters.Length - 1].Direction = ParameterDirection.ReturnValue;
                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("HouseGJTop", city, procParameters);
                mess = procParameters[procParameters.Length - 2].Value.ToString();
                return Convert.ToInt32(procParameters[procParameters.Length - 1].Value);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 获取精准果房维护
        /// </summary>
        /// <param name="emplid"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public static IList<HouseListModel> HousePrecisionfarmingMaintenance(int emplid, string city)
        {            
            SqlParameter[] procParameters = {
                                           new SqlParameter("@emplid",emplid)
                                       };
            IList<HouseListModel> houses = MultiDBHelperSQL<HouseListModel>.ExcuteProcedureQuery("JjrApi_houseJg", city, procParameters);
            string ct = "";
            // The city selector is URL-decoded JSON whose database field decides the image path
            // segment: "cdremy" gives "chengdu", "remy" gives "cq", and anything else leaves ct
            // empty.
            City cityInfo = new JavaScriptSerializer().Deserialize<City>(HttpUtility.UrlDecode(city));
            if (cityInfo.database.ToLower() == "cdremy")
            {
                ct = "chengdu";
            }
            else if (cityInfo.database.ToLower() == "remy")
            {
                ct = "cq";
            }
                         
            if (houses != null && houses.Count > 0)
            {
                foreach (var item in houses)
                {
                    // A picture path is built only for rows with issk equal to 1; other rows keep
                    // whatever pic value the procedure returned.
                    if (item.issk == 1)
                    {
                        // The entry at index 37 of picmore is read as a count, and that index
                        // lines up with the "38" file prefix. A count of 3 gives "38_3.jpg", while
                        // 0 or 1 gives "38.jpg". A picmore shorter than 38 entries throws out of
                        // this method.
                        int pic38Count = Convert.ToInt32(item.picmore[37].ToString());
                        string fileName = (pic38Count > 1) ? "38_" + pic38Count : "38";
                        item.pic = string.Format("/img/{0}/HouseList/PIC/{1}/{2}.jpg", ct, item.HouseID, fileName);
                        if (cityInfo.database.ToLower() == "cdremy")
                        {
                            // For "cdremy" the path is rebuilt under /cdimg instead of /img,
                            // overwriting the value set just above.
                            item.pic = string.Format("/cdimg/{0}/HouseList/PIC/{1}/{2}.jpg", ct, item.HouseID, fileName);
                        }
                        item.picimg = item.pic;
                    }

                    // The company setting is fetched once per house row inside the loop. When it
                    // is "0", empty or null, every row's huifang is forced to 0; otherwise huifang
                    // is left as returned.
                    string huifang = CommonDAL.getCompanyInfo("房源认证", city);
                    if (huifang=="0" || huifang=="" || huifang == null)
                    {
                        item.huifang = 0;
                    }
                }
            }

            return houses;
        }

        /// <summary>
        /// 隐私保护-虚拟号拨打
        /// </summary>
        /// <param name="Calling_Display"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public static IList<SELNONO.APP.Domain.PhoneInfo> GetPhoneInfo(string Calling_Display,string city)
        {
            try
            {
                // Only numbers with IsUse = 0 are returned. The LEFT JOIN keeps a phone row even
                // when its DeptID has no department, leaving DeptName null.
                string sql = @" SELECT Calling_Display,p.Phone,EmpName,t.DeptName FROM dbo.PhoneInfo p WITH(NOLOCK) LEFT JOIN dbo.Department t WITH(NOLOCK) ON t.DeptID = p.DeptID WHERE IsUse=0  AND Calling_Display =@Calling_Display ";
                SqlParameter[] prcPmt = { new SqlParameter("@Calling_Display", Calling_Display) };
                return MultiDBHelperSQL<SELNONO.APP.Domain.PhoneInfo>.ExcuteQuery(sql, city, prcPmt);
            }
            catch (Exception)
            {
                // Callers receive null, not an empty list, when the query fails.
                return null;
            }
        }

        /// <summary>
        /// 添加日志记录(看业主电话)
        /// </summary>
        /// <param name="houseid">房源ID</param>
        /// <param name="EmplID">员工ID</param>        
        /// <returns>是否成功</returns>
        public static int AddSeePhoneLog(int houseid, int DeptID, int EmplID,string city)
        {
            string sql = "INSERT INTO dbo.LookOwnerLogReal( houseid, Deptid, emplid, looktime )" +
                "VALUES  (@houseid,  @Deptid, @emplid, CONVERT(VARCHAR(20),GETDATE(),120))";
            SqlParameter[] prcPmt = {new SqlParameter("@houseid",houseid),
                                    new SqlParameter("@DeptID",DeptID),
                                    new SqlParameter("@EmplID",EmplID)
                                    };
            return MultiDBHelperSQL<int>.ExcuteSql(sql, city, prcPmt);
        }
        /// <summary>
        /// 业主号码解锁
        /// </summary>
        /// <param name="emplID">员工ID</param>
        /// <param name="houseID"></param>
        /// <param name="CustomerID"></param>
        /// <param name="city"></param>
        /// <returns></returns>
        public static int LookPhone(int emplID,string houseID,string CustomerID,string city)
        {
            // A non-empty CustomerID switches the unlock to the customer side, so the house id is
            // sent as "0".
            if (!string.IsNullOrEmpty(CustomerID))//找客源设为0
            { houseID = "0"; }
            try
            {
                SqlParameter[] procParameters = {       new SqlParameter("@emplID",emplID),
                                                        new SqlParameter("@houseID",houseID),
                                                        new SqlParameter("@customerID",CustomerID),
                                                        new SqlParameter("@RETURN_VALUE","")};
                procParameters[procParameters.Length - 1].Direction = ParameterDirection.ReturnValue;
                MultiDBHelperSQL<int>.ExcuteProcedureQuery("Proc_unlockPhone", city, procParameters);
                return Convert.ToInt32(procParameters[procParameters.Length - 1].Value);
            }
            catch (Exception )
            {
                // Any failure, including a non-numeric return value, maps to -1.
                return -1;
            }
        }
        /// <summary>
        /// 进入图片
        /// </summary>
        /// <param name="houseid"></param>
        /// <param name="emplid"></param>
        /// <param name="picmorein"></param>
        /// <param name="sktype"></param>
        /// <param name="mess"></param>
        /// <param name="City"></param>
        /// <returns></returns>
        public static int houseskNew(int houseid, int emplid, string picmorein, string sktype, out string mess, string City)
        {
            try
            {
                // Letter codes are translated to the procedure's numeric form: "A" becomes "0" and
                // "N" becomes "1". Any other value is passed through unchanged.
                if (sktype == "A")
                {
                    sktype = "0";
                }
                else if (sktype == "N")
                {
                    sktype = "1";
                }
                SqlParameter[] procParameters = {
                                               new SqlParameter("@HouseID",houseid),
                                               new SqlParameter("@UserID",emplid),
                                               new SqlParameter("@Picmore",picmorein),
                                               new SqlParameter("@SavtType",sktype),                                              
                                               new SqlParameter("@BackInt", SqlDbType.Int),
                                               new SqlParameter("@BackStr",SqlDbType.VarChar,500)
                                           };
                // Here the order is reversed from the other methods: @BackStr is last and becomes
                // mess, and @BackInt is second-last and becomes the return value.
                procParameters[procParameters.Length - 1].Direction = ParameterDirection.Output;
                procParameters[procParameters.Length - 2].Direction = ParameterDirection.Output;
                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("HouseList_GetSKsave", City, procParameters);
                mess = procParameters[procParameters.Length - 1].Value.ToString();
                return Convert.ToInt32(procParameters[procParameters.Length - 2].Value.ToString());//返回值
            }
            catch (Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// 进入图片-其他                
        /// </summary>        
        /// <param name="houseid"></param>
        /// <param name="emplid"></param>
        /// <param name="picmorein"></param>        
        /// <param name="City"></param>
        /// <returns></returns>
        public static int houseskNewOther(int houseid, int emplid, string picmorein, string City)
        {
            try
            {
                SqlParameter[] procParameters = {
                                               new SqlParameter("@HouseID",houseid),
                                               new SqlParameter("@UserID",emplid),
                                               new SqlParameter("@Picmore",picmorein),
                                               new SqlParameter("@BackInt", SqlDbType.Int)
                                           };
                // Although it is named @BackInt, this parameter is bound as the procedure's return
                // value, not as an output parameter.
                procParameters[procParameters.Length - 1].Direction = ParameterDirection.ReturnValue;
                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("HouseList_GetSKsaveSale", City, procParameters);               
                return Convert.ToInt32(procParameters[procParameters.Length - 1].Value.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 修改跟进id
        /// </summary>
        /// <param name="picid">图片ID</param>
        /// <param name="gjid">跟进ID</param>
        /// <param name="city">城市</param>
        /// <param name="ctype">层级</param>
        /// <returns>修改后影响行数</returns>
        public static int PicUpdId(int picid, int gjid, string city, string ctype)
        {
            int count = 0;
            string sql = "";
            try
            {
                // Only ctype "dk" produces an UPDATE, which relinks a customer follow-up picture
                // to the follow-up id; any other ctype leaves sql as "".
                if (ctype == "dk")
                {
                    sql = "UPDATE GenJinPic_Cust SET gjid=@gjid WHERE Sno=@sno";
                }
                
                SqlParameter[] prcPmt = { new SqlParameter("@gjid", gjid), new SqlParameter("@sno", picid) };
                count = MultiDBHelperSQL<int>.ExcuteSql(sql, city, prcPmt);
                return count;
            }
            catch (Exception)
            {
                // count is still 0 when the update throws, so failure and "no rows changed" return
                // the same value.
                return count;
            }
        }

        /// <summary>
        /// 跟过的房源需求隐藏
        /// </summary>
        /// <param name="Id">房源ID</param>
        /// <param name="empId">经纪人ID</param>
        /// <param name="city">城市</param>
        /// <returns>影响行数</returns>
        public static int SeeHouse(int Id, int empId, string city)
        {
            int count = 0;
            try
            {
                SqlParameter[] procParameters = {
                                               new SqlParameter("@emplid",empId),
                                               new SqlParameter("@houseid",Id),                                               
                                               new SqlParameter("@i", SqlDbType.Int)
                                           };
                // The procedure's return value is reported as the count; on any exception the
                // method returns the initial 0.
                procParameters[procParameters.Length - 1].Direction = ParameterDirection.ReturnValue;
                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("HouseHideDDF", city, procParameters);
                count = Convert.ToInt32(procParameters[procParameters.Length - 1].Value.ToString());
                return count;
            }
            catch (Exception)
            {
                return count;
            }
        }

    }
}
