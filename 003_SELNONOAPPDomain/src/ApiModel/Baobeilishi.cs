namespace ApiModel
{
    /// <summary>
    /// 报备历史记录
    /// </summary>
    public class Baobeilishi
    {
        /// <summary>
        /// 报备ID
        /// </summary>
        public int AutoID { get; set; }

        /// <summary>
        /// 渠道公司
        /// </summary>
        public string Qudao { get; set; }

        /// <summary>
        /// 楼盘名称
        /// </summary>
        public string Buildname { get; set; }

        /// <summary>
        /// 客户姓名1
        /// </summary>
        public string Kehuname1 { get; set; }

        /// <summary>
        /// 客户电话1
        /// </summary>
        public string Kehuphone1 { get; set; }

        /// <summary>
        /// 客户姓名2
        /// </summary>
        public string Kehuname2 { get; set; }

        /// <summary>
        /// 客户电话2
        /// </summary>
        public string Kehuphone2 { get; set; }

        /// <summary>
        /// 客户姓名3
        /// </summary>
        public string Kehuname3 { get; set; }

        /// <summary>
        /// 客户电话3
        /// </summary>
        public string Kehuphone3 { get; set; }

        /// <summary>
        /// 经纪人
        /// </summary>
        public string Jjrname { get; set; }

        /// <summary>
        /// 置业顾问
        /// </summary>
        public string Zcname { get; set; }

        /// <summary>
        /// 报备时间
        /// </summary>
        public string Createtime { get; set; }
    }
}
