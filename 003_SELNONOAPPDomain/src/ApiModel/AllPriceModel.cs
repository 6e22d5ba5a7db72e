namespace ApiModel
{
    /// <summary>
    /// 机构价列表
    /// </summary>
    public class AllPriceModel
    {
        /// <summary>
        /// 机构价ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 楼盘名称
        /// </summary>
        public string BuildName { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public string Price { get; set; }

        /// <summary>
        /// 装修
        /// </summary>
        public string Zx { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string Lx { get; set; }

        /// <summary>
        /// 特征
        /// </summary>
        public string Tz { get; set; }

        /// <summary>
        /// 评估公司
        /// </summary>
        public string Pggs { get; set; }

        /// <summary>
        /// 提交人
        /// </summary>
        public string CreateName { get; set; }

        /// <summary>
        /// 面积
        /// </summary>
        public string Mj { get; set; }

        /// <summary>
        /// 提交时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 分页行号（ROW_NUMBER）
        /// </summary>
        public long rank { get; set; }
    }
}
