/*
 * Static data-access methods for mortgage case records (Ajxx), their status history (Ajztgx and
 * AjxxHis), submitted price entries (PgSbPrice) and lookup tables (Company, Employee, OptionItem).
 * Every method builds SQL text and parameters and hands them to MultiDBHelperSQL together with the
 * city or ct string it was given. Writes enter through AddPgSbPrice, AddAjxx (a stored procedure
 * for new cases, a plain UPDATE for existing ones) and UpdateAjzt. The list queries page with a
 * ROW_NUMBER window whose bounds are computed in C# and concatenated into the SQL.
 * AjxxUpdateDetail turns two snapshots of a case into a list of field changes, using either the
 * previous history row or the live Ajxx row.
 */
using ApiModel;
using SELNONO.APP.DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

/// <summary>
///数据层
/// </summary>
/// 
namespace SELNONO.APP.Compoent
{
   /// <summary>
   /// Holds no fields and only static methods, so calls share no state in memory and can be made in
   /// any order; consistency between tables such as Ajxx and Ajztgx lives in the database alone.
   /// </summary>
   public class Ajqz_ZCCDAL
    {
        /// <summary>
        /// 提交机构价
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="name"></param>
        /// <param name="buildid"></param>
        /// <param name="loupan"></param>
        /// <param name="mianji"></param>
        /// <param name="danjia"></param>
        /// <param name="leixing"></param>
        /// <param name="zhuangxiu"></param>
        /// <param name="dianti"></param>
        /// <param name="tezheng"></param>
        /// <param name="teshu"></param>
        /// <param name="pggs"></param>
        /// <returns></returns>
        public static int AddPgSbPrice(int eid, string name, string buildid, string loupan, string mianji, string danjia, string leixing, string zhuangxiu, string dianti, string tezheng, string teshu, string pggs,string city)
        {
                    // Derives the Ajqz value stored with the price entry from tezheng alone;
                    // AllPrice later filters on this value (2 or 1) depending on the reader's
                    // position, so changing the rule changes who sees which entries.
                    int ajqz = 0;
                    // Only an empty string gives 2. A non-empty value such as "南北" gives 1, and so
                    // does null, because null is not equal to "". In that null case @Tz is then
                    // stored as "" through the ?? below, so the row has an empty Tz but Ajqz 1.
                    if (tezheng == "")
                    {
                        ajqz = 2;
                    }
                    else
                    {
                        ajqz = 1;
                    }
            // Each string argument falls back to "" through ??, so no parameter value here is
            // null; eid and ajqz are ints and go into the SQL text directly instead of as
            // parameters.
            SqlParameter[] param =
            {
                new SqlParameter("@BuildID", buildid ?? ""),
                new SqlParameter("@BuildName", loupan ?? ""),
                new SqlParameter("@Mj", mianji ?? ""),
                new SqlParameter("@Price", danjia ?? ""),
                new SqlParameter("@Lx", leixing ?? ""),
                new SqlParameter("@Zx", zhuangxiu ?? ""),
                new SqlParameter("@Dt", dianti ?? ""),
                new SqlParameter("@Tz", tezheng ?? ""),
                new SqlParameter("@Ts", teshu ?? ""),
                new SqlParameter("@CreateName", name ?? ""),
                new SqlParameter("@Pggs", pggs ?? "")
            };
            // CreateTime is taken from the database server clock, and style 120 of convert gives
            // text like yyyy-mm-dd hh:mi:ss, 19 characters long, which the varchar(19) keeps
            // whole. The helper's return value is passed straight back to the caller.
            return MultiDBHelperSQL<int>.ExcuteSql("insert into PgSbPrice (BuildID,BuildName,Mj,Price,Lx,Zx,Dt,Tz,Ts,Ajqz,CreateTime,CreateID,CreateName,Pggs) values (@BuildID,@BuildName,@Mj,@Price,@Lx,@Zx,@Dt,@Tz,@Ts," + ajqz + ",convert(varchar(19),getdate(),120)," + eid + ",@CreateName,@Pggs)", city, param);
        }

        /// <summary>
        /// 提交案件信息
        /// </summary>
        /// <returns></returns>
        public static int AddAjxx(string eid, string name, string ajid, string jine, string mfmc, string skr, string mfdh, string mfsfz, string dyrmc, string jkrmc, string dyrdh, string dyrsfz, string pggsid, string pggs, string ajyh, string skzh, string ajcb, string pgf, string hkfs, string dkll, string ghj, string dkje, string dknx, string sfdz, string zlqf, string qzlmx, string wydz, string lm, string qjlb, string bz, string signingdate, string transfervoucher, string whetherstaircase, string whetherMonomer, string whetherField, string highassessmentfee, string transferfee, string channelfee, string buildingname, string outmmedium, string mortgageservicecharge, string city, int bmid)
        {
            // After-sale handler id and name default to "0" and "" and are only filled in for the
            // '外件' category on insert; the edit branch never writes these columns.
            string ShjbrID = "0";
            // Empty name goes with the "0" id above so that the pair stays consistent when lm is
            // anything other than '外件'.
            string Shjbr = "";
            // An ajid of exactly "0" means a new case and goes to the Jjrapi_Ajxx procedure; any
            // other value, including "", is treated as an existing AjID and is updated directly.
            if (ajid == "0")
            {
                
                // An empty amount becomes "0.00" before the parameters are built; the @Wzje line
                // below repeats the same default, so either step alone would give the same value.
                if (jine == "")
                {
                    jine = "0.00";
                }
                // On insert the caller's pggsid is ignored and re-derived from the company name:
                // the first Company row with CompType '评估公司' and CompName equal to pggs supplies
                // its CompID, read back through the Sid property.
                IList<BankAndCompModel> pgmodel = MultiDBHelperSQL<BankAndCompModel>.ExcuteQuery("select top(1) CompID as Sid from Company  with(nolock) where CompType = '评估公司' and CompName = @CompName", city, new SqlParameter[] { new SqlParameter("@CompName", pggs ?? "") });
                // No matching company gives an id of "0", so a case can be stored with a company
                // name but id 0 when the name is not in Company.
                if (pgmodel.Count > 0)
                {
                    pggsid = pgmodel[0].Sid.ToString();
                }
                else
                {
                    pggsid = "0";
                }
                // Only this category copies the current user into the after-sale handler fields;
                // the comparison is exact, so extra spaces or another spelling leave the defaults
                // in place.
                if (lm == "外件")
                {
                    ShjbrID = eid;
                    Shjbr = name;
                }
               
                    // Each "x == \"\" ? default : x" pair only replaces the empty string: text
                    // fields keep "", while numeric fields get "0" or "0.00". A null argument is
                    // not equal to "" and passes through unchanged. Parameter names must match
                    // what Jjrapi_Ajxx declares, since the procedure binds them by name.
                    SqlParameter[] param1 = 
                    {
                        new SqlParameter("@Wzje", jine == "" ? "0.00" : jine),
                        new SqlParameter("@Zlqf", zlqf == "" ? "" : zlqf),
                        new SqlParameter("@Qzlmx", qzlmx == "" ? "" : qzlmx),
                        new SqlParameter("@Mfmc", mfmc == "" ? "" : mfmc),
                new SqlParameter("@Mfdh", mfdh == "" ? "" : mfdh),
                new SqlParameter("@MfSfzhm", mfsfz == "" ? "" : mfsfz),
                new SqlParameter("@Dyrmc", dyrmc == "" ? "" : dyrmc),
                new SqlParameter("@Dyrdh", dyrdh == "" ? "" : dyrdh),
                new SqlParameter("@DyrSfzhm", dyrsfz == "" ? "" : dyrsfz),
                new SqlParameter("@Jkrmc", jkrmc == "" ? "" : jkrmc),
                new SqlParameter("@Skr", skr == "" ? "" : skr),
                new SqlParameter("@Skzh",skzh == "" ? "" : skzh),
                new SqlParameter("@AjjbrID", eid == "" ? "0" :eid),
                new SqlParameter("@Ajjbr",name == "" ? "" :name),
                new SqlParameter("@PggsID", pggsid == "" ? "0" : pggsid),
                new SqlParameter("@Pggs", pggs == "" ? "" : pggs),
                new SqlParameter("@Ajyh", ajyh == "" ? "" : ajyh),
                new SqlParameter("@Dkje", dkje == "" ? "0" : dkje),
                new SqlParameter("@Dknx", dknx == "" ? "0" : dknx),
                new SqlParameter("@Dkll", dkll == "" ? "0" : dkll),
                new SqlParameter("@Ghj", ghj == "" ? "0.00" : ghj),
                new SqlParameter("@Ajcb", ajcb == "" ? "0" : ajcb),
                new SqlParameter("@pgf", pgf == "" ? "0.00" : pgf),
                new SqlParameter("@Hkfs", hkfs == "" ? "" : hkfs),
                new SqlParameter("@Sfdz", sfdz == "" ? "" : sfdz),
                new SqlParameter("@wydz", wydz == "" ? "" : wydz),
                new SqlParameter("@Bz", bz == "" ? "" : bz),
                new SqlParameter("@CreaterID", eid == "" ? "0" : eid),
                new SqlParameter("@Creater", name == "" ? "" : name),
                new SqlParameter("@qjlb", qjlb == "" ? "" : qjlb),
                new SqlParameter("@lm", lm == "" ? "" : lm),
                new SqlParameter("@CreateTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@qyrq", signingdate == "" ?"" : signingdate),
                new SqlParameter("@ZzptJE", transfervoucher == "" ?"" : transfervoucher),
                new SqlParameter("@Tdlx", whetherstaircase == "" ?"" : whetherstaircase),
                new SqlParameter("@Hjlx", whetherMonomer == "" ?"" :whetherMonomer),
                new SqlParameter("@IsWdsfz", whetherField == "" ?"" : whetherField),
                new SqlParameter("@gpf", highassessmentfee == ""?"0.00" : highassessmentfee),
                new SqlParameter("@ghf", transferfee == ""?"0.00" : transferfee),
                new SqlParameter("@qdf", channelfee == "" ? "0.00" : channelfee),
                new SqlParameter("@Lpmc", buildingname == "" ? "" : buildingname),
                new SqlParameter("@OutMmedium", outmmedium == "" ? "" : outmmedium),
                new SqlParameter("@ShjbrID", ShjbrID == "" ? "0" : ShjbrID),
                new SqlParameter("@Shjbr", Shjbr == "" ? "" : Shjbr),
                new SqlParameter("@AjID", ajid == "" ? "" : ajid),
                new SqlParameter("@bmid", bmid == 0 ? 0 : bmid),
                new SqlParameter("@mortgageservicecharge", mortgageservicecharge == "" ? "" : mortgageservicecharge),
                new SqlParameter("@RETURN_VALUE",SqlDbType.Int)
                    };

                // The return-value parameter must stay last in the array, because both this line
                // and the read after the call find it through Length - 1; a parameter added after
                // it would be marked and read instead.
                param1[param1.Length - 1].Direction = ParameterDirection.ReturnValue;
                // The helper's own result is discarded; the insert branch reports only what the
                // procedure RETURNs.
                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("Jjrapi_Ajxx", city, param1);
                // The RETURN value of a SQL Server procedure is always an int, and it is 0 when
                // the procedure returns without a value, so the conversion yields whatever the
                // procedure chose to signal.
                return Convert.ToInt32( param1[param1.Length - 1].Value.ToString());
            }
            else
            {
                //编辑
             

               string sql = "update Ajxx set Amount = @Wzje, Qjlb=@qjlb,Ywly=@lm,Zlqf = @Zlqf, Qzlmx = @Qzlmx, Mfmc = @Mfmc, Mfdh = @Mfdh, MfSfzhm = @MfSfzhm, Dyrmc = @Dyrmc, Dyrdh = @Dyrdh, DyrSfzhm = @DyrSfzhm,"
               + "Jkrmc = @Jkrmc, Skr = @Skr,Skzh = @Skzh, AjjbrID = @AjjbrID, Ajjbr = @Ajjbr, PggsID = @PggsID, Pggs = @Pggs, Ajyh = @Ajyh, Dkje = @Dkje, Dknx = @Dknx,"
               + " Dkll = @Dkll, Ghj = @Ghj, Hkfs = @Hkfs,Sfdz = @Sfdz, Ajcb = @Ajcb, pgf=@pgf,"
               + "Wydz = @wydz, Bz = @Bz,OptID=@eid,Qyrq=@qyrq,ZzptJE=@ZzptJE,Tdlx=@Tdlx,Hjlx=@Hjlx,IsWdsfz=@IsWdsfz,"
               + "gpf=@gpf,ghf=@ghf,qdf=@qdf,Lpmc=@Lpmc,OutMmedium=@OutMmedium  where AjID = @AjID";
                // The edit parameters mirror the insert ones with a few differences: @Wzje, @Ghj
                // and @pgf default to "0" instead of "0.00"; @eid feeds OptID as the editor; and
                // CreateTime, creator, after-sale handler, bmid and mortgageservicecharge are not
                // written. @PggsID uses the caller's pggsid as given, without the company lookup
                // done on insert. SqlCommand binds these by name, so their order does not need to
                // follow the SET list.
                SqlParameter[] param = 
                {
                    new SqlParameter("@Wzje", jine == "" ? "0" : jine),
                    new SqlParameter("@Zlqf", zlqf == "" ? "" : zlqf),
                    new SqlParameter("@Qzlmx", qzlmx == "" ? "" : qzlmx),
                    new SqlParameter("@Mfmc", mfmc == "" ? "" : mfmc),
                new SqlParameter("@Mfdh", mfdh == "" ? "" : mfdh),
                new SqlParameter("@MfSfzhm", mfsfz == "" ? "" : mfsfz),
                new SqlParameter("@Dyrmc", dyrmc == "" ? "" : dyrmc),
                new SqlParameter("@Dyrdh", dyrdh == "" ? "" : dyrdh),
                new SqlParameter("@DyrSfzhm", dyrsfz == "" ? "" : dyrsfz),
                new SqlParameter("@Jkrmc", jkrmc == "" ? "" : jkrmc),
                new SqlParameter("@Skr", skr == "" ? "" : skr),
                new SqlParameter("@Skzh", skzh == "" ? "" : skzh),
                new SqlParameter("@AjjbrID", eid == "" ? "0" : eid),
                new SqlParameter("@Ajjbr", name == "" ? "" : name),
                new SqlParameter("@PggsID", pggsid == "" ? "0" : pggsid),
                new SqlParameter("@Pggs", pggs == "" ? "" : pggs),
                new SqlParameter("@Ajyh", ajyh == "" ? "" : ajyh),
                new SqlParameter("@Dkje", dkje == "" ? "0" : dkje),
                new SqlParameter("@Dknx", dknx == "" ? "0" : dknx),
                new SqlParameter("@Dkll", dkll == "" ? "0" : dkll),
                new SqlParameter("@Ghj", ghj == "" ? "0" : ghj),
                new SqlParameter("@Hkfs", hkfs == "" ? "" : hkfs),
                new SqlParameter("@Sfdz", sfdz == "" ? "" : sfdz),
                new SqlParameter("@Ajcb", ajcb == "" ? "0" : ajcb),
                new SqlParameter("@pgf", pgf == "" ? "0" : pgf),
                new SqlParameter("@wydz", wydz == "" ? "" : wydz),
                new SqlParameter("@Bz", bz == "" ? "" : bz),
                new SqlParameter("@eid", eid == "" ? "0" : eid),
                new SqlParameter("@AjID", ajid == "" ? "" : ajid),
                new SqlParameter("@qjlb", qjlb == "" ? "" : qjlb),
                new SqlParameter("@lm", lm == "" ? "" : lm),
                new SqlParameter("@qyrq", signingdate == "" ?"" : signingdate),
                new SqlParameter("@ZzptJE", transfervoucher == "" ?"" : transfervoucher),
                new SqlParameter("@Tdlx", whetherstaircase == "" ?"" : whetherstaircase),
                new SqlParameter("@Hjlx", whetherMonomer == "" ?"" :whetherMonomer),
                new SqlParameter("@IsWdsfz", whetherField == "" ?"" : whetherField),
                new SqlParameter("@gpf", highassessmentfee == ""?"0.00" : highassessmentfee),
                new SqlParameter("@ghf", transferfee == ""?"0.00" : transferfee),
                new SqlParameter("@qdf", channelfee == "" ? "0.00" : channelfee),
                new SqlParameter("@Lpmc", buildingname == "" ? "" : buildingname),
                new SqlParameter("@OutMmedium", outmmedium == "" ? "" : outmmedium)
                };
                // Returns the helper's result for the UPDATE; an AjID that matches no row is not
                // treated as an error here.
                return MultiDBHelperSQL<int>.ExcuteSql(sql, city, param);
            }

        }
        /// <summary>
        /// 查询案件信息列表
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static IList<AjxxModel> SeletcAll(string eid, string ct, string nowpage)
        {
            // The page index starts at 1 and is only changed if nowpage converts cleanly.
            int pageIndex = 1;
            // Text that is not a number, or that overflows an int, throws inside the try and
            // leaves page 1; a null nowpage does not throw, because Convert.ToInt32 turns a null
            // string into 0.
            try
            {
                // With 0 from a null string, the bounds below become -4999 and 0, and the query
                // returns no rows.
                pageIndex = Convert.ToInt32(nowpage);
            }
            catch (Exception)
            {
                pageIndex = 1;
            }
            // Pages hold 5000 rows: page 1 starts at rank 1, page 3 at 5000 * 2 + 1 = 10001.
            int begintonum = 5000 * (pageIndex - 1) + 1;
            // Inclusive upper rank: page 1 ends at 5000, page 3 at 15000, so consecutive pages
            // neither overlap nor skip rows.
            int endnum = 5000 * pageIndex;
            // Lists only cases created by eid, newest AjID first. The returned zt column is the
            // latest Ajztgx status, taken as the row with the highest ID. The zt in the WHERE
            // clause cannot see that select-list alias, so it is resolved against Ajxx's own Zt
            // column; rows whose Zt is NULL are also dropped, because NULL <> '已放款' is not true.
            string sql = "select * from (select *,ROW_NUMBER() OVER (ORDER BY AjID desc) as rank from (select a.AjID,a.Ajbh,a.Wydz,a.Dyrmc,a.CreateTime,a.Jkrmc,(select top(1) b.Zt from Ajztgx as b with(nolock) where b.AjID = a.AjID order by b.ID desc) as zt from ajxx as a  with(nolock) where a.CreaterID = @eid and zt <> '已放款') as tt ) as t where t.rank between "+ begintonum + " and "+ endnum;
            // Only eid is passed as a parameter; the rank bounds are already part of the SQL text.
            return MultiDBHelperSQL<AjxxModel>.ExcuteQuery(sql, ct, new SqlParameter[] { new SqlParameter("@eid", eid ?? "") });
        }
        /// <summary>
        /// 回退合同
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="name"></param>
        /// <param name="ajid"></param>
        /// <param name="zt"></param>
        /// <param name="ztrq"></param>
        /// <param name="bz"></param>
        /// <returns></returns>
        public static int UpdateAjzt(string eid,string name,string ct, string ajid, string zt, string ztrq,string bz)
        {
            // Parameters for one new Ajztgx status row; null arguments become "", and Ztrq is
            // stored as the text the caller sent.
            SqlParameter[] param =
            {
                new SqlParameter("@AjID", ajid ?? ""),
                new SqlParameter("@Zt", zt ?? ""),
                new SqlParameter("@Ztrq", ztrq ?? ""),
                new SqlParameter("@Bz", bz ?? ""),
                new SqlParameter("@EmplID", eid ?? ""),
                new SqlParameter("@EmplName", name ?? "")
            };
            // CreateTime here comes from the application server's clock, formatted as yyyy-MM-dd
            // HH:mm:ss and placed into the SQL as a literal, unlike AddPgSbPrice which uses the
            // database clock.
            int rows = MultiDBHelperSQL<int>.ExcuteSql("insert into Ajztgx (AjID,Zt,Ztrq,Bz,EmplID,EmplName,CreateTime) values (@AjID,@Zt,@Ztrq,@Bz,@EmplID,@EmplName,'"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"')", ct, param);
            // A status of '换签' also marks the case itself, setting Hqbq to '是' and hqrq to the
            // current time; other statuses leave Ajxx untouched.
            if (zt == "换签")
            {
                 // The two statements are separate calls with no transaction shown, and this
                 // update's result is not checked or added to the returned value.
                 MultiDBHelperSQL<int>.ExcuteSql("update Ajxx set Hqbq = '是',hqrq = '"+ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where AjID = @AjID", ct, new SqlParameter[] { new SqlParameter("@AjID", ajid ?? "") });
            }

            // Returns only the result of the status insert.
            return rows;
        }
        /// <summary>
        /// 获取公司银行
        /// </summary>
        /// <returns></returns>
        public static IList<BankAndCompModel> BankAndComp(string ct)
        {
            // Both company types come back in one list ordered by CompType, so each type forms one
            // block; callers must use CompType to tell the banks and appraisal companies apart.
            return MultiDBHelperSQL<BankAndCompModel>.ExcuteQuery("select CompName,CompType from company  with(nolock)  where CompType = '评估公司' or CompType = '贷款银行' order by CompType", ct);
        }
        /// <summary>
        /// Returns the position name of one employee, reusing BankAndCompModel by aliasing
        /// PositionName as CompName so that no separate model is needed.
        /// </summary>
        public static string Panduan(int eid,string ct)
        {
            // Takes element [0] directly, so an eid with no Employee row makes the call fail
            // instead of returning an empty value.
            return MultiDBHelperSQL<BankAndCompModel>.ExcuteQuery("select top (1) PositionName as CompName from Employee   with(nolock)  where EmplID = " + eid, ct)[0].CompName;
        }
        /// <summary>
        /// Pages through price entries whose building name contains lpmc and whose price lies
        /// between minpic and maxpic; which Ajqz group is visible depends on the caller's position.
        /// </summary>
        public static IList<AllPriceModel> AllPrice(string eid, string ct, string lpmc,string minpic,string maxpic,string nowpage,string ordertime,string orderprice)
        {
            // Unlike SeletcAll there is no fallback here: text that is not a number throws, and
            // null becomes 0, which gives an empty page.
            int pageIndex = Convert.ToInt32(nowpage);
            // Pages hold 20 rows: page 2 starts at rank 20 * 1 + 1 = 21.
            int begintonum = 20 * (pageIndex - 1) + 1;
            // Page 2 ends at rank 40, inclusive.
            int endnum = 20 * pageIndex;
            // The default order is newest ID first; the flags below replace it outright rather
            // than adding secondary keys.
            string orderBy = "ORDER BY ID desc";
            if (ordertime == "1")
            {
                orderBy = "order by CreateTime desc";
            }
            // This check runs after the time check, so when both flags are "1" the price order
            // wins.
            if (orderprice == "1")
            {
                orderBy = "order by price desc";
            }
            // Reads the caller's position id to pick the Ajqz group below.
            string sql1 =  "select PositiID from Employee  with(nolock)  where EmplID = @eid";
            // The table is assumed to have a row; an unknown eid leaves Rows empty and the next
            // line's Rows[0] throws.
            DataTable dtb = MultiDBHelperSQL<DataTable>.GetTable(sql1, ct, new SqlParameter[] { new SqlParameter("@eid", eid ?? "") });
            string sql = "";
            // Position id "41" sees only Ajqz = 2 entries, which AddPgSbPrice writes when tezheng
            // is empty; every other position sees Ajqz = 1. The comparison is on the column's text
            // form.
            if (dtb.Rows[0]["PositiID"].ToString() == "41")
            {
                // The ordering text is concatenated into both the OVER clause and the query, while
                // lpmc, minpic and maxpic stay parameters. An empty lpmc makes the pattern '%%',
                // which matches any non-null BuildName; BETWEEN includes both price bounds.
                sql = "select * from (select *,ROW_NUMBER() OVER (" + orderBy + ") as rank from ( select ID,BuildName,Price,Zx,Lx,Tz,Pggs,CreateName,Mj,CreateTime from PgSbPrice  with(nolock)  where BuildName like '%' + @lpmc + '%' and ajqz = 2 and Price between cast(@minpic as float) and cast(@maxpic as float) ) as tt ) as t where t.rank between " + begintonum + " and " + endnum;
            }
            else
            {
                // Identical to the other branch except for ajqz = 1; a change to one query
                // normally has to be made in the other too.
                sql = "select * from (select *,ROW_NUMBER() OVER (" + orderBy + ") as rank from ( select ID,BuildName,Price,Zx,Lx,Tz,Pggs,CreateName,Mj,CreateTime from PgSbPrice  with(nolock)  where BuildName like '%' + @lpmc + '%' and ajqz = 1 and Price between cast(@minpic as float) and cast(@maxpic as float) ) as tt ) as t where t.rank between " + begintonum + " and " + endnum;
                
            }
            // Null filter values become "" before being bound.
            SqlParameter[] param =
            {
                new SqlParameter("@lpmc", lpmc ?? ""),
                new SqlParameter("@minpic", minpic ?? ""),
                new SqlParameter("@maxpic", maxpic ?? "")
            };
            return MultiDBHelperSQL<AllPriceModel>.ExcuteQuery(sql, ct, param);
        }
        /// <summary>
        /// 案件信息修改日志
        /// </summary>
        /// <returns></returns>
        public static IList<AjxxlogModel> AjxxUpdateLog(int nowpage,string ct)
        {
            // 20 rows per page: page 1 starts at rank 1, page 4 at 61; nowpage 0 or below produces
            // bounds with no rows.
            int beginNum = (nowpage - 1) * 20 + 1;
            // Inclusive end rank: page 4 ends at 80.
            int endNum = nowpage * 20;

            // Lists history snapshots newest first by AjxxHisId. Emplname is looked up per row
            // from OptID, and CreatHisTime and Jkrmc are renamed to match AjxxlogModel; the list
            // is not filtered by case or user.
            return MultiDBHelperSQL<AjxxlogModel>.ExcuteQuery("select * from (   select *,ROW_NUMBER() OVER (ORDER BY AjxxHisId desc) as rank from ( select (select EmplName from Employee   where EmplID = OptID) as Emplname,AjxxHisId,CreatHisTime as Createtime,Ajbh,Jkrmc as Jkr from AjxxHis) as tt) as t   where t.rank between "+beginNum+" and "+endNum+"", ct);
        }
        /// <summary>
        /// Builds the change list for one history snapshot: which fields differ between it and the
        /// state before or after it, each as a name with old and new text.
        /// </summary>
        public static List<AjxxUpdateDetailModel> AjxxUpdateDetail(string AjxxHisId,string ct,string ajbh)
        {
            // Fetches at most two snapshots of the same case number (ajbh) with ids up to the
            // requested one, newest first. Row 0 is the requested snapshot when it belongs to that
            // ajbh, and row 1 is the one just before it. Ename resolves the editor from OptID.
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable("select top(2) *,(select EmplName from Employee  where EmplID = OptID) as Ename from AjxxHis  where AjxxHisId <= @AjxxHisId and ajbh = @ajbh order by AjxxHisId desc", ct, new SqlParameter[] { new SqlParameter("@AjxxHisId", AjxxHisId ?? ""), new SqlParameter("@ajbh", ajbh ?? "") });
            List<AjxxUpdateDetailModel> listmodel = new List<AjxxUpdateDetailModel>();
            // The first entry is always the editor line, with the name in Oldstr and an empty
            // Newstr, so the list is never empty when a snapshot exists.
            AjxxUpdateDetailModel model = new AjxxUpdateDetailModel();
            model.Name = "修改人：";
            // At least one matching history row is required; with none, Rows[0] throws before any
            // comparison.
            model.Oldstr = dt.Rows[0]["Ename"].ToString();
            model.Newstr = "";
            listmodel.Add(model);
            // With no earlier snapshot, the only snapshot is compared with the live Ajxx row
            // (Oldstr is the snapshot, Newstr is the current value). With two rows, the older row
            // 1 is Oldstr and row 0 is Newstr.
            if (dt.Rows.Count < 2)
            {
                 // Loads the live case by the AjID stored in the snapshot; the code assumes that
                 // case still exists, because dtb.Rows[0] is read without a check.
                 DataTable dtb = MultiDBHelperSQL<DataTable>.GetTable("select top (1) * from Ajxx  with(nolock)  where AjID = " + dt.Rows[0]["AjID"].ToString(), ct);
                // Every comparison works on ToString text, so DBNull and "" count as equal, and
                // dates or numbers match only when they render to the same text.
                if (dt.Rows[0]["Qyrq"].ToString() != dtb.Rows[0]["Qyrq"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "签约日期：";
                    model.Oldstr = dt.Rows[0]["Qyrq"].ToString();
                    model.Newstr = dtb.Rows[0]["Qyrq"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Ywly"].ToString() != dtb.Rows[0]["Ywly"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "类目：";
                    model.Oldstr = dt.Rows[0]["Ywly"].ToString();
                    model.Newstr = dtb.Rows[0]["Ywly"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Qjlb"].ToString() != dtb.Rows[0]["Qjlb"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "签件类别：";
                    model.Oldstr = dt.Rows[0]["Qjlb"].ToString();
                    model.Newstr = dtb.Rows[0]["Qjlb"].ToString();
                    listmodel.Add(model);
                }
                // AddAjxx's edit branch never writes Shjbr, Pgbh, Dyzl, Qjwjrq, Yjjrq, Sptgrq or
                // Zt, so differences in these fields do not come from that method.
                if (dt.Rows[0]["Shjbr"].ToString() != dtb.Rows[0]["Shjbr"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "售后经办人：";
                    model.Oldstr = dt.Rows[0]["Shjbr"].ToString();
                    model.Newstr = dtb.Rows[0]["Shjbr"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Wydz"].ToString() != dtb.Rows[0]["Wydz"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "物业地址：";
                    model.Oldstr = dt.Rows[0]["Wydz"].ToString();
                    model.Newstr = dtb.Rows[0]["Wydz"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Zlqf"].ToString() != dtb.Rows[0]["Zlqf"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "资料齐否：";
                    model.Oldstr = dt.Rows[0]["Zlqf"].ToString();
                    model.Newstr = dtb.Rows[0]["Zlqf"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Mfmc"].ToString() != dtb.Rows[0]["Mfmc"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "卖方名称：";
                    model.Oldstr = dt.Rows[0]["Mfmc"].ToString();
                    model.Newstr = dtb.Rows[0]["Mfmc"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Mfdh"].ToString() != dtb.Rows[0]["Mfdh"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "卖方电话：";
                    model.Oldstr = dt.Rows[0]["Mfdh"].ToString();
                    model.Newstr = dtb.Rows[0]["Mfdh"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["MfSfzhm"].ToString() != dtb.Rows[0]["MfSfzhm"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "卖方身份证：";
                    model.Oldstr = dt.Rows[0]["MfSfzhm"].ToString();
                    model.Newstr = dtb.Rows[0]["MfSfzhm"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Dyrmc"].ToString() != dtb.Rows[0]["Dyrmc"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "抵押人：";
                    model.Oldstr = dt.Rows[0]["Dyrmc"].ToString();
                    model.Newstr = dtb.Rows[0]["Dyrmc"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Dyrdh"].ToString() != dtb.Rows[0]["Dyrdh"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "抵押人电话：";
                    model.Oldstr = dt.Rows[0]["Dyrdh"].ToString();
                    model.Newstr = dtb.Rows[0]["Dyrdh"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["DyrSfzhm"].ToString() != dtb.Rows[0]["DyrSfzhm"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "抵押人身份证：";
                    model.Oldstr = dt.Rows[0]["DyrSfzhm"].ToString();
                    model.Newstr = dtb.Rows[0]["DyrSfzhm"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Jkrmc"].ToString() != dtb.Rows[0]["Jkrmc"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "借款人：";
                    model.Oldstr = dt.Rows[0]["Jkrmc"].ToString();
                    model.Newstr = dtb.Rows[0]["Jkrmc"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Skzh"].ToString() != dtb.Rows[0]["Skzh"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "收款账号：";
                    model.Oldstr = dt.Rows[0]["Skzh"].ToString();
                    model.Newstr = dtb.Rows[0]["Skzh"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Skr"].ToString() != dtb.Rows[0]["Skr"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "收款人：";
                    model.Oldstr = dt.Rows[0]["Skr"].ToString();
                    model.Newstr = dtb.Rows[0]["Skr"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Ajjbr"].ToString() != dtb.Rows[0]["Ajjbr"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "按揭经办人：";
                    model.Oldstr = dt.Rows[0]["Ajjbr"].ToString();
                    model.Newstr = dtb.Rows[0]["Ajjbr"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Pggs"].ToString() != dtb.Rows[0]["Pggs"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "评估公司：";
                    model.Oldstr = dt.Rows[0]["Pggs"].ToString();
                    model.Newstr = dtb.Rows[0]["Pggs"].ToString();
                    listmodel.Add(model);
                }
                // Pgbh is compared here and in the two-row branch although neither write path in
                // this class sets it.
                if (dt.Rows[0]["Pgbh"].ToString() != dtb.Rows[0]["Pgbh"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "评估编号：";
                    model.Oldstr = dt.Rows[0]["Pgbh"].ToString();
                    model.Newstr = dtb.Rows[0]["Pgbh"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Ajyh"].ToString() != dtb.Rows[0]["Ajyh"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "按揭银行：";
                    model.Oldstr = dt.Rows[0]["Ajyh"].ToString();
                    model.Newstr = dtb.Rows[0]["Ajyh"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Dkje"].ToString() != dtb.Rows[0]["Dkje"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "贷款金额：";
                    model.Oldstr = dt.Rows[0]["Dkje"].ToString();
                    model.Newstr = dtb.Rows[0]["Dkje"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Dknx"].ToString() != dtb.Rows[0]["Dknx"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "贷款年限：";
                    model.Oldstr = dt.Rows[0]["Dknx"].ToString();
                    model.Newstr = dtb.Rows[0]["Dknx"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Dkll"].ToString() != dtb.Rows[0]["Dkll"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "贷款利率：";
                    model.Oldstr = dt.Rows[0]["Dkll"].ToString();
                    model.Newstr = dtb.Rows[0]["Dkll"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Ghj"].ToString() != dtb.Rows[0]["Ghj"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "过户价：";
                    model.Oldstr = dt.Rows[0]["Ghj"].ToString();
                    model.Newstr = dtb.Rows[0]["Ghj"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Hkfs"].ToString() != dtb.Rows[0]["Hkfs"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "还款方式：";
                    model.Oldstr = dt.Rows[0]["Hkfs"].ToString();
                    model.Newstr = dtb.Rows[0]["Hkfs"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Dyzl"].ToString() != dtb.Rows[0]["Dyzl"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "抵押资料：";
                    model.Oldstr = dt.Rows[0]["Dyzl"].ToString();
                    model.Newstr = dtb.Rows[0]["Dyzl"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Sfdz"].ToString() != dtb.Rows[0]["Sfdz"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "是否垫支：";
                    model.Oldstr = dt.Rows[0]["Sfdz"].ToString();
                    model.Newstr = dtb.Rows[0]["Sfdz"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Ajcb"].ToString() != dtb.Rows[0]["Ajcb"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "按揭成本：";
                    model.Oldstr = dt.Rows[0]["Ajcb"].ToString();
                    model.Newstr = dtb.Rows[0]["Ajcb"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Pgf"].ToString() != dtb.Rows[0]["Pgf"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "评估费：";
                    model.Oldstr = dt.Rows[0]["Pgf"].ToString();
                    model.Newstr = dtb.Rows[0]["Pgf"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Qjwjrq"].ToString() != dtb.Rows[0]["Qjwjrq"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "签件未交日期：";
                    model.Oldstr = dt.Rows[0]["Qjwjrq"].ToString();
                    model.Newstr = dtb.Rows[0]["Qjwjrq"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Yjjrq"].ToString() != dtb.Rows[0]["Yjjrq"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "已交件日期：";
                    model.Oldstr = dt.Rows[0]["Yjjrq"].ToString();
                    model.Newstr = dtb.Rows[0]["Yjjrq"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Sptgrq"].ToString() != dtb.Rows[0]["Sptgrq"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "审批通过日期：";
                    model.Oldstr = dt.Rows[0]["Sptgrq"].ToString();
                    model.Newstr = dtb.Rows[0]["Sptgrq"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Qzlmx"].ToString() != dtb.Rows[0]["Qzlmx"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "缺资料明细：";
                    model.Oldstr = dt.Rows[0]["Qzlmx"].ToString();
                    model.Newstr = dtb.Rows[0]["Qzlmx"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Bz"].ToString() != dtb.Rows[0]["Bz"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "备注：";
                    model.Oldstr = dt.Rows[0]["Bz"].ToString();
                    model.Newstr = dtb.Rows[0]["Bz"].ToString();
                    listmodel.Add(model);
                }
                // In this branch the status change is appended last; in the two-row branch it
                // comes first, so the entry order differs between the two cases.
                if (dt.Rows[0]["Zt"].ToString() != dtb.Rows[0]["Zt"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "合同状态：";
                    model.Oldstr = dt.Rows[0]["Zt"].ToString();
                    model.Newstr = dtb.Rows[0]["Zt"].ToString();
                    listmodel.Add(model);
                }
            }
            else
            {
                // The two-row branch covers the same 34 fields as the branch above, in the same
                // order except that Zt comes first.
                if (dt.Rows[0]["Zt"].ToString() != dt.Rows[1]["Zt"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "合同状态：";
                    // Old values come from row 1, the earlier snapshot, because the query sorted
                    // AjxxHisId in descending order.
                    model.Oldstr = dt.Rows[1]["Zt"].ToString();
                    model.Newstr = dt.Rows[0]["Zt"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Qyrq"].ToString() != dt.Rows[1]["Qyrq"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "签约日期：";
                    model.Oldstr = dt.Rows[1]["Qyrq"].ToString();
                    model.Newstr = dt.Rows[0]["Qyrq"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Ywly"].ToString() != dt.Rows[1]["Ywly"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "类目：";
                    model.Oldstr = dt.Rows[1]["Ywly"].ToString();
                    model.Newstr = dt.Rows[0]["Ywly"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Qjlb"].ToString() != dt.Rows[1]["Qjlb"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "签件类别：";
                    model.Oldstr = dt.Rows[1]["Qjlb"].ToString();
                    model.Newstr = dt.Rows[0]["Qjlb"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Shjbr"].ToString() != dt.Rows[1]["Shjbr"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "售后经办人：";
                    model.Oldstr = dt.Rows[1]["Shjbr"].ToString();
                    model.Newstr = dt.Rows[0]["Shjbr"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Wydz"].ToString() != dt.Rows[1]["Wydz"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "物业地址：";
                    model.Oldstr = dt.Rows[1]["Wydz"].ToString();
                    model.Newstr = dt.Rows[0]["Wydz"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Zlqf"].ToString() != dt.Rows[1]["Zlqf"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "资料齐否：";
                    model.Oldstr = dt.Rows[1]["Zlqf"].ToString();
                    model.Newstr = dt.Rows[0]["Zlqf"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Mfmc"].ToString() != dt.Rows[1]["Mfmc"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "卖方名称：";
                    model.Oldstr = dt.Rows[1]["Mfmc"].ToString();
                    model.Newstr = dt.Rows[0]["Mfmc"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Mfdh"].ToString() != dt.Rows[1]["Mfdh"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "卖方电话：";
                    model.Oldstr = dt.Rows[1]["Mfdh"].ToString();
                    model.Newstr = dt.Rows[0]["Mfdh"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["MfSfzhm"].ToString() != dt.Rows[1]["MfSfzhm"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "卖方身份证：";
                    model.Oldstr = dt.Rows[1]["MfSfzhm"].ToString();
                    model.Newstr = dt.Rows[0]["MfSfzhm"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Dyrmc"].ToString() != dt.Rows[1]["Dyrmc"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "抵押人：";
                    model.Oldstr = dt.Rows[1]["Dyrmc"].ToString();
                    model.Newstr = dt.Rows[0]["Dyrmc"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Dyrdh"].ToString() != dt.Rows[1]["Dyrdh"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "抵押人电话：";
                    model.Oldstr = dt.Rows[1]["Dyrdh"].ToString();
                    model.Newstr = dt.Rows[0]["Dyrdh"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["DyrSfzhm"].ToString() != dt.Rows[1]["DyrSfzhm"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "抵押人身份证：";
                    model.Oldstr = dt.Rows[1]["DyrSfzhm"].ToString();
                    model.Newstr = dt.Rows[0]["DyrSfzhm"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Jkrmc"].ToString() != dt.Rows[1]["Jkrmc"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "借款人：";
                    model.Oldstr = dt.Rows[1]["Jkrmc"].ToString();
                    model.Newstr = dt.Rows[0]["Jkrmc"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Skzh"].ToString() != dt.Rows[1]["Skzh"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "收款账号：";
                    model.Oldstr = dt.Rows[1]["Skzh"].ToString();
                    model.Newstr = dt.Rows[0]["Skzh"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Skr"].ToString() != dt.Rows[1]["Skr"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "收款人：";
                    model.Oldstr = dt.Rows[1]["Skr"].ToString();
                    model.Newstr = dt.Rows[0]["Skr"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Ajjbr"].ToString() != dt.Rows[1]["Ajjbr"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "按揭经办人：";
                    model.Oldstr = dt.Rows[1]["Ajjbr"].ToString();
                    model.Newstr = dt.Rows[0]["Ajjbr"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Pggs"].ToString() != dt.Rows[1]["Pggs"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "评估公司：";
                    model.Oldstr = dt.Rows[1]["Pggs"].ToString();
                    model.Newstr = dt.Rows[0]["Pggs"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Pgbh"].ToString() != dt.Rows[1]["Pgbh"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "评估编号：";
                    model.Oldstr = dt.Rows[1]["Pgbh"].ToString();
                    model.Newstr = dt.Rows[0]["Pgbh"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Ajyh"].ToString() != dt.Rows[1]["Ajyh"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "按揭银行：";
                    model.Oldstr = dt.Rows[1]["Ajyh"].ToString();
                    model.Newstr = dt.Rows[0]["Ajyh"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Dkje"].ToString() != dt.Rows[1]["Dkje"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "贷款金额：";
                    model.Oldstr = dt.Rows[1]["Dkje"].ToString();
                    model.Newstr = dt.Rows[0]["Dkje"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Dknx"].ToString() != dt.Rows[1]["Dknx"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "贷款年限：";
                    model.Oldstr = dt.Rows[1]["Dknx"].ToString();
                    model.Newstr = dt.Rows[0]["Dknx"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Dkll"].ToString() != dt.Rows[1]["Dkll"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "贷款利率：";
                    model.Oldstr = dt.Rows[1]["Dkll"].ToString();
                    model.Newstr = dt.Rows[0]["Dkll"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Ghj"].ToString() != dt.Rows[1]["Ghj"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "过户价：";
                    model.Oldstr = dt.Rows[1]["Ghj"].ToString();
                    model.Newstr = dt.Rows[0]["Ghj"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Hkfs"].ToString() != dt.Rows[1]["Hkfs"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "还款方式：";
                    model.Oldstr = dt.Rows[1]["Hkfs"].ToString();
                    model.Newstr = dt.Rows[0]["Hkfs"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Dyzl"].ToString() != dt.Rows[1]["Dyzl"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "抵押资料：";
                    model.Oldstr = dt.Rows[1]["Dyzl"].ToString();
                    model.Newstr = dt.Rows[0]["Dyzl"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Sfdz"].ToString() != dt.Rows[1]["Sfdz"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "是否垫支：";
                    model.Oldstr = dt.Rows[1]["Sfdz"].ToString();
                    model.Newstr = dt.Rows[0]["Sfdz"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Ajcb"].ToString() != dt.Rows[1]["Ajcb"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "按揭成本：";
                    model.Oldstr = dt.Rows[1]["Ajcb"].ToString();
                    model.Newstr = dt.Rows[0]["Ajcb"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Pgf"].ToString() != dt.Rows[1]["Pgf"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "评估费：";
                    model.Oldstr = dt.Rows[1]["Pgf"].ToString();
                    model.Newstr = dt.Rows[0]["Pgf"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Qjwjrq"].ToString() != dt.Rows[1]["Qjwjrq"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "签件未交日期：";
                    model.Oldstr = dt.Rows[1]["Qjwjrq"].ToString();
                    model.Newstr = dt.Rows[0]["Qjwjrq"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Yjjrq"].ToString() != dt.Rows[1]["Yjjrq"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "已交件日期：";
                    model.Oldstr = dt.Rows[1]["Yjjrq"].ToString();
                    model.Newstr = dt.Rows[0]["Yjjrq"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Sptgrq"].ToString() != dt.Rows[1]["Sptgrq"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "审批通过日期：";
                    model.Oldstr = dt.Rows[1]["Sptgrq"].ToString();
                    model.Newstr = dt.Rows[0]["Sptgrq"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Qzlmx"].ToString() != dt.Rows[1]["Qzlmx"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "缺资料明细：";
                    model.Oldstr = dt.Rows[1]["Qzlmx"].ToString();
                    model.Newstr = dt.Rows[0]["Qzlmx"].ToString();
                    listmodel.Add(model);
                }
                if (dt.Rows[0]["Bz"].ToString() != dt.Rows[1]["Bz"].ToString())
                {
                    model = new AjxxUpdateDetailModel();
                    model.Name = "备注：";
                    model.Oldstr = dt.Rows[1]["Bz"].ToString();
                    model.Newstr = dt.Rows[0]["Bz"].ToString();
                    listmodel.Add(model);
                }
            }
            // Returns the editor line plus one entry per field whose text differs; when nothing
            // changed, only the editor line remains.
            return listmodel;
        }
        /// <summary>
        /// 业务统计查询
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <param name="begintime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public static IList<AjygModel> Ajyglist(int eid, string ct, string begintime, string endtime)
        {
            // Date-only input is widened to cover the whole first day; the code assumes callers
            // send a bare date, since a value that already has a time would end up with two times.
            begintime = begintime + " 00:00:00";
            // The end bound runs to the last second of the day, so records created on the end date
            // are counted.
            endtime = endtime + " 23:59:59";
            // Returns at most the single employee eid, and only when Statu is '' or '见习' and the
            // employee's DeptID appears among their EmplDept rows. The three counts cover price
            // entries, cases created and status rows written within the range. The range compares
            // against CreateTime values that the inserts in this class write as yyyy-MM-dd
            // HH:mm:ss text.
            string sql = "select EmplID as Eid,EmplName as Ename,(select count(1) from PgSbPrice  WITH(NOLOCK) where CreateID = a.EmplID and CreateTime between @begintime and @endtime) as Pgjcount, (select count(1) from Ajxx  WITH(NOLOCK) where CreaterID = a.EmplID and CreateTime between @begintime and @endtime) as Ajxxcount,(select count(1) from Ajztgx  WITH(NOLOCK) where EmplID = a.EmplID and CreateTime between @begintime and @endtime) as Ztgxcount from Employee as a  WITH(NOLOCK)  where EmplID = " + eid + " and Statu in ('','见习') and exists(select DeptID from EmplDept as b with(nolock) where EmplID = " + eid + " and a.DeptID = b.DeptID) order by ztgxcount desc,ajxxcount desc,pgjcount desc";
            // Only the two bounds are parameters; eid, an int, is placed in the SQL text.
            SqlParameter[] param =
            {
                new SqlParameter("@begintime", begintime),
                new SqlParameter("@endtime", endtime)
            };
            // An employee who fails the status or department check yields an empty list rather
            // than a row of zeros.
            return MultiDBHelperSQL<AjygModel>.ExcuteQuery(sql, ct, param);
        }
        /// <summary>
        /// Returns the individual records behind one of Ajyglist's counts, mapped onto a shared
        /// shape (Dqid, Czr, Cztime, Str3 to Str5) so one model serves all three kinds.
        /// </summary>
        public static IList<AjmoreModel> AjDetailList(string eid, string ct, string begintime, string endtime, string type)
        {
            // Same whole-day widening as Ajyglist, so the records listed match the counts shown
            // there for the same dates.
            begintime = begintime + " 00:00:00";
            endtime = endtime + " 23:59:59";
            string sql = "";
            // type "1" lists price entries, with building, area and price in Str3 to Str5.
            if (type == "1")
            {
                sql = "select ID as Dqid,CreateName as Czr,CreateTime as Cztime,BuildName as Str3,Mj as Str4,Price as Str5 from PgSbPrice  with(nolock)  where CreateID = @eid and CreateTime between @begintime and @endtime";
            }
            else if (type == "2")
            {
                // type "2" lists cases created by eid, with address, borrower and mortgagor names.
                sql = "select AjID as Dqid,Creater as Czr,CreateTime as Cztime,Wydz as Str3,Jkrmc as Str4,Dyrmc as Str5 from Ajxx  with(nolock)  where CreaterID = @eid and CreateTime between @begintime and @endtime";
            }
            else
            {
                // Any other type value, including null or "", falls through to status rows; the
                // borrower and mortgagor names are looked up per row from the case the status
                // belongs to.
                sql = "select ID as Dqid,EmplName as Czr,CreateTime as Cztime,Zt as Str3,(select Jkrmc from Ajxx  with(nolock)  where a.AjID = AjID) as Str4,(select Dyrmc from Ajxx  with(nolock)  where a.AjID = AjID) as Str5 from Ajztgx as a   with(nolock)  where EmplID = @eid and CreateTime between @begintime and @endtime";
            }
            // Null eid becomes ""; the bounds were already made non-null by the concatenation
            // above.
            SqlParameter[] param =
            {
                new SqlParameter("@eid", eid ?? ""),
                new SqlParameter("@begintime", begintime),
                new SqlParameter("@endtime", endtime)
            };
            return MultiDBHelperSQL<AjmoreModel>.ExcuteQuery(sql, ct, param);
        }

        /// <summary>
        ///签件类别选择列表
        /// </summary>
        /// <param name="ct"></param>
        /// <returns></returns>

        public static IList<ApiModel.AjAddSigncategoryModel> AjAddSigncategoryD(string ct)
        {
            // Picks the option group whose name is '签件类别' and whose type is '按揭', then returns its
            // items. The WHERE condition on OC.OptionType discards rows the LEFT JOIN left
            // unmatched, so the join acts like an inner join of OptionClass with itself on
            // OptionID.
            string sql = " select OptionID,OptionItemID,Item from OptionItem with(nolock) WHERE OptionID =(  SELECT OT.OptionID FROM OptionClass OT WITH(NOLOCK) LEFT JOIN OptionClass OC WITH(NOLOCK) ON OC.OptionID=OT.OptionID   WHERE OT.OptionName='签件类别' AND OC.OptionType='按揭')";

            // No parameters are needed because the filter values are fixed in the SQL.
            return MultiDBHelperSQL<ApiModel.AjAddSigncategoryModel>.ExcuteQuery(sql, ct);
        }
    }
}
