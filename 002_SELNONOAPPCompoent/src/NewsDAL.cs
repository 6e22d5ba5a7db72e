/*
 * Looks up one article by its Info10 key in the database chosen by city. The type argument picks
 * the table, and the first matching row is mapped to APPBuildInfo.
 */
using SELNONO.APP.DBUtility;
using System;
using System.Linq;
using System.Data.SqlClient;
using SELNONO.APP.Domain;

namespace SELNONO.APP.Compoent
{
    public class NewsDAL
    {
        /// <summary>
        /// 获取新房数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static APPBuildInfo getdata(string id, string type, string city)
        {
            string sql = @" select Title,LeadWords,Info from BuildInfo where Info10 = @id ";

            // type must not be null because Equals is called on it. "hot" selects BuildHot,
            // "knowledge" selects knowledge, and any other value keeps BuildInfo.
            if (type.Equals("hot"))
            {
                sql = @" select Title,LeadWords,Info from BuildHot where Info10 = @id ";
            }
            else if (type.Equals("knowledge"))
            {
                sql = @" select Title,LeadWords,Info from knowledge where Info10 = @id ";
            }

             SqlParameter[] para = new SqlParameter[]{
			new SqlParameter("@id",id)};

             // An unknown id gives null.
             return MultiDBHelperSQL<APPBuildInfo>.ExcuteQuery(sql, city, para).FirstOrDefault();
        }
    }
}
