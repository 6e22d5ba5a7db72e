/*
 * Reads notices and marks them read in the News table of the database chosen by city. getmynotice
 * pages a user's notices through proc_getmynotice and hands back the procedure's message and page
 * count through out parameters. isshow marks one notice read. getcurrentnotice finds the
 * receiver's newest unread notice from today and marks it read in the same SQL batch, so the read
 * and the update happen in one round trip.
 */
using SELNONO.APP.DBUtility;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using SELNONO.APP.Domain;
using System.Data;

namespace SELNONO.APP.Compoent
{
    public static class NoticeDAL
    {
        /// <summary>
        /// 获取消息
        /// </summary>
        /// <returns></returns>
        public static IList<NewsInfo> getmynotice(string pageindex, string startdate, string enddate, string category, string emplid, string keyword, out string msg, out string maxpage, string city)
        {
            SqlParameter[] para = new SqlParameter[]
            { 
			new SqlParameter("@pageindex",pageindex),			
            new SqlParameter("@startdate",startdate),
            new SqlParameter("@enddate",enddate),
            new SqlParameter("@category",category),
            new SqlParameter("@emplid",emplid),
            new SqlParameter("@keyword",keyword),
            new SqlParameter("@msg",SqlDbType.VarChar,200),
            new SqlParameter("@maxpage",SqlDbType.VarChar,10)};

            // Indexes 6 and 7 are @msg and @maxpage. Adding or reordering parameters above must
            // move these indexes too.
            para[6].Direction = ParameterDirection.Output;
            para[7].Direction = ParameterDirection.Output;

            IList<NewsInfo> list = MultiDBHelperSQL<NewsInfo>.ExcuteProcedureQuery("proc_getmynotice", city, para);
            // The output values are read only after the procedure has run. A DBNull value becomes
            // an empty string through ToString.
            msg = para[6].Value.ToString();
            maxpage = para[7].Value.ToString();
            return list;
        }

        /// <summary>
        /// 消息单据已阅
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int isshow(string id, string city)
        {
            // Because of the exists check, a notice that is already read is left alone, so
            // LookTime keeps the time of the first read. Style 120 stores that time as yyyy-mm-dd
            // hh:mi:ss.
            string sql = @" if exists(select 1 from news where id = @id and isshow = 0)     update News set IsShow = 1,LookTime = convert(varchar(120),getdate(),120) where ID = @id ";

            SqlParameter[] para = new SqlParameter[]{
			new SqlParameter("@id",id)};
            return MultiDBHelperSQL<int>.ExcuteSql(sql, city, para);
        }

        /// <summary>
        /// 获取当前最新一条未读消息并标记已阅
        /// </summary>
        /// <param name="emplid"></param>
        /// <returns></returns>
        public static NewsInfo getcurrentnotice(string emplid, string city)
        {
            // Picks the newest unread row whose NewsInfo is '审批完成' and was created today, by
            // comparing the first ten characters of CreateTime with today's yyyy-mm-dd. It marks
            // that row read, then selects @id and @url, which stay null when nothing matched.
            string sql = @" declare @id int,@url varchar(200)  select top 1 @id = ns.ID,@url=ns.Url from News ns  left join NewsInfo nio on nio.NewsInfoID = ns.NewsInfoID  where ns.IsShow = 0 and nio.Statu = '审批完成' and left(nio.CreateTime,10) = convert(varchar(10),getdate(),120)  and ns.ReceiveID = @emplid order by nio.CreateTime desc  if @id is not null   update News set IsShow = 1,LookTime = convert(varchar(120),getdate(),120) where ID = @id   select @id ID,@url Url ";

            SqlParameter[] para = new SqlParameter[]{
			new SqlParameter("@emplid",emplid)};
            IList<NewsInfo> list = MultiDBHelperSQL<NewsInfo>.ExcuteQuery(sql, city, para);
            NewsInfo model = new NewsInfo();
            // With no rows the caller gets a new, empty NewsInfo rather than null.
            if (list.Count == 0)
            {
                return model;
            }
            else
            {
                model = list[0];
                return model;
            }
        }

    }
}
