namespace ApiModel
{
    /// <summary>
    /// 新房楼盘房号
    /// </summary>
    public class NewBuild
    {
        /// <summary>
        /// 楼盘ID
        /// </summary>
        public int BuildID { get; set; }

        /// <summary>
        /// 楼盘名称
        /// </summary>
        public string BuildName { get; set; }

        /// <summary>
        /// 片区
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// 商圈
        /// </summary>
        public string DistrictName { get; set; }

        /// <summary>
        /// 地幢
        /// </summary>
        public string DzName { get; set; }

        /// <summary>
        /// 单元
        /// </summary>
        public string dyname { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public string fhname { get; set; }

        /// <summary>
        /// 房号ID
        /// </summary>
        public int BuildFhID { get; set; }
    }
}
