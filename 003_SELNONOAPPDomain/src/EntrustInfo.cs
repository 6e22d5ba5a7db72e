/*
 * Lower-case input shape for an entrust record. Prices and areas are decimals, emplid and houseid
 * are ints, and the rest is text.
 */
namespace SELNONO.APP.Domain
{
    public class EntrustInfo
    {
        public string dealtype { get; set; }
        public string address { get; set; }
        /// <summary>
        /// Decimals default to 0, so an omitted price or area reads as zero rather than as missing.
        /// </summary>
        public decimal saletotal { get; set; }
        public decimal zutotal { get; set; }
        public string ownername { get; set; }
        public string ownertel { get; set; }
        public decimal builtarea { get; set; }
        public decimal innerarea { get; set; }
        public string fangflat { get; set; }
        public string isaj { get; set; }
        public string ajbank { get; set; }
        public string housezx { get; set; }
        public string housejd { get; set; }
        public string entrustname { get; set; }
        public string entrustphone { get; set; }
        public int emplid { get; set; }
        public int houseid { get; set; }
        public string memo { get; set; }
        /// <summary>
        /// yzm appears only in this shape, not in EntrustDetail.
        /// </summary>
        public string yzm { get; set; }
    }
}
