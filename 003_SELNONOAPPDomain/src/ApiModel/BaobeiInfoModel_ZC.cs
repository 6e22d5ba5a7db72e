using System.Collections.Generic;
using SELNONO.APP.Domain;

namespace ApiModel
{
    /// <summary>
    /// 报备单详情
    /// </summary>
    public class BaobeiInfoModel_ZC : NHReportModel
    {
        /// <summary>
        /// 报备ID
        /// </summary>
        public string ReportID { get; set; }

        /// <summary>
        /// 报备类型
        /// </summary>
        public string wylx { get; set; }

        /// <summary>
        /// 经纪人电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 报备流程
        /// </summary>
        public List<BaobeilcModel_ZC> list { get; set; }
    }
}
