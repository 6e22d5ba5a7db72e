/*
 * Looks up employees in two ways: a keyword search through a stored procedure, and a
 * name-and-phone lookup by employee ID. Both pass city to the shared query helper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using SELNONO.APP.DBUtility;

namespace SELNONO.APP.Compoent
{
    public class EmployeeDAL
    {
        public static IList<Domain.EmployeeListModel> getEmployeeList(string key, string city)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@KeyWord",key)
			};

            return MultiDBHelperSQL<Domain.EmployeeListModel>.ExcuteProcedureQuery("Proc_EmployeeList", city, parameters);
        }

        public static Domain.AfterSaleEmplModel getAfterSaleEmpl(int emplid, string city)
        {
            string s = "select EmplName,Phone from Employee where EmplID = @EmplID";

            SqlParameter sp = new SqlParameter("@EmplID", emplid);

            IList<Domain.AfterSaleEmplModel> list = MultiDBHelperSQL<Domain.AfterSaleEmplModel>.ExcuteQuery(s, city, new SqlParameter[] { sp });
            Domain.AfterSaleEmplModel data = new Domain.AfterSaleEmplModel();
            // When no row matches, a new empty model is returned instead of null, so callers
            // always receive an object.
            if (list.Count > 0)
            {
                data = list[0];
            }
            return data;
        }
    }
}
