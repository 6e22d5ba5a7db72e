/*
 * Holds one listing's fields as plain strings. SendTime is text, not a DateTime, so no date check
 * happens here.
 */
namespace SELNONO.APP.Domain
{
    public class WebSite
    {
        public string TradeType { get; set; }

        public string SendTime { get; set; }

        public string NetName { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// 项目名
        /// </summary>
        public string BuildName { get; set; }

        /// <summary>
        /// 行名
        /// </summary>
        public string HouseTitle { get; set; }
    }
}
