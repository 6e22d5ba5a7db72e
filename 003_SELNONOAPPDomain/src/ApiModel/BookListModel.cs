namespace ApiModel
{
    /// <summary>
    /// 我的预约
    /// </summary>
    public class BookListModel
    {
        /// <summary>
        /// 预约ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 流程工作ID
        /// </summary>
        public string workid { get; set; }

        /// <summary>
        /// 预约时间段
        /// </summary>
        public string BookTime { get; set; }

        /// <summary>
        /// 预约提交时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string DealType { get; set; }

        /// <summary>
        /// 预约类别
        /// </summary>
        public string Kind { get; set; }

        /// <summary>
        /// 管理状态
        /// </summary>
        public string ManagerStatu { get; set; }

        /// <summary>
        /// 审批人
        /// </summary>
        public string Spr { get; set; }

        /// <summary>
        /// 审批状态
        /// </summary>
        public string SpStatu { get; set; }
    }
}
