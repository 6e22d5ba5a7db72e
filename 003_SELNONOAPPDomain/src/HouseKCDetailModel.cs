/*
 * Holds a HouseKcID and HouseID pair with DealType and CreateAddress strings.
 */
namespace SELNONO.APP.Domain
{
    public class HouseKCDetailModel
    {
        public int HouseKcID { get; set; }

        public int HouseID { get; set; }

        public string DealType { get; set; }

        public string CreateAddress { get; set; }
    }
}
