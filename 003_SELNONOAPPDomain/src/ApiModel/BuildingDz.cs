namespace ApiModel
{
    /// <summary>
    /// 楼盘地幢
    /// </summary>
    public class BuildingDz
    {
        /// <summary>
        /// 地幢ID
        /// </summary>
        public string Dzid { get; set; }

        /// <summary>
        /// 地幢名称
        /// </summary>
        public string Dzname { get; set; }

        /// <summary>
        /// 地幢后缀
        /// </summary>
        public string Dzback { get; set; }
    }
}
