/*
 * Customer list row with the same fields as CustomerListModel, minus LastDates and isChoose and
 * plus a second phone string.
 */
using System;

namespace SELNONO.APP.Domain
{
    public class JJRCusListModel
    {
        public int CustomerID { get; set; }
        public String HouseType { get; set; }
        public String CustomerName { get; set; }
        public String CustomerTel1 { get; set; }
        public String CustomerTel2 { get; set; }
        public String DistrictName { get; set; }
        public String Housezx { get; set; }
        /// <summary>
        /// fang and the floor bounds are ints that default to 0, while the prices and acreages are
        /// strings.
        /// </summary>
        public int fang { get; set; }
        public String MinAcreage { get; set; }
        public String MaxAcreage { get; set; }
        public int LeastFloor { get; set; }
        public int HighestFloor { get; set; }
        public String LeastPrice { get; set; }
        public String HighestPrice { get; set; }
    }
}
