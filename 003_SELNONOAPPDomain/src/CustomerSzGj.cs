/*
 * Defines three customer-list row shapes. The first links a customer, an employee and a department
 * by int ids and names. The second is a wide follow-up record, and the third is a compact list
 * row. Most values stay strings, including dates and prices, so any parsing or formatting happens
 * outside these types. None of them holds logic or shared state.
 */
using System;

namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 客户列表 私转有 所需字段
    /// </summary>
    public class CustomerSzGj
    {
        public int deptID { get; set; }
        public int emplID { get; set; }
        public int customerID { get; set; }
        public string deptName { get; set; }
        public string emplName { get; set; }
    }
    /// <summary>
    /// 客户列表 我的跟进（经理们） 所需字段
    /// </summary>
    public class CustomerInfo
    {
        public string price { get; set; }
        public string fangFlat { get; set; }
        public string area { get; set; }
        public string wtrq { get; set; }
        public string sex { get; set; }
        /// <summary>
        /// age is an int, so an unknown age reads as 0.
        /// </summary>
        public int age { get; set; }
        public string dealType { get; set; }
        public string jobs { get; set; }
        public string cusTZ { get; set; }
        public string xqType { get; set; }
        public string xqArea { get; set; }
        public string houseZX { get; set; }
        public string lcname { get; set; }
        public string cusPhone { get; set; }
        public string cusName { get; set; }
        public string gjName { get; set; }
        public string gjModel { get; set; }
        public string gjDate { get; set; }
        public string gjInfo { get; set; }
        public int num { get; set; }
        /// <summary>
        /// num and the gj ids are ints and read 0 when unset, so a zero id cannot be told apart
        /// from a missing one.
        /// </summary>
        public int gjSprID { get; set; }
        public int gjEmplID { get; set; }
        public int gjID { get; set; }
        public string gjType { get; set; }
        public string hfName { get; set; }
        public string hfTime { get; set; }
        public string hfInfo { get; set; }
        public string gjHouseNo { get; set; }
        public string gjHouseID { get; set; }
        /// <summary>
        /// IsYY is an int, not a bool, so any integer value can arrive here.
        /// </summary>
        public int IsYY { get; set; }

    }

    /// <summary>
    /// 专员客户列表 所需字段
    /// </summary>
    public class CustomerListModel
    {
        public int CustomerID { get; set; }
        public String HouseType { get; set; }
        public String CustomerName { get; set; }
        public String CustomerTel1 { get; set; }
        public String DistrictName { get; set; }
        public String Housezx { get; set; }
        public int fang { get; set; }
        public String MinAcreage { get; set; }
        public String MaxAcreage { get; set; }
        public int LeastFloor { get; set; }
        public int HighestFloor { get; set; }
        /// <summary>
        /// In this row the prices are strings, while fang and the floor bounds are ints.
        /// </summary>
        public String LeastPrice { get; set; }
        public String HighestPrice { get; set; }
        /// <summary>
        /// LastDates is text, so sorting rows by it orders them by string, not by date.
        /// </summary>
        public String LastDates { get; set; }
        /// <summary>
        /// isChoose is the only bool among these types and defaults to false.
        /// </summary>
        public bool isChoose { get; set; }
    }
}
