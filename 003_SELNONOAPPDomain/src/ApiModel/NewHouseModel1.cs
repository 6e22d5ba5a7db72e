using SELNONO.APP.Domain;

namespace ApiModel
{
    /// <summary>
    /// 渠道报备列表
    /// </summary>
    public class NewHouseModel1 : NHReportModel
    {
        /// <summary>
        /// 报备ID
        /// </summary>
        public int ReportID { get; set; }

        /// <summary>
        /// 附加信息
        /// </summary>
        public string Extras { get; set; }

        /// <summary>
        /// 报备人电话
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 可用按钮
        /// </summary>
        public string Button { get; set; }

        /// <summary>
        /// 片区
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        /// 到访时间
        /// </summary>
        public string ArriveTime { get; set; }

        /// <summary>
        /// 报备类型
        /// </summary>
        public string wylx { get; set; }

        public string carid { get; set; }

        /// <summary>
        /// 退卡时间
        /// </summary>
        public string TKSJ { get; set; }

        /// <summary>
        /// 退房时间
        /// </summary>
        public string TFSJ { get; set; }

        /// <summary>
        /// 签约时间
        /// </summary>
        public string QYSJ { get; set; }
    }
}
