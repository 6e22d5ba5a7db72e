/*
 * Holds a summary keyed by HouseID with a CHRID int, BuildName, dyname, fhname, DistrictName, and
 * fang and ting as ints. BuiltArea, Housezx, Saletotal, zutotal and DealType stay strings, so any
 * numbers in them need parsing before arithmetic.
 */
namespace SELNONO.APP.Domain
{
    public class HouseModel
    {
        public string BuildName { get; set; }

        public string dyname { get; set; }

        public string fhname { get; set; }

        public string DistrictName { get; set; }

        public int fang { get; set; }

        public int ting { get; set; }

        public string BuiltArea { get; set; }

        public string Housezx { get; set; }

        public string Saletotal { get; set; }

        public string zutotal { get; set; }

        public string DealType { get; set; }

        public int CHRID { get; set; }

        public int HouseID { get; set; }
    }
}
