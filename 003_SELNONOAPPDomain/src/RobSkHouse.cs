/*
 * Holds one house row where every member is typed object, so any value fits and readers test the
 * runtime type before casting; fang, for instance, may arrive as a number or as text.
 */
namespace SELNONO.APP.Domain
{
    public class RobSkHouse
    {
        public object HouseID { get; set; }
        public object BuildID { get; set; }
        public object BuildName { get; set; }
        public object dyname { get; set; }
        public object fhname { get; set; }
        public object DistrictName { get; set; }
        public object fang { get; set; }
        public object ting { get; set; }
        public object BuiltArea { get; set; }
        public object Housezx { get; set; }
        public object DutyName { get; set; }
        public object isCanSK { get; set; }
        public object Price { get; set; }
        public object PriceDW { get; set; }
        public object maxPage { get; set; }
        public object DealType { get; set; }

    }
}
