namespace ApiModel
{
    /// <summary>
    /// 案件信息列表
    /// </summary>
    public class AjxxModel
    {
        /// <summary>
        /// 案件ID
        /// </summary>
        public int AjID { get; set; }

        /// <summary>
        /// 案件编号
        /// </summary>
        public string Ajbh { get; set; }

        /// <summary>
        /// 物业地址
        /// </summary>
        public string Wydz { get; set; }

        /// <summary>
        /// 抵押人名称
        /// </summary>
        public string Dyrmc { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 借款人名称
        /// </summary>
        public string Jkrmc { get; set; }

        /// <summary>
        /// 最新状态
        /// </summary>
        public string zt { get; set; }

        /// <summary>
        /// 分页行号（ROW_NUMBER）
        /// </summary>
        public long rank { get; set; }
    }
}
