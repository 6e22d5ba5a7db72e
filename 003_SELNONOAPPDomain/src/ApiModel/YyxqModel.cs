namespace ApiModel
{
    /// <summary>
    /// 带看预约详情
    /// 字段即存储过程 Proc_FindSingleBook 返回的列（一条带看预约，同 PROC_GetBookInfo 的行与 Proc_AddBookInfo 写入的字段），由映射按列名填充
    /// </summary>
    public class YyxqModel
    {
        /// <summary>
        /// 预约ID
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 预约提交时间
        /// </summary>
        public string bookTime { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string customerName { get; set; }

        /// <summary>
        /// 交易类型（出租或者出售）
        /// </summary>
        public string type { get; set; }

        /// <summary>
        /// 预约类别
        /// </summary>
        public string typeca { get; set; }

        /// <summary>
        /// 审批状态
        /// </summary>
        public string statu { get; set; }

        /// <summary>
        /// 管理状态
        /// </summary>
        public string overStatu { get; set; }

        /// <summary>
        /// 审批人
        /// </summary>
        public string sprName { get; set; }

        /// <summary>
        /// 预约日期
        /// </summary>
        public string OrderDate { get; set; }

        /// <summary>
        /// 预约时间-开始时间
        /// </summary>
        public string OrderDateTimeStart { get; set; }

        /// <summary>
        /// 预约时间-结束时间
        /// </summary>
        public string orderDateTimeEnd { get; set; }

        /// <summary>
        /// 客源id
        /// </summary>
        public string customerID { get; set; }

        /// <summary>
        /// 房源id
        /// </summary>
        public string houseID { get; set; }

        /// <summary>
        /// 房源编号
        /// </summary>
        public string houseNo { get; set; }

        /// <summary>
        /// 房源信息(简介)
        /// </summary>
        public string houseInfo { get; set; }

        /// <summary>
        /// 带看预约费
        /// </summary>
        public string bookMoney { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
    }
}
