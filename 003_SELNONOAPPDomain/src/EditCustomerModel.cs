/*
 * Holds the fields of one customer as returned for editing, with room for up to five phone
 * strings. Only the price, acreage, floor, BuildID, IsFoot and IsTop values are numeric, and
 * everything else, including fang, Birth and LookTime, is text.
 */
using System;

namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 客户编辑查询返回字段
    /// </summary>
    public class EditCustomerModel
    {
        public String CustomerStatu { get; set; }
        public String FirstName { get; set; }
        public String Lastname { get; set; }
        public String CustomerName { get; set; }
        public String CustomerTel1 { get; set; }
        public String CustomerTel2 { get; set; }
        public String CustomerTel3 { get; set; }
        public String CustomerTel4 { get; set; }
        public String CustomerTel5 { get; set; }
        public String CustomerSex { get; set; }
        public String IDNo { get; set; }
        public String Birth { get; set; }
        public String Addr { get; set; }
        public String QQ { get; set; }
        public String Vocation { get; set; }
        public String CustSoucre { get; set; }
        public String DealType { get; set; }
        public String CustomerCharacter { get; set; }
        public String HouseType { get; set; }
        public String HouseProperty { get; set; }
        public String Housezx { get; set; }
        public String PayType { get; set; }
        public String RentPayType { get; set; }
        public String Memo { get; set; }
        public String AreaName { get; set; }
        public String DistrictName { get; set; }
        public int BuildID { get; set; }
        public String BuildName { get; set; }
        /// <summary>
        /// fang is a string here but an int in the detail and list models, so copying it between
        /// them needs a conversion.
        /// </summary>
        public String fang { get; set; }
        public String LookTime { get; set; }
        public String Housecx { get; set; }
        /// <summary>
        /// The decimal bounds keep exact values, but nothing here checks LeastPrice &lt;=
        /// HighestPrice or MinAcreage &lt;= MaxAcreage.
        /// </summary>
        public decimal LeastPrice { get; set; }
        public decimal HighestPrice { get; set; }
        public decimal MinAcreage { get; set; }
        public decimal MaxAcreage { get; set; }
        public int LeastFloor { get; set; }
        public int HighestFloor { get; set; }
        /// <summary>
        /// IsFoot and IsTop are ints, not bools, so any integer can arrive.
        /// </summary>
        public int IsFoot { get; set; }
        public int IsTop { get; set; }
        public String Cclass { get; set; }
    }
}
