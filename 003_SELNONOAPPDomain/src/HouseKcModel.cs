/*
 * Edit parameters for one house record. Four int values, cg, hx, zx and fg, sit beside paired
 * string fields whose names end in h and c, plus a statu string.
 */
namespace SELNONO.APP.Domain
{
    public class HouseKcModel
    {
        /// <summary>
        /// 编辑参数
        /// </summary>
        public int HouseID { get; set; }
        public int HouseKcID { get; set; }
        /// <summary>
        /// These four are ints, so an unset one reads as 0.
        /// </summary>
        public int cg { get; set; }
        public int hx { get; set; }
        public int zx { get; set; }
        public int fg { get; set; }
        public string hxh { get; set; }
        public string hxc { get; set; }
        public string zxczh { get; set; }
        public string zxczc { get; set; }
        public string fgh { get; set; }
        public string fgc { get; set; }
        public string cgtfh { get; set; }
        public string cgtfc { get; set; }
        public string jjdqh { get; set; }
        public string jjdqc { get; set; }
        public string cxh { get; set; }
        public string cxc { get; set; }
        public string qth { get; set; }
        public string qtc { get; set; }
        public string statu { get; set; }
    }
}
