/*
 * Pairs an IsPayFor value with a Num count.
 */
namespace SELNONO.APP.Domain
{
    public class WaitReceivablesNum
    {
        public int IsPayFor { get; set; }

        public int Num { get; set; }
    }
}
