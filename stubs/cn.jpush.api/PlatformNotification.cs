// Stand-in for the JPush .NET SDK (not served by any registry here): the iOS and Android parts of a
// notification, which keep the extras that JPushSend adds.
using System.Collections.Generic;

namespace cn.jpush.api.push.notification
{
    /// <summary>
    /// A platform's part of a notification: the extra key/value pairs handed to the app.
    /// </summary>
    public abstract class PlatformNotification<T> where T : PlatformNotification<T>
    {
        public Dictionary<string, string> extras { get; } = new Dictionary<string, string>();

        public T AddExtra(string key, string value)
        {
            extras[key] = value;
            return (T)this;
        }
    }

    public class IosNotification : PlatformNotification<IosNotification> { }

    public class AndroidNotification : PlatformNotification<AndroidNotification> { }
}
