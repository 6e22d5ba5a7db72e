namespace ApiModel
{
    /// <summary>
    /// 新房楼盘查询条件
    /// </summary>
    public class GlNewHouse
    {
        /// <summary>
        /// 片区
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// 商圈
        /// </summary>
        public string DistrictName { get; set; }

        /// <summary>
        /// 楼盘名称
        /// </summary>
        public string BuildName { get; set; }

        /// <summary>
        /// 地幢
        /// </summary>
        public string dzname { get; set; }

        /// <summary>
        /// 单元
        /// </summary>
        public string Dyname { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public string fhname { get; set; }

        /// <summary>
        /// 每页条数
        /// </summary>
        public int iRecords { get; set; }

        /// <summary>
        /// 当前页
        /// </summary>
        public int iNowPage { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int iPages { get; set; }

        /// <summary>
        /// 总条数
        /// </summary>
        public int iCounts { get; set; }
    }
}
