/*
 * Holds three integer values, PKSJ, PKTJ and PKSK, each reading 0 when unset.
 */
namespace SELNONO.APP.Domain
{
    public class HYPowerModel
    {
        public int PKSJ { get; set; }

        public int PKTJ { get; set; }

        public int PKSK { get; set; }
    }
}
