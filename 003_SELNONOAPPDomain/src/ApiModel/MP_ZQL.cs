namespace ApiModel
{
    /// <summary>
    /// 摸盘正确率
    /// </summary>
    public class MP_ZQL
    {
        /// <summary>
        /// 规定条数
        /// </summary>
        public int GDcount { get; set; }

        /// <summary>
        /// 正确条数
        /// </summary>
        public int ZQcount { get; set; }

        /// <summary>
        /// 正确率（带%）
        /// </summary>
        public string ZQL { get; set; }
    }
}
