namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 楼盘模板请求参数类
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
        /// </summary>
        public int Sort { get; set; }
    }

}
