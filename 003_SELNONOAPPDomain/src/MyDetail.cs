/*
 * Puts house fields (HouseID, BuildName, fang, ting, prices) and customer fields (CustomerID,
 * CustomerName, CustomerTel1, LastDate) in one flat type, together with the counters houseIDCount,
 * cusCount and myTotal. It holds data only and does no checks; ints read 0 and strings read null
 * when unset.
 */
namespace SELNONO.APP.Domain
{
    public class MyDetail
    {
        public int te { get; set; }

        public int HouseID { get; set; }

        public string BuildName { get; set; }

        public string dyname { get; set; }

        public string fhname { get; set; }

        public string DistrictName { get; set; }

        public int fang { get; set; }

        public int ting { get; set; }

        public string BuiltArea { get; set; }

        public string Housezx { get; set; }

        public string zutotal { get; set; }

        /// <summary>
        /// Price and PriceDW are separate strings, and like zutotal and saleTotal they need parsing
        /// before any arithmetic.
        /// </summary>
        public string Price { get; set; }

        public string PriceDW { get; set; }

        public string typeInfo { get; set; }

        public int houseIDCount { get; set; }

        public int CustomerID { get; set; }

        public string CustomerName { get; set; }

        public string CustomerTel1 { get; set; }

        public string LastDate { get; set; }

        public string AreaName { get; set; }

        public string saleTotal { get; set; }
        /// <summary>
        /// 新增客源数
        /// </summary>
        public int cusCount { get; set; }
        /// <summary>
        /// 我的委托总数
        /// </summary>
        public int myTotal { get; set; }

        public string positionName { get; set; }
    }
}
