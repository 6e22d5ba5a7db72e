namespace ApiModel
{
    /// <summary>
    /// 聚焦记录
    /// </summary>
    public class JLPushModel
    {
        /// <summary>
        /// 聚焦ID
        /// </summary>
        public int FocusID { get; set; }

        /// <summary>
        /// 发聚焦时间
        /// </summary>
        public string PushTime { get; set; }
    }
}
