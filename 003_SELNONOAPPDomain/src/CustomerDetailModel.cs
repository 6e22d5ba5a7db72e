/*
 * Defines two customer-detail result shapes with the same property names and types, except that
 * the manager variant adds EmplName between CustomerNo and CustomerName. Prices and acreages are
 * kept as strings, while fang and the floor bounds are ints, so unset ints read as 0 and unset
 * strings as null. Neither type has logic, so a field added to one shape is not carried into the
 * other unless it is added there as well.
 */
using System;

namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 客户详情返回字段
    /// </summary>
    public class CustomerDetailModel
    {
        public String CustomerType { get; set; }
        public String CustomerNo { get; set; }
        public String CustomerName { get; set; }
        /// <summary>
        /// LeastPrice and HighestPrice are text, so this type cannot compare them numerically or
        /// check their range.
        /// </summary>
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
        /// <summary>
        /// Floor bounds are ints, so an absent value becomes 0 and cannot be told apart from a real
        /// floor 0.
        /// </summary>
        public int LeastFloor { get; set; }
        public int HighestFloor { get; set; }
        public String CustomerTel1 { get; set; }
        public String CustomerTel2 { get; set; }
        public String DealType { get; set; }
        public String DistrictName { get; set; }
        public String Calling_Display { get; set; }
        public String Subid { get; set; }
        public String Pvalue { get; set; }
    }

    /// <summary>
    /// 经理客户详情返回字段
    /// </summary>
    public class ManagerCustomerDetailModel
    {
        public String CustomerType { get; set; }
        public String CustomerNo { get; set; }
        /// <summary>
        /// EmplName is the only property this type has that CustomerDetailModel lacks.
        /// </summary>
        public String EmplName { get; set; }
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
        public String DealType { get; set; }
        public String DistrictName { get; set; }
        public String Calling_Display { get; set; }
        public String Subid { get; set; }
        public String Pvalue { get; set; }
    }
}
