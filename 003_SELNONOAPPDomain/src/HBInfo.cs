/*
 * Holds a flat record: buildid and buildname, adreess, and builtarea and saletotal as strings,
 * fang, ting and wei as ints, plus housebq, employee id, name and phone, and an issk int. emplid
 * is a string here while buildid is an int.
 */
namespace SELNONO.APP.Domain
{
    public class HBInfo
    {
        public int buildid { get; set; }
        public string buildname { get; set; }
        public string adreess { get; set; }
        public string builtarea { get; set; }
        public int fang { get; set; }
        public int ting { get; set; }
        public int wei { get; set; }
        public string saletotal { get; set; }
        public string housebq { get; set; }
        public string emplid { get; set; }
        public string emplname { get; set; }
        public string phone { get; set; }
        public int issk { get; set; }
    }
}
