namespace ApiModel
{
    /// <summary>
    /// 地铁线路站点
    /// </summary>
    public class MetroModel
    {
        /// <summary>
        /// 线路名称
        /// </summary>
        public string LineName { get; set; }

        /// <summary>
        /// 站点名称
        /// </summary>
        public string StoName { get; set; }
    }
}
