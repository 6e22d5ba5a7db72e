/*
 * Sets up fixed answers on a local TDS server at port 14340, then calls three data-access methods
 * and prints what they map from those answers: the city list, one page of a manager's customers
 * with its page count, and the steps of report 42. Each registration matches requests by a piece
 * of their SQL text or procedure name.
 */
using System;
using ApiModel;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;

namespace Example
{
    /// <summary>
    /// Calls three jobs through the library as the web API would, with the stand-in for SQL Server
    /// (stubs/SqlServer) answering what the login and city databases would hold.
    /// </summary>
    class Program
    {
        static void Main()
        {
            using (TdsServer db = new TdsServer().Start(14340))
            {
                db.On("from SysLogin").Table(new[] { "CityName", "DBName", "ApiDomain", "LocalPath", "VirtualPath" },
                    new object[] { "成都", "cdremy", "api.cd.example", "D:\\web\\cd", "/cd" },
                    new object[] { "重庆", "remy", "api.cq.example", "D:\\web\\cq", "/cq" });
                // Besides the rows, this answer gives the output parameters @iPages and @iCounts
                // the values 3 and 25 in place of what the caller sent for them.
                db.On("Proc_CustList_Search1").Table(new[] { "CustomerID", "CustomerName" },
                    new object[] { 1001, "王先生" }, new object[] { 1002, "李女士" }).Output("@iPages", 3).Output("@iCounts", 25);
                // Two result sets are registered for one request, and only the first has a Flag
                // column.
                db.On("from Japi_NewHousePushList").Table(new[] { "Step", "StepName", "Flag" },
                    new object[] { 1, "待确认", 1 }, new object[] { 2, "待报备", 1 })
                    .Table(new[] { "Step", "StepName" }, new object[] { 6, "已带看" });

                Console.WriteLine("SysLoginDAL.getCityList():");
                foreach (SysLoginModel c in SysLoginDAL.getCityList())
                    Console.WriteLine("  {0} {1} {2} {3} {4}", c.CityName, c.DBName, c.ApiDomain, c.LocalPath, c.VirtualPath);

                // Each DAL call below takes the city as this encrypted form of a City naming the
                // database, not as the plain database name.
                string city = SELNONO.APP.DBUtility.tool.ParasEncrypt(new City { database = "cdremy" });
                int sumPages;
                var customers = CustomerDAL.getManagerCustomerList(7, "买", "有效", "", 0, 0, 0, 0, "", 0, 0, 0, 0, 10, 1, out sumPages, 1, "经理", 0, city);
                Console.WriteLine("CustomerDAL.getManagerCustomerList(...): {0} pages", sumPages);
                foreach (CustomerListModel c in customers)
                    Console.WriteLine("  {0} {1}", c.CustomerID, c.CustomerName);

                Console.WriteLine("NewHouseDAL.getReportStepList(42):");
                foreach (JJRStepModel s in NewHouseDAL.getReportStepList(42, city))
                    Console.WriteLine("  {0} {1} Flag={2}", s.Step, s.StepName, s.Flag);
            }
        }
    }
}
