// Stand-in for the JPush .NET SDK (not served by any registry here): only the payload members that
// 002's JPushSend.PushObject_IOS and PushObject_Android call. They keep what is set on them for the
// caller that sends the payload; the push service itself is not rebuilt and nothing here sends.
namespace cn.jpush.api.push.mode
{
    /// <summary>
    /// One push: to which platforms, to whom, what it shows, and how long the service keeps it.
    /// </summary>
    public class PushPayload
    {
        public Platform platform { get; set; }
        public Audience audience { get; set; }
        public Notification notification { get; set; }
        /// <summary>
        /// Seconds the service keeps an undelivered push; 0 means deliver now or never.
        /// </summary>
        public long timeToLive { get; private set; }

        public void ResetOptionsTimeToLive(long seconds)
        {
            timeToLive = seconds;
        }
    }

    /// <summary>
    /// The platforms a push goes to.
    /// </summary>
    public class Platform
    {
        public bool isAll { get; private set; }

        public static Platform all()
        {
            return new Platform { isAll = true };
        }
    }

    /// <summary>
    /// Who a push goes to.
    /// </summary>
    public class Audience
    {
        public string[] alias { get; private set; }

        public static Audience s_alias(string[] aliases)
        {
            return new Audience { alias = aliases };
        }
    }

    /// <summary>
    /// What a push shows: the alert text and each platform's part.
    /// </summary>
    public class Notification
    {
        public string alert { get; private set; }
        public notification.IosNotification ios { get; private set; }
        public notification.AndroidNotification android { get; private set; }

        public Notification setAlert(string text)
        {
            alert = text;
            return this;
        }

        public Notification setIos(notification.IosNotification value)
        {
            ios = value;
            return this;
        }

        public Notification setAndroid(notification.AndroidNotification value)
        {
            android = value;
            return this;
        }
    }
}
