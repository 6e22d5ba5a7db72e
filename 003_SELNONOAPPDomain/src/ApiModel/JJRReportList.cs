using SELNONO.APP.Domain;

namespace ApiModel
{
    /// <summary>
    /// 经纪人报备列表
    /// </summary>
    public class JJRReportList : NHReportModel
    {
        /// <summary>
        /// 报备ID
        /// </summary>
        public int ReportID { get; set; }

        /// <summary>
        /// 置业顾问电话
        /// </summary>
        public string Phone { get; set; }
    }
}
