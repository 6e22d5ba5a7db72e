/*
 * Reads four appSettings values once into static read-only fields, each defaulting to an empty
 * string when missing. Detects Apple devices from the current request's user agent, and sends log
 * writes through CommonDAL, with Debug joining title and message into one fixed debug file.
 */
using System.Configuration;
using System.Web;

namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 公共配置与日志
    /// </summary>
    public static class CommonTool
    {
        /// <summary>
        /// 勘察图片的存放根目录（appSettings kcpic）
        /// </summary>
        public static readonly string kcpic = ConfigurationManager.AppSettings["kcpic"] ?? "";

        /// <summary>
        /// 没有 FTP 路径时勘察图片的目录（appSettings kcimg）
        /// </summary>
        public static readonly string kcimg = ConfigurationManager.AppSettings["kcimg"] ?? "";

        /// <summary>
        /// 消息网关的 host:port（appSettings tool）
        /// </summary>
        public static readonly string tool = ConfigurationManager.AppSettings["tool"] ?? "";

        /// <summary>
        /// 号盾平台的用户ID（appSettings haodunId）
        /// </summary>
        public static readonly string haodunId = ConfigurationManager.AppSettings["haodunId"] ?? "";

        /// <summary>
        /// 当前请求是否来自苹果设备
        /// </summary>
        public static bool isios()
        {
            HttpContext context = HttpContext.Current;
            // HttpContext.Current is null outside a request, so the user agent falls back to null
            // instead of throwing.
            string userAgent = context == null ? null : context.Request.UserAgent;
            if (string.IsNullOrEmpty(userAgent))
            {
                // A missing or empty user agent counts as not an Apple device.
                return false;
            }
            // Matching is a case-sensitive substring test: "Mozilla/5.0 (iPhone; CPU iPhone OS …)"
            // gives true, but a lowercase "iphone" would not.
            return userAgent.Contains("iPhone") || userAgent.Contains("iPad") || userAgent.Contains("iOS");
        }

        /// <summary>
        /// 写日志
        /// </summary>
        public static void WriteLog(string msg, string path)
        {
            CommonDAL.WriteLog(msg, path);
        }

        /// <summary>
        /// 写调试日志
        /// </summary>
        public static void Debug(string title, string message)
        {
            // For example, Debug("login", "ok") writes "login ok" to "/debug.txt".
            WriteLog(title + " " + message, "/debug.txt");
        }
    }
}
