namespace ApiModel
{
    /// <summary>
    /// 报备状态节点
    /// </summary>
    public class JJRStepModel
    {
        /// <summary>
        /// 状态值
        /// </summary>
        public int Step { get; set; }

        /// <summary>
        /// 状态名称
        /// </summary>
        public string StepName { get; set; }

        /// <summary>
        /// 标记（0 为特殊状态）
        /// </summary>
        public int Flag { get; set; }
    }
}
