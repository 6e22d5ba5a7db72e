/*
 * Gathers filter values. Price and acreage bounds are doubles, floor bounds and paging values are
 * ints, and the rest is free text.
 */
using System;

namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 临时日志内容
    /// </summary>
    public class CusIfList
    {
        public String dealType { get; set; }
        public String fang { get; set; }
        /// <summary>
        /// Nothing enforces leastPrice &lt;= highestPrice, and the same holds for the acreage and
        /// floor pairs.
        /// </summary>
        public double leastPrice { get; set; }
        public double highestPrice { get; set; }
        public double minAcreage { get; set; }
        public double maxAcreage { get; set; }
        public String allMemo { get; set; }
        public int jiedian { get; set; }
        public int jiedianMemo { get; set; }
        public int leastFloor { get; set; }
        public int highestFloor { get; set; }
        public int pageIndex { get; set; }
        public int firstLoad { get; set; }
    }
}
