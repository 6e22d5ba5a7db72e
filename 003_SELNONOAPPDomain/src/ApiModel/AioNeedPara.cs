using SELNONO.APP.Domain;

namespace ApiModel
{
    /// <summary>
    /// AIO 所需的报备参数
    /// </summary>
    public class AioNeedPara : NHReportModel
    {
        /// <summary>
        /// 客户姓名（第一位）
        /// </summary>
        public string CusName { get; set; }
    }
}
