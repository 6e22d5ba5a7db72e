namespace ApiModel
{
    /// <summary>
    /// 案件状态更新记录
    /// </summary>
    public class AjztgxModel
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 案件ID
        /// </summary>
        public int AjID { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Zt { get; set; }

        /// <summary>
        /// 状态日期
        /// </summary>
        public string Ztrq { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Bz { get; set; }

        /// <summary>
        /// 操作人ID
        /// </summary>
        public int EmplID { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string EmplName { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 借款人
        /// </summary>
        public string jkr { get; set; }
    }
}
