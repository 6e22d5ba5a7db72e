/*
 * Reads the SysLogin table, which maps city names to database names and IDs. Every query is sent
 * with the argument that tool.ParasEncrypt builds from a City whose fields are all empty, not with
 * a city value from the caller. getDataBaseID turns an encoded connection argument into the ID of
 * its SysLogin row, and getDataBase turns an ID back into a database name and city name.
 */
using ApiModel;
using SELNONO.APP.DBUtility;
using SELNONO.APP.Domain;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 系统登录相关信息访问类
    /// </summary>
    public class SysLoginDAL
    {
        //新版本城市列表
        public static IList<SysLoginModel> getCityList(string apiDomain)
        {
            // The caller's apiDomain is selected as a constant column, so every row reports that
            // value instead of a stored one. DBNameNew is aliased to DBName to fill the model.
            string strSql = @"select CityName,DBNameNew DBName,@apiDomain as ApiDomain,LocalPath,VirtualPath from SysLogin";
            SqlParameter ApiDomain = new SqlParameter("@apiDomain", apiDomain);

            return MultiDBHelperSQL<SysLoginModel>.ExcuteQuery(strSql, SELNONO.APP.DBUtility.tool.ParasEncrypt(new City() {database="",dataSource="",uid="",pwd="" }), new SqlParameter[]{ApiDomain });
        }

        //原版本城市列表
        public static IList<SysLoginModel> getCityList()
        {
            // This overload returns the ApiDomain stored in each row, again with DBNameNew under
            // the name DBName.
            string strSql = @"select CityName,DBNameNew DBName,ApiDomain,LocalPath,VirtualPath from SysLogin";

            return MultiDBHelperSQL<SysLoginModel>.ExcuteQuery(strSql,SELNONO.APP.DBUtility.tool.ParasEncrypt(new City() { database = "", dataSource = "", uid = "", pwd = "" }));
        }

        /// <summary>
        /// 城市对应数据库
        /// </summary>
        /// <param name="cityname"></param>
        /// <returns></returns>
        public static IList<SysLoginModel> getSysList(string cityname)
        {
            // Unlike the lists above, this reads the DBName column itself, not DBNameNew.
            string strSql = @"select CityName, DBName from SysLogin where CityName = @CityName";
            SqlParameter CityName = new SqlParameter("@CityName", cityname);
            return MultiDBHelperSQL<SysLoginModel>.ExcuteQuery(strSql, SELNONO.APP.DBUtility.tool.ParasEncrypt(new City() { database = "", dataSource = "", uid = "", pwd = "" }), new SqlParameter[] { CityName });

        }

        /// <summary>
        /// 获取数据库的ID
        /// </summary>
        /// <param name="cy"></param>
        /// <returns></returns>
        public static int getDataBaseID(string cy)
        {
            // The cy string is decoded into a City, and only its database name is used for the
            // lookup.
            City model = SELNONO.APP.DBUtility.tool.ParasDecrypt(cy,true);

            // Matching either name column lets both the old and the new database name resolve to
            // the same row ID.
            string sql = @"select ID from SysLogin where DBName = @DBName OR DBNameNew=@DBName";
            SqlParameter par = new SqlParameter("@DBName", model.database);
            DataTable dt = MultiDBHelperSQL<SysLoginModel>.GetTable(sql, SELNONO.APP.DBUtility.tool.ParasEncrypt(new City() { database = "", dataSource = "", uid = "", pwd = "" }), new SqlParameter[] { par });
            int id = 0;
            // No match returns 0; with several matches the first row is used.
            if (dt.Rows.Count > 0)
            {
                id = Convert.ToInt32(dt.Rows[0][0]);
                
            }
            return id;
        }

        /// <summary>
        /// 获取数据库名称
        /// </summary>
        /// <param name="dataBaseID"></param>
        /// <param name="cityName"></param>
        /// <returns></returns>
        public static string getDataBase(int dataBaseID, out string cityName)
        {
            string sql = @"select DBName,DBNameNew,CityName from SysLogin where ID = @ID";
            SqlParameter id = new SqlParameter("@ID", dataBaseID);
            DataTable dt = MultiDBHelperSQL<SysLoginModel>.GetTable(sql, SELNONO.APP.DBUtility.tool.ParasEncrypt(new City() { database = "", dataSource = "", uid = "", pwd = "" }), new SqlParameter[] { id });
            string strDatabase = string.Empty;
            cityName = string.Empty;
            if (dt.Rows.Count > 0)
            {
                // Column 1 is DBNameNew, so the returned name comes from DBNameNew even though
                // DBName is also selected. With no row, both the result and cityName are empty
                // strings.
                strDatabase = dt.Rows[0][1].ToString();
                cityName = dt.Rows[0][2].ToString();
            }
            return strDatabase;

        }

    }
}
