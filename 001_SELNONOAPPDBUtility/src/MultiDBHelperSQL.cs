/*
 * Runs SQL text and stored procedures against a per-city SQL Server database chosen at call time.
 * Every public method takes a URL-encoded city descriptor cy and turns it into a City through
 * tool.ParasDecrypt. It then builds the connection string with tool.getCityDataBaseLink from the
 * connection-string entry named by the main setting, or by main1 when the city's database equals
 * the sjl setting. Results come back as affected-row counts, scalars, DataTables, DataSets, or
 * lists of T mapped by ModelConvertHelper<T>. Each call opens and disposes its own connection, so
 * nothing is shared between calls.
 */
using SELNONO.APP.Domain;

using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace SELNONO.APP.DBUtility
{
    /// <summary>
    /// SQLServer数据库通用操作类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class MultiDBHelperSQL<T> where T : new()
    {
        /// <summary>
        /// 数据库连接字符串(web.config来配置)
        /// </summary>
        private static string main = ConfigurationManager.AppSettings["main"];
        /// <summary>
        /// Like main, this holds the name of a connectionStrings entry rather than a connection
        /// string. Both are read once when the closed generic type is initialized, and each
        /// MultiDBHelperSQL&lt;T&gt; for a different T keeps its own copy.
        /// </summary>
        private static string main1 = ConfigurationManager.AppSettings["main1"];

        #region 调用SQL语句

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// 用于Update、Insert、Delete
        /// </summary>
        /// <param name="sqlStr">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExcuteSql(string sqlStr, string cy, params SqlParameter[] sps)
        {
            // Every public method starts with the same connection choice: decode cy, build the
            // string from main, then rebuild it from main1 when the decoded database matches sjl.
            // By this point ParasDecrypt has already pointed such a city's dataSource at the fzzs
            // server.
            City c = tool.ParasDecrypt(cy, true);
            string conStr = tool.getCityDataBaseLink(main, c);
            string sjldb = ConfigurationManager.AppSettings["sjl"];
            // sjl is read from settings again on every call, unlike main and main1.
            if (c.database == sjldb)
            {
                conStr = tool.getCityDataBaseLink(main1, c);
            }
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand(sqlStr, conn))
                {
                    try
                    {
                        conn.Open();
                        // A null array means no parameters. Through params, a call that passes no
                        // parameters gives an empty array rather than null.
                        if (sps != null)
                        {
                            cmd.Parameters.AddRange(sps);
                        }                        
                        // Returns the rows affected by INSERT, UPDATE or DELETE; SQL Server
                        // reports -1 for other statements or under SET NOCOUNT ON.
                        return cmd.ExecuteNonQuery();
                    }
                    catch (SqlException err)
                    {
                        // Only the message survives: callers get a plain Exception without the
                        // SqlException's error number, so catching SqlException around this method
                        // never matches.
                        throw new Exception(err.Message);
                    }
                    finally
                    {
                        // Detaching the parameters lets the caller add the same SqlParameter
                        // objects to another command later. A parameter belongs to one collection
                        // at a time, and adding it elsewhere while it is still attached throws.
                        cmd.Parameters.Clear();
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 执行SQL语句，返回IList
        /// </summary>
        /// <param name="sqlStr">SQL语句</param>
        /// <returns>IList</returns>
        public static IList<T> ExcuteQuery(string sqlStr, string cy)
        {
            // This overload takes no parameters, so the statement runs exactly as passed in
            // sqlStr.
            DataTable dataTable = new DataTable();
            City c = tool.ParasDecrypt(cy, true);
            string conStr = tool.getCityDataBaseLink(main, c);
            string sjldb = ConfigurationManager.AppSettings["sjl"];
            if (c.database == sjldb)
            {
                conStr = tool.getCityDataBaseLink(main1, c);
            }
            using(SqlConnection conn=new SqlConnection(conStr))
            {                
                try
                {
                    conn.Open();
                    SqlDataAdapter ad = new SqlDataAdapter(sqlStr, conn);
                    // Fill loads only the first result set. Its column names are what
                    // ConvertToModelList matches against the property names of T.
                    ad.Fill(dataTable);
                }
                catch (SqlException err)
                {
                    throw new Exception(err.Message);
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }

            // Mapping runs after the connection is closed, and an exception while mapping is
            // logged by ModelConvertHelper and propagates unwrapped.
            return ModelConvertHelper<T>.ConvertToModelList(dataTable);
        }

        /// <summary>
        /// 执行SQL语句，返回IList
        /// </summary>
        /// <param name="sqlStr">SQL语句</param>
        /// <returns>IList</returns>
        public static IList<T> ExcuteQuery(string sqlStr, string cy, params SqlParameter[] sps)
        {
            DataTable dataTable = new DataTable();
            City c = tool.ParasDecrypt(cy, true);
            string conStr = tool.getCityDataBaseLink(main, c);
            string sjldb = ConfigurationManager.AppSettings["sjl"];
            if (c.database == sjldb)
            {
                conStr = tool.getCityDataBaseLink(main1, c);
            }
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                // This overload has no catch, so a SqlException reaches the caller with its
                // original type, unlike the overload above.
                conn.Open();
                using (SqlDataAdapter ad = new SqlDataAdapter(sqlStr, conn))
                {
                    if (sps != null)
                    {
                        ad.SelectCommand.Parameters.AddRange(sps);
                    }
                    ad.Fill(dataTable);
                }
            }

            return ModelConvertHelper<T>.ConvertToModelList(dataTable);
        }

        /// <summary>
        /// 执行SQL语句，返回DataTable
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public static DataTable GetTable(string sqlStr, string cy, params SqlParameter[] sps)
        {
            // Works like the parameterized ExcuteQuery but returns the raw DataTable, keeping
            // columns that match no property of T.
            DataTable dataTable = new DataTable();
            City c = tool.ParasDecrypt(cy, true);
            string conStr = tool.getCityDataBaseLink(main, c);
            string sjldb = ConfigurationManager.AppSettings["sjl"];
            if (c.database == sjldb)
            {
                conStr = tool.getCityDataBaseLink(main1, c);
            }
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                conn.Open();
                using (SqlDataAdapter ad = new SqlDataAdapter(sqlStr, conn))
                {
                    if (sps != null)
                    {
                        ad.SelectCommand.Parameters.AddRange(sps);
                    }
                    ad.Fill(dataTable);
                }
            }
            return dataTable;
        }             
        #endregion

        #region 调用存储过程
        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public static void ExcuteProcedure(string procName,string cy, IDataParameter[] paras)
        {
            // Discards the affected-row count; ExcuteProcedureNonQuery returns it but runs with
            // the default timeout.
            City c = tool.ParasDecrypt(cy, true);
            string conStr = tool.getCityDataBaseLink(main, c);
            string sjldb = ConfigurationManager.AppSettings["sjl"];
            if (c.database == sjldb)
            {
                conStr = tool.getCityDataBaseLink(main1, c);
            }
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                try
                {
                    // BuildProcCommand only binds the command to conn, so the connection can be
                    // opened after the command is built.
                    SqlCommand cmd = BuildProcCommand(conn, procName, paras);
                    // Allows 120 seconds instead of the default 30 before the call fails with a
                    // timeout.
                    cmd.CommandTimeout = 120;
                    conn.Open();
                    cmd.ExecuteNonQuery();                    
                }
                catch (SqlException ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public static int ExcuteProcedureNonQuery(string procName, string cy, IDataParameter[] paras)
        {
            City c = tool.ParasDecrypt(cy, true);
            string conStr = tool.getCityDataBaseLink(main, c);
            string sjldb = ConfigurationManager.AppSettings["sjl"];
            if (c.database == sjldb)
            {
                conStr = tool.getCityDataBaseLink(main1, c);
            }
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                try
                {
                    SqlCommand cmd = BuildProcCommand(conn, procName, paras);                  
                    conn.Open();
                    // Returns what ExecuteNonQuery reports for the procedure, which is -1 when it
                    // sets NOCOUNT ON.
                    return cmd.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// 执行存储过程，返回IList
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <returns>IList</returns>
        public static IList<T> ExcuteProcedureQuery(string procName, string cy, params IDataParameter[] paras)
        {
            DataTable dataTable = new DataTable();
            City c = tool.ParasDecrypt(cy, true);
            string conStr = tool.getCityDataBaseLink(main, c);
            string sjldb = ConfigurationManager.AppSettings["sjl"];
            if (c.database == sjldb)
            {
                conStr = tool.getCityDataBaseLink(main1, c);
            }
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                try
                {
                    // paras comes through params, so a call without parameters passes an empty
                    // array; an explicit null would fail inside BuildProcCommand.
                    SqlCommand cmd = BuildProcCommand(conn, procName, paras);
                    // 300 seconds is the longest timeout in this class.
                    cmd.CommandTimeout = 300;
                    conn.Open();
                    SqlDataReader dr = cmd.ExecuteReader();
                    // Load reads the reader's first result set into dataTable, creating its
                    // columns from the reader's schema.
                    dataTable.Load(dr);
                }
                catch (SqlException ex)
                {
                    throw new Exception(ex.Message);
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }

            return ModelConvertHelper<T>.ConvertToModelList(dataTable);
        }

        /// <summary>
        /// 创建存储过程的 SqlCommand 对象实例
        /// </summary>
        /// <param name="conn">数据库连接</param>
        /// <param name="procName">存储过程名</param>
        /// <param name="paras">参数</param>
        /// <returns>SqlCommand 对象实例</returns>
        private static SqlCommand BuildProcCommand(SqlConnection conn, string procName, IDataParameter[] paras)
        {
            SqlCommand command = new SqlCommand(procName, conn);
            command.CommandType = CommandType.StoredProcedure;
            // paras itself must not be null, or the foreach throws a NullReferenceException. Null
            // entries inside it are skipped, so callers can leave optional slots empty.
            foreach (IDataParameter parameter in paras)
            {
                if (parameter != null)
                {
                    command.Parameters.Add(parameter);
                }
            }
            return command;
        }
        #endregion

        /// <summary>
        /// Runs a stored procedure and keeps every result set: Fill on a DataSet adds one table per
        /// result set, named Table, Table1, Table2 and so on in order. This method has no catch, so
        /// a SqlException propagates as it is, and a null paras is allowed.
        /// </summary>
        public static DataSet GetMultiDataTable(string procName, string cy, IDataParameter[] paras)
        {
            DataSet dataSet = new DataSet();
            City c = tool.ParasDecrypt(cy, true);
            string conStr = tool.getCityDataBaseLink(main, c);
            string sjldb = ConfigurationManager.AppSettings["sjl"];
            if (c.database == sjldb)
            {
                conStr = tool.getCityDataBaseLink(main1, c);
            }
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                conn.Open();
                using (SqlDataAdapter ad = new SqlDataAdapter(procName, conn))
                {
                    ad.SelectCommand.CommandType = CommandType.StoredProcedure;
                    if (paras != null)
                    {
                        ad.SelectCommand.Parameters.AddRange(paras);
                    }
                    ad.Fill(dataSet);
                }
            }   
            
            return dataSet;
        }

        /// <summary>
        /// Same as GetMultiDataTable but for SQL text, so sql may be a batch of several SELECT
        /// statements, each landing in its own table.
        /// </summary>
        public static DataSet GetMultiDataTable2(string sql, string cy, IDataParameter[] paras)
        {
            DataSet dataSet = new DataSet();
            City c = tool.ParasDecrypt(cy, true);
            string conStr = tool.getCityDataBaseLink(main, c);
            string sjldb = ConfigurationManager.AppSettings["sjl"];
            if (c.database == sjldb)
            {
                conStr = tool.getCityDataBaseLink(main1, c);
            }
            
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                conn.Open();
                using (SqlDataAdapter ad = new SqlDataAdapter(sql,conn))
                {
                    if (paras != null)
                    {
                        ad.SelectCommand.Parameters.AddRange(paras);
                    }
                    ad.Fill(dataSet);
                }
            }
            return dataSet;
        }

        /// <summary>
        /// Returns the first column of the first row. The result is null when the query returns no
        /// rows and DBNull.Value when that cell is SQL NULL, so callers should check both before
        /// casting.
        /// </summary>
        public static object ExecuteScalar(string sqlStr, string cy, IDataParameter[] paras)
        {
            object result;
            City c = tool.ParasDecrypt(cy, true);
            string conStr = tool.getCityDataBaseLink(main, c);
            string sjldb = ConfigurationManager.AppSettings["sjl"];
            if (c.database == sjldb)
            {
                conStr = tool.getCityDataBaseLink(main1, c);
            }
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand(sqlStr, conn))
                {
                    try
                    {
                        conn.Open();
                        // paras is required here. AddRange throws ArgumentNullException on null,
                        // which is not a SqlException and so leaves the method unwrapped.
                        cmd.Parameters.AddRange(paras);
                        result = cmd.ExecuteScalar();
                    }
                    catch (SqlException err)
                    {
                        throw new Exception(err.Message);
                    }
                    finally
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Overload for statements without parameters; otherwise it behaves the same as the one
        /// above.
        /// </summary>
        public static object ExecuteScalar(string sqlStr, string cy)
        {
            object result;
            City c = tool.ParasDecrypt(cy, true);
            string conStr = tool.getCityDataBaseLink(main, c);
            string sjldb = ConfigurationManager.AppSettings["sjl"];
            if (c.database == sjldb)
            {
                conStr = tool.getCityDataBaseLink(main1, c);
            }
            using (SqlConnection conn = new SqlConnection(conStr))
            {
                using (SqlCommand cmd = new SqlCommand(sqlStr, conn))
                {
                    try
                    {
                        conn.Open();
                        result = cmd.ExecuteScalar();
                    }
                    catch (SqlException err)
                    {
                        throw new Exception(err.Message);
                    }
                    finally
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }
            return result;
        }
    }

}
