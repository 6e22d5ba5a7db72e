namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 新房查询实体类
    /// </summary>
    public class NewHouseQuery
    {
        /// <summary>
        /// 楼盘名
        /// </summary>
        public string buildName { get; set; }
        /// <summary>
        /// 片区
        /// </summary>
        public string areaName { get; set; }
        /// <summary>
        /// 区域
        /// </summary>
        public string districtName { get; set; }
        /// <summary>
        /// 地铁线路
        /// </summary>
        public string metroLine { get; set; }
        /// <summary>
        /// 地铁站点
        /// </summary>
        public string metroStation { get; set; }
        /// <summary>
        /// 总价低
        /// </summary>
        public string saleTotalLow { get; set; }
        /// <summary>
        /// 总价高
        /// </summary>
        public string saleTotalHigh { get; set; }
        /// <summary>
        /// 单价低
        /// </summary>
        public string priceLow { get; set; }
        /// <summary>
        /// 单价高
        /// </summary>
        public string priceHigh { get; set; }
        /// <summary>
        /// 室
        /// </summary>
        public string fang { get; set; }
        /// <summary>
        /// 面积高
        /// </summary>
        public string builtAreaHigh { get; set; }
        /// <summary>
        /// 面积低
        /// </summary>
        public string builtAreaLow { get; set; }
        /// <summary>
        /// 装修标准
        /// </summary>
        public string houseZX { get; set; }
        /// <summary>
        /// 特征
        /// </summary>
        public string houseTZ { get; set; }
        /// <summary>
        /// 房源状态
        /// </summary>
        public string statu { get; set; }
        /// <summary>
        /// 物业类别
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 商品房类型
        /// </summary>
        public string types { get; set; }
    }
}
