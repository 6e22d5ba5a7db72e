namespace ApiModel
{
    /// <summary>
    /// 楼盘房号
    /// </summary>
    public class BuildingFH
    {
        /// <summary>
        /// 房号ID
        /// </summary>
        public string Buildfhid { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public string BuildFH { get; set; }
    }
}
