/*
 * Holds one list row keyed by HouseKcID and HouseID, with BuildName, dzname, fhname, dyname,
 * CreateAddress, a string CreateTime and an integer diff; it only carries data.
 */
namespace SELNONO.APP.Domain
{
    public class HouseKCListModel
    {
        public int HouseKcID { get; set; }

        public string BuildName { get; set; }

        public string dzname { get; set; }

        public string fhname { get; set; }

        public string dyname { get; set; }

        public string CreateAddress { get; set; }

        public string CreateTime { get; set; }

        public int diff { get; set; }

        public int HouseID { get; set; }
    }
}
