namespace ApiModel
{
    /// <summary>
    /// 发聚焦权限项（1 有权限）
    /// </summary>
    public class PushPowerModel
    {
        /// <summary>
        /// 发聚焦
        /// </summary>
        public int addPower { get; set; }

        /// <summary>
        /// 推送
        /// </summary>
        public int pushPower { get; set; }

        /// <summary>
        /// 聚焦统计
        /// </summary>
        public int tjPower { get; set; }
    }
}
