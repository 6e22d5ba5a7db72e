using SELNONO.APP.Domain;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 全局变量
    /// </summary>
    public static class GlobalVar
    {

        /// <summary>
        /// 当前用户
        /// </summary>
        public static Employee currentUser;

    }
}
