namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 查询任务Callinfo对象参数
    /// </summary>
    public class ErpCallInfo
    {
        /// <summary>
        /// 任务名称
        /// </summary>
        public string taskname { get; set; }
        /// <summary>
        /// 查询工单ID
        /// </summary>
        public string workid { get; set; }
        /// <summary>
        /// 规则ID
        /// </summary>
        public string token { get; set; }
        /// <summary>
        ///上次呼出号码
        /// </summary>
        public string extend1 { get; set; }
        /// <summary>
        ///部门ID
        /// </summary>
        public string extend2 { get; set; }
    }
}
