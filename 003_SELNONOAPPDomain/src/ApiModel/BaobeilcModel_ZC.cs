namespace ApiModel
{
    /// <summary>
    /// 报备流程节点
    /// </summary>
    public class BaobeilcModel_ZC
    {
        /// <summary>
        /// 流程ID（报备状态值）
        /// </summary>
        public string Lcid { get; set; }

        /// <summary>
        /// 状态名称
        /// </summary>
        public string StepName { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public string Lctime { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 是否可点击查看（1 可以）
        /// </summary>
        public string Isclick { get; set; }

        /// <summary>
        /// 标记（0 为特殊状态）
        /// </summary>
        public string Flag { get; set; }
    }
}
