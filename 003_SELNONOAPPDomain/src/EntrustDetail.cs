/*
 * Holds one stored entrust record as read back. Apart from EntrustID, EmplID and HouseID, every
 * value is a string, including the prices, the areas and CreateTime.
 */
namespace SELNONO.APP.Domain
{
    public class EntrustDetail
    {
        public int EntrustID { get; set; }
        public string DealType { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Saletotal and zutotal are strings here but decimals in EntrustInfo, so values pass
        /// between the two only by formatting or parsing.
        /// </summary>
        public string Saletotal { get; set; }
        public string zutotal { get; set; }
        public string OwnerName { get; set; }
        public string OwnerTel { get; set; }
        public string BuiltArea { get; set; }
        public string InnerArea { get; set; }
        public string Fangflat { get; set; }
        public string isAj { get; set; }
        public string AjBank { get; set; }
        public string Housezx { get; set; }
        public string Housejd { get; set; }
        public string EntrustName { get; set; }
        public string EntrustPhone { get; set; }
        public int EmplID { get; set; }
        public string EmplName { get; set; }
        public int HouseID { get; set; }
        public string CreateTime { get; set; }
        public string Memo { get; set; }



    }
}
