/*
 * Data access for an entry log table, JApi_QZ_Rizhi, plus a paged contract search against
 * Protocol; every method builds parameterised SQL and hands it, with the ct value, to
 * MultiDBHelperSQL. AddQuanzheng writes a log row, Qzrzjl lists one creator's rows in a day range,
 * and Delqzrz removes one of them. Qztjdetail counts rows per Czxm value, for one named employee
 * or for employees sharing a department with eid. The methods are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using SELNONO.APP.DBUtility;
using ApiModel;

namespace SELNONO.APP.Compoent
{
    public class AddQuanzhengDAL
    {
        /// <summary>
        /// 证件日志
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="name"></param>
        /// <param name="chaozuoxiangmu"></param>
        /// <param name="buy"></param>
        /// <param name="sell"></param>
        /// <param name="wyedz"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static int AddQuanzheng(int eid, string name, string chaozuoxiangmu, string buy, string sell, string wyedz, string ct)
        {
            string sql = "";
            // Only an exact empty sell takes this branch; a null sell goes to the else branch and
            // is bound as "".
            if(sell == "") {
                // In this form @buy fills both the third and fourth columns. The other form puts
                // '' third, @buy fourth and @sell fifth. The values are positional, so they must
                // follow the table's column order.
                sql = "insert into JApi_QZ_Rizhi values ('',@czxm,@buy,@buy,'',@wyedz,@time,@name,@eid)";
            }
            else
            {
                sql = "insert into JApi_QZ_Rizhi values ('',@czxm,'',@buy,@sell,@wyedz,@time,@name,@eid)";
            }
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@czxm", chaozuoxiangmu ?? ""),
                new SqlParameter("@buy", buy ?? ""),
                new SqlParameter("@sell", sell ?? ""),
                new SqlParameter("@wyedz", wyedz ?? ""),
                new SqlParameter("@time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new SqlParameter("@name", name ?? ""),
                new SqlParameter("@eid", eid)
            };
            return MultiDBHelperSQL<int>.ExcuteSql(sql, ct, parms);

        }
        /// <summary>
        /// 合同列表
        ///  ContID,ContNo,OwnerName,CustoName,Addr
        /// </summary>
        /// <param name="nowpage"></param>
        /// <param name="ct"></param>
        /// <param name="like"></param>
        /// <returns></returns>
        public static IList<ContractModel> ContractList(int nowpage, string ct,string like)
        {
            // Pages are fixed at 20 rows and 1-based, e.g. nowpage 3 gives start 41 and end 60.
            // Page 0 or below gives a range below rank 1 and so returns no rows.
            int start = (nowpage - 1) * 20 + 1;
            int end = nowpage * 20;
            // Rows whose CustoName contains '/' are excluded. An empty like becomes '%%' and
            // matches every row whose fields are non-null. Ranking is by ContID descending, so
            // page 1 holds the highest IDs.
            string sql = "select * from (select *,ROW_NUMBER() OVER (ORDER BY ContID desc) as rank from (select ContID,ContNo,OwnerName,CustoName,Addr from Protocol   with(nolock) where CustoName not like '%/%' and (CustoName like '%' + @like + '%' or ownername like '%' + @like + '%' or Addr like '%' + @like + '%')) as tt) as t where t.rank between " + start + " and " + end + "";
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@like", like ?? "")
            };
            return MultiDBHelperSQL<ContractModel>.ExcuteQuery(sql, ct, parms);
        }

        /// <summary>
        /// 证件统计v1.0
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <param name="begintime"></param>
        /// <param name="endtime"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static List<string> Qztjdetail(string eid, string ct, string begintime, string endtime, string name)
        {
            // Date-only inputs are widened to cover both end days in full, so "X" to "Y" spans X
            // 00:00:00 to Y 23:59:59.
            begintime = begintime + " 00:00:00";
            endtime = endtime + " 23:59:59";
            string sql = "";
            // Null name is not "" and takes the by-name branch with @name bound to "".
            if (name == "")
            {
                // Creators are employees with one of the listed Statu values whose department
                // appears among eid's EmplDept rows.
                sql = "select Czxm,count(1) as Counts from JApi_QZ_Rizhi  with(nolock) where CreateID in (select EmplID from Employee as a where Statu in ('','见习') and exists(select DeptID from EmplDept as b where EmplID = @eid and a.DeptID = b.DeptID)) and CreateTime between @begintime and @endtime group by Czxm";
            }
            else
            {
                sql = "select Czxm,count(1) as Counts from JApi_QZ_Rizhi  with(nolock) where CreateID in (select EmplID from Employee as a where Statu in ('','见习') and EmplName = @name) and CreateTime between @begintime and @endtime group by Czxm";
            }
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@eid", eid ?? ""),
                new SqlParameter("@name", name ?? ""),
                new SqlParameter("@begintime", begintime),
                new SqlParameter("@endtime", endtime)
            };
            DataTable dt = MultiDBHelperSQL<DataTable>.GetTable(sql, ct, parms);
            IList<QztjModel> tjlist = new List<QztjModel>();
            // Each count starts as "0", so any category absent from the result still reports zero.
            // Czxm values not matched below are ignored.
            QztjModel tj = new QztjModel();
            tj.Dydj = "0";
            tj.Hz = "0";
            tj.Qdydj = "0";
            tj.Qz = "0";
            tj.Xc = "0";
            tj.Zxdy = "0";
            tj.Zydj = "0";
            tjlist.Add(tj);
            foreach (DataRow dr in dt.Rows)
            {
                if(dr["Czxm"].ToString() == "抵押登记")
                {
                    tjlist[0].Dydj = dr["Counts"].ToString();
                }
                if (dr["Czxm"].ToString() == "合证")
                {
                    tjlist[0].Hz = dr["Counts"].ToString();
                }
                if (dr["Czxm"].ToString() == "取抵押登记")
                {
                    tjlist[0].Qdydj = dr["Counts"].ToString();
                }
                if (dr["Czxm"].ToString() == "取证")
                {
                    tjlist[0].Qz = dr["Counts"].ToString();
                }
                if (dr["Czxm"].ToString() == "析产")
                {
                    tjlist[0].Xc = dr["Counts"].ToString();
                }
                if (dr["Czxm"].ToString() == "注销抵押")
                {
                    tjlist[0].Zxdy = dr["Counts"].ToString();
                }
                if (dr["Czxm"].ToString() == "转移登记")
                {
                    tjlist[0].Zydj = dr["Counts"].ToString();
                }
                
            }
            // Callers read the result by position: Dydj, Hz, Qdydj, Qz, Xc, Zxdy, Zydj. For
            // example, a single row of 合证 with count 5 yields "0","5","0","0","0","0","0".
            return new List<string> { tjlist[0].Dydj, tjlist[0].Hz, tjlist[0].Qdydj, tjlist[0].Qz, tjlist[0].Xc, tjlist[0].Zxdy, tjlist[0].Zydj };
        }
        /// <summary>
        /// 证件日志记录
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <param name="begintime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        public static IList<QzrzjlModel> Qzrzjl(string eid, string ct, string begintime, string endtime)
        {
            begintime = begintime + " 00:00:00";
            endtime = endtime + " 23:59:59";
            // Only entries created by eid are listed, newest Id first.
            string sql = "select * from JApi_QZ_Rizhi  with(nolock)  where CreateID = @eid and CreateTime between @begintime and @endtime order by Id desc";
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@eid", eid ?? ""),
                new SqlParameter("@begintime", begintime),
                new SqlParameter("@endtime", endtime)
            };
            return MultiDBHelperSQL<QzrzjlModel>.ExcuteQuery(sql, ct, parms);
        }
        /// <summary>
        /// 删除证件日志
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <param name="qzid"></param>
        /// <returns></returns>
        public static int Delqzrz(string eid, string ct, string qzid)
        {
            int result = 0;
            int dtcount = 0;
            if (dtcount == 0)
            {
                SqlParameter[] parms = new SqlParameter[]
                {
                    new SqlParameter("@qzid", qzid ?? ""),
                    new SqlParameter("@eid", eid ?? "")
                };
                // A row is removed only if its Id and creator both match and it was created on the
                // database server's current calendar day. Older or foreign entries are left
                // untouched, and the helper's return value is passed back as is.
                result = MultiDBHelperSQL<int>.ExcuteSql("delete JApi_QZ_Rizhi where DateDiff(dd,CreateTime,GETDATE())=0 and Id = @qzid and CreateID = @eid", ct, parms);
            }
            return result;
        }

    }
}
