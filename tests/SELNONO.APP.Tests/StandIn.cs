using SELNONO.APP.DBUtility;
using SELNONO.APP.Domain;
using System;
using System.Configuration;
using System.IO;
using System.Web;
using MessageGateway;
using SqlServerStandIn;

namespace SELNONO.APP.Tests
{
    /// <summary>
    /// The stand-ins for SQL Server (stubs/SqlServer) and for the message gateway (stubs/MessageGateway), each started
    /// once for the whole run on the ports of App.config: defaultIP for the city databases, fzzs for the sjl database,
    /// tool for the gateway. Tests run one at a time (AssemblyInfo.cs).
    /// </summary>
    static class StandIn
    {
        static int Port(string key) => int.Parse(ConfigurationManager.AppSettings[key].Split(',', ':')[1]);

        static readonly Lazy<TdsServer> Server = new Lazy<TdsServer>(() => new TdsServer().Start(Port("defaultIP"), Port("fzzs")));

        static readonly Lazy<GatewayStandIn> Gateway = new Lazy<GatewayStandIn>(() => new GatewayStandIn(Port("tool")));

        /// <summary>The message gateway with an empty log.</summary>
        public static GatewayStandIn ResetGateway()
        {
            Gateway.Value.Clear();
            return Gateway.Value;
        }

        /// <summary>The stand-in with no registered replies and an empty log: take it in a test class's field initializer.</summary>
        public static TdsServer Reset()
        {
            Server.Value.Reset();
            return Server.Value;
        }

        /// <summary>The city parameter for a database, URL-encoded as the web API passes it to every DAL method.</summary>
        public static string City(string database) => tool.ParasEncrypt(new City { database = database });

        /// <summary>
        /// Sets HttpContext.Current as the web host does for each request, for the paths that log through
        /// HttpContext.Current.Server.MapPath (WriteLog helpers). Without a worker request, MapPath gives "" and the log
        /// line goes nowhere, as the code's own catch allows.
        /// </summary>
        public static void InRequest()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
        }
    }
}
