namespace ApiModel
{
    /// <summary>
    /// 案件信息修改日志
    /// </summary>
    public class AjxxlogModel
    {
        /// <summary>
        /// 修改人
        /// </summary>
        public string Emplname { get; set; }

        /// <summary>
        /// 修改记录ID
        /// </summary>
        public int AjxxHisId { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string Createtime { get; set; }

        /// <summary>
        /// 案件编号
        /// </summary>
        public string Ajbh { get; set; }

        /// <summary>
        /// 借款人
        /// </summary>
        public string Jkr { get; set; }

        /// <summary>
        /// 分页行号（ROW_NUMBER）
        /// </summary>
        public long rank { get; set; }
    }
}
