namespace ApiModel
{
    /// <summary>
    /// 合同列表
    /// </summary>
    public class ContractModel
    {
        /// <summary>
        /// 合同ID
        /// </summary>
        public int ContID { get; set; }

        /// <summary>
        /// 合同编号
        /// </summary>
        public string ContNo { get; set; }

        /// <summary>
        /// 业主姓名
        /// </summary>
        public string OwnerName { get; set; }

        /// <summary>
        /// 客户姓名
        /// </summary>
        public string CustoName { get; set; }

        /// <summary>
        /// 物业地址
        /// </summary>
        public string Addr { get; set; }

        /// <summary>
        /// 分页行号（ROW_NUMBER）
        /// </summary>
        public long rank { get; set; }
    }
}
