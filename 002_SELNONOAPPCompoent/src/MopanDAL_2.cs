using System;
using System.Collections.Generic;
using System.Linq;
using SELNONO.APP.DBUtility;
using ApiModel;
using System.Data;
using System.Data.SqlClient;
using SELNONO.APP;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// Second set of survey-round calls, using the "_2" procedures that also take a custom count
    /// and time.
    /// </summary>
    public static class MopanDAL_2
    {
        /// <summary>
        /// 摸盘正确率
        /// </summary>
        /// <param name="mpid"></param>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public static IList<MP_ZQL> Mp_zhengquelv(string mpid, string eid, string ct)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@mpid",mpid),
                new SqlParameter("@eid",eid)
            };
            // Accuracy is correct entries divided by the rule's MP_Count, times 100, rounded to 2
            // places, with "%" added; for example 7 of 8 gives "87.5%". GDcount falls back to 0
            // but the divisor becomes NULL, so with no rule row or a count of 0 ZQL becomes just
            // "%", because CONCAT treats NULL as empty.
            return MultiDBHelperSQL<MP_ZQL>.ExcuteQuery("select ISNULL((select top(1) MP_Count from JApi_MP_Rule where MP_Faqi_Id = @mpid),0) as GDcount,(select top(1) Zhengque from JApi_MP_Yuangong where EmpId = @eid and FaqiId = @mpid) as ZQcount,CONCAT(ROUND(CAST((select top(1) Zhengque from JApi_MP_Yuangong where EmpId = @eid and FaqiId = @mpid) AS float)/NULLIF(CAST((select top(1) MP_Count from JApi_MP_Rule where MP_Faqi_Id = @mpid) AS float),0)*100,2),'%') as ZQL", ct, parameters);
        }

        /// <summary>
        /// 摸盘记录
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="ct"></param>
        /// <param name="mpid"></param>
        /// <param name="lp"></param>
        /// <param name="hx"></param>
        /// <param name="dz"></param>
        /// <param name="dy"></param>
        /// <param name="fh"></param>
        /// <param name="jm"></param>
        /// <param name="tn"></param>
        /// <param name="bj"></param>
        /// <param name="dijia"></param>
        /// <returns></returns>
        public static string MPproc_Mpjilu2(string eid, string ct, string mpid, string lp, string hx, string dz, string dy, string fh, string jm, string tn, string bj, string dijia)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@MP_Faqi_Id",mpid),
                new SqlParameter("@EmplId",eid),
                new SqlParameter("@LoupanName",lp),
                new SqlParameter("@Huxing",hx),
                new SqlParameter("@Dongzuo",dz),
                new SqlParameter("@Danyuan",dy),
                new SqlParameter("@Fanghao",fh),
                new SqlParameter("@Jianmian",jm),
                new SqlParameter("@Taonei",tn),
                new SqlParameter("@Baojia",bj),
                new SqlParameter("@Dijia",dijia)
            };

            // Any failure, including an empty result set, is reported as "1".
            try
            {
                return MultiDBHelperSQL<DataTable>.GetMultiDataTable("JApi_MPproc_Mpjilu_2", ct, parameters).Tables[0].Rows[0][0].ToString();
            }
            catch (Exception)
            {
                return "1";
            }
        }

        /// <summary>
        /// App_出单(用户自定义，出单次数，时间)
        /// </summary>
        /// <param name="eid">发起人编号</param>
        /// <param name="ct">链接字符串</param>
        /// <param name="CyIds">参与员工Ids</param>
        /// <param name="Bmid">部门编号</param>
        /// <returns></returns>
        public static IList<MP_FaqiModel> MPproc_Faqi2(string eid, string ct, string CyIds, string Bmid,string mpcount, string mptime)
        {
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@EmplId",eid),
                new SqlParameter("@CyIds",CyIds),
                new SqlParameter("@Bmid",Bmid),
                new SqlParameter("@Mpcount",mpcount),
                new SqlParameter("@Mptime",mptime)
            };

            return MultiDBHelperSQL<MP_FaqiModel>.ExcuteProcedureQuery("JApi_MPproc_Faqi_2", ct, parameters);
        }
    }
}
