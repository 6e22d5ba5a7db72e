/*
 * Pairs a Num count with an EncourageID; it only carries data.
 */
namespace SELNONO.APP.Domain
{
    public class DyStatisticalModel
    {
        public int Num { get; set; }

        public int EncourageID { get; set; }
    }
}
