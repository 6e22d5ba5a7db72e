namespace SELNONO.APP.Domain
{
    /// <summary>
    /// Login session record; all fields are strings, so the stated eight-digit length is not
    /// enforced here.
    /// </summary>
    public class UserModel
    {
        /// <summary>
        /// 登录时间
        /// </summary>
        public string loginTime { get; set; }

        /// <summary>
        /// 8位数验证码
        /// </summary>
        public string yzm { get; set; }

        /// <summary>
        /// 8位数sessionid
        /// </summary>
        public string sessionId { get; set; }
    }
}
