/*
 * Reads after-sales service orders from the city's database through two stored procedures.
 * getServiceList pages through Proc_Service_Search and reports the page count as an out value.
 * getServiceDetail reads Proc_Service_Detail, whose first result set holds the order header and
 * whose second holds its process steps.
 */
using SELNONO.APP.DBUtility;
using SELNONO.APP.Domain;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 售后服务
    /// </summary>
    public class ServiceDAL
    {
        /// <summary>
        /// 获取售后服务单列表
        /// </summary>
        /// <param name="emplId"></param>
        /// <param name="deptId"></param>
        /// <param name="seeKind"></param>
        /// <param name="firstLoad"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageIndex"></param>
        /// <param name="sumPages">总页数</param>
        /// <param name="loginEmplID">登录用户</param>
        /// <returns></returns>
        public static IList<ServiceModel> getServiceList(int emplId, int deptId, int seeKind, int firstLoad, int pageNum, int pageIndex, out int sumPages, int loginEmplID, string city)
        {
            // Each parameter is kept in its own variable, so output values are read through these
            // references after the call instead of by array index.
            SqlParameter EmplID = new SqlParameter("@EmplID", emplId);
            SqlParameter DeptID = new SqlParameter("@DeptID", deptId);
            SqlParameter seekind = new SqlParameter("@seeKind", seeKind);
            SqlParameter FirstLoad = new SqlParameter("@firstLoad", firstLoad);
            SqlParameter PageSize = new SqlParameter("@iRecords", pageNum);
            SqlParameter PageIndex = new SqlParameter("@iNowPage", pageIndex);
            SqlParameter PageCount = new SqlParameter("@iPages", SqlDbType.Int);
            SqlParameter TotalCounts = new SqlParameter("@iCounts", SqlDbType.Int);
            // Only PageCount and TotalCounts are outputs.
            SqlParameter LoginEmplID = new SqlParameter("@LoginEmplID", loginEmplID);
            PageCount.Direction = ParameterDirection.Output;
            TotalCounts.Direction = ParameterDirection.Output;
            SqlParameter[] Pars = { EmplID, DeptID, seekind, FirstLoad, PageSize, PageIndex, PageCount, TotalCounts, LoginEmplID };
            // The helper maps rows straight into ServiceModel; @iPages is read only after this
            // call returns.
            IList<ServiceModel> result = MultiDBHelperSQL<ServiceModel>.ExcuteProcedureQuery("Proc_Service_Search", city, Pars);
            // @iCounts is filled by the procedure but is not passed back to the caller.
            sumPages = Convert.ToInt32(PageCount.Value);
            return result;
        }

        /// <summary>
        /// 获取售后服务单详情
        /// </summary>
        /// <param name="id"></param>
        /// <param name="kind"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static ServiceDetailModel getServiceDetail(int id, string kind, out IList<ServiceProcessModel> list, string city)
        {
            SqlParameter ID = new SqlParameter("@ID", id);
            SqlParameter Kind = new SqlParameter("@Kind", kind);
            SqlParameter[] sqlPars = { ID, Kind  };
            DataSet ds = MultiDBHelperSQL<ServiceProcessModel>.GetMultiDataTable("Proc_Service_Detail", city, sqlPars);
            ServiceDetailModel model = new ServiceDetailModel();
            // An empty first table leaves a blank ServiceDetailModel in place of a mapped one
            // rather than null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                model = ModelConvertHelper<ServiceDetailModel>.ConvertToModel(ds.Tables[0].Rows[0]);
            }
            // Table 1 must exist even when there are no steps; the list is read whether or not a
            // header row was found.
            list = ModelConvertHelper<ServiceProcessModel>.ConvertToModelList(ds.Tables[1]);
            return model;
        }
    }
}
