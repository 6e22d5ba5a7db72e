/*
 * Holds three int IDs, each reading 0 until set.
 */
namespace SELNONO.APP.Domain
{
    public    class cs
    {
        public int gjid { get; set; }
        public int CustomerID { get; set; }
        public int HouseID { get; set; }

    }
}
