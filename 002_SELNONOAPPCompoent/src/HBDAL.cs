/*
 * Reads the house and agent details used to fill a poster, stores a poster record built from a
 * template and a house, and lists the enabled poster templates. Each method builds parameterised
 * SQL and passes it to MultiDBHelperSQL together with the city argument. The city value is never a
 * SQL parameter.
 */
using SELNONO.APP.DBUtility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 海报接口
    /// </summary>
    public static class HBDAL
    {
        public static SELNONO.APP.Domain.HBInfo GetHBInfo(string houseid, string emplid, string city)
        {
            // One row per house: house fields joined to its building. The agent's name and phone
            // come from scalar subqueries on @emplid, so a missing employee gives null columns,
            // not a missing row.
            string sql = @" select b.buildname,b.adreess1 adreess,builtarea,fang,ting,wei,saletotal,housebq,issk,(select emplname from employee where emplid = @emplid) emplname,  @emplid emplid,(select djlporttel from employee where emplid = @emplid) phone,b.buildid  from building b with(nolock) left join house h with(nolock) on b.buildid = h.buildid where houseid = @houseid ";

            SqlParameter[] sp = new SqlParameter[]
            {
                new SqlParameter("@houseid",houseid),
                new SqlParameter("@emplid",emplid)
            };

            // Only the first row is returned. Null is returned when nothing matches.
            IList<SELNONO.APP.Domain.HBInfo> list = MultiDBHelperSQL<SELNONO.APP.Domain.HBInfo>.ExcuteQuery(sql, city, sp);

            if (list != null && list.Count > 0)
            {
                return list[0];
            }

            return null;
        }
        public static void AddPoster(string mbid, string houseid, string emplid, string city)
        {
            // One batch does three things in order. It reads the employee and template names into
            // variables, copies the house row into PosterInfo, then raises the template's
            // ShareCount by one. The increment runs even when no House row matches.
            string sql = @" declare @emplname varchar(32),@phone varchar(11),@mbname varchar(50)  select @emplname = EmplName, @phone = djlPortTel from Employee where EmplID = @emplid  select @mbname = MbName from MbInfo where MbID = @mbid  insert into PosterInfo(Mbid, MbName, HouseID, HouseNo, BuildID, BuildName, Adreess1, BuiltArea, fang, ting, wei, saletotal, housebq, issk, emplid, emplname, phone)  select @mbid, @mbname,HouseID,HouseNo, BuildID, BuildName, adress1, BuiltArea, fang, ting, wei, Saletotal, Housebq, isSK, @emplid, @emplname, @phone from House where HouseID = @houseid  update MbInfo set ShareCount = ShareCount + 1 where MbID = @mbid ";

            SqlParameter[] sp = new SqlParameter[] {
                new SqlParameter("@mbid",mbid),
                new SqlParameter("@houseid",houseid),
                new SqlParameter("@emplid",emplid)
            };

            MultiDBHelperSQL<int>.ExcuteSql(sql, city, sp);
        }

        public static IList<SELNONO.APP.Domain.MbInfo> GetMbInfo(string city)
        {
            // Only templates with IsEnable = 1 are listed.
            string sql = @" select * from MbInfo where IsEnable = 1 ";

            return MultiDBHelperSQL<SELNONO.APP.Domain.MbInfo>.ExcuteQuery(sql, city);
        }
    }
}
