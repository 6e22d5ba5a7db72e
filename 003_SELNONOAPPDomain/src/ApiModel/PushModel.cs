namespace ApiModel
{
    /// <summary>
    /// 发聚焦权限
    /// </summary>
    public class PushModel
    {
        /// <summary>
        /// 权限
        /// </summary>
        public PushPowerModel Power { get; set; }
    }
}
