/*
 * Sends notifications about a report. SendMsg finds the employee's imid through XinfangBaobeiDAL
 * and calls an HTTP GET endpoint on the host held in CommonTool.tool. The two PushObject methods
 * build JPush PushPayload objects addressed by alias. The ispush, AuroraKey and AuroraSecret app
 * settings are read once, when the type initializes. SendMsg returns the endpoint's response body,
 * or an empty string when nothing is sent or the status is not a success.
 */
using cn.jpush.api.push.mode;
using System.Net.Http; 
using SELNONO.APP.DBUtility; 

namespace SELNONO.APP.Compoent
{
    public class JPushSend
    {
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="content"></param>
        /// <param name="emplId"></param>
        /// <param name="reportId"></param>
        /// <param name="nowsetp"></param>
        /// <param name="sendid"></param>
        /// <returns></returns>
        public static string SendMsg(string content, string emplId, int reportId,string data, string nowsetp = "1", string sendid = "10000")
        {
            string result = "";
            // Only the exact string "1" turns sending on. "0", any other value or a missing ispush
            // setting (null) skip both the lookup and the request, so an empty string is returned.
            if (JPushSend.isPush == "1")
            {
                //通过人员编号获取人员的imid才可以进行推送
                string imid = XinfangBaobeiDAL.GetImidByEmplID(emplId,data, "gfb");
                // Without an imid there is no receiver, so no request is made and the result stays
                // empty.
                if (!string.IsNullOrEmpty(imid))
                {
                    //转换信放的层级
                    string extra = SELNONO.APP.DBUtility.tool.serializerModel(new { reportId, nowsetp });
                    // content and extra are escaped so spaces, ampersands and non-ASCII text stay
                    // inside their own query values. sendid and imid are inserted unchanged.
                    result = HttpGet(string.Format("http://" + CommonTool.tool + "/rc/sendsysmsg?sendid={0}&receiveid={1}&sendmsg={2}&extra={3}", sendid, imid, System.Uri.EscapeDataString(content), System.Uri.EscapeDataString(extra)));
                }
            }
            return result;
        }

        /// <summary>
        /// ios推送对象
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static PushPayload PushObject_IOS(string content,string name,string ServerData)
        {
            var pushObject = new PushPayload();
            // Platform.all targets every platform even here. Only the notification differs, which
            // carries ServerData as an iOS extra next to the alert.
            pushObject.platform = cn.jpush.api.push.mode.Platform.all();
            //通过别名进行推送
            pushObject.audience = Audience.s_alias(new string[] { name});
            //推送设置 （0 代表立即推送消息）
            pushObject.ResetOptionsTimeToLive(0L);
            //对iOS推送
            pushObject.notification = new Notification()
             .setAlert(content)
             .setIos(new cn.jpush.api.push.notification.IosNotification()
                    .AddExtra("ServerData", ServerData));
            return pushObject;
        }

        /// <summary>
        /// Android推送对象
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static PushPayload PushObject_Android(string content, string name, string ServerData)
        {
            var pushObject = new PushPayload();
            // Builds the same payload as PushObject_IOS, except that ServerData is attached to an
            // AndroidNotification.
            pushObject.platform = cn.jpush.api.push.mode.Platform.all();
            //通过别名进行推送
            pushObject.audience = Audience.s_alias(new string[] { name });
            //推送设置 （0 代表立即推送消息）
            pushObject.ResetOptionsTimeToLive(0L);
            //对Android推送
            pushObject.notification = new Notification()
             .setAlert(content)
             .setAndroid(new cn.jpush.api.push.notification.AndroidNotification()
                    .AddExtra("ServerData", ServerData));
            return pushObject;
        }

        /// <summary>
        /// Get推送
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string HttpGet(string url)
        {
            // Blocks the caller on .Result until the response and its body arrive. A non-success
            // status gives an empty string, the same value SendMsg returns when it sends nothing.
            using (var httpClient = new HttpClient())
            using (var responseMessage = httpClient.GetAsync(url).Result)
            {
                if (!responseMessage.IsSuccessStatusCode)
                {
                    return "";
                }

                return responseMessage.Content.ReadAsStringAsync().Result;
            }
        }
        static string app_key=System.Configuration.ConfigurationManager.AppSettings["AuroraKey"];
        static string master_secret = System.Configuration.ConfigurationManager.AppSettings["AuroraSecret"];
        ///  <summary>
        ///  是否开启消息推送 0 关闭 1开启
        ///  </summary>
        public static string isPush = System.Configuration.ConfigurationManager.AppSettings["ispush"];
    }
}
