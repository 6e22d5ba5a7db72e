/*
 * Tests the login-related DAL calls against a TDS server that records each request. SysLoginDAL
 * reads the SysLogin table on master to list cities and to map a database name to its ID and back.
 * CommonDAL reads passwords, tokens, device bindings, Iskaoqin results and permissions from the
 * city database. Each test registers a reply with db.On, calls the DAL, and then checks the
 * parameters, database and user of db.Last(). xUnit builds a new instance for each test, so the
 * field initializers give every test a freshly reset server.
 */
using System;
using System.Linq;
using ApiModel;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J02_LoginTests
    {
        readonly TdsServer db = StandIn.Reset();
        /// <summary>
        /// The city string is the last argument of every DAL call, and requests made with it are
        /// asserted to run on database remy.
        /// </summary>
        readonly string city = StandIn.City("remy");

        [Fact]
        public void Login_lists_cities_from_SysLogin_maps_the_database_to_its_id_and_back_and_reads_the_password()
        {
            db.On("from SysLogin").Table(new[] { "CityName", "DBName", "ApiDomain", "LocalPath", "VirtualPath" },
                new object[] { "武汉", "remy", "api.test", @"D:\img", "/img" });
            SysLoginModel c = SysLoginDAL.getCityList("api.test").Single();
            Assert.Equal(("武汉", "remy", "api.test", "/img"), (c.CityName, c.DBName, c.ApiDomain, c.VirtualPath));
            // The city list is read from database master as user app, filtered by @apiDomain, and
            // not from a city database.
            Assert.Equal(("api.test", "master", "app"), (db.Last()["@apiDomain"], db.Last().Database, db.Last().User));
            Assert.Equal("remy", SysLoginDAL.getSysList("武汉").Single().DBName);
            Assert.Equal("武汉", db.Last()["@CityName"]);

            // getDataBaseID sends the database name carried in the city string as @DBName.
            db.On("select ID from SysLogin").Table(new[] { "ID" }, new object[] { 7 });
            Assert.Equal(7, SysLoginDAL.getDataBaseID(city));
            Assert.Equal("remy", db.Last()["@DBName"]);

            db.On("select DBName,DBNameNew").Table(new[] { "DBName", "DBNameNew", "CityName" }, new object[] { "REMY_OLD", "remy", "武汉" });
            // getDataBase returns DBNameNew (remy), not DBName (REMY_OLD), and gives back the city
            // name through its out parameter.
            Assert.Equal(("remy", "武汉"), (SysLoginDAL.getDataBase(7, out string cityName), cityName));
            Assert.Equal(7, db.Last()["@ID"]);

            db.On("select pwd from employee").Table(new[] { "pwd" }, new object[] { "e10adc" });
            // The password is read from the city database and filtered by account.
            Assert.Equal("e10adc", CommonDAL.getpwd("zhangsan", city));
            Assert.Equal(("zhangsan", "remy"), (db.Last()["@emplacco"], db.Last().Database));
        }

        [Fact]
        public void An_unknown_database_gives_id_0_and_empty_names()
        {
            // With no reply registered, the lookups fall back to ID 0, empty names and an empty
            // password, not null.
            Assert.Equal(0, SysLoginDAL.getDataBaseID(StandIn.City("nowhere")));
            Assert.Equal(("", ""), (SysLoginDAL.getDataBase(99, out string cityName), cityName));
            Assert.Equal("", CommonDAL.getpwd("nobody", city));
        }

        [Fact]
        public void Password_reset_shows_the_employee_then_stores_the_triple_MD5_of_the_input()
        {
            db.On("FROM Employee  e").Table(new[] { "EmplID", "EmplAcco", "EmplName", "DeptName", "IDCard", "Statu" },
                new object[] { 5, "zhangsan", "张三", "东湖店-经纪人", "345678", "" });
            EmployeePwd e = CommonDAL.GetForGetPwdSel("zhangsan", city).Single();
            Assert.Equal(("张三", "东湖店-经纪人", "345678"), (e.EmplName, e.DeptName, e.IDCard));

            db.On("UPDATE  dbo.Employee SET Pwd").Rows(1);
            // GetForGetPwd takes the account and the ID card number 345678.
            CommonDAL.GetForGetPwd("zhangsan", "345678", city);
            Request q = db.Last("SET Pwd=@pwd");
            // The stored @pwd must be this fixed 32-digit hex value, which the test name calls the
            // triple MD5 of the input. Any change to the hashing changes this constant.
            Assert.Equal(("zhangsan", "57974f51209c908d12c29734a6790705"), (q["@emplacco"], q["@pwd"]));
        }

        [Fact]
        public void A_token_stored_by_addToken_comes_back_as_the_Employee_from_getToken()
        {
            // The token is Employee JSON, and getToken must deserialize it, lowercase dbname key
            // included.
            string token = "{\"EmplID\":5,\"EmplName\":\"张三\",\"DeptID\":3,\"dbname\":\"remy\"}";
            db.On("NativeToken").Rows(1);
            // addToken returns the affected row count from the reply and sends the ID and the
            // token text unchanged.
            Assert.Equal(1, CommonDAL.addToken(5, token, city));
            Assert.Equal((5, token), (db.Last()["@TokenID"], db.Last()["@Token"]));

            db.On("select Token from NativeToken").Table(new[] { "Token" }, new object[] { token });
            Employee e = CommonDAL.getToken(5, city);
            Assert.Equal((5, "张三", 3, "remy"), (e.EmplID, e.EmplName, e.DeptID, e.dbname));
            Assert.Equal(("remy", 5), (db.Last().Database, db.Last()["@TokenID"]));
        }

        [Fact]
        public void Device_bindings_are_removed_or_blacklisted_by_account_and_the_bound_phone_is_read()
        {
            db.On("delete from AppBinding_New").Rows(2);
            // Both binding calls return the affected row count and filter by @EmplAcco.
            // Blacklisting is an update that sets IsAuth to 2.
            Assert.Equal(2, CommonDAL.delAppBinding("zhangsan", city));
            Assert.Equal("zhangsan", db.Last()["@EmplAcco"]);

            db.On("set IsAuth = 2").Rows(1);
            Assert.Equal(1, CommonDAL.blackedAppBinding("zhangsan", city));
            Assert.Equal("zhangsan", db.Last()["@EmplAcco"]);

            db.On("select PhoneID from AppBinding_New").Table(new[] { "PhoneID" }, new object[] { "IMEI-1" });
            // Is_aori takes the employee ID as a string and returns the first PhoneID.
            Assert.Equal("IMEI-1", CommonDAL.Is_aori("5", city));
            Assert.Equal("5", db.Last()["@EmplID"]);
            db.On("select PhoneID from AppBinding_New").Table(new[] { "PhoneID" });
            // A reply with columns but no rows gives an empty string, not null.
            Assert.Equal("", CommonDAL.Is_aori("6", city));
        }

        [Theory]
        [InlineData("1", null, "1")]
        [InlineData(null, "Proc_Iskq failed", "-1")]
        [InlineData(null, null, "-1")]
        public void Attendance_check_gives_the_kq_value_or_minus_1_on_any_error(string kq, string error, string expected)
        {
            // There are three cases. A kq row gives its value. A procedure error, or a reply with
            // no table, both give -1 instead of an exception.
            Reply r = db.On("Proc_Iskq");
            if (kq != null) r.Table(new[] { "kq" }, new object[] { kq });
            if (error != null) r.Error(error);
            Assert.Equal(expected, CommonDAL.Iskaoqin("5", city));
            // The procedure is still called with @eid in every case, including the failing ones.
            Assert.Equal(("Proc_Iskq", "5"), (db.Last().Procedure, db.Last()["@eid"]));
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        public void A_permission_holds_when_the_batch_counts_it(int count, bool expected)
        {
            // The batch returns one count in column xx. A count of 1 reads as true and 0 as false.
            db.On("from EmplPermi").Table(new[] { "xx" }, new object[] { count });
            Assert.Equal(expected, CommonDAL.isHavePower("房源", "查看电话", 5, city));
            Request q = db.Last();
            // The arguments come as function name, permission name and employee ID, and they reach
            // @FunctionName, @PermissionName and @EmplID.
            Assert.Equal((5, "查看电话", "房源"), (q["@EmplID"], q["@PermissionName"], q["@FunctionName"]));
        }
    }
}
