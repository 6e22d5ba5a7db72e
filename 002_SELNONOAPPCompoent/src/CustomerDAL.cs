/*
 * Reads and updates customer records (contact details, housing wishes such as price, area and
 * floor ranges, and up to three owning employees) in SQL Server, mostly through stored procedures
 * and a few inline queries. Every method passes its city argument to MultiDBHelperSQL together
 * with a procedure name or SQL text, so the helper decides which database each call runs against.
 * Calls that return several result sets come back as a DataSet whose tables are read by position
 * and mapped with ModelConvertHelper. Scalar results come back through output or return-value
 * parameters, which are read only after the call. The methods share no state and can be called in
 * any order.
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
    /// A class of static data-access methods with no fields; each method builds its own parameters
    /// and makes its own helper call or calls.
    /// </summary>
    public class CustomerDAL
    {
        public static IList<CustomerListModel> getManagerCustomerList(int loginEmplId, string dealType, string status, string fang, double leastPrice, double highestPrice, double minAcreage, double maxAcreage, string allMemo, int jiedian, int jiedianMemo, int leastFloor, int highestFloor, int selectNum, int pageIndex, out int sumPages, int firstLoad, string dutyName, string city)
        {
            // Positions in this array matter, because the output slots are read back as param[14]
            // (@iPages) and param[15] (@iCounts); inserting an entry before them shifts those
            // indexes. A jiedianMemo of 0 is sent as an empty string rather than "0", so 0 becomes
            // "" and 3 becomes "3".
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@DealType",dealType),
                new SqlParameter("@Statu",status),
                new SqlParameter("@fang",fang),
                new SqlParameter("@Total1",leastPrice),
                new SqlParameter("@Total2",highestPrice),
                new SqlParameter("@S1",minAcreage),
                new SqlParameter("@s2",maxAcreage),
                new SqlParameter("@AllMemo",allMemo),
                new SqlParameter("@jiedian",jiedian),
                new SqlParameter("@jiedianMemo",jiedianMemo==0?"":jiedianMemo.ToString()),
                new SqlParameter("@lc1",leastFloor),
                new SqlParameter("@lc2",highestFloor),
                new SqlParameter("@iRecords",selectNum),
                new SqlParameter("@iNowPage",pageIndex),
                new SqlParameter("@iPages",SqlDbType.Int),
                new SqlParameter("@iCounts",SqlDbType.Int),
                new SqlParameter("@loginEmplId",loginEmplId),  
                new SqlParameter("@firstLoad",firstLoad),  
                new SqlParameter("@DutyName",dutyName),            
            };
            // @iPages and @iCounts are created with a type but no value and marked Output so that
            // the procedure can fill them.
            param[14].Direction = ParameterDirection.Output;
            param[15].Direction = ParameterDirection.Output;
            // The helper maps the procedure's rows directly into CustomerListModel instances.
            IList<CustomerListModel> list = MultiDBHelperSQL<CustomerListModel>.ExcuteProcedureQuery("Proc_CustList_Search", city, param);
            // Read only after the procedure has run, because output values are filled by the call;
            // only the page count is passed back to the caller.
            sumPages = Convert.ToInt32(param[14].Value);
            return list;
        }
        /// <summary>
        /// Loads one customer from the three result sets of Proc_ManagerCustomer_Detail. Table 0
        /// holds the customer, table 1 becomes gj and table 2 becomes glhouse.
        /// </summary>
        public static ManagerCustomerDetailModel getManagerCustomerDetail(string customerId, int emplId, out IList<CustomerGJModel> gj, out IList<HouseModel> glhouse, string city)
        {
            // The same emplId is bound to both @SprID and @EmplID.
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@CustomerID",customerId),
                new SqlParameter("@SprID",emplId),
                new SqlParameter("@EmplID",emplId),
            };            
            DataSet ds = MultiDBHelperSQL<CustomerDetailModel>.GetMultiDataTable("Proc_ManagerCustomer_Detail",city, param);
            // Starts as an empty model, so an id with no matching row returns default values
            // instead of null.
            ManagerCustomerDetailModel model = new ManagerCustomerDetailModel();
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row is mapped; any further rows in table 0 are ignored.
                model = ModelConvertHelper<ManagerCustomerDetailModel>.ConvertToModel(ds.Tables[0].Rows[0]);
            }
            // Tables 1 and 2 are indexed directly, so the procedure must return at least three
            // result sets even when both lists are empty; indexing a missing table throws.
            gj = ModelConvertHelper<CustomerGJModel>.ConvertToModelList(ds.Tables[1]);
            glhouse = ModelConvertHelper<HouseModel>.ConvertToModelList(ds.Tables[2]);
            return model;
        }
        //添加客源信息
        public static int addCustomer( string customerTop, string customerName, string customerTel1, string customerTel2, string dealType, 
        int deptID1, string deptName1, int emplID1, string emplName1, string belongReason1, int createrID, string creater, string cClass, string city)
        {
           
                // Creates a customer with the basic fields through Proc_Customer_Add and returns
                // the procedure's integer return status. @RETURN_VALUE sits at index 12, before
                // @Cclass, and the reads below depend on that index.
                SqlParameter[] param = new SqlParameter[]{
                    new SqlParameter("@CustomerTop",customerTop),
                    new SqlParameter("@CustomerName",customerName),
                    new SqlParameter("@CustomerTel1",customerTel1),
                    new SqlParameter("@CustomerTel2",customerTel2),
                    new SqlParameter("@DealType",dealType),
                    new SqlParameter("@DeptID1",deptID1),
                    new SqlParameter("@DeptName1",deptName1),
                    new SqlParameter("@EmplID1",emplID1),
                    new SqlParameter("@EmplName1",emplName1),
                    new SqlParameter("@BelongReason1",belongReason1),
                    new SqlParameter("@CreaterID",createrID),
                    new SqlParameter("@Creater",creater),
                    new SqlParameter("@RETURN_VALUE",SqlDbType.Int),
                   
                    new SqlParameter("@Cclass",cClass),
                };
                // A ReturnValue parameter receives the procedure's RETURN status; its direction,
                // not its name, is what makes it receive that status.
                param[12].Direction = ParameterDirection.ReturnValue;
                MultiDBHelperSQL<CustomerGJModel>.ExcuteProcedure("Proc_Customer_Add", city, param);
                // Converted after the call; the procedure defines what the number means.
                return Convert.ToInt32(param[12].Value);
            
        }
        public static int editCustomer(EditCustomerModel model,  string customerTop, int deptID1, string deptName1, int emplID1, string emplName1, string belongReason1, int createrID, string creater, string city,string isSendMe)
        {
            // @CustomerIDOld is always the constant 10 and @CustomerNo is an empty string. A
            // model.fang equal to 单配 is sent as "0"; any other value is passed through unchanged.
            SqlParameter[] param = new SqlParameter[]{   
                    new SqlParameter("@CustomerIDOld",10),
                    new SqlParameter("@CustomerNo",""),
                    new SqlParameter("@CustomerName",model.CustomerName),
                    new SqlParameter("@LastName",model.Lastname),
                    new SqlParameter("@FirstName",model.FirstName),
                    new SqlParameter("@CustomerTel1",model.CustomerTel1),
                    new SqlParameter("@CustomerTel2",model.CustomerTel2),
                    new SqlParameter("@CustomerTel3",model.CustomerTel3),
                    new SqlParameter("@CustomerTel4",model.CustomerTel4),
                    new SqlParameter("@CustomerTel5",model.CustomerTel5),
                    new SqlParameter("@CustomerSex",model.CustomerSex),
                    new SqlParameter("@IDNo",model.IDNo),
                    new SqlParameter("@Birth",model.Birth),
                    new SqlParameter("@Addr",model.Addr),
                    new SqlParameter("@QQ",model.QQ),
                    new SqlParameter("@Vocation",model.Vocation),
                    new SqlParameter("@CustomerStatu","有效"),
                    new SqlParameter("@CustomerType","私客"),
                    new SqlParameter("@DealType",model.DealType),
                    new SqlParameter("@CustomerCharacter",model.CustomerCharacter),
                    new SqlParameter("@HouseType",model.HouseType),
                    new SqlParameter("@HouseProperty",model.HouseProperty),
                    new SqlParameter("@Housezx",model.Housezx),
                    new SqlParameter("@PayType",model.PayType),
                    new SqlParameter("@RentPayType",model.RentPayType),
                    new SqlParameter("@AreaName",model.AreaName),
                    new SqlParameter("@DistrictName",model.DistrictName),
                    new SqlParameter("@BuildID",model.BuildID),
                    new SqlParameter("@BuildName",model.BuildName),
                    new SqlParameter("@fang",model.fang=="单配"?"0":model.fang),
                    new SqlParameter("@Memo",model.Memo),
                    new SqlParameter("@LookTime",model.LookTime),
                    new SqlParameter("@Housecx",model.Housecx),
                    new SqlParameter("@CustSoucre",model.CustSoucre),
                    new SqlParameter("@Cclass",model.Cclass),
                    new SqlParameter("@LeastPrice",model.LeastPrice),
                    new SqlParameter("@HighestPrice",model.HighestPrice),
                    new SqlParameter("@MinAcreage",model.MinAcreage),
                    new SqlParameter("@MaxAcreage",model.MaxAcreage),
                    new SqlParameter("@LeastFloor",model.LeastFloor),
                    new SqlParameter("@HighestFloor",model.HighestFloor),
                    new SqlParameter("@IsFoot",model.IsFoot),
                    new SqlParameter("@IsTop",model.IsTop),
                    new SqlParameter("@EmplID1",emplID1),
                    new SqlParameter("@EmplName1",emplName1),
                    new SqlParameter("@BelongReason1",belongReason1),
                    new SqlParameter("@EmplID2","0"),
                    new SqlParameter("@EmplName2",""),
                    new SqlParameter("@BelongReason2",""),
                    new SqlParameter("@EmplID3","0"),
                    new SqlParameter("@EmplName3",""),
                    new SqlParameter("@BelongReason3",""),
                    new SqlParameter("@DepuDate", ""),
                    new SqlParameter("@LastDate", ""),
                    new SqlParameter("@UpdTime", ""),
                    new SqlParameter("@CreaterID",createrID),
                    new SqlParameter("@Creater",creater),
                    new SqlParameter("@CreateTime", ""),
                    new SqlParameter("@CallByApp",1),
                    new SqlParameter("@IsSendMe",isSendMe),

                    new SqlParameter("@CustomerID",SqlDbType.Int),
                    new SqlParameter("@RETURN_VALUE",SqlDbType.Int)
 
                };
            // The last two slots are addressed from the end of the array, so fields can be added
            // above them as long as @CustomerID and @RETURN_VALUE stay last, in that order.
            param[param.Length - 2].Direction = ParameterDirection.Output;
            param[param.Length - 1].Direction = ParameterDirection.ReturnValue;
            // Runs as a non-query; the helper fills the output and return-value slots in place.
            MultiDBHelperSQL<CustomerGJModel>.ExcuteProcedure("CustList_Add", city, param);
            // Returns the procedure's return status from the last slot.
            return Convert.ToInt32(param[param.Length-1].Value);
        }
        public static int editCustomer(EditCustomerModel model, string customerTop, int deptID1, string deptName1, int emplID1, string emplName1, string belongReason1, int createrID, string creater, string city)
        {
            SqlParameter[] param = new SqlParameter[]{   
                    new SqlParameter("@CustomerIDOld",10),
                    new SqlParameter("@CustomerNo",""),
                    new SqlParameter("@CustomerName",model.CustomerName),
                    new SqlParameter("@LastName",model.Lastname),
                    new SqlParameter("@FirstName",model.FirstName),
                    new SqlParameter("@CustomerTel1",model.CustomerTel1),
                    new SqlParameter("@CustomerTel2",model.CustomerTel2),
                    new SqlParameter("@CustomerTel3",model.CustomerTel3),
                    new SqlParameter("@CustomerTel4",model.CustomerTel4),
                    new SqlParameter("@CustomerTel5",model.CustomerTel5),
                    new SqlParameter("@CustomerSex",model.CustomerSex),
                    new SqlParameter("@IDNo",model.IDNo),
                    new SqlParameter("@Birth",model.Birth),
                    new SqlParameter("@Addr",model.Addr),
                    new SqlParameter("@QQ",model.QQ),
                    new SqlParameter("@Vocation",model.Vocation),
                    new SqlParameter("@CustomerStatu","有效"),
                    new SqlParameter("@CustomerType","私客"),
                    new SqlParameter("@DealType",model.DealType),
                    new SqlParameter("@CustomerCharacter",model.CustomerCharacter),
                    new SqlParameter("@HouseType",model.HouseType),
                    new SqlParameter("@HouseProperty",model.HouseProperty),
                    new SqlParameter("@Housezx",model.Housezx),
                    new SqlParameter("@PayType",model.PayType),
                    new SqlParameter("@RentPayType",model.RentPayType),
                    new SqlParameter("@AreaName",model.AreaName),
                    new SqlParameter("@DistrictName",model.DistrictName),
                    new SqlParameter("@BuildID",model.BuildID),
                    new SqlParameter("@BuildName",model.BuildName),
                    new SqlParameter("@fang",model.fang=="单配"?"0":model.fang),
                    new SqlParameter("@Memo",model.Memo),
                    new SqlParameter("@LookTime",model.LookTime),
                    new SqlParameter("@Housecx",model.Housecx),
                    new SqlParameter("@CustSoucre",model.CustSoucre),
                    new SqlParameter("@Cclass",model.Cclass),
                    new SqlParameter("@LeastPrice",model.LeastPrice),
                    new SqlParameter("@HighestPrice",model.HighestPrice),
                    new SqlParameter("@MinAcreage",model.MinAcreage),
                    new SqlParameter("@MaxAcreage",model.MaxAcreage),
                    new SqlParameter("@LeastFloor",model.LeastFloor),
                    new SqlParameter("@HighestFloor",model.HighestFloor),
                    new SqlParameter("@IsFoot",model.IsFoot),
                    new SqlParameter("@IsTop",model.IsTop),
                    new SqlParameter("@EmplID1",emplID1),
                    new SqlParameter("@EmplName1",emplName1),
                    new SqlParameter("@BelongReason1",belongReason1),
                    new SqlParameter("@EmplID2","0"),
                    new SqlParameter("@EmplName2",""),
                    new SqlParameter("@BelongReason2",""),
                    new SqlParameter("@EmplID3","0"),
                    new SqlParameter("@EmplName3",""),
                    new SqlParameter("@BelongReason3",""),
                    new SqlParameter("@DepuDate", ""),
                    new SqlParameter("@LastDate", ""),
                    new SqlParameter("@UpdTime", ""),
                    new SqlParameter("@CreaterID",createrID),
                    new SqlParameter("@Creater",creater),
                    new SqlParameter("@CreateTime", ""),
                    new SqlParameter("@CustomerID",SqlDbType.Int)
                };
            // @CustomerID is the last of 59 parameters, so param[Length - 1] here and param[58]
            // below point to the same slot; the two must be kept in step whenever the list
            // changes.
            param[param.Length - 1].Direction = ParameterDirection.Output;
            MultiDBHelperSQL<CustomerGJModel>.ExcuteProcedure("CustList_Add", city, param);
            // Convert.ToInt32 turns a null Value into 0.
            return Convert.ToInt32(param[58].Value);
        }
        /// <summary>
        /// Lists customers from Proc_XFSYCustomer_Search for one employee, house kind, status and
        /// building, and the result shape depends on emplKind. For 经纪人 the first table becomes the
        /// returned list. For any other kind the returned list is empty and the data comes back
        /// through isSeeAll and zcList.
        /// </summary>
        public static IList<JJRCusListModel> getXFSYCusList(int emplId, string houseKind, string status, int buildID, string emplKind, out int isSeeAll, out IList<ZCCusListModel> zcList, int isRelation, string city)
        {
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@EmplID",emplId),
                new SqlParameter("@HouseKind",houseKind),
                new SqlParameter("@Statu",status),
                new SqlParameter("@BuildID",buildID),
                new SqlParameter("@EmplKind",emplKind),
                new SqlParameter("@IsRelation",isRelation),
            };
            IList<JJRCusListModel> list = new List<JJRCusListModel>();
            // The procedure runs once whatever emplKind is; only the way the tables are read
            // differs.
            DataSet ds = MultiDBHelperSQL<JJRCusListModel>.GetMultiDataTable("Proc_XFSYCustomer_Search",city, param);
            // The out parameters get defaults first so that both branches leave them assigned: a
            // 经纪人 caller always receives isSeeAll 0 and an empty zcList.
            isSeeAll = 0;
            zcList = new List<ZCCusListModel>();
            if (emplKind == "经纪人")
            {
                list = ModelConvertHelper<JJRCusListModel>.ConvertToModelList(ds.Tables[0]);
            }
            else
            {
                // Table 0 carries a flag in its first cell; when it has no rows, isSeeAll stays 0.
                // A cell of 1 or "1" converts to 1.
                if (ds.Tables[0].Rows.Count > 0) 
                {
                    isSeeAll = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                }                
                // Table 1 must exist on this branch, even if empty, because it is indexed
                // directly.
                zcList = ModelConvertHelper<ZCCusListModel>.ConvertToModelList(ds.Tables[1]);
            }
            // On the non-经纪人 branch this is still the empty list created above.
            return list;
        }
        public static void ZCOperate(int zcId, string houseKind, string status, int buildId, int customerId, int jjremplId, string city)
        {
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@ZCID",zcId),
                new SqlParameter("@HouseKind",houseKind),
                new SqlParameter("@Statu",status),
                new SqlParameter("@BuildID",buildId),
                new SqlParameter("@CustomerID",customerId),
                new SqlParameter("@EmplID",jjremplId),
            };      
            MultiDBHelperSQL<ZCCusListModel>.ExcuteProcedure("Proc_XFSYCustomer_ZCOperate",city, param);
        }
        /// <summary>
        /// Fetches one customer's detail from Proc_XFSYCustomer_Detail and routes it by emplKind.
        /// 驻场 fills zcDetail and zcList, and 经纪人 fills the returned JJRCusDetail and jjrList. Any
        /// other emplKind still runs the procedure but leaves every result at its empty default.
        /// </summary>
        public static JJRCusDetail getCusDetail(int emplId, int customerId, string emplKind, out IList<JJRCusBBList> jjrList, out ZCCusDetail zcDetail, out IList<ZCCusBBList> zcList, string city)
        {
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@EmplID",emplId),
                new SqlParameter("@CustomerID",customerId),
                new SqlParameter("@EmplKind",emplKind),
            };
            DataSet ds = MultiDBHelperSQL<JJRCusBBList>.GetMultiDataTable("Proc_XFSYCustomer_Detail", city, param);
            // All four results start as new, empty objects, so callers never receive null from
            // this method and must check the content instead.
            JJRCusDetail jjrDetail = new JJRCusDetail();
            jjrList = new List<JJRCusBBList>();
            zcDetail = new ZCCusDetail();
            zcList = new List<ZCCusBBList>();
            if (emplKind == "驻场")
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only the first row of table 0 is mapped; an empty table keeps the default
                    // ZCCusDetail.
                    zcDetail = ModelConvertHelper<ZCCusDetail>.ConvertToModel(ds.Tables[0].Rows[0]);
                }                
                zcList = ModelConvertHelper<ZCCusBBList>.ConvertToModelList(ds.Tables[1]);
            }
            else if (emplKind == "经纪人")
            {
                // Same layout as the 驻场 branch: the first row of table 0 is the header and table 1
                // is the list.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    jjrDetail = ModelConvertHelper<JJRCusDetail>.ConvertToModel(ds.Tables[0].Rows[0]);
                }
                jjrList = ModelConvertHelper<JJRCusBBList>.ConvertToModelList(ds.Tables[1]);
            }
            // On the 驻场 branch this is still the empty JJRCusDetail; the data for that role is in
            // the out parameters.
            return jjrDetail;
        }
        public static void setCustomerStatus(int emplId, int customerId, string city)
        {
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@EmplID",emplId),
                new SqlParameter("@CustomerID",customerId),
                new SqlParameter("@EmplKind","标注失效"),
            };
            // Runs as a non-query, so any result sets the procedure returns are not read.
            MultiDBHelperSQL<JJRCusBBList>.ExcuteProcedure("Proc_XFSYCustomer_Detail",city, param);
        }
        /// <summary>
        /// Links a customer to a building through Proc_XFSYCustomer_Relation and returns the
        /// procedure's RETURN status.
        /// </summary>
        public static int addBaobei(int emplId, string houseKind, int customerId, int buildId, string city)
        {
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@EmplID",emplId),
                new SqlParameter("@HouseKind",houseKind),
                new SqlParameter("@CustomerID",customerId),
                new SqlParameter("@BuildID",buildId),
                new SqlParameter("return",SqlDbType.Int),
            };
            // Index 4 is the parameter named "return"; its ReturnValue direction is what makes it
            // receive the status.
            param[4].Direction = ParameterDirection.ReturnValue;
            MultiDBHelperSQL<JJRCusBBList>.ExcuteProcedure("Proc_XFSYCustomer_Relation", city, param);
            // Read after the call; a null Value converts to 0.
            return Convert.ToInt32(param[4].Value);
        }
        /// <summary>
        /// Returns CustomerTel1 for one customer, or an empty string when the id matches no row; a
        /// NULL column also becomes an empty string through DBNull.ToString.
        /// </summary>
        public static string getCustomerTel(int customerId, string city)
        {
            // WITH(NOLOCK) reads without taking shared locks, so the value can reflect uncommitted
            // changes.
            string sql = "select CustomerTel1 from Customer  WITH(NOLOCK)  where CustomerID = @CustomerID";
            SqlParameter param = new SqlParameter("@CustomerID", customerId);
            DataTable table = MultiDBHelperSQL<int>.GetTable(sql,city, param);
            string customerTel = string.Empty;
            if (table.Rows.Count > 0)
            {
                // If several rows match, only the first is used.
                customerTel = table.Rows[0][0].ToString();
            }
            return customerTel;
        }

        /// <summary>
        /// 校验驻场是否可以对该姓的客源报备
        /// </summary>
        /// <param name="xs"></param>
        /// <returns></returns>
        public static int XSyanzheng_ZCC(string xs, string city)
        {
            DataTable VersionNames = MultiDBHelperSQL<DataTable>.GetTable("select top(1) VersionName from SysVersionName", city);
            try
            {
                VersionNames.Rows[0]["VersionName"].ToString();
            }
            catch (Exception)
            {
            }
            // A null surname is sent as an empty string, so the parameter always carries a value.
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@LastName", xs ?? "") };
            // COUNT without GROUP BY always yields exactly one row, so Rows[0] exists even when
            // nothing matches. The result is the number of tb_LastName rows equal to the surname,
            // for example 0 when the surname is absent.
            return Convert.ToInt32(MultiDBHelperSQL<DataTable>.GetTable("SELECT count(1) as counts FROM tb_LastName WITH(NOLOCK) WHERE LastName=@LastName", city, param).Rows[0]["counts"].ToString());
        }
        /// <summary>
        /// Same paged search as the first getManagerCustomerList, but it adds ctype and calls
        /// Proc_CustList_Search1 instead.
        /// </summary>
        public static IList<CustomerListModel> getManagerCustomerList(int loginEmplId, string dealType, string status, string fang, double leastPrice, double highestPrice, double minAcreage, double maxAcreage, string allMemo, int jiedian, int jiedianMemo, int leastFloor, int highestFloor, int selectNum, int pageIndex, out int sumPages, int firstLoad, string dutyName, int ctype, string city)
        {
            // @ctype is appended last, so the output slots stay at indexes 14 and 15, as in the
            // other overload.
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@DealType",dealType),
                new SqlParameter("@Statu",status),
                new SqlParameter("@fang",fang),
                new SqlParameter("@Total1",leastPrice),
                new SqlParameter("@Total2",highestPrice),
                new SqlParameter("@S1",minAcreage),
                new SqlParameter("@s2",maxAcreage),
                new SqlParameter("@AllMemo",allMemo),
                new SqlParameter("@jiedian",jiedian),
                new SqlParameter("@jiedianMemo",jiedianMemo==0?"":jiedianMemo.ToString()),
                new SqlParameter("@lc1",leastFloor),
                new SqlParameter("@lc2",highestFloor),
                new SqlParameter("@iRecords",selectNum),
                new SqlParameter("@iNowPage",pageIndex),
                new SqlParameter("@iPages",SqlDbType.Int),
                new SqlParameter("@iCounts",SqlDbType.Int),
                new SqlParameter("@loginEmplId",loginEmplId),  
                new SqlParameter("@firstLoad",firstLoad),  
                new SqlParameter("@DutyName",dutyName),   
                 new SqlParameter("@ctype",ctype),
            };
            param[14].Direction = ParameterDirection.Output;
            param[15].Direction = ParameterDirection.Output;
            // The output values are read only after this call, in the same way as in the first
            // overload.
            IList<CustomerListModel> list = MultiDBHelperSQL<CustomerListModel>.ExcuteProcedureQuery("Proc_CustList_Search1", city, param);
            sumPages = Convert.ToInt32(param[14].Value);
            return list;
        }
        public static void CustomerSzZ(int deptID, int emplID, int customerID, string deptName, string emplName, string city)
        {
            SqlParameter[] param = new SqlParameter[]{   
                new SqlParameter("@PubDeptID",deptID),
                new SqlParameter("@PubUserID",emplID),
                new SqlParameter("@FszCustID",customerID),
                new SqlParameter("@PubDeptName",deptName),
                new SqlParameter("@PubUserName",emplName),
            };
            MultiDBHelperSQL<Employee>.ExcuteProcedure("OnePrivateCustomerToPublicCustomer", city, param);
        }
        /// <summary>
        /// Returns the CustomerType column for one customer, or an empty string when no row
        /// matches.
        /// </summary>
        public static string getCustomerType(int customerId,string city)
        {
            // Unlike getCustomerTel, this query has no NOLOCK hint, so it waits on locked rows.
            string sql = "select CustomerType from Customer where CustomerID = @CustomerID";
            SqlParameter param = new SqlParameter("@CustomerID", customerId);
            DataTable table =  MultiDBHelperSQL<int>.GetTable(sql,city, param);
            string type = string.Empty;
            if(table.Rows.Count>0)
            {
                type = table.Rows[0][0].ToString();
            }
            return type;
        }
        /// <summary>
        /// Returns how many rows of this customer name emplID in one of its owner slots (0 or 1);
        /// above zero means the employee owns it.
        /// </summary>
        public static int PdGsr(int customerId, int emplID, string city)
        {
            // A single @emplid parameter is compared with all three owner columns, so ownership in
            // any slot counts.
            string sql = " select ISNULL(count(*),0) from Customer where CustomerID =@CustomerID and (EmplID1=@emplid or EmplID2=@emplid or EmplID3=@emplid) ";
            SqlParameter[] param = {
                 new SqlParameter("@emplid",emplID),
                 new SqlParameter("@CustomerID",customerId)
            };
            // ExecuteScalar yields the first column of the first row, which is converted to int
            // here.
            return Convert.ToInt32(MultiDBHelperSQL<int>.ExecuteScalar(sql,city, param));
        }
        /// <summary>
        /// Searches up to 100 visible customers (Hide = 0) by phone or name; ctye chooses the
        /// match.
        /// </summary>
        public  static IList<CustomerListModel> SelectCuGkjs(string gkmh,int ctye, string city)
        {
            string where = "";
            // 0 gives an exact phone match, 1 a phone substring and 2 a name substring. Only
            // CustomerTel1 to CustomerTel3 are searched, although Tel4 and Tel5 are returned. Any
            // other ctye leaves where empty, so the first 100 visible customers come back with no
            // filter and no ORDER BY.
            if (ctye == 0)
            {
                where = " and (CustomerTel1 = @gkmh or CustomerTel2 = @gkmh or CustomerTel3 = @gkmh)  order by OrderTime desc";
            }
            else if (ctye == 1)
            {
                where = " and (CustomerTel1 like '%' + @gkmh + '%' or CustomerTel2 like '%' + @gkmh + '%' or CustomerTel3 like '%' + @gkmh + '%') order by OrderTime desc";
            }else if (ctye == 2)
            {
                where = "and CustomerName like '%' + @gkmh + '%'  order by OrderTime desc";
            }
            // The search text is always bound as @gkmh rather than concatenated, and null becomes
            // an empty string. With ctye 1 or 2, an empty string gives '%%', which matches every
            // non-null value.
            SqlParameter[] param = new SqlParameter[] { new SqlParameter("@gkmh", gkmh ?? "") };

            // Prices on 求购 rows are divided by 10000 in SQL before mapping, so a stored 1500000
            // comes back as 150; other deal types come back as stored. LastDate is converted to
            // style-102 text (yyyy.mm.dd), and an empty LastDate stays empty.
            DataTable table = MultiDBHelperSQL<CustomerListModel>.GetTable("select top 100  CustomerType,CustomerID,HouseType,CustomerName,CustomerTel1,DistrictName,Housezx,fang,MinAcreage,MaxAcreage,LeastFloor,HighestFloor,DealType,CASE WHEN DealType = '求购' then LeastPrice/ 10000 ELSE LeastPrice END AS LeastPrice,CASE WHEN DealType = '求购' then HighestPrice/ 10000 ELSE HighestPrice END AS HighestPrice,CASE WHEN LastDate = '' THEN '' ELSE CONVERT(varchar(12) , CONVERT(DateTime, LastDate), 102) END as LastDates,EmplName1,EmplName2,EmplName3,OrderTime,CustomerTel2,CustomerTel3,CustomerTel4,CustomerTel5 from Customer with(nolock)  where  Hide = 0 "+ where, city, param);
            // Column names must match CustomerListModel members for ModelConvertHelper to fill
            // them.
            return ModelConvertHelper<CustomerListModel>.ConvertToModelList(table);
        }
        /// <summary>
        /// 得到私客总数
        /// </summary>
        /// <param name="emplID"></param>
        /// <returns></returns>
        public static int getCustomerCount(int emplID,string city)
        {
            // Counts visible customers where the employee holds any of the three owner slots, the
            // type is 私客 and the status is neither 我购 nor 我租. Rows whose CustomerStatu is NULL
            // fail the <> tests and are not counted.
            string sql = " SELECT ISNULL(COUNT(*),0) FROM Customer WITH(NOLOCK) WHERE hide=0 and   (EmplID1=@emplID OR EmplID2=@emplID OR EmplID3=@emplID) AND  CustomerType='私客' AND  (CustomerStatu <>'我购' and CustomerStatu <>'我租')";
            SqlParameter[] param = {  new SqlParameter("@emplid",emplID)};
            // The scalar is converted to int, which gives 0 when no rows qualify.
            return Convert.ToInt32(MultiDBHelperSQL<int>.ExecuteScalar(sql,city,param));
        }
        /// <summary>
        /// Runs the CustomerFuzzyQuery procedure with the search text, the match mode and the
        /// employee id, and maps its rows into CustomerListModel.
        /// </summary>
        public static IList<CustomerListModel> SelectCuGkjsNew(string gkmh, int ctye, int emplID, string city)
        {
            SqlParameter[] param = new SqlParameter[] { 
            new SqlParameter("@gkmh",gkmh),
            new SqlParameter("@ctye",ctye),
            new SqlParameter("@emplid",emplID),          
            };
            return MultiDBHelperSQL<CustomerListModel>.ExcuteProcedureQuery("CustomerFuzzyQuery", city, param);
        }
        /// <summary>
        /// 客源来源
        /// </summary>
        /// <returns></returns>
        public static IList<CustomerCource> CustomerCource(string city)
        {
            // Reads the Item values of the option class whose OptionType is 客源 and whose
            // OptionName is 来源, ordered by xh.
            IList<CustomerCource> list = MultiDBHelperSQL<CustomerCource>.ExcuteQuery("SELECT Item FROM dbo.OptionItem WITH(NOLOCK) WHERE OptionID IN(SELECT OptionID FROM dbo.OptionClass WITH(NOLOCK) WHERE OptionType = '客源' AND OptionName = '来源') ORDER BY xh",city);
            // An empty result is returned as null rather than as an empty list, so callers must
            // check for null instead of testing Count.
            if (list != null && list.Count > 0)
            {
                return list;
            }
            else
            {
                return null;
            }
        }
    }
}
