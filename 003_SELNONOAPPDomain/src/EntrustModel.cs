/*
 * Compact entrust row: AutoID is the only int, and the price, area and HopeTime are kept as
 * unchecked strings, so no numeric range is enforced.
 */
using System;

namespace SELNONO.APP.Domain
{
    public class EntrustModel
    {
        public int AutoID { get; set; }
        public String DealType { get; set; }
        public String BuildName { get; set; }
        public String SalePrice { get; set; }
        public String HouseArea { get; set; }
        public String HopeTime { get; set; }
        public String EntrustPhone { get; set; }
        public String EntrustName { get; set; }
    }
}
