namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 客户跟进任务模型
    /// </summary>
    public class CustGJRenwuModel
    {
        /// <summary>
        /// 方式 /*  1sms 新增短信  2call 新增电话 3meet 面谈 4email 新增email 5 到访 */
        /// </summary>
        public int RwMode { get; set; }
        /// <summary>
        /// 跟进人
        /// </summary>
        public string Creater { get; set; }
        /// <summary>
        /// 任务执行时间
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 完成时间
        /// </summary>
        public string SucessTime { get; set; }
        /// <summary>
        /// 任务备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 任务ID
        /// </summary>
        public int GJRenwuID { get; set; }
    }
    /// <summary>
    /// 客户跟进模型
    /// </summary>
    public class CustomerGJModel
    {
        /// <summary>
        /// 跟进ID
        /// </summary>
        public int AutoID { get; set; }
        /// <summary>
        /// 录入人
        /// </summary>
        public string EmplName { get; set; }
        /// <summary>
        /// 操作方式
        /// </summary>
        public string Mode { get; set; }
        /// <summary>
        /// 录入时间
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 跟进后客户状态
        /// </summary>
        public string Statu { get; set; }
        /// <summary>
        /// 跟进内容
        /// </summary>
        public string gjInfo { get; set; }
        /// <summary>
        /// 备注类型
        /// </summary>
        public string gjType { get; set; }
        /// <summary>
        /// 跟进ID
        /// </summary>
        public int gjid { get; set; }
        /// <summary>
        /// 匹配房源id
        /// </summary>
        public string HouseID { get; set; }
    }
    /// <summary>
    /// 客户跟进任务模型
    /// </summary>
    public class GenjinRenwuModel
    {
        /// <summary>
        /// 任务Id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 跟进方式
        /// </summary>
        public int RwMode { get; set; }
        /// <summary>
        /// 任务备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 任务时间
        /// </summary>
        public string ToTime { get; set; }
        /// <summary>
        /// 跟进人
        /// </summary>
        public string Creater { get; set; }

        /// <summary>
        /// Stands apart from ToTime, the task time.
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 客户电话1
        /// </summary>
        public string s1 { get; set; }
        /// <summary>
        /// 客户电话2
        /// </summary>
        public string s2 { get; set; }
        /// <summary>
        /// 客户跟进任务/员工跟进任务
        /// </summary>
        public int kind { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string dzname { get; set; }

        /// <summary>
        /// A string, so values are not limited by a type here.
        /// </summary>
        public string DealType { get; set; }
    }
}
