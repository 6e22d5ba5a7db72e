/*
 * Holds the fields of one new customer follow-up as a plain data holder with auto-properties only,
 * so any checks on its values happen wherever it is filled or read.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 客户新增跟进
    /// </summary>
    public class CustomerAddGJModel
    {
        /// <summary>
        /// 跟进Id
        /// </summary>
        public int gjid { get; set; }
        /// <summary>
        /// 跟进类型
        /// </summary>
        public string gjType { get; set; }
        /// <summary>
        /// 跟进备注
        /// </summary>
        public string gjInfo { get; set; }

        /// <summary>
        /// szItem and the six szItemVale fields are plain strings, and any left unset stay null
        /// rather than empty.
        /// </summary>
        public string szItem { get; set; }

        public string szItemVale { get; set; }

        public string szItemVale2 { get; set; }

        public string szItemVale3 { get; set; }

        public string szItemVale4 { get; set; }

        public string szItemVale5 { get; set; }

        /// <summary>
        /// gjid is an int that defaults to 0, while houseId and BuildID are strings.
        /// </summary>
        public string szItemVale6 { get; set; }
        /// <summary>
        /// 匹配房源编号
        /// </summary>
        public string houseId { get; set; }
        /// <summary>
        /// 匹配房源编号
        /// </summary>
        public string houseNo { get; set; }
        
     
     
        ////楼盘名称
        public string BuildName { get; set; }

      
        //客户级别
        public string GjLevel { get; set; }

        //楼盘ID
        public string BuildID { get; set; }
    }
}
