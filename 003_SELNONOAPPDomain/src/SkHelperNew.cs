namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 对应存储过程Jp_SkHelperNew生成的实体类
    /// </summary>
    public class SkHelperNew
    {
        /// <summary>
        /// Has the same num and empName fields as Helper.
        /// </summary>
        public int num { get; set; }

        public string empName { get; set; }
        /// <summary>
        /// 返回码
        /// </summary>
        public int BackInt { get; set; }
        /// <summary>
        /// 钥匙保管人EmplID
        /// </summary>
        public int szSKEmplID { get; set; }
        /// <summary>
        /// 钥匙保管人DeptName
        /// </summary>
        public string szSKDetptName { get; set; }
        /// <summary>
        /// 钥匙保管人EmplName
        /// </summary>
        public string szSKEmplName { get; set; }
        /// <summary>
        /// 最近一次取钥匙时间
        /// </summary>
        public string szSKUserTime { get; set; }
    }
}
