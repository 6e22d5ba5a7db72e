/*
 * Runs the app's database reads and writes against SQL Server and turns the results into API model
 * objects. Each public method builds its own SqlParameter array, or inline T-SQL with
 * @-placeholders, and hands it to MultiDBHelperSQL together with a city (or data) string. Row sets
 * come back either as ready lists or as a DataSet; a DataSet's tables are read by position and
 * mapped through ModelConvertHelper, so each method's table indexes must match what its procedure
 * returns. Methods that return several things put the extra tables, return codes or output
 * parameters in out arguments, which are read only after the helper call. No state is shared
 * between calls; WriteLog is the only member that touches the file system, through the current
 * HTTP request.
 */
namespace SELNONO.APP.Compoent
{
    using ApiModel;
    using SELNONO.APP.DBUtility;
    using SELNONO.APP.Domain;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Web.Caching;

    /// <summary>
    /// Static and without fields, so each call builds its parameters and results from scratch and
    /// any number of calls can run side by side without coordination here.
    /// </summary>
    public static class CommonDAL
    {
        /// <summary>
        /// Unpaged customer search; the paged overload further down takes the same first three
        /// inputs plus paging.
        /// </summary>
        public static IList<CustomerListModel> getCustomerList(int emplID, string dealType, string customerStatu, string city)
        {
            // dealType is wrapped in percent signs so the procedure can treat it as a LIKE
            // pattern: "sale" becomes "%sale%", and an empty dealType becomes "%%", which matches
            // any non-null value.
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID1", emplID), new SqlParameter("@DealType", "%" + dealType + "%"), new SqlParameter("@CustomerStatu", customerStatu) };
            return MultiDBHelperSQL<CustomerListModel>.ExcuteProcedureQuery("Proc_Customer_Search", city, cmdParms);
        }

        /// <summary>
        /// Reads up to three result sets from one procedure call: the customer header, its
        /// follow-up records, and on the full page its related houses.
        /// </summary>
        public static CustomerDetailModel getCustomerDetail(int emplID, int customerId, out IList<CustomerGJModel> gj, out IList<HouseModel> glhouse, int isGrsPage, string city)
        {
            DataSet multiDataTable;
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID1", emplID), new SqlParameter("@CustomerID", customerId), new SqlParameter("@isGrsPage", isGrsPage) };
            CustomerDetailModel model;
            multiDataTable = MultiDBHelperSQL<CustomerDetailModel>.GetMultiDataTable("Proc_Customer_Detail", city, cmdParms);
            model = new CustomerDetailModel();
            // When the procedure returns no header row the caller still gets a default
            // CustomerDetailModel rather than null.
            if (multiDataTable.Tables[0].Rows.Count > 0)
            {
                model = ModelConvertHelper<CustomerDetailModel>.ConvertToModel(multiDataTable.Tables[0].Rows[0]);
            }
            // The second table is read without a count check, so the procedure must always return
            // at least two tables.
            gj = ModelConvertHelper<CustomerGJModel>.ConvertToModelList(multiDataTable.Tables[1]);
            glhouse = new List<HouseModel>();
            // Related houses are read only when isGrsPage is 0; for any other value glhouse stays
            // an empty list and a third table is not required.
            if (isGrsPage == 0)
            {
                glhouse = ModelConvertHelper<HouseModel>.ConvertToModelList(multiDataTable.Tables[2]);
            }
            return model;
        }

        /// <summary>
        /// Follow-up records for one customer; pageId and seeKind go to the procedure unchanged, so
        /// paging and visibility rules are decided there.
        /// </summary>
        public static IList<CustomerGJModel> loadGenjinList(int emplID, int customerId, int pageId, string seeKind, string city)
        {
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID1", emplID), new SqlParameter("@CustomerID", customerId), new SqlParameter("@PageId", pageId), new SqlParameter("@SeeKind", seeKind) };
            return MultiDBHelperSQL<CustomerGJModel>.ExcuteProcedureQuery("Proc_Customer_LoadGenjin", city, cmdParms);
        }

        public static IList<CustomerGJModel> loadManagerGenjinList(int emplID, int customerId, int beforeId, string genjinKind, string seeKind, string city)
        {
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID1", emplID), new SqlParameter("@CustomerID", customerId), new SqlParameter("@BeforeID", beforeId), new SqlParameter("@GenjinKind", genjinKind), new SqlParameter("@SeeKind", seeKind) };
            return MultiDBHelperSQL<CustomerGJModel>.ExcuteProcedureQuery("Proc_ManagerCustomer_LoadGenjin", city, cmdParms);
        }

        /// <summary>
        /// One procedure returns departments in the first table and employees in the second;
        /// departments are the return value and employees the out list.
        /// </summary>
        public static IList<DepartmentSearchModel> guishuSearch(string key, int emplId, out IList<EmployeeSearchModel> employeeList, string dutyName, string city)
        {
            DataSet multiDataTable;
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID", emplId), new SqlParameter("@key", key), new SqlParameter("@DutyName", dutyName) };
            multiDataTable = MultiDBHelperSQL<CustomerDetailModel>.GetMultiDataTable("Proc_Guishu_Search", city, cmdParms);
            IList<DepartmentSearchModel> list = ModelConvertHelper<DepartmentSearchModel>.ConvertToModelList(multiDataTable.Tables[0]);
            employeeList = ModelConvertHelper<EmployeeSearchModel>.ConvertToModelList(multiDataTable.Tables[1]);
            return list;
        }

        /// <summary>
        /// Loads one department's contact card; the second table holds either employees or
        /// sub-departments, and which one is decided by the header's Sonnum.
        /// </summary>
        public static ContactDetailModel getContactInfo(int deptId, out IList<ContactEmployeeModel> employeeList, out IList<ContactDepartmentModel> departmentList, string city)
        {
            DataSet multiDataTable;
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@DeptID", deptId) };
            ContactDetailModel model;
            multiDataTable = MultiDBHelperSQL<ContactDetailModel>.GetMultiDataTable("Proc_Contactor_Load", city, cmdParms);
            // A missing header row leaves a fresh model, and the Sonnum test below then runs on
            // that default.
            model = new ContactDetailModel();
            if (multiDataTable.Tables[0].Rows.Count > 0)
            {
                model = ModelConvertHelper<ContactDetailModel>.ConvertToModel(multiDataTable.Tables[0].Rows[0]);
            }
            // Both out lists start empty so exactly one of them is filled and the other is never
            // null.
            employeeList = new List<ContactEmployeeModel>();
            departmentList = new List<ContactDepartmentModel>();
            // Sonnum of zero or less means the second table holds employees; a positive value such
            // as 3 means it holds sub-departments, so departmentList is filled and employeeList
            // stays empty.
            if (model.Sonnum <= 0)
            {
                employeeList = ModelConvertHelper<ContactEmployeeModel>.ConvertToModelList(multiDataTable.Tables[1]);
                return model;
            }
            departmentList = ModelConvertHelper<ContactDepartmentModel>.ConvertToModelList(multiDataTable.Tables[1]);
            return model;
        }

        /// <summary>
        /// Page-specific parameter rows, looked up by the page name through the procedure.
        /// </summary>
        public static IList<ParameterModel> getParameterList(string pageName, string city)
        {
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@pageName", pageName) };
            return MultiDBHelperSQL<ParameterModel>.ExcuteProcedureQuery("Proc_Parameter_Search", city, cmdParms);
        }

        /// <summary>
        /// Owner name and up to five phone columns of one house, read with a NOLOCK hint so the
        /// read takes no shared locks.
        /// </summary>
        public static OwnerModel getOwnerModel(string houseId, string city)
        {
            string strSql = "select OwnerName,OwnerTel1,OwnerTel2,OwnerTel3,OwnerTel4,OwnerTel5 from house  WITH(NOLOCK) where HouseID = @houseId";
            IList<OwnerModel> source = MultiDBHelperSQL<OwnerModel>.ExcuteQuery(strSql, city, new SqlParameter[] { new SqlParameter("@houseId", houseId) });
            OwnerModel model = new OwnerModel();
            // Without a matching house the caller gets an empty OwnerModel rather than null.
            if (source.Count > 0)
            {
                model = source[0];
            }
            return model;
        }

        /// <summary>
        /// Customer phone columns; returns an empty CustomerModel when the ID matches nothing.
        /// </summary>
        public static CustomerModel getCustomerModel(string customerID, string city)
        {
            string strSql = "select CustomerTel1,CustomerTel2 from Customer where CustomerID = @CustomerID";
            IList<CustomerModel> source = MultiDBHelperSQL<CustomerModel>.ExcuteQuery(strSql, city, new SqlParameter[] { new SqlParameter("@CustomerID", customerID) });
            CustomerModel model = new CustomerModel();
            if (source.Count > 0)
            {
                model = source[0];
            }
            return model;
        }

        /// <summary>
        /// Looks up the numeric house ID for a house number and returns it as text.
        /// </summary>
        public static string getHouseID(string houseNo, string city)
        {
            string strSql = "select houseid from house where houseno = @houseno";
            object houseId = MultiDBHelperSQL<CustomerModel>.ExecuteScalar(strSql, city, new SqlParameter[] { new SqlParameter("@houseno", houseNo) });
            // A null scalar, as when no house has that number, is turned into the string "0", so
            // callers get "0" rather than null.
            if (houseId != null)
            {
                return houseId.ToString();
            }
            return "0";
        }

        /// <summary>
        /// Removes an account's app bindings in one batch of two deletes.
        /// </summary>
        public static int delAppBinding(string uid, string city)
        {
            // The first delete removes every row whose PhoneID is bound to this account, which
            // also drops other accounts bound to the same phone; the second then removes this
            // account's own remaining rows.
            string strSql = "delete from AppBinding_New where PhoneID in (select PhoneID from AppBinding_New where EmplAcco = @EmplAcco)\r\n                           delete from AppBinding_New where EmplAcco = @EmplAcco";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@EmplAcco", uid) });
        }

        /// <summary>
        /// Marks every binding of the account with IsAuth = 2 instead of deleting it, so the rows
        /// stay in the table.
        /// </summary>
        public static int blackedAppBinding(string uid, string city)
        {
            string strSql = "update AppBinding_New set IsAuth = 2 where EmplAcco = @EmplAcco";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@EmplAcco", uid) });
        }

        /// <summary>
        /// Lists an employee's draft survey records joined to their houses, newest first, with a
        /// diff column whose meaning depends on type.
        /// </summary>
        public static IList<HouseKCListModel> getHouseKCList(int emplId, int type, string city)
        {
            string strSql = "";
            if (type == 1)
            {
                // With type 1 the diff column is the constant 11 for every row.
                strSql = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED\r\n            select h.HouseID, HouseKcID,h.BuildName,h.dzname,h.fhname,h.dyname,CreateAddress,hk.CreateTime,11 as diff from HouseKc as hk,House as h where hk.Statu = '草稿' and hk.EmplID = @EmplID and hk.HouseID = h.HouseID     ORDER BY hk.CreateTime DESC";
            }
            else
            {
                // Any other type gets real elapsed minutes: a record created 30 minutes ago has
                // diff 30. Both queries read uncommitted data.
                strSql = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED\r\n            select h.HouseID, HouseKcID,h.BuildName,h.dzname,h.fhname,h.dyname,CreateAddress,hk.CreateTime,DATEDIFF(mi,hk.CreateTime,getdate()) as diff from HouseKc as hk,House as h where hk.Statu = '草稿' and hk.EmplID = @EmplID and hk.HouseID = h.HouseID     ORDER BY hk.CreateTime DESC";
            }
            return MultiDBHelperSQL<HouseKCListModel>.ExcuteQuery(strSql, city, new SqlParameter[] { new SqlParameter("@EmplID", emplId) });
        }

        /// <summary>
        /// Returns the house, deal type and creation address of one draft record, or null when no
        /// draft matches, unlike most getters here, which return an empty model.
        /// </summary>
        public static HouseKCDetailModel getHouseKCDetail(string houseKcId, string city)
        {
            string str = "select h.HouseID,h.DealType,CreateAddress from HouseKc as hk,House as h where HouseKcID = @HouseKcID and hk.HouseID = h.HouseID and hk.Statu = '草稿'    ORDER BY hk.CreateTime DESC ";
            IList<HouseKCDetailModel> list = MultiDBHelperSQL<HouseKCDetailModel>.ExcuteQuery(str, city, new SqlParameter[] { new SqlParameter("@HouseKcID", houseKcId) });
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// Deletes only when employee, draft status, house and record ID all match, so another
        /// employee's record or a non-draft record is left alone.
        /// </summary>
        public static int deleteHouseKC(int emplId, int houseId, int housekcId, string city)
        {
            string strSql = "delete from HouseKc where EmplID = @EmplID and Statu = '草稿' and HouseID = @HouseID and HouseKcID = @HouseKcID";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@EmplID", emplId), new SqlParameter("@HouseID", houseId), new SqlParameter("@HouseKcID", housekcId) });
        }

        /// <summary>
        /// Counts of pending items for the "mine" screen, taken from the first row of the first
        /// table.
        /// </summary>
        public static MineWaitNumModel getMinWaitingNum(int emplId, int kind, string dutyName, string city)
        {
            DataSet multiDataTable;
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID", emplId), new SqlParameter("@Kind", kind), new SqlParameter("@DutyName", dutyName) };
            MineWaitNumModel model = new MineWaitNumModel();
            multiDataTable = MultiDBHelperSQL<MineWaitNumModel>.GetMultiDataTable("Proc_Mine_WaitNum", city, cmdParms);
            // Both the table count and the row count are checked, so an empty procedure result
            // yields a default model instead of an exception.
            if ((multiDataTable.Tables.Count > 0) && (multiDataTable.Tables[0].Rows.Count > 0))
            {
                model = ModelConvertHelper<MineWaitNumModel>.ConvertToModel(multiDataTable.Tables[0].Rows[0]);
            }
            return model;
        }

        /// <summary>
        /// Returns only the direct children of parentId; walking deeper takes one call per level.
        /// </summary>
        public static IList<DepartmentLevelModel> getDeptTreeModel(int parentId, string city)
        {
            string strSql = "select DeptID,DeptName,Sonnum from Department where ParentID = @ParentID";
            return MultiDBHelperSQL<DepartmentLevelModel>.ExcuteQuery(strSql, city, new SqlParameter[] { new SqlParameter("@ParentID", parentId) });
        }

        /// <summary>
        /// Training category list; the procedure may return one table or two, and the shape decides
        /// where the list comes from.
        /// </summary>
        public static IList<LCXYCategoryModel> getLCXYCategoryList(int emplid, int parentID, out string mainName, string city)
        {
            DataSet multiDataTable;
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplId", emplid), new SqlParameter("@ParentID", parentID) };
            IList<LCXYCategoryModel> list = new List<LCXYCategoryModel>();
            mainName = string.Empty;
            multiDataTable = MultiDBHelperSQL<LCXYCategoryModel>.GetMultiDataTable("Proc_LCXY_CategoryList", city, cmdParms);
            // With two tables, the first cell of the first table is the parent's display name and
            // the second table is the list; with one table, that table is the list and mainName
            // stays empty.
            if (multiDataTable.Tables.Count == 2)
            {
                if (multiDataTable.Tables[0].Rows.Count > 0)
                {
                    mainName = multiDataTable.Tables[0].Rows[0][0].ToString();
                }
                list = ModelConvertHelper<LCXYCategoryModel>.ConvertToModelList(multiDataTable.Tables[1]);
            }
            else
            {
                list = ModelConvertHelper<LCXYCategoryModel>.ConvertToModelList(multiDataTable.Tables[0]);
            }
            return list;
        }

        public static TopicModel getLCXYTopicModel(int categoryID, int emplId, int nowTopicID, out IList<TopicTestModel> list, string city)
        {
            DataSet multiDataTable;
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplId", emplId), new SqlParameter("@CategoryID", categoryID), new SqlParameter("@NowTopicID", nowTopicID) };
            TopicModel model;
            multiDataTable = MultiDBHelperSQL<int>.GetMultiDataTable("Proc_LCXY_Topic", city, cmdParms);
            model = new TopicModel();
            list = new List<TopicTestModel>();
            // Only a result of exactly two tables is mapped; then the first table must hold a row,
            // since Rows[0] is read directly. Any other shape returns the default model and an
            // empty list.
            if (multiDataTable.Tables.Count == 2)
            {
                model = ModelConvertHelper<TopicModel>.ConvertToModel(multiDataTable.Tables[0].Rows[0]);
                list = ModelConvertHelper<TopicTestModel>.ConvertToModelList(multiDataTable.Tables[1]);
            }
            return model;
        }

        /// <summary>
        /// Records a schedule entry through the procedure and returns the helper's non-query
        /// result.
        /// </summary>
        public static int addSchedule(int categoryId, int emplId, int deptId, int testId, string city)
        {
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@CategoryID", categoryId), new SqlParameter("@EmplId", emplId), new SqlParameter("@DeptID", deptId), new SqlParameter("@TestID", testId) };
            return MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("Proc_LCXY_AddSchedule", city, cmdParms);
        }

        /// <summary>
        /// What is mapped depends on kind, although the procedure runs in every case.
        /// </summary>
        public static WaitExamModel getWaitExamModel(int categoryId, int emplId, int kind, out IList<ExamModel> list, string city)
        {
            DataSet multiDataTable;
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@CategoryID", categoryId), new SqlParameter("@EmplID", emplId), new SqlParameter("@Kind", kind) };
            list = new List<ExamModel>();
            WaitExamModel model;
            multiDataTable = MultiDBHelperSQL<int>.GetMultiDataTable("Proc_LCXY_WaitExam", city, cmdParms);
            model = new WaitExamModel();
            // Kinds 1 and 4 use only the header row; the exam list stays empty.
            if ((kind == 1) || (kind == 4))
            {
                if ((multiDataTable.Tables.Count > 0) && (multiDataTable.Tables[0].Rows.Count > 0))
                {
                    model = ModelConvertHelper<WaitExamModel>.ConvertToModel(multiDataTable.Tables[0].Rows[0]);
                }
                return model;
            }
            // Any kind outside 1 to 4 returns the default model without looking at the tables.
            if ((kind != 2) && (kind != 3))
            {
                return model;
            }
            if ((multiDataTable.Tables.Count > 0) && (multiDataTable.Tables[0].Rows.Count > 0))
            {
                model = ModelConvertHelper<WaitExamModel>.ConvertToModel(multiDataTable.Tables[0].Rows[0]);
            }
            // For kinds 2 and 3 the second table is read without a count check, so the procedure
            // must return it.
            list = ModelConvertHelper<ExamModel>.ConvertToModelList(multiDataTable.Tables[1]);
            return model;
        }

        /// <summary>
        /// Submits answers in one call; the first table's first row becomes the score data in model
        /// and the second table is returned as per-question results.
        /// </summary>
        public static IList<ExamResultModel> SubmitExam(int emplId, int deptId, int categoryId, string examContent, out ExamDataModel model, int bagId, string bagTitle, string city)
        {
            DataSet multiDataTable;
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID", emplId), new SqlParameter("@DeptID", deptId), new SqlParameter("@CategoryID", categoryId), new SqlParameter("@ExamContent", examContent), new SqlParameter("@BagID", bagId), new SqlParameter("@BagTitle", bagTitle) };
            multiDataTable = MultiDBHelperSQL<int>.GetMultiDataTable("Proc_LCXY_Exam", city, cmdParms);
            model = new ExamDataModel();
            if ((multiDataTable.Tables.Count > 0) && (multiDataTable.Tables[0].Rows.Count > 0))
            {
                model = ModelConvertHelper<ExamDataModel>.ConvertToModel(multiDataTable.Tables[0].Rows[0]);
            }
            return ModelConvertHelper<ExamResultModel>.ConvertToModelList(multiDataTable.Tables[1]);
        }

        /// <summary>
        /// Adds minutes to an employee's study time for the current day, creating the day's row if
        /// needed.
        /// </summary>
        public static int addStudyTime(int emplId, int minutes, int deptId, string city)
        {
            // Style 120 formats the time as yyyy-mm-dd hh:mi:ss, so left(...,10) compares just the
            // date: two calls of 15 and 20 minutes on one day leave one row with 35. DeptID is
            // written only when the row is inserted.
            string strSql = "\r\n                    declare @now varchar(20) = convert(varchar(20),getdate(),120)\r\n                    if exists(select 1 from LCXY_StudyTime where EmplID = @EmplID and left(StartTime,10) = left(@now,10))\r\n                    begin\r\n\t                    update LCXY_StudyTime set StudyTime = StudyTime + @Minutes where EmplID = @EmplID and left(StartTime,10) = left(@now,10)\r\n                    end\r\n                    else\r\n                    begin\r\n\t                    insert into LCXY_StudyTime(EmplID,DeptID ,StudyTime,StartTime) values(@EmplID,@DeptID ,@Minutes,@now)\r\n                    end";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@EmplID", emplId), new SqlParameter("@Minutes", minutes), new SqlParameter("@DeptID", deptId) });
        }

        /// <summary>
        /// Queues a link to collect, ignoring a Link and Kind pair that already exists; new rows
        /// start with IsUsed = 0.
        /// </summary>
        public static int addCollectUrl(string link, string kind, string city)
        {
            string strSql = "\r\n                        if not exists(select 1 from Collect_Link where Link = @Link and Kind = @Kind)\r\n                        begin\r\n\t                        insert into Collect_Link(Link,Kind,CollectTime,IsUsed) values(@Link,@Kind ,CONVERT(varchar(20),getdate(),120),0)\r\n                        end";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@Link", link), new SqlParameter("@Kind", kind) });
        }

        /// <summary>
        /// Returns the queued links of one kind that have not been processed yet, in the order the
        /// table returns them; none gives an empty list.
        /// </summary>
        public static List<string> getNoAnalasyUrl(string kind, string city)
        {
            string strSql = "select Link from Collect_Link where IsUsed = 0 and Kind = @Kind";
            DataTable table = MultiDBHelperSQL<int>.GetTable(strSql, city, new SqlParameter[] { new SqlParameter("@Kind", kind) });
            List<string> list = new List<string>();
            if (table.Rows.Count > 0)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(table.Rows[i]["Link"].ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// Stores a collected article unless one with the same title exists, and in either case
        /// marks its source link as used.
        /// </summary>
        public static int addCollectArticle(string title, string category, string leadwords, string author, string pubtime, string info, string link, string kind, string KeyWords, string mainImage, string city)
        {
            // Duplicates are detected by Title alone, not by link; the link update sits in both
            // branches so a link is never picked up again once this runs. Kind only selects the
            // link row and is not stored on the article.
            string strSql = "if not exists(select 1 from Collect_Article where Title = @Title)\r\n                           begin\r\n\t                           insert into Collect_Article(Category,MainImage,Title,LeadWords,Author,PubTime,CollectTime,Info,Link,KeyWords) values(@Category,@MainImage,@Title,@LeadWords,@Author,@PubTime,CONVERT(varchar(20),getdate(),120),@Info,@Link,@KeyWords)\r\n                                update Collect_Link set IsUsed = 1 where Kind = @Kind and Link = @Link\r\n                           end\r\n                           else\r\n                           begin\r\n                                update Collect_Link set IsUsed = 1 where Kind = @Kind and Link = @Link\r\n                           end";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@Title", title), new SqlParameter("@Category", category), new SqlParameter("@MainImage", mainImage), new SqlParameter("@LeadWords", leadwords), new SqlParameter("@Author", author), new SqlParameter("@PubTime", pubtime), new SqlParameter("@Info", info), new SqlParameter("@Link", link), new SqlParameter("@Kind", kind), new SqlParameter("@KeyWords", KeyWords) });
        }

        /// <summary>
        /// Marks one queued link as processed without storing anything else, for links that yield
        /// nothing to save.
        /// </summary>
        public static int updateLinkUsed(string link, string kind, string city)
        {
            string strSql = "update Collect_Link set IsUsed = 1 where Kind = @Kind and Link = @Link";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@Kind", kind), new SqlParameter("@Link", link) });
        }

        /// <summary>
        /// Loads one collected article by its identity value, or an empty model when none matches.
        /// </summary>
        public static CollectArticleModel getCollectArticle(int id, string city)
        {
            string strSql = "select Category,Title,LeadWords,Author,PubTime,Info,KeyWords from Collect_Article where AutoID = @AutoID";
            IList<CollectArticleModel> source = MultiDBHelperSQL<CollectArticleModel>.ExcuteQuery(strSql, city, new SqlParameter[] { new SqlParameter("@AutoID", id) });
            CollectArticleModel model = new CollectArticleModel();
            if (source.Count > 0)
            {
                model = source[0];
            }
            return model;
        }

        /// <summary>
        /// Stores a question list entry and returns its new identity, or 0 when the title already
        /// exists.
        /// </summary>
        public static int addWendaList(string category, string title, string intro, string pubtime, string link, string kind, string city)
        {
            // SCOPE_IDENTITY() gives the ID generated by this insert; the link is marked used
            // after either branch, and the batch ends with a single-row select of @wendaId, which
            // becomes the return value.
            string str = "declare @wendaId int \r\n                           if not exists(select 1 from Collect_WendaList where Title = @Title)\r\n                           begin\r\n                               insert into Collect_WendaList(Category,Title,Intro,PubTime,CollectTime,Link) values(@Category,@Title,@Intro,@PubTime,CONVERT(varchar(20),getdate(),120),@Link)\r\n                               set @wendaId = SCOPE_IDENTITY()\r\n                           end\r\n                           else\r\n                           begin\r\n                                set @wendaId = 0\r\n                           end\r\n                           update Collect_Link set IsUsed = 1 where Kind = @Kind and Link = @Link\r\n                           select @wendaId as wendaId";
            return Convert.ToInt32(MultiDBHelperSQL<int>.GetTable(str, city, new SqlParameter[] { new SqlParameter("@Category", category), new SqlParameter("@Title", title), new SqlParameter("@Intro", intro), new SqlParameter("@PubTime", pubtime), new SqlParameter("@Link", link), new SqlParameter("@Kind", kind) }).Rows[0][0]);
        }

        /// <summary>
        /// Inserts one answer under the list entry wendaId, with no duplicate check.
        /// </summary>
        public static int addWenda(int wendaId, string content, string pubTime, string link, string city)
        {
            string strSql = "insert into Collect_Wenda(WendaID,Content,PubTime,CollectTime,Link) values(@WendaID,@Content,@PubTime,CONVERT(varchar(20),getdate(),120),@Link)";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@WendaID", wendaId), new SqlParameter("@Content", content), new SqlParameter("@PubTime", pubTime), new SqlParameter("@Link", link) });
        }

        /// <summary>
        /// Takes one of the employee's pending entrustments (NowStep = 0); without an ORDER BY the
        /// query does not fix which one when there are several.
        /// </summary>
        public static EntrustModel getEntrustModel(int emplId, string city)
        {
            string strSql = "select top 1 AutoID,DealType,BuildName,SalePrice,HouseArea,HopeTime,EntrustPhone,EntrustName from APP_Entrust where EmplID = @EmplID and NowStep = 0";
            DataTable table = MultiDBHelperSQL<int>.GetTable(strSql, city, new SqlParameter[] { new SqlParameter("@EmplID", emplId) });
            EntrustModel model = new EntrustModel();
            if (table.Rows.Count > 0)
            {
                model = ModelConvertHelper<EntrustModel>.ConvertToModel(table.Rows[0]);
            }
            return model;
        }

        /// <summary>
        /// Completes an entrustment by setting NowStep to 1 and stamping FinishTime; the NowStep =
        /// 0 and EmplID conditions mean only the owner's pending row changes and a repeat call
        /// updates nothing.
        /// </summary>
        public static int updateEntrust(int autoId, int emplId, string city)
        {
            string strSql = "update APP_Entrust set FinishTime = convert(varchar(20),getdate(),120),NowStep = 1 where AutoID = @AutoID and EmplID = @EmplID and NowStep = 0";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@AutoID", autoId), new SqlParameter("@EmplID", emplId) });
        }

        /// <summary>
        /// House fields needed for a push message, or an empty model for an unknown house.
        /// </summary>
        public static PushHouseModel getPushHouseModel(int houseId, string city)
        {
            string strSql = "select DealType,BuildID,BuildName,fang,ting from House where HouseID = @HouseID";
            DataTable table = MultiDBHelperSQL<int>.GetTable(strSql, city, new SqlParameter[] { new SqlParameter("@HouseID", houseId) });
            PushHouseModel model = new PushHouseModel();
            if (table.Rows.Count > 0)
            {
                model = ModelConvertHelper<PushHouseModel>.ConvertToModel(table.Rows[0]);
            }
            return model;
        }

        /// <summary>
        /// FTP setting of one task type, taken from the first cell of the first row, or an empty
        /// string.
        /// </summary>
        public static string getFtpPath(string taskName, string city)
        {
            string strSql = "select TaskFtp from TaskType where TaskName = @TaskName";
            DataTable table = MultiDBHelperSQL<int>.GetTable(strSql, city, new SqlParameter[] { new SqlParameter("@TaskName", taskName) });
            string str = string.Empty;
            if (table.Rows.Count > 0)
            {
                str = table.Rows[0][0].ToString();
            }
            return str;
        }

        public static IList<ApplyShowDetail> getApplyShow(int emplId, int deptId, out int kind, int hyKind, out ApplyTimeModel timeModel, out ApplyTimeModel yearTimeModel, out ApplyTimeModel championTimeModel, out ApplyTimeModel halfayearTimeModel, out IList<HasApplyModel> hasApplyList, string dutyName, int applyLevel, out IList<CanApplyDept> canApplyDeptList, int mainId, out IList<UpdateHasApplyModel> updateHasApplyList, string city)
        {
            DataSet multiDataTable;
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID", emplId), new SqlParameter("@reurn", SqlDbType.Int), new SqlParameter("@Kind", hyKind), new SqlParameter("@DeptId", deptId), new SqlParameter("@DutyName", dutyName), new SqlParameter("@ApplyLevel", applyLevel), new SqlParameter("@MainID", mainId) };
            // This direction makes the parameter receive the procedure's RETURN status, which is
            // read into kind once the helper call has run.
            cmdParms[1].Direction = ParameterDirection.ReturnValue;
            timeModel = new ApplyTimeModel();
            yearTimeModel = new ApplyTimeModel();
            championTimeModel = new ApplyTimeModel();
            halfayearTimeModel = new ApplyTimeModel();
            IList<ApplyShowDetail> list = new List<ApplyShowDetail>();
            multiDataTable = MultiDBHelperSQL<int>.GetMultiDataTable("Proc_HY_ApplyShow", city, cmdParms);
            kind = Convert.ToInt32(cmdParms[1].Value);
            hasApplyList = new List<HasApplyModel>();
            canApplyDeptList = new List<CanApplyDept>();
            updateHasApplyList = new List<UpdateHasApplyModel>();
            // Nothing beyond kind is mapped unless at least two tables come back; the first
            // table's first row is always the current time window.
            if (multiDataTable.Tables.Count > 1)
            {
                if (multiDataTable.Tables[0].Rows.Count > 0)
                {
                    timeModel = ModelConvertHelper<ApplyTimeModel>.ConvertToModel(multiDataTable.Tables[0].Rows[0]);
                }
                // hyKind 3 treats tables 1 to 3 as the year, champion and half-year windows, so
                // the procedure must return four tables in that case.
                if (hyKind == 3)
                {
                    if (multiDataTable.Tables[1].Rows.Count > 0)
                    {
                        yearTimeModel = ModelConvertHelper<ApplyTimeModel>.ConvertToModel(multiDataTable.Tables[1].Rows[0]);
                    }
                    if (multiDataTable.Tables[2].Rows.Count > 0)
                    {
                        championTimeModel = ModelConvertHelper<ApplyTimeModel>.ConvertToModel(multiDataTable.Tables[2].Rows[0]);
                    }
                    if (multiDataTable.Tables[3].Rows.Count > 0)
                    {
                        halfayearTimeModel = ModelConvertHelper<ApplyTimeModel>.ConvertToModel(multiDataTable.Tables[3].Rows[0]);
                    }
                }
                else
                {
                    // A non-zero mainId means an existing application is being edited, so the
                    // second table fills updateHasApplyList and the returned list stays empty;
                    // otherwise the second table is the returned list.
                    if (mainId != 0)
                    {
                        updateHasApplyList = ModelConvertHelper<UpdateHasApplyModel>.ConvertToModelList(multiDataTable.Tables[1]);
                    }
                    else
                    {
                        list = ModelConvertHelper<ApplyShowDetail>.ConvertToModelList(multiDataTable.Tables[1]);
                    }
                    // The third and fourth tables are optional here, and each list is filled only
                    // if its table exists.
                    if (multiDataTable.Tables.Count > 2)
                    {
                        hasApplyList = ModelConvertHelper<HasApplyModel>.ConvertToModelList(multiDataTable.Tables[2]);
                    }
                    if (multiDataTable.Tables.Count > 3)
                    {
                        canApplyDeptList = ModelConvertHelper<CanApplyDept>.ConvertToModelList(multiDataTable.Tables[3]);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Adds an application window for a category unless one with the same start and end already
        /// exists.
        /// </summary>
        public static int addApplyTime(int categoryId, string startTime, string endTime, int emplId, string city)
        {
            string strSql = "if not exists(select 1 from HY_ApplyTime where CategoryID = @CategoryID and StartTime = @StartTime and EndTime = @EndTime)\r\n                           begin\r\n\t                           insert into HY_ApplyTime(CategoryID,StartTime,EndTime,CreateTime,EmplId) values(@CategoryID,@StartTime,@EndTime,convert(varchar(20),getdate(),120),@EmplId)\r\n                           end";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@CategoryID", categoryId), new SqlParameter("@StartTime", startTime), new SqlParameter("@EndTime", endTime), new SqlParameter("@EmplId", emplId) });
        }

        /// <summary>
        /// Closes the category's newest window early if the current time falls inside it.
        /// </summary>
        public static int closeApplyTime(int categoryId, int emplId, string city)
        {
            // Times are compared as fixed-width yyyy-mm-dd hh:mi strings, so text order matches
            // time order; if the newest window ends later today, EndTime becomes the current
            // minute. With no window at all the variables stay NULL, the test fails and nothing is
            // updated.
            string strSql = "declare @now varchar(16) = convert(varchar(16),getdate(),120)\r\n                           declare @StartTime varchar(16)\r\n                           declare @EndTime varchar(16)\r\n                           declare @AutoID int\r\n                           select top 1 @AutoID = AutoID,@StartTime = StartTime, @EndTime = EndTime from HY_ApplyTime where CategoryID = @CategoryID order by AutoID desc\r\n\r\n                           if @now >= @StartTime and @now <= @EndTime\r\n                           begin\r\n\t                           update HY_ApplyTime set EndTime = @now,EmplId = @EmplId where AutoID = @AutoID\r\n                           end";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@CategoryID", categoryId), new SqlParameter("@EmplId", emplId) });
        }

        public static int SubmitApply(int emplId, int deptId, int applyNum, int zuApplyNum, int zuEncourageID, int categoryId, int encourageID, int kind, string emplName, string deptName, int mainId, int IsSq, string city)
        {
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID", emplId), new SqlParameter("@DeptID", deptId), new SqlParameter("@ApplyNum", applyNum), new SqlParameter("@ZuApplyNum", zuApplyNum), new SqlParameter("@ZuEncourageID", zuEncourageID), new SqlParameter("@CategoryID", categoryId), new SqlParameter("@EncourageID", encourageID), new SqlParameter("@Kind", kind), new SqlParameter("@return", SqlDbType.Int), new SqlParameter("@EmplName", emplName), new SqlParameter("@DeptName", deptName), new SqlParameter("@ApplyID", mainId), new SqlParameter("@IsSq", IsSq) };
            // Index 8 is the @return entry in the array above, so its position must stay in step
            // with this index.
            cmdParms[8].Direction = ParameterDirection.ReturnValue;
            MultiDBHelperSQL<int>.ExcuteProcedureNonQuery("Proc_HY_AddApply", city, cmdParms);
            return Convert.ToInt32(cmdParms[8].Value);
        }

        public static IList<WaitReceivablesModel> getWaitReceivablesList(int emplId, int powerEmplID, int powerDeptID, out int kind, out string msgShow, int pageIndex, out int pageCount, string city)
        {
            DataSet multiDataTable;
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID", emplId), new SqlParameter("@PowerEmplID", powerEmplID), new SqlParameter("@PowerDeptID", powerDeptID), new SqlParameter("@return", SqlDbType.Int), new SqlParameter("@iNowPage", pageIndex), new SqlParameter("@iPages", SqlDbType.Int) };
            cmdParms[3].Direction = ParameterDirection.ReturnValue;
            cmdParms[5].Direction = ParameterDirection.Output;
            msgShow = string.Empty;
            IList<WaitReceivablesModel> list;
            multiDataTable = MultiDBHelperSQL<WaitReceivablesModel>.GetMultiDataTable("Proc_HY_Receivables", city, cmdParms);
            list = new List<WaitReceivablesModel>();
            if (multiDataTable.Tables.Count > 1)
            {
                list = ModelConvertHelper<WaitReceivablesModel>.ConvertToModelList(multiDataTable.Tables[0]);
                IList<WaitReceivablesNum> source = ModelConvertHelper<WaitReceivablesNum>.ConvertToModelList(multiDataTable.Tables[1]);
                int totalNum = 0;
                int unpaidNum = 0;
                int paidNum = 0;
                // The second table gives counts by IsPayFor: rows (0, 3) and (1, 5) give total 8,
                // paid 5 and unpaid 3. Only 0 counts as unpaid; any other value counts as paid.
                foreach (WaitReceivablesNum item in source)
                {
                    totalNum += item.Num;
                    if (item.IsPayFor == 0)
                    {
                        unpaidNum += item.Num;
                    }
                    else
                    {
                        paidNum += item.Num;
                    }
                }
                // The summary is returned as HTML, with the paid count inside em tags and the
                // unpaid count inside i tags; it stays empty when fewer than two tables come back.
                msgShow = string.Concat(new object[] { "共有", totalNum, "条信息，已付款<em>", paidNum, "</em>条，未付款<i>", unpaidNum, "</i>条" });
            }
            kind = Convert.ToInt32(cmdParms[3].Value);
            pageCount = Convert.ToInt32(cmdParms[5].Value);
            return list;
        }

        /// <summary>
        /// Marks an application as paid, stamps PayTime and records emplId as the confirming
        /// employee.
        /// </summary>
        public static int sureApplyed(int emplId, int applyId, string city)
        {
            string strSql = "update HY_Apply set IsPayFor = 1,PayTime = convert(varchar(20),getdate(),120),SurePayID=@SurePayID where ApplyID = @ApplyID";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@SurePayID", emplId), new SqlParameter("@ApplyID", applyId) });
        }

        /// <summary>
        /// Statistics screen: with searchKind 1, two rows of statistics grouped by department;
        /// otherwise a timestamp and a flat list. Reward lists are added when the tables exist.
        /// </summary>
        public static IList<StatisticalListModel> getStatisticalList(int emplId, out IList<StatisticalListModel> ndList, out int kind, out IList<EncourageListModel> ydencourageList, out IList<EncourageListModel> ndencourageList, int searchKind, string lastTime, out IList<DyStatisticalModel> dyList, out string nowTime, string city)
        {
            DataSet multiDataTable;
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID", emplId), new SqlParameter("@return", DbType.Int32), new SqlParameter("@Kind", searchKind), new SqlParameter("@LastTime", lastTime) };
            cmdParms[1].Direction = ParameterDirection.ReturnValue;
            multiDataTable = MultiDBHelperSQL<StatisticalModel>.GetMultiDataTable("Proc_HY_Statistical", city, cmdParms);

            // Return and output values are read only after the procedure has run.
            kind = Convert.ToInt32(cmdParms[1].Value);
            IList<StatisticalModel> ydStatList = new List<StatisticalModel>();
            IList<StatisticalModel> ndStatList = new List<StatisticalModel>();
            ydencourageList = new List<EncourageListModel>();
            ndencourageList = new List<EncourageListModel>();
            dyList = new List<DyStatisticalModel>();
            nowTime = string.Empty;
            if (multiDataTable.Tables.Count > 1)
            {
                // searchKind 1 maps the first two tables as two statistic sets; any other value
                // takes the first cell of the first table as nowTime and the second table as
                // dyList.
                if (searchKind == 1)
                {
                    ydStatList = ModelConvertHelper<StatisticalModel>.ConvertToModelList(multiDataTable.Tables[0]);
                    ndStatList = ModelConvertHelper<StatisticalModel>.ConvertToModelList(multiDataTable.Tables[1]);
                }
                else
                {
                    nowTime = multiDataTable.Tables[0].Rows[0][0].ToString();
                    dyList = ModelConvertHelper<DyStatisticalModel>.ConvertToModelList(multiDataTable.Tables[1]);
                }
            }
            // With more than two tables the third is ydencourageList; a fourth, if present, is
            // ndencourageList.
            if (multiDataTable.Tables.Count > 2)
            {
                ydencourageList = ModelConvertHelper<EncourageListModel>.ConvertToModelList(multiDataTable.Tables[2]);
                ndencourageList = ModelConvertHelper<EncourageListModel>.ConvertToModelList(multiDataTable.Tables.Count > 3 ? multiDataTable.Tables[3] : null);
            }
            // For any searchKind other than 1 both statistic lists are still empty here, so the
            // grouping returns empty lists.
            IList<StatisticalListModel> ydList = productData(ydStatList);
            ndList = productData(ndStatList);
            return ydList;
        }

        /// <summary>
        /// Groups statistic rows into one entry per department, splitting each department's rows
        /// into two lists by ApplyLevel.
        /// </summary>
        private static IList<StatisticalListModel> productData(IList<StatisticalModel> list)
        {
            IList<StatisticalListModel> deptList = new List<StatisticalListModel>();
            if (list.Count > 0)
            {
                StatisticalListModel item = new StatisticalListModel();
                item.grlist = new List<StatisticalModel>();
                item.dzlist = new List<StatisticalModel>();
                string deptName = string.Empty;
                // A new group opens whenever DeptName differs from the previous row's, so input
                // must already be ordered by department: names A, A, B give two groups, but A, B,
                // A give three.
                foreach (StatisticalModel model in list)
                {
                    if (deptName != model.DeptName)
                    {
                        // The first group is added only once a later name appears, and the last
                        // one after the loop; rows with an empty or null DeptName do not close a
                        // group, so they share the group of the next named row.
                        if (!string.IsNullOrEmpty(deptName))
                        {
                            deptList.Add(item);
                            item = new StatisticalListModel();
                            item.grlist = new List<StatisticalModel>();
                            item.dzlist = new List<StatisticalModel>();
                        }
                        deptName = model.DeptName;
                        item.DeptName = deptName;
                    }
                    // ApplyLevel 1 or 4 goes to grlist; every other level goes to dzlist.
                    if ((model.ApplyLevel == 1) || (model.ApplyLevel == 4))
                    {
                        item.grlist.Add(model);
                    }
                    else
                    {
                        item.dzlist.Add(model);
                    }
                }
                deptList.Add(item);
            }
            return deptList;
        }

        /// <summary>
        /// Returns three 0/1 flags saying which of three named APP permissions the employee holds.
        /// </summary>
        public static HYPowerModel getPKPower(int emplId, string city)
        {
            // A cursor walks the employee's matching permissions: two names set their own flag and
            // the remaining one in the list sets PKSJ. The batch ends with a single-row select of
            // the three flags.
            string strSql = "declare @PKSJ int = 0\r\n                            declare @PKTJ int = 0\r\n                            declare @PKSK int = 0\r\n                            declare @PermissionName varchar(40)\r\n                            declare upCurMore cursor for select PermissionName from Permission as p inner join EmplPermi as ep on p.PermiID = ep.PermiID where ep.EmplID = @EmplID and p.PermissionName in ('PK报名时间','PK统计','PK收款') and p.FunctionName = 'APP'\r\n                            open upCurMore\r\n                            fetch next from upCurMore into @PermissionName\r\n                            while @@FETCH_STATUS=0\r\n                            begin\t\t\t\r\n\t                            if @PermissionName = 'PK收款'\r\n\t                            begin\r\n\t\t                            set @PKSK = 1\r\n\t                            end\r\n\t                            else if @PermissionName = 'PK统计'\r\n\t                            begin\r\n\t\t                            set @PKTJ = 1\r\n\t                            end\r\n\t                            else\r\n\t                            begin\r\n\t\t                            set @PKSJ = 1\r\n\t                            end\r\n\t                            fetch next from upCurMore into @PermissionName\r\n                            end\r\n                            CLOSE upCurMore\r\n                            DEALLOCATE upCurMore\r\n                            select @PKSJ as PKSJ,@PKTJ as PKTJ,@PKSK as PKSK";
            DataTable table = MultiDBHelperSQL<HYPowerModel>.GetTable(strSql, city, new SqlParameter[] { new SqlParameter("@EmplID", emplId) });
            HYPowerModel model = new HYPowerModel();
            if (table.Rows.Count > 0)
            {
                model = ModelConvertHelper<HYPowerModel>.ConvertToModel(table.Rows[0]);
            }
            return model;
        }

        /// <summary>
        /// Inserts one new-house report with the server time as CreateTime.
        /// </summary>
        public static int addNHReport(string company, string buildName, string buildId, string customerName, string customerTel, int emplId, string emplName, string emplTel, int deptId, string deptName, int zcId, string admitName, string admitTel, string houseKind, string city)
        {
            string strSql = "insert into NH_Report(Company,BuildName,BuildID,CustomerName,CustomerTel,EmplID,EmplName,EmplTel,DeptID,DeptName,CreateTime,ZCID,AdmitName,AdmitTel,HouseKind) values(@Company,@BuildName,@BuildID,@CustomerName,@CustomerTel,@EmplID,@EmplName,@EmplTel,@DeptID,@DeptName,CONVERT(varchar(20),getdate(),120),@ZCID,@AdmitName,@AdmitTel,@HouseKind)";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { 
                new SqlParameter("@Company", company), new SqlParameter("@BuildName", buildName), new SqlParameter("@BuildID", buildId), new SqlParameter("@CustomerName", customerName), new SqlParameter("@CustomerTel", customerTel), new SqlParameter("@EmplID", emplId), new SqlParameter("@EmplName", emplName), new SqlParameter("@EmplTel", emplTel), new SqlParameter("@DeptID", deptId), new SqlParameter("@DeptName", deptName), new SqlParameter("@ZCID", zcId), 
                new SqlParameter("@AdmitName", admitName), new SqlParameter("@AdmitTel", admitTel), new SqlParameter("@HouseKind", houseKind)
             });
        }

        /// <summary>
        /// Lists reports for a building and house kind where the given employee appears either as
        /// ZCID or as the reporting employee, since one parameter is matched against both columns.
        /// </summary>
        public static IList<NHReportModel> getNHReportList(int buildId, int emplId, string houseKind, string city)
        {
            string strSql = "select Company,BuildName,CustomerName,CustomerTel,EmplName,EmplTel,DeptName,CreateTime from NH_Report where BuildID = @BuildID and (ZCID = @ZCID or EmplID = @ZCID) and HouseKind = @HouseKind";
            return MultiDBHelperSQL<NHReportModel>.ExcuteQuery(strSql, city, new SqlParameter[] { new SqlParameter("@BuildID", buildId), new SqlParameter("@ZCID", emplId), new SqlParameter("@HouseKind", houseKind) });
        }

        public static IList<SPJLModel> getSPJLList(int emplId, string taskName, string sprq1, string sprq2, string tjrq1, string tjrq2, int pageIndex, int pageNum, out int pageCount, string city)
        {
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID", emplId), new SqlParameter("@TaskName", taskName), new SqlParameter("@SPRQ1", sprq1), new SqlParameter("@SPRQ2", sprq2), new SqlParameter("@TJRQ1", tjrq1), new SqlParameter("@TJRQ2", tjrq2), new SqlParameter("@iRecords", pageNum), new SqlParameter("@iNowPage", pageIndex), new SqlParameter("@iPages", SqlDbType.Int) };
            cmdParms[8].Direction = ParameterDirection.Output;
            IList<SPJLModel> list = MultiDBHelperSQL<SPJLModel>.ExcuteProcedureQuery("Proc_Process_SPJL", city, cmdParms);
            pageCount = Convert.ToInt32(cmdParms[8].Value);
            return list;
        }

        public static string CustomerStatuSP(string szModel, int gjId, int workId, int newsId, string city)
        {
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@szMode", szModel), new SqlParameter("@GjID", gjId), new SqlParameter("@WorkID", workId), new SqlParameter("@NewsID", newsId), new SqlParameter("@mess", SqlDbType.VarChar, 50) };
            cmdParms[4].Direction = ParameterDirection.Output;
            MultiDBHelperSQL<int>.ExcuteProcedure("Kywx", city, cmdParms);
            return cmdParms[4].Value.ToString();
        }

        /// <summary>
        /// Clears every slot-7 assignment column and isWt of the house with this number, but only
        /// if EmplID7 is non-zero; otherwise nothing changes.
        /// </summary>
        public static int emptyBelongs7(string houseno, string city)
        {
            string strSql = "declare @houseId int = 0\r\n                            select @houseId = HouseID from House where HouseNo = @HouseNo and EmplID7 <> 0\r\n                            if @houseId > 0\r\n                            begin\r\n                                update House set DeptID7=0,DeptName7='',EmplID7=0,EmplName7='',BelongReason7='',Time7='',isWt = 0 where HouseID = @houseId\r\n                            end";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@HouseNo", houseno) });
        }

        /// <summary>
        /// Loads areas with their districts, metro lines with their stations, or both, from one
        /// batch.
        /// </summary>
        public static void GetAreaInfo(int kind, string city, out IList<AreaModel> area, out IList<MetroModel> metro)
        {
            DataSet multiDataTable;
            // kind 0 runs both selects, kind 1 only the area select and kind 2 only the metro
            // select, so the table indexes mapped below depend on kind.
            string strSql = "if @kind != 2\r\n                            begin\r\n                                select a.AreaName,d.DistrictName from Area a left join District d on a.AreaID = d.AreaID\r\n                            end\r\n                            if @kind != 1\r\n                            begin\r\n                                select LineName,StoName from NetMetroLine\r\n                            end";
            multiDataTable = MultiDBHelperSQL<int>.GetMultiDataTable2(strSql, city, new SqlParameter[] { new SqlParameter("@kind", kind) });

            area = new List<AreaModel>();
            metro = new List<MetroModel>();
            // For kind 0 areas are table 0 and metro is table 1; for kind 1 and kind 2 the single
            // returned table is table 0.
            if (kind == 0)
            {
                area = ModelConvertHelper<AreaModel>.ConvertToModelList(multiDataTable.Tables[0]);
                metro = ModelConvertHelper<MetroModel>.ConvertToModelList(multiDataTable.Tables[1]);
            }
            else if (kind == 1)
            {
                area = ModelConvertHelper<AreaModel>.ConvertToModelList(multiDataTable.Tables[0]);
            }
            else
            {
                metro = ModelConvertHelper<MetroModel>.ConvertToModelList(multiDataTable.Tables[0]);
            }
        }

        /// <summary>
        /// type 1 lists all areas, type 2 the districts of area pid; any other type leaves the SQL
        /// text empty.
        /// </summary>
        public static IList<AreaModel> GetAreaDistrictList(int type, string city, int pid)
        {
            string str = "";
            if (type == 1)
            {
                str = " select a.AreaName,a.AreaID from Area a  ";
            }
            else if (type == 2)
            {
                // pid is an int, formatted into the query text directly rather than sent as a
                // parameter.
                str = " select d.DistrictName,d.DistrictID from District d where d.AreaID=" + pid + " ";
            }
            return MultiDBHelperSQL<AreaModel>.ExcuteQuery(str, city);
        }

        /// <summary>
        /// Paged new-building search; the six text filters are turned to "" when null or empty, so
        /// the procedure never receives a null for them.
        /// </summary>
        public static IList<NewHouseModelList> GetNewHouseList(GlNewHouse model, string city)
        {
            // The paging values iCounts, iNowPage, iPages and iRecords are passed as plain inputs,
            // with no output direction set.
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@AreaName", (model.AreaName == "") || (model.AreaName == null) ? "" : model.AreaName), new SqlParameter("@BuildName", (model.BuildName == "") || (model.BuildName == null) ? "" : model.BuildName), new SqlParameter("@DisName", (model.DistrictName == "") || (model.DistrictName == null) ? "" : model.DistrictName), new SqlParameter("@Dyname", (model.Dyname == "") || (model.Dyname == null) ? "" : model.Dyname), new SqlParameter("@dzname", (model.dzname == "") || (model.dzname == null) ? "" : model.dzname), new SqlParameter("@fhname", (model.fhname == "") || (model.fhname == null) ? "" : model.fhname), new SqlParameter("@iCounts", model.iCounts), new SqlParameter("@iNowPage", model.iNowPage), new SqlParameter("@iPages", model.iPages), new SqlParameter("@iRecords", model.iRecords) };
            return MultiDBHelperSQL<NewHouseModelList>.ExcuteProcedureQuery("NewBuildListFind", city, cmdParms);
        }

        /// <summary>
        /// Loads the employee's rows for the newest training plan, plus the total score from their
        /// most recent earlier plan.
        /// </summary>
        public static TeacherModel getTeacherList(int emplid, string city)
        {
            // BeforeScore sums fenshu and f1 to f5 of the latest detail row from a plan other than
            // the newest; with no such row it stays -1. The final select of variables yields one
            // row even when nothing matched.
            string strSql = "declare @BeforeScore int = -1                           \r\ndeclare @ID int = 0\r\ndeclare @EName1 varchar(20) = ''\r\ndeclare @EName2 varchar(20) = ''\r\ndeclare @EName3 varchar(20) = ''\r\ndeclare @EName4 varchar(20) = ''\r\ndeclare @EName5 varchar(20) = ''\r\ndeclare @EndTime varchar(20) = ''\r\nselect top 1 @ID = ID from PxPlan order by ID desc\r\nselect top 1 @BeforeScore = (fenshu+f1+f2+f3+f4+f5) from PxPlanDetail where EmplID = @EmplID and pxPlanID != @ID order by ID desc\r\nselect top 1 @EName1 = EName1,@EName2 = EName2,@EName3 = EName3,@EName4 = EName4,@EName5 = EName5,@EndTime = EndTime from PxPlan as pp inner join PxPlanDetail as ppd on pp.ID = ppd.pxPlanID and EmplID = @EmplID and pp.ID = @ID\r\ndeclare @fenshu int = 0\r\ndeclare @f1 int = 0\r\ndeclare @f2 int = 0\r\ndeclare @f3 int = 0\r\ndeclare @f4 int = 0\r\ndeclare @f5 int = 0\r\nselect top 1 @fenshu = fenshu,@f1 = f1,@f2 = f2,@f3 = f3,@f4 = f4,@f5 = f5 from PxPlanDetail where pxPlanID = @ID and EmplID = @EmplID order by id desc\r\nselect top 1 @ID as ID,@EName1 as EName1,@EName2 as EName2,@EName3 as EName3,@EName4 as EName4,@EName5 as EName5,@EndTime as EndTime,@fenshu as fenshu,@f1 as f1,@f2 as f2,@f3 as f3,@f4 as f4,@f5 as f5,@BeforeScore as BeforeScore";
            IList<TeacherModel> source = MultiDBHelperSQL<TeacherModel>.ExcuteQuery(strSql, city, new SqlParameter[] { new SqlParameter("@EmplID", emplid) });
            TeacherModel model = new TeacherModel();
            if (source.Count > 0)
            {
                model = source[0];
            }
            else
            {
                // If no row comes back at all, BeforeScore is still set to -1 so callers see the
                // same "no earlier score" value.
                model.BeforeScore = -1;
            }
            return model;
        }

        /// <summary>
        /// Saves an employee's answers, scores and comments on the row for one training plan.
        /// </summary>
        public static int Exam(int fenshu, string t1, string t2, string t3, string t4, string t5, int n1, int n2, int n3, int n4, int n5, string OpinionsInfo, int pxplanId, int emplid, string city)
        {
            string strSql = "update PxPlanDetail set fenshu = @fenshu,t1 = @t1,t2 = @t2,t3 =@t3,t4 = @t4,t5 = @t5,n1 = @n1,n2 = @n2,n3 = @n3,n4 = @n4,n5 = @n5,OpinionsInfo = @OpinionsInfo where pxPlanID = @pxPlanID and EmplID = @EmplID";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@fenshu", fenshu), new SqlParameter("@t1", t1), new SqlParameter("@t2", t2), new SqlParameter("@t3", t3), new SqlParameter("@t4", t4), new SqlParameter("@t5", t5), new SqlParameter("@n1", n1), new SqlParameter("@n2", n2), new SqlParameter("@n3", n3), new SqlParameter("@n4", n4), new SqlParameter("@n5", n5), new SqlParameter("@OpinionsInfo", OpinionsInfo), new SqlParameter("@pxPlanID", pxplanId), new SqlParameter("@EmplID", emplid) });
        }

        /// <summary>
        /// Upsert: replaces the stored token text and time for an existing TokenID, or inserts a
        /// new row.
        /// </summary>
        public static int addToken(int tokenId, string token, string city)
        {
            string strSql = "if exists(select 1 from NativeToken where TokenID = @TokenID)\r\nbegin\r\n\tupdate NativeToken set Token = @Token,CreateTime = CONVERT(varchar(20),getdate(),120) where TokenID = @TokenID\r\nend\r\nelse\r\nbegin\r\n\tinsert NativeToken(TokenID,Token,CreateTime) values(@TokenID,@Token,CONVERT(varchar(20),getdate(),120))\r\nend";
            return MultiDBHelperSQL<int>.ExcuteSql(strSql, city, new SqlParameter[] { new SqlParameter("@TokenID", tokenId), new SqlParameter("@Token", token) });
        }

        /// <summary>
        /// Reads the stored token text and turns it into an Employee through
        /// tool.deSerializerModel; an unknown TokenID gives an empty Employee.
        /// </summary>
        public static Employee getToken(int tokenId, string city)
        {
            string strSql = "select Token from NativeToken where TokenID = @TokenID";
            DataTable dataTable = MultiDBHelperSQL<int>.GetTable(strSql, city, new SqlParameter[] { new SqlParameter("@TokenID", tokenId) });

            Employee empty = new Employee();
            if (dataTable.Rows.Count > 0)
            {
                return tool.deSerializerModel(dataTable.Rows[0][0].ToString());
            }
            return empty;
        }

        /// <summary>
        /// Reads one fixed entry from the Parameter table, or an empty string if it is missing.
        /// </summary>
        public static string getFtpName(string city)
        {
            DataTable table = MultiDBHelperSQL<int>.GetTable("select Pvalue from Parameter where Pname = 'FTP路径'", city, new SqlParameter[0]);
            string str = string.Empty;
            if (table.Rows.Count > 0)
            {
                str = table.Rows[0][0].ToString();
            }
            return str;
        }

        /// <summary>
        /// All areas, read with NOLOCK.
        /// </summary>
        public static IList<CustomerAreaModel> getCustomerAreaList(string city)
        {
            string strSql = "select AreaID,AreaName from Area with(nolock)";
            return MultiDBHelperSQL<CustomerAreaModel>.ExcuteQuery(strSql, city);
        }

        /// <summary>
        /// Districts of one area, read with NOLOCK.
        /// </summary>
        public static IList<CustomerDistrictModel> getCustomerDistrictList(int areaId, string city)
        {
            string strSql = "select DistrictID,DistrictName from District  with(nolock) where AreaID = @AreaID";
            return MultiDBHelperSQL<CustomerDistrictModel>.ExcuteQuery(strSql, city, new SqlParameter[] { new SqlParameter("@AreaID", areaId) });
        }

        /// <summary>
        /// Returns the pwd column of the account as text, or an empty string when the account does
        /// not exist.
        /// </summary>
        public static string getpwd(string userName, string city)
        {
            string strSql = "select pwd from employee where emplacco = @emplacco";
            DataTable table = MultiDBHelperSQL<int>.GetTable(strSql, city, new SqlParameter[] { new SqlParameter("@emplacco", userName) });
            string str = string.Empty;
            if (table.Rows.Count > 0)
            {
                str = table.Rows[0][0].ToString();
            }
            return str;
        }

        /// <summary>
        /// Value of one named entry in tb_PubPara, or an empty string.
        /// </summary>
        public static string getCompanyInfo(string keyword, string city)
        {
            string strSql = "select top 1  ParaValue from tb_PubPara  WITH (NOLOCK) where ParaName = @ParaName";
            DataTable table = MultiDBHelperSQL<int>.GetTable(strSql, city, new SqlParameter[] { new SqlParameter("@ParaName", keyword) });
            string str = string.Empty;
            if (table.Rows.Count > 0)
            {
                str = table.Rows[0][0].ToString();
            }
            return str;
        }

        /// <summary>
        /// Same lookup as above, against the Parameter table instead.
        /// </summary>
        public static string GetCompanyParameterInfo(string keyword, string city)
        {
            string strSql = "select top 1  Pvalue from Parameter  with(nolock)  where Pname = @Pname";
            DataTable table = MultiDBHelperSQL<int>.GetTable(strSql, city, new SqlParameter[] { new SqlParameter("@Pname", keyword) });
            string str = string.Empty;
            if (table.Rows.Count > 0)
            {
                str = table.Rows[0][0].ToString();
            }
            return str;
        }

        /// <summary>
        /// True when the employee holds the permission with this name under this function.
        /// </summary>
        public static bool isHavePower(string function, string permission, int emplid, string city)
        {
            // If no permission matches, @PermiID stays NULL, the EXISTS finds nothing and the
            // single-row result is 0, so the method returns false.
            string strSql = "declare @PermiID int \r\n                            select @PermiID = PermiID from Permission where PermissionName = @PermissionName and FunctionName = @FunctionName\r\n                            declare @icount int = 0\r\n                            if exists(select 1 from EmplPermi where EmplID = @EmplID and PermiID = @PermiID)\r\n                            begin\r\n\t                            set @icount = 1\r\n                            end\r\n                            select @icount as xx";
            DataTable table = MultiDBHelperSQL<int>.GetTable(strSql, city, new SqlParameter[] { new SqlParameter("@EmplID", emplid), new SqlParameter("@PermissionName", permission), new SqlParameter("@FunctionName", function) });
            int num = Convert.ToInt32(table.Rows[0][0]);
            bool flag = false;
            if (num > 0)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Returns true only when the first cell of the first table is exactly 1; an empty result
        /// or any other value gives false.
        /// </summary>
        public static bool warn(string houseid, int emplid, string city)
        {
            DataSet multiDataTable;
            // An @iwarn output is declared, but the result is taken from the returned table.
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@emplid", emplid), new SqlParameter("@houseid", houseid), new SqlParameter("@iwarn", SqlDbType.Int) };
            cmdParms[2].Direction = ParameterDirection.Output;
            multiDataTable = MultiDBHelperSQL<int>.GetMultiDataTable("proc_warn", city, cmdParms);
            int num = 0;
            if ((multiDataTable.Tables.Count > 0) && (multiDataTable.Tables[0].Rows.Count > 0))
            {
                num = Convert.ToInt32(multiDataTable.Tables[0].Rows[0][0]);
            }
            bool isWarn = false;
            if (num == 1)
            {
                isWarn = true;
            }
            return isWarn;
        }

        /// <summary>
        /// True when the house's first or fifth assigned employee has the status named in the
        /// query; EmplID5 is checked only if EmplID1 did not match.
        /// </summary>
        public static bool isCanZhuanPan(int houseId, string city)
        {
            string strSql = "declare @EmplID1 int = 0\r\ndeclare @EmplID5 int = 0\r\ndeclare @CanZP int = 0\r\nselect @EmplID1 = EmplID1,@EmplID5 = EmplID5 from House where HouseID = @HouseID\r\nif @EmplID1 <> 0\r\nbegin\r\n\tif exists(select 1 from House as h inner join Employee as e on h.EmplID1 = e.EmplID and e.Statu = '公共账户' and e.EmplID = @EmplID1)\r\n\tbegin\r\n\t\tset @CanZP = 1\r\n\tend\r\nend\r\nif @CanZP = 0 and @EmplID5 <> 0\r\nbegin\r\n\tif exists(select 1 from House as h inner join Employee as e on h.EmplID5 = e.EmplID and e.Statu = '公共账户' and e.EmplID = @EmplID5)\r\n\tbegin\r\n\t\tset @CanZP = 1\r\n\tend\r\nend\r\nselect @CanZP";
            DataTable table = MultiDBHelperSQL<int>.GetTable(strSql, city, new SqlParameter[] { new SqlParameter("@HouseID", houseId) });
            int num = 0;
            if (table.Rows.Count > 0)
            {
                num = Convert.ToInt32(table.Rows[0][0]);
            }
            bool flag = false;
            if (num > 0)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Same two-table shape as guishuSearch, using the second search procedure.
        /// </summary>
        public static IList<DepartmentSearchModel> guishuSearch2(string key, int emplId, out IList<EmployeeSearchModel> employeeList, string dutyName, string city)
        {
            DataSet multiDataTable;
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID", emplId), new SqlParameter("@key", key), new SqlParameter("@DutyName", dutyName) };
            multiDataTable = MultiDBHelperSQL<CustomerDetailModel>.GetMultiDataTable("Proc_Guishu_Search2", city, cmdParms);
            IList<DepartmentSearchModel> list = ModelConvertHelper<DepartmentSearchModel>.ConvertToModelList(multiDataTable.Tables[0]);
            employeeList = ModelConvertHelper<EmployeeSearchModel>.ConvertToModelList(multiDataTable.Tables[1]);
            return list;
        }

        /// <summary>
        /// Appends one line to a file under the site, creating the file on first use.
        /// </summary>
        public static void WriteLog(string strMemo, string path = "/debug.txt")
        {
            // MapPath needs a live HttpContext and runs before the try, so a failure here reaches
            // the caller.
            string physicalPath = HttpContext.Current.Server.MapPath(path);
            StreamWriter writer = null;
            try
            {
                if (!File.Exists(physicalPath))
                {
                    writer = File.CreateText(physicalPath);
                }
                else
                {
                    writer = File.AppendText(physicalPath);
                }
                // Any failure while opening or writing is caught and ignored, and the finally
                // block still closes the writer if one was opened.
                writer.WriteLine(strMemo);
            }
            catch
            {
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                    writer.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the kq column of the first row as text, or "-1" when the call fails or returns
        /// no row; data is passed where other methods pass city.
        /// </summary>
        public static string Iskaoqin(string eid, string data)
        {
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@eid", eid) };
            string str = "-1";
            try
            {
                str = MultiDBHelperSQL<CustomerDetailModel>.GetMultiDataTable("Proc_Iskq", data, cmdParms).Tables[0].Rows[0]["kq"].ToString();
            }
            catch (Exception)
            {
                str = "-1";
            }
            return str;
        }

        /// <summary>
        /// PhoneID of the first app binding for the employee's account, or an empty string when
        /// none exists.
        /// </summary>
        public static string Is_aori(string eid, string data)
        {
            DataTable table = MultiDBHelperSQL<DataTable>.GetTable("select PhoneID from AppBinding_New where EmplAcco = (select EmplAcco from Employee where EmplID = @EmplID) ", data, new SqlParameter[] { new SqlParameter("@EmplID", eid) });
            return table.Rows.Count > 0 ? table.Rows[0]["PhoneID"].ToString() : "";
        }

        /// <summary>
        /// Finds an account for password recovery, limited to two Statu values; only the last six
        /// characters of IDCard are returned, and DeptName joins department and position with a
        /// dash.
        /// </summary>
        public static IList<EmployeePwd> GetForGetPwdSel(string emplacco, string city)
        {
            string strSql = " SELECT e.EmplID  EmplID,e.EmplAcco EmplAcco,e.EmplName  EmplName,(d.DeptName+'-'+e.PositionName) DeptName,RIGHT(e.IDCard,6) IDCard,e.Statu  FROM Employee  e  LEFT JOIN Department d ON d.DeptID = e.DeptID WHERE e.Statu IN('','见习')  AND e.EmplAcco = @emplacco ";
            return MultiDBHelperSQL<EmployeePwd>.ExcuteQuery(strSql, city, new SqlParameter[] { new SqlParameter("@emplacco", emplacco) });
        }

        public static IList<EmployeePwd> GetForGetPwd(string emplacco, string idcard, string city)
        {
            // The stored value is idcard passed through Common.pwdMd5 three times in a row, not
            // idcard itself.
            idcard = Common.pwdMd5(Common.pwdMd5(Common.pwdMd5(idcard)));
            string strSql = " UPDATE  dbo.Employee SET Pwd=@pwd WHERE EmplAcco=@emplacco ";
            return MultiDBHelperSQL<EmployeePwd>.ExcuteQuery(strSql, city, new SqlParameter[] { new SqlParameter("@emplacco", emplacco), new SqlParameter("@pwd", idcard) });
        }

        public static IList<CustomerListModel> getCustomerList(int emplID, string dealType, string customerStatu, int ctype, int selectNum, int pageIndex, out int sumPages, string city)
        {
            SqlParameter[] cmdParms = new SqlParameter[] { new SqlParameter("@EmplID1", emplID), new SqlParameter("@DealType", "%" + dealType + "%"), new SqlParameter("@CustomerStatu", customerStatu), new SqlParameter("@ctype", ctype), new SqlParameter("@iRecords", selectNum), new SqlParameter("@iNowPage", pageIndex), new SqlParameter("@iPages", SqlDbType.Int), new SqlParameter("@iCounts", SqlDbType.Int) };
            // Indexes 6 and 7 are the two output entries in the array above, so their positions
            // must stay in step with these indexes.
            cmdParms[6].Direction = ParameterDirection.Output;
            cmdParms[7].Direction = ParameterDirection.Output;
            IList<CustomerListModel> list = MultiDBHelperSQL<CustomerListModel>.ExcuteProcedureQuery("Proc_Customer_Search1", city, cmdParms);
            sumPages = Convert.ToInt32(cmdParms[6].Value);
            return list;
        }

        /// <summary>
        /// Returns every column of the unused PhoneInfo rows whose Calling_Display matches, read
        /// with NOLOCK.
        /// </summary>
        public static IList<PhoneInfo> GetPhoneInfo(string Calling_Display, string city)
        {
            string strSql = " SELECT  * FROM dbo.PhoneInfo WITH(NOLOCK) WHERE IsUse=0  AND Calling_Display =@Calling_Display ";
            return MultiDBHelperSQL<PhoneInfo>.ExcuteQuery(strSql, city, new SqlParameter[] { new SqlParameter("@Calling_Display", Calling_Display) });
        }
    }
}
