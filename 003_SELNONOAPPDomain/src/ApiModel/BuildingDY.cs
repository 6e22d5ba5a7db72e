namespace ApiModel
{
    /// <summary>
    /// 楼盘单元
    /// </summary>
    public class BuildingDY
    {
        /// <summary>
        /// 楼盘ID
        /// </summary>
        public string Buildid { get; set; }

        /// <summary>
        /// 单元名称
        /// </summary>
        public string Dyname { get; set; }
    }
}
