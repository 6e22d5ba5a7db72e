namespace SELNONO.APP.Domain
{
    /// <summary>
    /// AroundCus接口，查看附近客户模块件器模型
    /// </summary>
    public class CusInfo
    {
        /// <summary>
        /// 客户ID
        /// </summary>
        public object CustomerID { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public object CustomerName { get; set; }
        /// <summary>
        /// 客户手机号
        /// </summary>
        public object CustomerTel1 { get; set; }
        /// <summary>
        /// 上次到访从切时间
        /// </summary>
        public object LastDate { get; set; }
        /// <summary>
        /// 区域名称
        /// </summary>
        public object AreaName { get; set; }
        /// <summary>
        /// 在售房源名称
        /// </summary>
        public object fang { get; set; }
        /// <summary>
        /// 面积
        /// </summary>
        public object builtArea { get; set; }
        /// <summary>
        /// 房源当前状态
        /// </summary>
        public object Housezx { get; set; }
        /// <summary>
        /// 总价
        /// </summary>
        public object saleTotal { get; set; }
        /// <summary>
        /// 客户状态
        /// </summary>
        public object type { get; set; }
        /// <summary>
        /// 房源ID
        /// </summary>
        public object houseID { get; set; }
        /// <summary>
        /// 是否是万元
        /// </summary>
        public object PriceDW { get; set; }
    }
}
