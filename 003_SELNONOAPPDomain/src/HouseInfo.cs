/*
 * Holds a flat record for one house: building, price, area and key fields, employee fields, a
 * gj-prefixed group, yz fields and an hf group. It has no behaviour or parsing, so prices, areas
 * and dates stay strings.
 */
namespace SELNONO.APP.Domain
{
    public class HouseInfo
    {
        public string buildName { get; set; }
        public string houseNo { get; set; }
        public string PicMore { get; set; }

        public string adress1 { get; set; }
        public string createTime { get; set; }
        public string saleTotal { get; set; }
        public string rentTotal { get; set; }
        public string fangFlat { get; set; }
        public string builtArea { get; set; }
        public string innerArea { get; set; }
        public string houseZX { get; set; }
        public string isKey { get; set; }
        public string keyDept { get; set; }
        public string keyPhone { get; set; }
        public string lcname { get; set; }
        public string emplName { get; set; }
        public string emplPhone { get; set; }
        public string houseTZ { get; set; }
        public string houseCX { get; set; }
        public string housebq { get; set; }
        /// <summary>
        /// gjEmplID, gjSprID, num, isSC, gjID, gjIDS and gjHas are the only int members and read 0
        /// when unset; every other member is a string that reads null.
        /// </summary>
        public int gjEmplID { get; set; }
        public int gjSprID { get; set; }
        public string gjName { get; set; }
        public string gjModel { get; set; }
        public string gjDate { get; set; }
        public string gjInfo { get; set; }
        public string yzPhone { get; set; }
        public string yzName { get; set; }
        public int num { get; set; }
        public int isSC { get; set; }
        public int gjID { get; set; }
        public int gjIDS { get; set; }
        public string gjType { get; set; }
        /// <summary>
        /// hfName, hfTime and hfInfo form one group sharing the hf prefix, alongside the gj group
        /// above.
        /// </summary>
        public string hfName { get; set; }
        public string hfTime { get; set; }
        public string hfInfo { get; set; }

        /// <summary>
        /// 租金付款方式
        /// </summary>
        public string RentPayType { get; set; }

        /// <summary>
        /// 交易包含
        /// </summary>
        public string Rentyj { get; set; }

        /// <summary>
        /// 押金
        /// </summary>
        public string Rentzdzq { get; set; }

        /// <summary>
        /// 其它金额
        /// </summary>
        public string Housejd { get; set; }

        public int gjHas { get; set; }

        public string SKUserName { get; set; }

    }
}
