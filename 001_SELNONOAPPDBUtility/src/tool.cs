/*
 * Converts a City between its URL-encoded JSON form and an object, and turns a City into a SQL
 * Server connection string. ParasDecrypt sets the City's dataSource from the application setting
 * keyed by the lowercased database name. It falls back to defaultIP, and the fzzs setting
 * overrides it for the sjl database. getCityDataBaseLink then puts database and dataSource into a
 * configured template.
 */
using SELNONO.APP.Domain;
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using System.Web.Script.Serialization;

namespace SELNONO.APP.DBUtility
{
    public class tool
    {
        static string defaultIp = ConfigurationManager.AppSettings["defaultIP"];
        public static City deSerializerCity(string str)
        {
            // MaxJsonLength is raised to int.MaxValue so long payloads do not exceed the
            // serializer's default length cap.
            JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Deserialize<City>(str);
        }

        public static string serializerModel(object model)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Serialize(model);
        }

        public static string ParasEncrypt(City t)
        {
            // This is the inverse of ParasDecrypt(str, true).
            return HttpUtility.UrlEncode(serializerModel(t));
        }

        public static City ParasDecrypt(string str, bool urlDecode)
        {
            City city = new City();
            try
            {
                if (urlDecode)
                {
                    str = HttpUtility.UrlDecode(str, System.Text.Encoding.UTF8);
                }
                // A null result from the deserializer keeps the empty City created above.
                city = deSerializerCity(str) ?? city;
                string dataSource = System.Configuration.ConfigurationManager.AppSettings[city.database.ToLower()];
                if (string.IsNullOrEmpty(dataSource))
                {
                    city.dataSource = defaultIp;
                }
                else
                {
                    city.dataSource = dataSource;
                }
                string sjldb = ConfigurationManager.AppSettings["sjl"];
                string fzzsIp = ConfigurationManager.AppSettings["fzzs"];
                if (city.database == sjldb)
                {
                    city.dataSource = fzzsIp;
                }
            }
            catch
            {
                // Reached on malformed input or a null database. The same lookup runs again with a
                // null database replaced by an empty key, so the method still returns a City.
                string dataSource = System.Configuration.ConfigurationManager.AppSettings[(city.database ?? "").ToLower()];
                if (string.IsNullOrEmpty(dataSource))
                {
                    city.dataSource = defaultIp;
                }
                else
                {
                    city.dataSource = dataSource;
                }
                string sjldb = ConfigurationManager.AppSettings["sjl"];
                string fzzsIp = ConfigurationManager.AppSettings["fzzs"];
                if (city.database == sjldb)
                {
                    city.dataSource = fzzsIp;
                }
            }

            return city;
        }

        public static string getCityDataBaseLink(string mainDatabase, City c)
        {
            // The configured template takes the database as {0} and the server as {1}. Parsing the
            // result and comparing its catalog ordinally rejects any database value whose text
            // changes the string's keys, such as one containing a semicolon.
            string conStr = string.Format(ConfigurationManager.ConnectionStrings[mainDatabase].ConnectionString, c.database, c.dataSource);
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(conStr);
            if (!string.Equals(builder.InitialCatalog, c.database, StringComparison.Ordinal))
            {
                throw new ArgumentException("Invalid database name.");
            }
            return conStr;
        }
    }
}
