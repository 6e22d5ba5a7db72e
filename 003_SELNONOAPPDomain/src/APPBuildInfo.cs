namespace SELNONO.APP.Domain
{
    /// <summary>
    /// app楼盘展示信息模型
    /// </summary>
    public class APPBuildInfo
    {
        /// <summary>
        /// 主推功能
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Info { get; set; }
        /// <summary>
        /// 导语
        /// </summary>
        public string LeadWords { get; set; }
    }
}
