namespace ApiModel
{
    /// <summary>
    /// 送达信息
    /// </summary>
    public class SongdaModel_ZC
    {
        /// <summary>
        /// 送达ID
        /// </summary>
        public string Autoid { get; set; }

        /// <summary>
        /// 报备ID
        /// </summary>
        public string Reportid { get; set; }

        /// <summary>
        /// 送达地址
        /// </summary>
        public string Addr { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public string Createid { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Createname { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string Createtime { get; set; }

        /// <summary>
        /// 送达单图片地址
        /// </summary>
        public string Url { get; set; }
    }
}
