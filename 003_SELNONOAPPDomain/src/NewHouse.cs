namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 新房楼盘
    /// </summary>
    public class NewHouse
    {
        /// <summary>
        /// 楼盘编号
        /// </summary>
        public object BuildID { get; set; }
        /// <summary>
        /// 区域
        /// </summary>
        public object DistrictName { get; set; }
        /// <summary>
        /// 住宅单价
        /// </summary>
        public object zzSalePrice { get; set; }
        /// <summary>
        /// 商业单价
        /// </summary>
        public object sySalePrice { get; set; }
        /// <summary>
        /// 户型图
        /// </summary>
        public object HXMore { get; set; }
        /// <summary>
        /// 楼盘名
        /// </summary>
        public object BuildName { get; set; }
        /// <summary>
        /// 优惠
        /// </summary>
        public object yj { get; set; }
        /// <summary>
        /// 佣金数量
        /// </summary>
        public object yjCount { get; set; }
        /// <summary>
        /// 占地面积
        /// </summary>
        public object zdmj { get; set; }
        /// <summary>
        /// 总共面积
        /// </summary>
        public object zgmj { get; set; }
        /// <summary>
        /// 页面传值用
        /// </summary>
        public object type { get; set; }
        /// <summary>
        /// 最大页数
        /// </summary>
        public object maxPage { get; set; }
        /// <summary>
        /// 新增客源数量
        /// </summary>
        public int cusCount { get; set; }
        /// <summary>
        /// 置业顾问数
        /// </summary>
        public int cuszcCount { get; set; }
        /// <summary>
        /// 楼盘动态
        /// </summary>
        public string RedPoint { get; set; }
        /// <summary>
        /// 标签
        /// </summary>
        public string bq { get; set; }

        /// <summary>
        /// Video fields stay null when no video is attached.
        /// </summary>
        public string coverurl { get; set; }
        public string videoid { get; set; }
        public string videostatu { get; set; }
    }
}
