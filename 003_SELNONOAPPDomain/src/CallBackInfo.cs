namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 直拨电话回call_back_url返回结果
    /// </summary>
    public class CallBackInfo
    {
        /// <summary>
        /// 通话session
        /// </summary>
        public string callId { get; set; }
    }
}
