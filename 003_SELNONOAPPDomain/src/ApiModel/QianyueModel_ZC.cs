namespace ApiModel
{
    /// <summary>
    /// 签约信息：认购信息之外加签约金额
    /// </summary>
    public class QianyueModel_ZC : RengouModel_ZC
    {
        /// <summary>
        /// 签约金额
        /// </summary>
        public string Qyje { get; set; }
    }
}
