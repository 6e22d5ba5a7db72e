/*
 * Carries four strings, userId, subid, msgdgt and ts, with no parsing or checks.
 */
namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 电话录音回填参数
    /// </summary>
    public class DelBindingInfo
    {
        public string userId { get; set; }
        public string subid { get; set; }
        public string msgdgt { get; set; }
        public string ts { get; set; }
    }
}
