namespace ApiModel
{
    /// <summary>
    /// 按揭员工业务统计
    /// </summary>
    public class AjygModel
    {
        /// <summary>
        /// 员工ID
        /// </summary>
        public int Eid { get; set; }

        /// <summary>
        /// 员工姓名
        /// </summary>
        public string Ename { get; set; }

        /// <summary>
        /// 评估价条数
        /// </summary>
        public int Pgjcount { get; set; }

        /// <summary>
        /// 案件条数
        /// </summary>
        public int Ajxxcount { get; set; }

        /// <summary>
        /// 状态更新条数
        /// </summary>
        public int Ztgxcount { get; set; }
    }
}
