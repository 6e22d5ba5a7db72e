namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 直拨电话模型
    /// </summary>
    public class CallInfo
    {
        /// <summary>
        ///第三方平台账户
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        ///子账户
        /// </summary>
        public string subid { get; set; }//可以传当前拨打电话的手机号
        /// <summary>
        /// 被叫号码
        /// </summary>
        public string callee { get; set; }
        /// <summary>
        /// 显示给被叫的号码
        /// </summary>
        public string msgdgt { get; set; }//可以传当前拨打电话的手机号和plat库里的手机号
        /// <summary>
        /// 防SQL注入验证
        /// </summary>
        public string ts { get; set; }//当前时间
        /// <summary>
        /// 可变参数
        /// </summary>
        public string extend1 { get; set; }//拨打人的id
        /// <summary>
        /// 可变参数
        /// </summary>
        public string extend2 { get; set; }//拨打人的类型
    }
}
