namespace ApiModel
{
    /// <summary>
    /// 渠道报备推送
    /// </summary>
    public class NewHousePushModel
    {
        /// <summary>
        /// 报备ID
        /// </summary>
        public int ReportID { get; set; }

        /// <summary>
        /// 楼盘ID
        /// </summary>
        public int BuildID { get; set; }

        /// <summary>
        /// 楼盘名称
        /// </summary>
        public string BuildName { get; set; }

        /// <summary>
        /// 推送内容
        /// </summary>
        public string PushInfo { get; set; }

        /// <summary>
        /// 推送时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 楼盘封面图片地址
        /// </summary>
        public string FengMian { get; set; }
    }
}
