namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 楼盘模板请求参数类
    /// One line of a project's message template, as read by GetBuildMB.
    /// </summary>
    public class BBMBInfo
    {
        /// <summary>
        /// 楼盘ID
        /// </summary>
        public int Buildid { get; set; }
        /// <summary>
        /// 栏目项
        /// </summary>
        public string Item { get; set; }
        /// <summary>
        /// 排序
        /// Template lines are read in ascending Sort order, and a line with Sort 1 still prints
        /// when there is no value for it.
        /// </summary>
        public int Sort { get; set; }
    }

}
