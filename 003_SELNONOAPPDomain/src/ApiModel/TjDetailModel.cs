namespace ApiModel
{
    /// <summary>
    /// 预约管理统计明细
    /// </summary>
    public class TjDetailModel
    {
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
        /// 管理说明
        /// </summary>
        public string Options { get; set; }

        /// <summary>
        /// 预约人
        /// </summary>
        public string Creater { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public string Acount { get; set; }

        /// <summary>
        /// 房源信息
        /// </summary>
        public string HouseInfo { get; set; }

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

        /// <summary>
        /// 审批意见
        /// </summary>
        public string SpOptions { get; set; }
    }
}
