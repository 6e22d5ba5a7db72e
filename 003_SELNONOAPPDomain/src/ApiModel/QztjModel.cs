namespace ApiModel
{
    /// <summary>
    /// 权证统计（各操作项目的条数）
    /// </summary>
    public class QztjModel
    {
        /// <summary>
        /// 抵押登记
        /// </summary>
        public string Dydj { get; set; }

        /// <summary>
        /// 合证
        /// </summary>
        public string Hz { get; set; }

        /// <summary>
        /// 取抵押登记
        /// </summary>
        public string Qdydj { get; set; }

        /// <summary>
        /// 取证
        /// </summary>
        public string Qz { get; set; }

        /// <summary>
        /// 析产
        /// </summary>
        public string Xc { get; set; }

        /// <summary>
        /// 注销抵押
        /// </summary>
        public string Zxdy { get; set; }

        /// <summary>
        /// 转移登记
        /// </summary>
        public string Zydj { get; set; }
    }
}
