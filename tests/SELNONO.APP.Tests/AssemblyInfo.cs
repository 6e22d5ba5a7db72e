using System.Configuration;
using System.Reflection;
using System.Web;
using Xunit;

// One stand-in server and Mono's ConfigurationManager are shared by every test: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace SELNONO.APP.Tests
{
    static class TestHostSetup
    {
        /// <summary>
        /// Under the test host, Mono's System.Web swaps ConfigurationManager over to its web configuration the first
        /// time HttpUtility encodes a character, and that finds the test host's own config, not this assembly's
        /// App.config. A web site reads its settings from its own web.config; here the swap is made once, before any
        /// test, and the App.config settings put back, so the libraries read the settings a host would give them.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void KeepAppConfig()
        {
            FieldInfo system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object appConfig = system.GetValue(null);
            HttpUtility.UrlEncode("{}");
            system.SetValue(null, appConfig);
        }
    }
}
