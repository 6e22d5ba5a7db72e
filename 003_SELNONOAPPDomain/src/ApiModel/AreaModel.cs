namespace ApiModel
{
    /// <summary>
    /// 片区与商圈
    /// </summary>
    public class AreaModel
    {
        /// <summary>
        /// 片区ID
        /// </summary>
        public int AreaID { get; set; }

        /// <summary>
        /// 片区名称
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// 商圈ID
        /// </summary>
        public int DistrictID { get; set; }

        /// <summary>
        /// 商圈名称
        /// </summary>
        public string DistrictName { get; set; }
    }
}
