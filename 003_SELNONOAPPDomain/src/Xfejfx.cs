namespace SELNONO.APP.Domain
{
    /// <summary>
    /// Agency lock record; XeID is an int, so an unset one reads as 0.
    /// </summary>
    public class Xfejfx
    {
        /// <summary>
        /// 加锁权限
        /// </summary>
        public int XeID { get; set; }

        /// <summary>
        /// 经纪方编号
        /// </summary>
        public string EjfxNo { get; set; }

        /// <summary>
        /// 具体加锁方名称
        /// </summary>
        public string Gsmc { get; set; }
    }
}
