/*
 * Produces numeric verification codes and stores, looks up and removes them in the APP_Yzm table
 * of the database selected by city, keyed by phone and type. GetRandomint builds a code from a
 * cryptographic random source. sendyzm, informYzm and deleteYzm each run one parameterised SQL
 * statement through MultiDBHelperSQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using SELNONO.APP.Domain;
using SELNONO.APP.DBUtility;



namespace SELNONO.APP.Compoent
{
    public static  class SMSDAL
    { /// <summary>        随机数       
    /// 取得一个随机数字符串,从小到大，返回
         /// </summary>        
         /// <param name="codeCount">随机数个数</param>        
         /// <returns></returns>

        public static string GetRandomint(int codeCount)
        {
            // Min and Max become codeCount ones and codeCount nines, for example 1111 and 9999 for
            // 4. Above 9 digits the nines exceed int.MaxValue, and Convert.ToInt32 throws
            // OverflowException.
            string Min = "";
            string Max = "";
            for (int i = 0; i < codeCount; i++)
            {
                Min = Min + "1";
                Max = Max + "9";
            }
            int minValue = Convert.ToInt32(Min);
            int maxValue = Convert.ToInt32(Max);
            byte[] buffer = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                // Four random bytes are later read as one unsigned 32-bit number and reduced into
                // the range.
                rng.GetBytes(buffer);
            }
            // The range is max minus min, so the result lies from min up to max minus 1; for 4
            // digits that is 1111 to 9998. A codeCount of 1 gives 1 to 8.
            uint range = (uint)(maxValue - minValue);
            return (minValue + (int)(BitConverter.ToUInt32(buffer, 0) % range)).ToString();
        }

           public static int sendyzm(Reguser user, string city)
    {

        // Each call adds a row, and earlier rows for the same phone and type stay until deleteYzm
        // runs. The helper's result is returned unchanged.
        string sql = @" insert into APP_Yzm(phone,type,loginTime,yzm) values(@phone,@type,@logintime,@yzm) ";
        SqlParameter[] sqlPars = new SqlParameter[]
                {
                   new SqlParameter("@phone",user.phone),   
                   new SqlParameter("@type",user.type) ,
                   new SqlParameter("@logintime",user.logintime),
                   new SqlParameter("@yzm",user.yzm)         
                };

        return MultiDBHelperSQL<int>.ExcuteSql(sql, city, sqlPars);

    }

    public static void deleteYzm(Reguser user, string city)
    {

        // Removes every row for the phone and type pair, not just one code.
        string sql = @" delete APP_Yzm where phone = @phone and type = @type ";
        SqlParameter[] sqlPars = new SqlParameter[]
                {
                   new SqlParameter("@phone",user.phone) ,
                   new SqlParameter("@type",user.type)        
                };
      
        MultiDBHelperSQL<int>.ExcuteSql(sql, city, sqlPars);

    }
    public static SELNONO.APP.Domain.UserModel informYzm(Reguser user, string city)
    {
        string sql = @" select * from APP_Yzm where phone = @phone and type = @type ";

        SqlParameter[] sqlPars = new SqlParameter[]
                {
                     new SqlParameter("@phone",user.phone) ,
                     new SqlParameter("@type",user.type)  
                };

        IList<UserModel> usrLst = MultiDBHelperSQL<UserModel>.ExcuteQuery(sql,city,sqlPars);
        // No match gives null. With several matches only the first row returned is used, and the
        // query sets no order.
        if (usrLst.Count == 0)
        {
            return null;
        }
        return usrLst[0];

    }



    }
}
