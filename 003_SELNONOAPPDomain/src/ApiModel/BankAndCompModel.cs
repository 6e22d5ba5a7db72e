namespace ApiModel
{
    /// <summary>
    /// 公司、银行等名称选项
    /// </summary>
    public class BankAndCompModel
    {
        /// <summary>
        /// ID（公司ID或地幢ID）
        /// </summary>
        public int Sid { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string CompName { get; set; }

        /// <summary>
        /// 公司类型
        /// </summary>
        public string CompType { get; set; }
    }
}
