/*
 * Six int counters read together. Each defaults to 0, so an unfilled counter cannot be told apart
 * from a real zero.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 12.3 我的待办数目统计 所需字段
    /// </summary>
    public class MineWaitNumModel
    {
        public int SpNum { get; set; }
        public int KcNum { get; set; }
        public int HouseRwNum { get; set; }
        public int YYSPNum { get; set; }
        public int YYGLNum { get; set; }
        public int afterSaleNum { get; set; }
    }
   
}
