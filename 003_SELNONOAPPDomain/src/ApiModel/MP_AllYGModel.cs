namespace ApiModel
{
    /// <summary>
    /// 摸盘参与员工
    /// </summary>
    public class MP_AllYGModel
    {
        /// <summary>
        /// 发起时间
        /// </summary>
        public string Time { get; set; }

        /// <summary>
        /// 员工ID
        /// </summary>
        public int EmplId { get; set; }

        /// <summary>
        /// 员工姓名
        /// </summary>
        public string EmplName { get; set; }

        /// <summary>
        /// 架构
        /// </summary>
        public string JiaGou { get; set; }

        /// <summary>
        /// 摸盘ID
        /// </summary>
        public int MP_Faqi_Id { get; set; }
    }
}
