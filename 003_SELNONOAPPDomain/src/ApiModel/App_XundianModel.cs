namespace ApiModel
{
    /// <summary>
    /// 巡店记录
    /// </summary>
    public class App_XundianModel
    {
        /// <summary>
        /// 巡店ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 巡店人ID
        /// </summary>
        public int Empid { get; set; }

        /// <summary>
        /// 巡店人
        /// </summary>
        public string Empname { get; set; }

        /// <summary>
        /// 巡店人部门ID
        /// </summary>
        public int Deptid { get; set; }

        /// <summary>
        /// 巡店人部门
        /// </summary>
        public string Deptname { get; set; }

        /// <summary>
        /// 门店ID
        /// </summary>
        public int Mdid { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string Mdname { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public string Jingdu { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public string Weidu { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Dizhi { get; set; }

        /// <summary>
        /// 巡店时间
        /// </summary>
        public string Createtime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Bz { get; set; }

        /// <summary>
        /// 距巡店当天的天数
        /// </summary>
        public int Isdel { get; set; }
    }
}
