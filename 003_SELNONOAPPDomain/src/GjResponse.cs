namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 客户跟进记录里的对象
    /// </summary>
    public class GJJLModel
    {
        /// <summary>
        /// 客户跟进记录
        /// </summary>
        public string zxM { get; set; }
        /// <summary>
        /// 客户跟进选项
        /// </summary>
        public string item { get; set; }

        /// <summary>
        /// Defaults to 0.
        /// </summary>
        public int con { get; set; }
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string ConName { get; set; }
    }
    /// <summary>
    /// 根据客户状态的种类把客户重置为不同的种类后的返回类型
    /// </summary>
    public class GjInfo
    {
        /// <summary>
        /// 客户交易类型
        /// </summary>
        public string DealType { get; set; }
        /// <summary>
        /// 当前客户在预约看房状态下包含的客户数量
        /// </summary>
        public int YYCount { get; set; }
        /// <summary>
        /// 此客户的需求类型
        /// </summary>
        public string HouseUse { get; set; }
        /// <summary>
        /// 当前客户在考察状态下包含的客户数量
        /// </summary>
        public int kcCount { get; set; }
    }
}
