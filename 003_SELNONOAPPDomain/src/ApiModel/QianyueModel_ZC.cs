namespace ApiModel
{
    /// <summary>
    /// 签约信息
    /// </summary>
    public class QianyueModel_ZC
    {
        /// <summary>
        /// 签约ID
        /// </summary>
        public string Aotuid { get; set; }

        /// <summary>
        /// 报备ID
        /// </summary>
        public string Reportid { get; set; }

        /// <summary>
        /// 认购金额
        /// </summary>
        public string Rgje { get; set; }

        /// <summary>
        /// 签约金额
        /// </summary>
        public string Qyje { get; set; }

        /// <summary>
        /// 地幢ID
        /// </summary>
        public string Dzid { get; set; }

        /// <summary>
        /// 地幢
        /// </summary>
        public string Dzname { get; set; }

        /// <summary>
        /// 单元
        /// </summary>
        public string Dyname { get; set; }

        /// <summary>
        /// 房号ID
        /// </summary>
        public string Fhid { get; set; }

        /// <summary>
        /// 房号
        /// </summary>
        public string Fhname { get; set; }

        /// <summary>
        /// 自定义房号
        /// </summary>
        public string Zdyfh { get; set; }

        /// <summary>
        /// 认购人姓名
        /// </summary>
        public string Rgxm { get; set; }

        /// <summary>
        /// 认购人电话
        /// </summary>
        public string Rgtel { get; set; }

        /// <summary>
        /// 认购人身份证号
        /// </summary>
        public string Rgidcard { get; set; }

        /// <summary>
        /// 认购人地址
        /// </summary>
        public string Rgaddr { get; set; }

        /// <summary>
        /// 创建人ID
        /// </summary>
        public string Createid { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Createname { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string Createtime { get; set; }
    }
}
