namespace ApiModel
{
    /// <summary>
    /// 区域经理发聚焦的日期
    /// </summary>
    public class DeptPushModel
    {
        /// <summary>
        /// 日期
        /// </summary>
        public string PushDate { get; set; }

        /// <summary>
        /// 聚焦次数
        /// </summary>
        public int SumCount { get; set; }
    }
}
