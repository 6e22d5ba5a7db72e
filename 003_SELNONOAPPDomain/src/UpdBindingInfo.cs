namespace SELNONO.APP.Domain
{
    /// <summary>
    /// Number binding request; string names are kept as they stand to match the binding payload.
    /// </summary>
    public class UpdBindingInfo
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string userId { get; set; }

        /// <summary>
        /// 分机
        /// </summary>
        public string subid { get; set; }

        /// <summary>
        /// 回呼工作号
        /// </summary>
        public string caller { get; set; }

        /// <summary>
        /// 被绑定人姓名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 工号
        /// </summary>
        public string empId { get; set; }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string cardno { get; set; }

        /// <summary>
        /// 区号
        /// </summary>
        public string areacode { get; set; }

        /// <summary>
        /// 真实长途电话号码
        /// </summary>
        public string expiration { get; set; }

        /// <summary>
        /// 伪号
        /// </summary>
        public string msgdgt { get; set; }

        /// <summary>
        /// No meaning is given here; pass it through unchanged.
        /// </summary>
        public string ts { get; set; }
    }
}
