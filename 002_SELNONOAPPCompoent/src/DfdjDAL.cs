/*
 * Data access for the 顶尖店家 registration and draw process: static methods read categories,
 * departments, employees and registrations, and call stored procedures that check duplicates and
 * permissions and compute results. Methods either build a SQL string, with integers formatted in
 * directly and strings passed through EscapeSql, or build SqlParameter arrays, then hand them with
 * city to MultiDBHelperSQL. Procedures that report a value use output parameters that are read
 * back by array index after the call, so array order must match those indexes. MakeYj combines a
 * procedure's rows with two per-row passes over DfdjA/DfdjB that compute Yj for date ranges, and
 * returns one sorted list.
 */
using System;
using System.Collections.Generic;
using SELNONO.APP.DBUtility;
using SELNONO.APP.Domain;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Linq;
using System.Web;
using System.Collections;
using System.Globalization;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 顶尖店家类
    /// </summary>
    public static class DfdjDAL
    {
        /// <summary>
        /// SQL 文本转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so a value can sit inside a '...' literal; for example
            // it's becomes it''s. Null stays null, which string.Format then renders as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// /获取单店登记
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static IList<DfdjZdb> GetDfdjZdb(int id, string city)
        {
            // id is an int, so it is formatted straight into the SQL; only rows whose Zt is empty
            // are returned.
            string sql = string.Format("Select * from DfdjZdb Where DzID={0} and Zt=''", id);
            return MultiDBHelperSQL<DfdjZdb>.ExcuteQuery(sql, city);
        }


        /// <summary>
        /// 获取项目
        /// </summary>
        /// <returns></returns>
        public static IList<HY_Category> Get_Category(string city)
        {
            // Fixed filter with no input: Kind 1 and DfdjIsUse equal to 启用.
            string sql = "Select * from HY_Category Where Kind =1 and  DfdjIsUse ='启用'";
            return MultiDBHelperSQL<HY_Category>.ExcuteQuery(sql, city);
        }

        /// <summary>
        /// 获取项目下的一级部门列表
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        public static IList<DepartMent_Model> Get_DepartMent(int ParentID, string CategoryName, string city)
        {
            // Direct children of ParentID whose Statu is empty, read with nolock.
            string sql = string.Format("SELECT DeptID,DeptName,ParentID,DeptTree,DeptLevel,DeptType from [Department] With (nolock)  where ParentID={0} and  Statu =''", ParentID);
            return MultiDBHelperSQL<DepartMent_Model>.ExcuteQuery(sql, city);
        }

        /// <summary>
        /// 获取子部门列表
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <param name="Dz_Deptid"></param>
        /// <returns></returns>
        public static IList<DepartMent_Model> Get_DepartMent_zb(int ParentID, string CategoryName, string city)
        {
            // Two branches joined by union all: 组别 departments directly under ParentID, and 组别
            // departments under any 门店 child of ParentID. Both keep only departments that have at
            // least one employee with empty AccoStatu and Statu. Both group by the department
            // columns, so a department with several such employees appears once per branch.
            string sql = string.Format("select A.DeptID,A.DeptName,A.ParentID,A.DeptTree,A.DeptLevel,A.DeptType from [Department] A with (nolock),Employee B with (nolock) where A.ParentID ={0} AND A.Statu='' and DeptLevel ='组别' and a.DeptID =b.DeptID  and b.AccoStatu=''  AND b.Statu='' group by   A.DeptID,A.DeptName,A.ParentID,A.DeptTree,A.DeptLevel,A.DeptType union all Select A.DeptID,A.DeptName,A.ParentID,A.DeptTree,A.DeptLevel,A.DeptType from ( select DeptID,DeptName,ParentID,DeptTree,DeptLevel,DeptType,Statu from [Department] where ParentID in ( select DeptID  from [Department] where ParentID ={0}  AND Statu='' and DeptLevel ='门店')  and   Statu='' ) A,Employee B with (nolock) where  A.Statu='' and DeptLevel ='组别' and a.DeptID =b.DeptID  and b.AccoStatu=''  AND b.Statu='' group by  A.DeptID,A.DeptName,A.ParentID,A.DeptTree,A.DeptLevel,A.DeptType", ParentID);
            return MultiDBHelperSQL<DepartMent_Model>.ExcuteQuery(sql, city);
        }



        /// <summary>
        /// 获取员工列表
        /// </summary>
        /// <param name="DeptID"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        public static IList<Employeer_Model> Get_Employee(int DeptID, string city)
        {
            // Active employees of exactly this department, not of its children.
            string sql = string.Format("Select DeptID,EmplID,EmplName,DutyName from Employee With (nolock) Where DeptID={0} AND  AccoStatu='' AND Statu=''", DeptID);
            return MultiDBHelperSQL<Employeer_Model>.ExcuteQuery(sql, city);
        }

        /// <summary>
        /// 获取主部门列表
        /// </summary>
        /// <param name="DeptID"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        public static IList<Employeer_Model> Get_Employeebyzb(int DeptID, string CategoryName, string city)
        {
            // Employees of the direct children of DeptID; people sitting in DeptID itself are not
            // included, unlike Get_Employee.
            string sql = string.Format("Select DeptID,EmplID,EmplName,DutyName from Employee With (nolock)  Where DeptId in (Select DeptID from Department where ParentID={0}  AND Statu ='' ) AND  AccoStatu='' AND Statu=''", DeptID);
            return MultiDBHelperSQL<Employeer_Model>.ExcuteQuery(sql, city);
        }

        /// <summary>
        /// 计算结果
        /// </summary>
        /// <param name="ZdID"></param>
        /// <returns></returns>
        public static string Get_Dfdj_yj(int ZdID, string city)
        {

            // @Yj is a VarChar(18) output at index 1, read after the procedure runs.
            SqlParameter[] param = {
                                    new SqlParameter("@ZdID",ZdID),
                                    new SqlParameter("@Yj",SqlDbType.VarChar,18){Direction=ParameterDirection.Output}
                                    
                                    };

            MultiDBHelperSQL<DfdjZdb>.ExcuteProcedureNonQuery("Proc_GetDfdjYj", city, param);
            // If the procedure leaves @Yj null, Value is DBNull and ToString gives an empty
            // string.
            return param[1].Value.ToString();
        }


        /// <summary>
        /// 提交单店登记（修改）
        /// </summary>
        /// <param name="CategoryName"></param>
        /// <param name="Djlb"></param>
        /// <param name="Zq_DeptID"></param>
        /// <param name="DzID"></param>
        /// <param name="Zdmc"></param>
        /// <param name="DeptID"></param>
        /// <param name="CreaterID"></param>
        /// <param name="Creater"></param>
        /// <param name="CreaterTime"></param>
        /// <param name="DfdjID"></param>
        /// <returns></returns>
        public static int submit_dfdj(string CategoryName, string Djlb, string Zq_DeptID, int DzID, string Zdmc, string DeptID, string CreaterID, string Creater, string CreaterTime, string DfdjID, string city)
        {

            // @re is the eleventh entry, index 10, which is the index read after the call;
            // inserting a parameter before it shifts that index.
            SqlParameter[] param = {
                                   new SqlParameter("@CategoryName",CategoryName),
                                   new SqlParameter("@Djlb",Djlb),
                                   new SqlParameter("@Zq_DeptID",Zq_DeptID),
                                   new SqlParameter("@DzID",DzID),
                                   new SqlParameter("@Zdmc",Zdmc),
                                   new SqlParameter("@DeptID",DeptID),
                                   new SqlParameter("@CreaterID",CreaterID),
                                   new SqlParameter("@Creater",Creater),
                                   new SqlParameter("@CreaterTime",CreaterTime),
                                   new SqlParameter("@DjID",DfdjID),
                                   new SqlParameter("@re",SqlDbType.Int){Direction=ParameterDirection.Output}

                                   };

            MultiDBHelperSQL<DfdjZdb>.ExcuteProcedureNonQuery("proc_DfdjBm_Update", city, param);
            // int.Parse throws when @re comes back null, because DBNull converts to empty text.
            return int.Parse(param[10].Value.ToString());
        }

        /// <summary>
        /// 获取申请设置的时间
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        public static IList<HY_ApplyTime> Get_bm_time(int CategoryID, string city)
        {
            string sql = string.Format("SELECT StartTime,EndTime FROM HY_ApplyTime where CategoryID ='{0}'", CategoryID);
            return MultiDBHelperSQL<HY_ApplyTime>.ExcuteQuery(sql, city);
        }


        /// <summary>
        /// 返回是否重复单点登记
        /// </summary>
        /// <param name="DzID"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        public static int Get_HaveDzID(string DzID, string CategoryName, string Djlb, string city)
        {
            // Counts DfdjA rows that match category, Djlb and DzID, so 0 means no such
            // registration yet. The scalar is turned into text and parsed back to int.
            return int.Parse(MultiDBHelperSQL<int>.ExecuteScalar(string.Format("Select Count(*) Rows from DfdjA Where CategoryName='{0}' AND Djlb ='{1}' and DzID ='{2}'", EscapeSql(CategoryName), EscapeSql(Djlb), EscapeSql(DzID)), city).ToString());
        }

        /// <summary>
        /// 获取单项登记列表
        /// </summary>
        /// <param name="CategoryName"></param>
        /// <param name="Djlb"></param>
        /// <param name="EmpID"></param>
        /// <returns></returns>
        public static IList<Dfdj_Detail> Get_Dfdj_Detail(string CategoryName, string Djlb, string EmpID, string city)
        {
            string sql = "";

            // Only the empty string picks the short query. A null EmpID takes the join branch,
            // where EscapeSql(null) formats as empty text and so filters on CreaterID=''.
            if (EmpID == "")
            {
                // Without an employee, one row per DfdjA registration is returned, with only DzID
                // and Zdmc filled.
                sql = string.Format("Select DzID,Zdmc From DfdjA  Where CategoryName ='{0}' AND Djlb ='{1}' and Zt ='' ", EscapeSql(CategoryName), EscapeSql(Djlb));
            }
            else
            {
                // The inner join yields one row per DfdjB entry of that creator's registrations. A
                // registration with three DfdjB rows appears three times, and one with none is
                // absent.
                sql = string.Format("Select A.DzID,A.Zdmc,B.DjID,B.DjName From DfdjA A Join DfdjB B On A.DfdjID=B.DfdjID Where A.CategoryName ='{0}' AND A.Djlb ='{1}' AND A.CreaterID='{2}' and A.Zt =''", EscapeSql(CategoryName), EscapeSql(Djlb), EscapeSql(EmpID));
            }

            return MultiDBHelperSQL<Dfdj_Detail>.ExcuteQuery(sql, city);

        }

        /// <summary>
        /// 获取单项登记列表
        /// </summary>
        /// <param name="CategoryName"></param>
        /// <param name="Djlb"></param>
        /// <param name="EmpID"></param>
        /// <returns></returns>
        public static IList<Dfdj_Detail> Get_Dfdj_Detail(string CategoryName, string Djlb, string city)
        {
            string sql = "";

            // Same join as the employee branch of the other overload, but across all creators.
            sql = string.Format("Select A.DzID,A.Zdmc,B.DjID,B.DjName From DfdjA A Join DfdjB B On A.DfdjID=B.DfdjID Where A.CategoryName ='{0}' AND A.Djlb ='{1}' and A.Zt =''", EscapeSql(CategoryName), EscapeSql(Djlb));
            return MultiDBHelperSQL<Dfdj_Detail>.ExcuteQuery(sql, city);

        }

        /// <summary>
        /// 判断是否重复卡条件
        /// </summary>
        /// <param name="DjID"></param>
        /// <param name="Djlb"></param>
        /// <returns></returns>
        public static int Get_HaveDjID(int DjID, string Djlb, string CategoryName, string city)
        {
            // @Re at index 3 carries the procedure's answer back.
            SqlParameter[] param ={
                                    new SqlParameter("@CategoryName",CategoryName),
                                    new SqlParameter("@Djlb",Djlb),
                                    new SqlParameter("@DjID",DjID),
                                    new SqlParameter("@Re",SqlDbType.Int){Direction=ParameterDirection.Output}
                                 };

            MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("Proc_Dfdj_HaveDjID", city, param);
            return int.Parse(param[3].Value.ToString());
        }

        /// <summary>
        /// 是否重复卡店面
        /// </summary>
        /// <param name="Zdmc"></param>
        /// <param name="Djlb"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        public static int Get_HaveZdmc(string Zdmc, string Djlb, string CategoryName, string city)
        {

            // Zdmc is sent under the parameter name @Djmc; @Re at index 3 is the result.
            SqlParameter[] param = {
                                    new SqlParameter("@CategoryName",CategoryName),
                                    new SqlParameter("@Djlb",Djlb),
                                    new SqlParameter("@Djmc",Zdmc),
                                    new SqlParameter("@Re",SqlDbType.Int){Direction=ParameterDirection.Output}
                                 };
            MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("Proc_Dfdj_Havedjmc", city, param);
            return int.Parse(param[3].Value.ToString());
        }


        /// <summary>
        /// 获取标准 供应链
        /// </summary>
        /// <param name="Djlb"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        public static int Get_P_C_DataChange(string Djlb, string CategoryName, string city)
        {
            // Counts every DfdjA row for this Djlb and category, regardless of Zt or DzID.
            string sql = string.Format("Select Count(*) Rows from DfdjA Where Djlb ='{0}' and CategoryName='{1}' ", EscapeSql(Djlb), EscapeSql(CategoryName));
            return int.Parse(MultiDBHelperSQL<int>.ExecuteScalar(sql, city).ToString());
        }

        /// <summary>
        /// 获取督导抽签部门和人员
        /// </summary>
        /// <param name="CategoryName"></param>
        /// <param name="DeptID"></param>
        /// <param name="DepartList"></param>
        /// <param name="EmployeerList"></param>
        public static void Get_DzMessage(string CategoryName, int DeptID, out IList<DepartMent_Model> DepartList, out IList<Employeer_Model> EmployeerList, string city)
        {
            SqlParameter[] param = {
                                  new SqlParameter("@DeptID",DeptID),
                                  new SqlParameter("@CategoryName",CategoryName)
                                 };
            // The procedure must return at least two tables: the first maps to departments and the
            // second to employees. Fewer tables make ds.Tables[1] throw.
            DataSet ds = MultiDBHelperSQL<DataSet>.GetMultiDataTable("Proc_Dfdj_Get_DeptByEmp", city, param);

            DepartList = new List<DepartMent_Model>();
            EmployeerList = new List<Employeer_Model>();
            DepartList = ModelConvertHelper<DepartMent_Model>.ConvertToModelList(ds.Tables[0]);
            EmployeerList = ModelConvertHelper<Employeer_Model>.ConvertToModelList(ds.Tables[1]);

        }


        /// <summary>
        /// 获取抽签门店的信息
        /// </summary>
        /// <param name="DeptID"></param>
        /// <returns></returns>
        public static string[] Get_Zq_DeptType(int DeptID, string city)
        {
            // Size 20 is set on DeptType because SqlClient needs a size for a variable-length
            // output parameter.
            SqlParameter[] param = {
                                   new SqlParameter("@DeptID",DeptID),
                                   new SqlParameter("@DeptType",SqlDbType.VarChar){Direction=ParameterDirection.Output,Size=20},
                                   new SqlParameter("@ZQ_DeptID",SqlDbType.Int){Direction=ParameterDirection.Output}
                                   };
            MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("Proc_dfdj_GetZq_DeptType", city, param);
            // Returns two strings: index 0 is DeptType and index 1 is ZQ_DeptID as text; a null
            // output becomes an empty string.
            return new String[] { param[1].Value.ToString(), param[2].Value.ToString() };
        }


        /// <summary>
        /// 判断部门下面是否有人员
        /// </summary>
        /// <param name="id"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        public static int Ge_HaveEmpl(int id, string CategoryName, string city)
        {
            // Adds employees directly in id to employees in its direct children, both counting
            // only empty AccoStatu and Statu. For example, 3 in the department plus 2 and 4 in two
            // children gives 9; grandchildren are not counted.
            string sql = string.Format("Select Sum(CRows) s from (Select count(*) as CRows from Employee with (nolock) where DeptID ={0} and AccoStatu=''  AND Statu='' union all Select count(*) as  CRows from Employee (nolock) where DeptID in (Select DeptID from [Department] (nolock) where ParentID ={0} AND  Statu='' )  and AccoStatu=''  AND Statu=''  )A", id);
            return int.Parse(MultiDBHelperSQL<int>.ExecuteScalar(sql, city).ToString());
        }



        /// <summary>
        /// 获取单点抽签结果（没有计算最终结果）
        /// </summary>
        /// <param name="CategoryName"></param>
        /// <param name="Djlb"></param>
        /// <returns></returns>
        public static IList<Dfdjcq_Modle> Ge_GetDfdjCQ(string CategoryName, string Djlb, string city)
        {
            // The left join keeps DfdjA rows that have no DfdjB entries, with null B columns. The
            // comma join to Employee drops any row whose DzID matches no EmplID. Only rows with a
            // non-empty Djmc and an empty Zt qualify.
            string sql = "Select c.*,d.EmplName DzName from (Select A.PdID,a.Djmc,a.Zdmc,a.DzID, b.Djid,b.djName,b.Zt,Yj From [DfdjA] A left join [DfdjB] b on a.DfdjID = b.DfdjID where A.CategoryName ='" + EscapeSql(CategoryName) + "'  and A.Djlb ='" + EscapeSql(Djlb) + "' AND A.Djmc !='' and A.Zt ='') c ,[dbo].[Employee] d with (nolock)  where c.DzID = d.EmplID ";

            // Sorting happens in memory after the query: PdID, then Djmc, then Zdmc.
            return MultiDBHelperSQL<Dfdjcq_Modle>.ExcuteQuery(sql, city).OrderBy(ll => ll.PdID).ThenBy(ll => ll.Djmc).ThenBy(ll => ll.Zdmc).ToList();
        }


        /// <summary>
        /// 判断抽签人是否有权限
        /// </summary>
        /// <param name="EmplID"></param>
        /// <param name="Djlb"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        public static int Get_CQ_Quanxian(int EmplID, string Djlb, string CategoryName, string city)
        {
            // @re at index 3 is read back as the permission result.
            SqlParameter[] param = {
                                  new SqlParameter("@EmplID",EmplID),
                                  new SqlParameter("@Djlb",Djlb),
                              new SqlParameter("@CategoryName",CategoryName),
                              new SqlParameter("@re",SqlDbType.Int){Direction=ParameterDirection.Output}
                                   };

            MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("Proc_Dfdj_cqqx", city, param);
            return int.Parse(param[3].Value.ToString());
        }


        /// <summary>
        /// 获取督导对应的店
        /// </summary>
        /// <param name="DzID"></param>
        /// <param name="DeptType"></param>
        /// <returns></returns>
        public static int GetDz_Dian_ID(int DzID, string city)
        {

            // @ParentID output at index 1 holds the result; parsing fails if it comes back null.
            SqlParameter[] param = {
                                  new SqlParameter("@EmplID",DzID),
                                  new SqlParameter("@ParentID",SqlDbType.Int){Direction=ParameterDirection.Output}
                                  };
            MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("Proc_Dfdj_GetDz_Dian_ID", city, param);
            return int.Parse(param[1].Value.ToString());
        }

        /// <summary>
        /// 获取督导对应的门店DeptID
        /// </summary>
        /// <param name="DzID"></param>
        /// <param name="CategoryName"></param>
        /// <returns></returns>
        public static int Get_Md_DeptID(int DzID, string CategoryName, string city)
        {
            // The subquery on Employee must yield one row, because more than one is a SQL error
            // with =. Department Statu is not filtered here.
            string sql = string.Format("Select ParentID from [dbo].[Department] with (nolock) where  DeptID = (SELECT DeptID  FROM [dbo].[Employee] with (nolock) where EmplID ={0})", DzID);

            return int.Parse(MultiDBHelperSQL<int>.ExecuteScalar(sql, city).ToString());
        }


        /// <summary>
        /// 最终结果计算
        /// </summary>
        /// <param name="CategoryName"></param>
        /// <param name="Djlb"></param>
        /// <returns></returns>
        public static IList<Dfdjcq_Modle> MakeYj(string CategoryName, string Djlb, string city)
        {

            //一级顶尖
            string eDate = System.DateTime.Now.ToString("yyyy-MM-dd");
            // sDate is the first day of the current month and eDate is today, both as yyyy-MM-dd
            // text from the local clock.
            string sDate = System.DateTime.Now.ToString("yyyy-MM") + "-01";

            SqlParameter[] param = {
                                  new SqlParameter("@SDate",sDate),
                                  new SqlParameter("@eDate",eDate),
                                  new SqlParameter("@CategroyName",CategoryName),
                                  new SqlParameter("@djlb",Djlb)
                                   };

            // First pass: the procedure's rows. The later passes append to this list, so it must
            // accept Add.
            var ll = MultiDBHelperSQL<Dfdjcq_Modle>.ExcuteProcedureQuery("proc_Dfdj_Makeyj", city, param);

            foreach (Dfdjcq_Modle mm in ll)
            {
                // One extra query per row fills DzName; emplst[0] throws if DzID matches no
                // employee.
                var emplst = MultiDBHelperSQL<Employeer_Model>.ExcuteQuery("Select * From [Employee] with (nolock) Where EmplID = " + mm.DzID, city);
                mm.DzName = emplst[0].EmplName;
            }

            // Second pass: registrations with a non-empty Ldrq, one row per DfdjB entry. The left
            // join leaves DzName null when no employee matches.
            var dl = MultiDBHelperSQL<Dfdjcq_Modle>.ExcuteQuery("Select C.*,d.EmplName DzName,Ldrq,Rdrq from  (  Select   PdID,  a.DfdjID, DfdjBID,  Djmc,  Zdmc,  Djid,  DjName,Ldrq,Rdrq, Yj,[DzID]  from [dbo].[DfdjA] A inner Join [dbo].[DfdjB] B on a.DfdjID =b.DfdjID   where CategoryName = '" + EscapeSql(CategoryName) + "' and  a.Djlb ='" + EscapeSql(Djlb) + "' and Ldrq <>'' ) c left join [dbo].[Employee] d With (nolock) on c.DzID = d.EmplID ", city);


            foreach (Dfdjcq_Modle m in dl)
            {
                // For these rows the Yj range runs from the month start to the row's own Ldrq
                // instead of today.
                SqlParameter[] param_1 = {
                                  new SqlParameter("@SDate",sDate),
                                  new SqlParameter("@eDate",m.Ldrq),
                               new SqlParameter("@CategroyName",CategoryName),
                              new SqlParameter("@djlb",Djlb),
                              new SqlParameter("@djID",m.Djid),
                               new SqlParameter("@Yj",SqlDbType.VarChar,20){Direction=ParameterDirection.Output}
                                   };

                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("proc_Dfdj_Makeyj_s", city, param_1);

                // @Yj at index 5 is read back; a null output becomes an empty string.
                m.Yj = param_1[5].Value.ToString();

                ll.Add(m);



            }

            //日期不正确的加上一

            eDate = System.DateTime.Now.ToString("yyyy-MM-dd");

            // Third pass: the same query filtered on a non-empty Rdrq. It runs separately, so a
            // row with both Ldrq and Rdrq set is added twice, once with each range.
            var dl2 = MultiDBHelperSQL<Dfdjcq_Modle>.ExcuteQuery("Select C.*,d.EmplName DzName,Ldrq,Rdrq from  (  Select   PdID,  a.DfdjID, DfdjBID,  Djmc,  Zdmc,  Djid,  DjName,Ldrq,Rdrq, Yj,[DzID]  from [dbo].[DfdjA] A inner Join [dbo].[DfdjB] B on a.DfdjID =b.DfdjID   where CategoryName = '" + EscapeSql(CategoryName) + "' and  a.Djlb ='" + EscapeSql(Djlb) + "' and Rdrq <>'' ) c left join [dbo].[Employee] d With (nolock) on c.DzID = d.EmplID ", city);

            foreach (Dfdjcq_Modle m in dl2)
            {
                sDate = m.Rdrq;
                // The first ten characters of Rdrq are parsed with invariant culture and one day
                // is added, so the range starts the day after Rdrq and ends today. An Rdrq shorter
                // than ten characters makes Substring throw. sDate is overwritten here, so this
                // pass must run after the Ldrq pass, which still needs the month start.
                sDate = DateTime.Parse(sDate.Substring(0, 10), CultureInfo.InvariantCulture).AddDays(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

                SqlParameter[] param_2 = {
                                  new SqlParameter("@SDate",sDate),
                                  new SqlParameter("@eDate",eDate),
                               new SqlParameter("@CategroyName",CategoryName),
                              new SqlParameter("@djlb",Djlb),
                              new SqlParameter("@djID",m.Djid),
                               new SqlParameter("@Yj",SqlDbType.VarChar,20){Direction=ParameterDirection.Output}
                                   };

                MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("proc_Dfdj_Makeyj_s", city, param_2);
                m.Yj = param_2[5].Value.ToString();

                ll.Add(m);
            }

            // Final order is PdID, then DfdjID, then DfdjBID, which interleaves the procedure's
            // rows with both appended passes.
            return ll.AsEnumerable().OrderBy(l => l.PdID).ThenBy(l => l.DfdjID).ThenBy(l => l.DfdjBID).ToList();
        }


    }
}
