namespace SELNONO.APP.Domain
{
    /// <summary>
    /// bb机查看历史记录需要传的参数模型
    /// </summary>
    public class BBHistoryInfo
    {
        /// <summary>
        /// 公司名称
        /// </summary>
        public string cusname { get; set; }
        /// <summary>
        /// 客户电话
        /// </summary>
        public string cusphone { get; set; }
        /// <summary>
        /// 员工姓名
        /// </summary>
        public string emplname { get; set; }
    }
}
