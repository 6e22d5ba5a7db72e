namespace ApiModel
{
    /// <summary>
    /// 按揭业务统计明细（评估价、案件或状态更新记录）
    /// </summary>
    public class AjmoreModel
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        public int Dqid { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Czr { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public string Cztime { get; set; }

        /// <summary>
        /// 明细内容一（楼盘名称、物业地址或状态）
        /// </summary>
        public string Str3 { get; set; }

        /// <summary>
        /// 明细内容二（面积或借款人）
        /// </summary>
        public string Str4 { get; set; }

        /// <summary>
        /// 明细内容三（价格或抵押人）
        /// </summary>
        public string Str5 { get; set; }
    }
}
