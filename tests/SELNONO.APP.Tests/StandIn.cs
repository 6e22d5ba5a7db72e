using SELNONO.APP.DBUtility;
using SELNONO.APP.Domain;
using System;
using SqlServerStandIn;

namespace SELNONO.APP.Tests
{
    /// <summary>
    /// The stand-in for SQL Server (stubs/SqlServer), started once for the whole run on the ports of App.config:
    /// 14330 for the city databases, 14331 for fzzs (the sjl database). Tests run one at a time (AssemblyInfo.cs).
    /// </summary>
    static class StandIn
    {
        static readonly Lazy<TdsServer> Server = new Lazy<TdsServer>(() => new TdsServer().Start(14330, 14331));

        /// <summary>The stand-in with no registered replies and an empty log: take it in a test class's field initializer.</summary>
        public static TdsServer Reset()
        {
            Server.Value.Reset();
            return Server.Value;
        }

        /// <summary>The city parameter for a database, URL-encoded as the web API passes it to every DAL method.</summary>
        public static string City(string database) => tool.ParasEncrypt(new City { database = database });
    }
}
