using SELNONO.APP.Domain;

namespace ApiModel
{
    /// <summary>
    /// 房源列表
    /// </summary>
    public class HouseListModel : HouseModel
    {
        /// <summary>
        /// 房源编号
        /// </summary>
        public string HouseNo { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public string Price { get; set; }

        public int SKInfo { get; set; }

        /// <summary>
        /// 是否实勘（1 是）
        /// </summary>
        public int issk { get; set; }

        public string picmore { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string pic { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string picimg { get; set; }

        public int huifang { get; set; }
    }
}
