namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 安排回访查询录房源信息
    /// </summary>
    public class BuildInfo
    {
        /// <summary>
        /// 地址
        /// </summary>
        public object dzname { get; set; }
        /// <summary>
        /// 物业类型
        /// </summary>
        public object typeInfo { get; set; }
        /// <summary>
        /// 地址（上面部分）
        /// </summary>
        public object streettop { get; set; }
        /// <summary>
        /// 地址（下面部分）
        /// </summary>
        public object streetbom { get; set; }
        /// <summary>
        /// 楼盘状态
        /// </summary>
        public object Statu { get; set; }
        /// <summary>
        /// 数组
        /// </summary>
        public object HouseTZ { get; set; }
        /// <summary>
        /// 访盘人
        /// </summary>
        public object Dyname { get; set; }
        /// <summary>
        /// 录盘人
        /// </summary>
        public object Fhname { get; set; }
        /// <summary>
        /// 楼盘id
        /// </summary>
        public object BuildID { get; set; }
        /// <summary>
        /// 录盘人电话
        /// </summary>
        public string fhname { get; set; }
        /// <summary>
        /// 访盘人电话
        /// </summary>
        public string dyname { get; set; }
        /// <summary>
        /// 交易类别
        /// </summary>
        public string dealType { get; set; }
    }
}
