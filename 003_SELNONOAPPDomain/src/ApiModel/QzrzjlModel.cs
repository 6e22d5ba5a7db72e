namespace ApiModel
{
    /// <summary>
    /// 权证日志记录
    /// </summary>
    public class QzrzjlModel
    {
        /// <summary>
        /// 日志ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 操作项目
        /// </summary>
        public string Czxm { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public int CreateID { get; set; }
    }
}
