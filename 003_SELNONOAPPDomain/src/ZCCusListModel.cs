/*
 * Defines five customer-related row shapes: ZC and JJR lists and details, and two BB lists. Each
 * holds only settable properties; names, phones and times are strings, and ids are ints that read
 * 0 when unset. The two BB lists share ProcessName, EmplName, Phone and CreateTime, but
 * ZCCusBBList adds EmplID, BuildID and DeptName, while JJRCusBBList adds BuildName.
 */
using System;

namespace SELNONO.APP.Domain
{
    public class ZCCusListModel
    {
        /// <summary>
        /// CustomerId uses this casing, unlike CustomerID in the other list models, which matters
        /// for any case-sensitive name mapping.
        /// </summary>
        public int CustomerId { get; set; }
        public String CustomerName { get; set; }
        public String CustomerTel1 { get; set; }
        public String CustomerTel2 { get; set; }
        public String DeptName { get; set; }
        public String EmplName { get; set; }
        public String CreateTime { get; set; }
        public int EmplID { get; set; }
    }

    /// <summary>
    /// ZCCusDetail keeps only a name, two phones and HouseType, with no id.
    /// </summary>
    public class ZCCusDetail
    {
        public String CustomerName { get; set; }
        public String CustomerTel1 { get; set; }
        public String CustomerTel2 { get; set; }
        public String HouseType { get; set; }
    }

    public class ZCCusBBList
    {
        public String ProcessName { get; set; }
        public String EmplName { get; set; }
        public String Phone { get; set; }
        public String CreateTime { get; set; }
        public int EmplID { get; set; }
        public int BuildID { get; set; }
        public String DeptName { get; set; }
    }

    /// <summary>
    /// JJRCusDetail mirrors the customer fields of CustomerDetailModel, with the same types, but
    /// leaves out CustomerType, CustomerNo, DealType, Calling_Display, Subid and Pvalue.
    /// </summary>
    public class JJRCusDetail
    {
        public String CustomerName { get; set; }
         public String LeastPrice { get; set; }
        public String HighestPrice { get; set; }
        public int fang { get; set; }
        public String MinAcreage { get; set; }
        public String MaxAcreage { get; set; }
        public String DepuDate { get; set; }
        public String CustomerSex { get; set; }
        public String Birth { get; set; }
        public String Vocation { get; set; }
        public String CustomerCharacter { get; set; }
        public String HouseType { get; set; }
        public String AreaName { get; set; }
        public String Housezx { get; set; }
        public int LeastFloor { get; set; }
        public int HighestFloor { get; set; }
        public String CustomerTel1 { get; set; }
        public String CustomerTel2 { get; set; }
        public String DistrictName { get; set; }



    }

    public class JJRCusBBList
    {
        public String ProcessName { get; set; }
        public String EmplName { get; set; }
        public String Phone { get; set; }
        public String BuildName { get; set; }
        public String CreateTime { get; set; }
    }
}
