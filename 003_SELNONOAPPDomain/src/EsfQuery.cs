/*
 * Carries search criteria, every one of them a string, including paging, numeric bounds and dates.
 * Parsing and defaults therefore happen wherever the query is used.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 二手房查询条件
    /// </summary>
    public class EsfQuery
    {
        public string buildName { get; set; }
        public string dzname { get; set; }
        public string dyname { get; set; }
        public string fhname { get; set; }
        public string areaName { get; set; }
        public string districtName { get; set; }
        public string metroLine { get; set; }
        public string metroStation { get; set; }
        /// <summary>
        /// pageIndex and pageSize arrive as text, and this type does not reject an empty or
        /// non-numeric value.
        /// </summary>
        public string pageIndex { get; set; }
        public string pageSize { get; set; }
        /// <summary>
        /// Each low/high pair is two independent strings, and nothing checks that the low bound is
        /// below the high one.
        /// </summary>
        public string saleTotalLow { get; set; }
        public string saleTotalHigh { get; set; }
        public string zuTotalLow { get; set; }
        public string zuTotalHigh { get; set; }
        public string fang { get; set; }
        public string builtAreaHigh { get; set; }
        public string builtAreaLow { get; set; }
        public string depuDateL { get; set; }
        public string depuDateH { get; set; }
        public string houseZX { get; set; }
        public string houseTZ { get; set; }
        public string statu { get; set; }
        public string housebq { get; set; }
        public string type { get; set; }
        public string dealType { get; set; }
        public string emplID { get; set; }
    }
}
