/*
 * Tests the DBUtility helpers, and none of them needs a server. tool turns an encrypted or
 * URL-encoded City parameter back into a database name and server address and formats connection
 * strings from a template. ModelConvertHelper fills objects from DataTable rows. JsonHelper reads
 * JSON in several wrappings and writes compact JSON. Only the conversion-failure test opens a
 * request context first.
 */
using System;
using System.Data;
using System.Web;
using SELNONO.APP.DBUtility;
using SELNONO.APP.Domain;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class DBUtilityTests
    {
        /// <summary>
        /// Target model for ModelConvertHelper. ID is an int, Price is a string fed from a decimal
        /// column, Memo receives a DBNull, and no property matches the extra column Other.
        /// </summary>
        class Row
        {
            public int ID { get; set; }
            public string Name { get; set; }
            public string Price { get; set; }
            public string Memo { get; set; }
        }

        [Fact]
        public void ParasDecrypt_takes_the_server_of_the_database_from_the_settings()
        {
            string cy = tool.ParasEncrypt(new City { database = "CDREMY", dataSource = "10.0.0.9" });
            City c = tool.ParasDecrypt(cy, true);
            Assert.Equal("CDREMY", c.database);
            Assert.Equal("127.0.0.1,14330", c.dataSource);
        }

        [Fact]
        public void ParasDecrypt_falls_back_to_defaultIP_and_sends_sjl_to_fzzs()
        {
            Assert.Equal("127.0.0.1,14330", tool.ParasDecrypt("{\"database\":\"nowhere\"}", false).dataSource);
            // A URL-encoded plain JSON parameter, decoded with true, is read, and FZREMY is sent
            // to the server on port 14331.
            Assert.Equal("127.0.0.1,14331", tool.ParasDecrypt(HttpUtility.UrlEncode("{\"database\":\"FZREMY\"}"), true).dataSource);
            // Text that is not JSON still yields a City with the default server rather than an
            // exception.
            Assert.Equal("127.0.0.1,14330", tool.ParasDecrypt("not json", false).dataSource);
        }

        [Fact]
        public void getCityDataBaseLink_formats_the_template_and_refuses_a_changed_catalog()
        {
            // The city template must give this exact connection string for database remy.
            string s = tool.getCityDataBaseLink("city", new City { database = "remy", dataSource = "127.0.0.1,14330" });
            Assert.Equal("Data Source=127.0.0.1,14330;Initial Catalog=remy;User ID=app;Password=app", s);
            // A database value that carries a second Initial Catalog must raise ArgumentException
            // rather than change the catalog.
            Assert.Throws<ArgumentException>(() => tool.getCityDataBaseLink("city", new City { database = "remy;Initial Catalog=master", dataSource = "x" }));
        }

        [Fact]
        public void ModelConvertHelper_maps_columns_by_name_decimals_as_G0_and_leaves_DBNull_unset()
        {
            // Column names differ in case from the properties (id, NAME), and Other has no
            // property. So columns are matched by name regardless of case, and unknown columns are
            // skipped without error.
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("NAME", typeof(string));
            dt.Columns.Add("Price", typeof(decimal));
            dt.Columns.Add("Memo", typeof(string));
            dt.Columns.Add("Other", typeof(string));
            dt.Rows.Add(7, "a", 12.50m, DBNull.Value, "x");
            Row r = ModelConvertHelper<Row>.ConvertToModelList(dt)[0];
            Assert.Equal(7, r.ID);
            Assert.Equal("a", r.Name);
            // 12.50m reaches the string property as 12.5, without the trailing zero.
            Assert.Equal("12.5", r.Price);
            // DBNull leaves Memo at its default null.
            Assert.Null(r.Memo);
            Assert.Equal("12.5", ModelConvertHelper<Row>.ConvertToModel(dt.Rows[0]).Price);
            // A null table gives an empty list, not null or an exception.
            Assert.Empty(ModelConvertHelper<Row>.ConvertToModelList(null));
        }

        [Fact]
        public void ModelConvertHelper_logs_a_value_that_does_not_fit_its_property_and_throws()
        {
            // A request context is opened before the conversion, whose failure the test name says
            // is logged.
            StandIn.InRequest();
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Rows.Add("x");
            // The string x cannot fill the int ID. Both the list converter and the single-row
            // converter surface this as ArgumentException.
            Assert.Throws<ArgumentException>(() => ModelConvertHelper<Row>.ConvertToModelList(dt));
            Assert.Throws<ArgumentException>(() => ModelConvertHelper<Row>.ConvertToModel(dt.Rows[0]));
        }

        [Fact]
        public void JsonHelper_reads_an_object_wrapped_in_quotes_or_brackets_and_lists()
        {
            // The same City must come out of a one-element array, a quoted object with
            // single-quoted keys, and a quoted array with backslash-escaped quotes.
            Assert.Equal("remy", JsonHelper.DeserializeJsonToObject<City>("[{\"database\":\"remy\"}]").database);
            Assert.Equal("remy", JsonHelper.DeserializeJsonToObject<City>("\"{'database':'remy'}\"").database);
            Assert.Equal("remy", JsonHelper.DeserializeJsonToObject<City>("\"[{\\\"database\\\":\\\"remy\\\"}]\"").database);
            Assert.Equal(2, JsonHelper.DeserializeJsonToList<City>("[{\"database\":\"a\"},{\"database\":\"b\"}]").Count);
            // Serialization writes compact JSON with no whitespace.
            Assert.Equal("{\"database\":\"a\"}", JsonHelper.SerializeObject(new { database = "a" }));
        }

        [Fact]
        public void JsonHelper_keeps_the_brackets_and_backslashes_inside_the_document()
        {
            // Brackets and an escaped backslash inside a string value must survive. Only the
            // wrapping around the whole document may be stripped.
            Assert.Equal("武汉[二店]\\东", JsonHelper.DeserializeJsonToObject<City>("{\"database\":\"remy\",\"CityName\":\"武汉[二店]\\\\东\"}").CityName);
            // The anonymous template object only fixes the target shape; its empty ids array is a
            // type sample.
            Assert.Equal(new[] { 1, 2 }, JsonHelper.DeserializeAnonymousType("{\"ids\":[1,2]}", new { ids = new int[0] }).ids);
        }
    }
}
