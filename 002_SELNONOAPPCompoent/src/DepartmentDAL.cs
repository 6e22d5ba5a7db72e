/*
 * Loads department trees from the database through two nearly identical static methods that differ
 * only in the stored procedure they call, Proc_Department_GetTree or Proc_Department_GetTree2.
 * Each builds four parameters and hands them with city to MultiDBHelperSQL. Depending on loadKind,
 * it maps the first result table either to employee nodes, which it returns, or to department
 * nodes, which it puts in the out parameter.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using SELNONO.APP.Domain;
using SELNONO.APP.DBUtility;
using System.Web;

namespace SELNONO.APP.Compoent
{
    public class DepartmentDAL
    {
        /// <summary>
        /// 加载部门树
        /// </summary>
        /// <param name="loadKind"></param>
        /// <param name="emplId"></param>
        /// <returns></returns>
        public static IList<EmployeeTreeModel> loadDepartmentTree(int loadKind, int emplID, int deptID, out IList<DepartmentTreeModel> departList, string dutyName, string city)
        {
            SqlParameter[] param ={ 
                                  new SqlParameter("@EmplID",emplID),
                                  new SqlParameter("@LoadKind",loadKind),
                                  new SqlParameter("@SelectDeptID",deptID),
                                  new SqlParameter("@DutyName",dutyName)
                               };

            IList<EmployeeTreeModel> empList = new List<EmployeeTreeModel>();
            departList = new List<DepartmentTreeModel>();

            var ds = MultiDBHelperSQL<EmployeeTreeModel>.GetMultiDataTable("Proc_Department_GetTree", city, param);
            // loadKind 2 is the only value that fills the returned employee list. Any other value,
            // such as 0 or 1, returns an empty list and fills departList instead, so callers must
            // read whichever side matches the kind they asked for.
            if (loadKind == 2)
            {
                empList = ModelConvertHelper<EmployeeTreeModel>.ConvertToModelList(ds.Tables[0]);//员工列表的树
            }
            else
            {
                departList = ModelConvertHelper<DepartmentTreeModel>.ConvertToModelList(ds.Tables[0]);//只是部门列表的树
            }
            return empList;
        }

        /// <summary>
        /// 加载部门树
        /// </summary>
        /// <param name="loadKind"></param>
        /// <param name="emplId"></param>
        /// <returns></returns>
        public static IList<EmployeeTreeModel> loadDepartmentTree2(int loadKind, int emplID, int deptID, out IList<DepartmentTreeModel> departList, string dutyName, string city)
        {
            SqlParameter[] param ={ 
                                  new SqlParameter("@EmplID",emplID),
                                  new SqlParameter("@LoadKind",loadKind),
                                  new SqlParameter("@SelectDeptID",deptID),
                                  new SqlParameter("@DutyName",dutyName)
                               };

            IList<EmployeeTreeModel> empList = new List<EmployeeTreeModel>();
            departList = new List<DepartmentTreeModel>();

            // Same flow as loadDepartmentTree, but against the second procedure; the loadKind
            // branching below follows the same rule.
            var ds = MultiDBHelperSQL<EmployeeTreeModel>.GetMultiDataTable("Proc_Department_GetTree2", city, param);
            if (loadKind == 2)
            {
                empList = ModelConvertHelper<EmployeeTreeModel>.ConvertToModelList(ds.Tables[0]);
            }
            else
            {
                departList = ModelConvertHelper<DepartmentTreeModel>.ConvertToModelList(ds.Tables[0]);

            }
            return empList;
        }


    }
}
