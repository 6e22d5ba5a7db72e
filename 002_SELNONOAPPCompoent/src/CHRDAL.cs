/*
 * Deletes one contact by running Proc_CHR_delete with the contact ID, customer kind and operator
 * ID, passing the city on to MultiDBHelperSQL and returning nothing, so callers get no count of
 * deleted rows.
 */
using SELNONO.APP.DBUtility;
using System.Data.SqlClient;

namespace SELNONO.APP.Compoent
{
    public class CHRDAL
    {
        /// <summary> 删除CHR联系人信息
        /// </summary>
        /// <param name="chrId">联系人ID</param>
        /// <param name="customerKind">客户类型</param>
        /// <param name="emplId">操作员ID</param>
        public static void delCHR(int chrId, int customerKind, int emplId, string city)
        {
            SqlParameter[] parms = {
                                        new SqlParameter("@CHRID",chrId),
                                        new SqlParameter("@CustomerKind",customerKind),
                                        new SqlParameter("@EmplID",emplId),
                                   };
            MultiDBHelperSQL<Domain.CustomerGJModel>.ExcuteProcedure("Proc_CHR_delete", city, parms);
        }
    }
}
