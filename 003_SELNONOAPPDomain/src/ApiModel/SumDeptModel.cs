namespace ApiModel
{
    /// <summary>
    /// 区域及区域负责人
    /// </summary>
    public class SumDeptModel
    {
        /// <summary>
        /// 区域名称
        /// </summary>
        public string DeptName { get; set; }

        /// <summary>
        /// 负责人ID
        /// </summary>
        public int EmplID { get; set; }

        /// <summary>
        /// 负责人姓名
        /// </summary>
        public string EmplName { get; set; }
    }
}
