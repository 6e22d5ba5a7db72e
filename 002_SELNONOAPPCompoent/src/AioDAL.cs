/*
 * Two static methods send an employee id and a score, plus a memo in the second, to a stored
 * procedure through MultiDBHelperSQL, passing the city value with the parameters. Each returns the
 * procedure's @msg output as text, or an exception's message if anything throws, so callers get a
 * string rather than an exception.
 */
using System;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 数据接口类
    /// </summary>
    public static class AioDAL
    {

        /// <summary>
        /// SAP接口-添加客户满意度评分
        /// </summary>
        public static string AddScore(string emplid, string score, string city)
        {
            string reMsg = "";
            try
            {
                // Every slash is removed from the id before it is sent, so "1001/1002" becomes
                // "10011002".
                if (!string.IsNullOrEmpty(emplid) && emplid.IndexOf("/") != -1)//匹配员工将两个工号并在一起
                {
                    emplid = emplid.Replace("/", "");
                }

                System.Data.SqlClient.SqlParameter[] param ={
                                    new System.Data.SqlClient.SqlParameter("@emplid",emplid),
                                    new System.Data.SqlClient.SqlParameter("@score",score),
                                    new System.Data.SqlClient.SqlParameter("@msg",System.Data.SqlDbType.VarChar,50)
                                    };

                // @msg is marked Output so the procedure's message can be read from param[2] after
                // the call; its VarChar size of 50 limits the text.
                param[2].Direction = System.Data.ParameterDirection.Output;
                SELNONO.APP.DBUtility.MultiDBHelperSQL<int>.ExcuteProcedure("proc_addscore", city, param);
                reMsg = param[2].Value.ToString();
            }
            catch (Exception ex)
            {
                // Failures, including database errors, come back as the returned message instead
                // of propagating.
                reMsg = ex.Message;
            }
            return reMsg;
        }

        /// <summary>
        ///  SAP接口-物业主管评价
        /// </summary>
        public static string AddHouseScore(string emplid, string score, string memo, string city)
        {
            string reMsg = "";
            try
            {
                // An empty id or score returns a prompt string without calling the database.
                if (string.IsNullOrEmpty(emplid))
                {
                    reMsg = "请匹配员工";
                    return reMsg;
                }
                if (string.IsNullOrEmpty(score))
                {
                    reMsg = "请选择评价";
                    return reMsg;
                }
                // The id and score must parse as Int32; text such as "1001/1002" throws a
                // FormatException, and its message is returned.
                System.Data.SqlClient.SqlParameter[] param ={
                                    new System.Data.SqlClient.SqlParameter("@emplid",Convert.ToInt32(emplid)),
                                    new System.Data.SqlClient.SqlParameter("@pf",Convert.ToInt32(score)),
                                    new System.Data.SqlClient.SqlParameter("@memo",memo),
                                    new System.Data.SqlClient.SqlParameter("@msg",System.Data.SqlDbType.VarChar,50)
                                    };

                // The output parameter is at index 3 here because @memo comes before it.
                param[3].Direction = System.Data.ParameterDirection.Output;
                SELNONO.APP.DBUtility.MultiDBHelperSQL<int>.ExcuteProcedure("proc_addhousescore", city, param);
                reMsg = param[3].Value.ToString();
            }
            catch (Exception ex)
            {
                reMsg = ex.Message;
            }
            return reMsg;
        }
    }
}
