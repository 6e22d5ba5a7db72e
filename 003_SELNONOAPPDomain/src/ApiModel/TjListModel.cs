namespace ApiModel
{
    /// <summary>
    /// 预约管理统计汇总
    /// </summary>
    public class TjListModel
    {
        /// <summary>
        /// 统计项
        /// </summary>
        public string Statu { get; set; }

        /// <summary>
        /// 带看租赁
        /// </summary>
        public string DKZL { get; set; }

        /// <summary>
        /// 带看买卖
        /// </summary>
        public string DKMM { get; set; }

        /// <summary>
        /// 成交租赁
        /// </summary>
        public string CJZL { get; set; }

        /// <summary>
        /// 成交买卖
        /// </summary>
        public string CJMM { get; set; }

        public string SY { get; set; }

        public string CYJZL { get; set; }

        public string CYJMM { get; set; }

        public string QCF { get; set; }
    }
}
