/*
 * Pairs DzID with Zdmc and DjID with DjName; both ids are ints.
 */
namespace SELNONO.APP.Domain
{
    public class Dfdj_Detail
    {
        public int DzID { get; set; }
        public string Zdmc { get; set; }
        public int DjID { get; set; }
        public string DjName { get; set; }
    }
}
