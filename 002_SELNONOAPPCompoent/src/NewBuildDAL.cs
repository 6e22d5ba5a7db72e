/*
 * Searches new buildings by exact building name together with their room rows. Optional unit, room
 * and building-number filters are added as LIKE conditions only when they are not empty, and at
 * most 100 rows come back.
 */
using System.Collections.Generic;
using System.Linq;
using SELNONO.APP.DBUtility;
using ApiModel;
using System.Data.SqlClient;
using System.Web;

namespace SELNONO.APP.Compoent
{
    public  class NewBuildDAL
    {
        /// <summary>
        /// 搜索新放楼盘
        /// </summary>
        /// <param name="ct"></param>
        /// <param name="bname"></param>
        /// <param name="dyname"></param>
        /// <param name="fhname"></param>
        /// <param name="dzname"></param>
        /// <returns></returns>
        public static IList<NewBuild> SearchNewFang(string ct,string bname,string dyname,string fhname,string dzname)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // The building name must match exactly, while the other filters match substrings.
            string sql = "select top (100) a.BuildID,a.BuildName,a.AreaName,a.DistrictName,b.DzName,b.dyname,b.fhname,b.BuildFhID from Building as a WITH(nolock),BuildingFh as b  WITH(nolock) where isNew = 1 and a.BuildID = b.BuildID and a.BuildName = @bname";
            parameters.Add(new SqlParameter("@bname", bname ?? ""));
            // A null filter passes this check and is then bound as "", which turns the filter into
            // LIKE '%%' and so keeps every row with a non-null value.
            if (dyname != "")
            {
                sql += " and dyname like '%' + @dyname + '%' ";
                parameters.Add(new SqlParameter("@dyname", dyname ?? ""));
            }
            if (fhname != "")
            {
                sql += " and fhname like '%' + @fhname + '%' ";
                parameters.Add(new SqlParameter("@fhname", fhname ?? ""));
            }
            if (dzname != "")
            {
                sql += " and dzname like '%' + @dzname + '%' ";
                parameters.Add(new SqlParameter("@dzname", dzname ?? ""));
            }
            // Each optional parameter is added together with its SQL fragment, so every
            // placeholder in the final text has a value bound to it.
            return MultiDBHelperSQL<NewBuild>.ExcuteQuery(sql, ct, parameters.ToArray());
        }
    }
}
