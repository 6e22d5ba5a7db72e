/*
 * Tests EntrustDAL and the entrust and house helpers in CommonDAL. The tests check the
 * form-to-parameter mapping and the @msg output, and that a database error becomes the returned
 * text. They also check that the target database name is passed as a parameter while the request
 * runs on the city database. Several tests send no scripted reply, or call db.Reset, to confirm
 * that the reads return default models instead of failing.
 */
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J32_EntrustTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// zutotal is not set, so its decimal default 0m is what gets sent.
        /// </summary>
        static EntrustInfo Entrust() => new EntrustInfo
        {
            dealtype = "出售", address = "东湖路1号", saletotal = 120.5m, ownername = "张三", ownertel = "13800000000", builtarea = 88.5m,
            fangflat = "3-2-1", isaj = "是", ajbank = "工行", entrustname = "李四", entrustphone = "13900000000", emplid = 7, houseid = 501, memo = "急售"
        };

        [Fact]
        public void AddEntrust_sends_the_form_and_returns_the_procedure_message_or_the_error()
        {
            db.On("Proc_EntrustAdd").Output("@msg", "委托成功");
            // On success AddEntrust returns the text of the @msg output.
            Assert.Equal("委托成功", EntrustDAL.AddEntrust(Entrust(), city));

            Request q = db.Last("Proc_EntrustAdd");
            Assert.Equal(("出售", "东湖路1号", 120.5m, 0m, "张三", "13800000000", 88.5m, "3-2-1", "是", "工行", "李四", "13900000000", 7, 501, "急售"),
                (q["@dealtype"], q["@address"], q["@saletotal"], q["@zutotal"], q["@ownername"], q["@ownertel"], q["@builtarea"], q["@fangflat"], q["@isaj"], q["@ajbank"], q["@entrustname"], q["@entrustphone"], q["@emplid"], q["@houseid"], q["@memo"]));
            Assert.True(q.Param("@msg").Output);

            db.On("Proc_EntrustAdd").Error("电话重复");
            // When the procedure raises an error, the returned text is the error message twice,
            // joined by a newline.
            Assert.Equal("电话重复\n电话重复", EntrustDAL.AddEntrust(Entrust(), city));
        }

        [Theory]
        [InlineData(null, "REMY")]
        [InlineData("cdremy", "cdremy")]
        public void EntrustDetail_reads_the_entrust_from_the_given_database_or_REMY(string dbname, string sent)
        {
            db.On("EntrustInfo").Table(new[] { "EntrustID", "DealType", "OwnerName", "EmplID", "HouseID", "Memo" }, new object[] { 21, "出售", "张三", 7, 501, "急售" });

            EntrustDetail e = EntrustDAL.EntrustDetail("21", dbname, city);

            Request q = db.Last("EntrustInfo");
            Assert.Contains("quotename(@dbname)+N'..EntrustInfo", q.Text);
            // A null dbname is sent as "REMY". The request still runs on the city database, and
            // the name only reaches the SQL through quotename.
            Assert.Equal(("21", sent, "remy"), (q["@id"], q["@dbname"], q.Database));
            Assert.Equal((21, "出售", "张三", 7, 501, "急售"), (e.EntrustID, e.DealType, e.OwnerName, e.EmplID, e.HouseID, e.Memo));
        }

        [Fact]
        public void EntrustDetail_and_SingleFang_give_an_empty_model_when_no_row_comes_back()
        {
            // With no reply scripted, EntrustDetail returns a model whose EntrustID is 0.
            Assert.Equal(0, EntrustDAL.EntrustDetail("21", "REMY", city).EntrustID);
            db.On("proc_entrustcheck").Output("@num", 0);
            Assert.Null(EntrustDAL.SingleFang("501", city, out int num).DealType);
            Assert.Equal(0, num);
        }

        [Fact]
        public void SingleFang_returns_the_house_and_the_entrust_count()
        {
            // One reply supplies both the @num output and the house table.
            db.On("proc_entrustcheck").Output("@num", 2).Table(new[] { "HouseID", "DealType", "HouseNo", "SKUserID", "BuildName" }, new object[] { 501, "出售", "H0501", 9, "东湖" });

            FangDetail f = EntrustDAL.SingleFang("501", city, out int num);

            Assert.Equal("501", db.Last("proc_entrustcheck")["@id"]);
            Assert.Equal((2, 501, "出售", "H0501", 9, "东湖"), (num, f.HouseID, f.DealType, f.HouseNo, f.SKUserID, f.BuildName));
        }

        [Fact]
        public void getEntrustModel_updateEntrust_and_getPushHouseModel_read_and_finish_the_entrust_of_an_employee()
        {
            db.On("from APP_Entrust").Table(new[] { "AutoID", "DealType", "BuildName", "SalePrice", "HouseArea", "HopeTime", "EntrustPhone", "EntrustName" },
                new object[] { 5, "出售", "东湖", "120", "88", "2026-12-20", "13900000000", "李四" });
            EntrustModel m = CommonDAL.getEntrustModel(7, city);
            Assert.Equal(7, db.Last("from APP_Entrust")["@EmplID"]);
            Assert.Equal((5, "出售", "东湖", "120", "88", "2026-12-20", "13900000000", "李四"), (m.AutoID, m.DealType, m.BuildName, m.SalePrice, m.HouseArea, m.HopeTime, m.EntrustPhone, m.EntrustName));

            db.On("update APP_Entrust").Rows(1);
            Assert.Equal(1, CommonDAL.updateEntrust(5, 7, city));
            // updateEntrust returns the number of affected rows and sends both keys as parameters.
            Assert.Equal((5, 7), (db.Last()["@AutoID"], db.Last()["@EmplID"]));

            db.On("from House").Table(new[] { "DealType", "BuildID", "BuildName", "fang", "ting" }, new object[] { "出售", 31, "东湖", 3, 2 });
            PushHouseModel h = CommonDAL.getPushHouseModel(501, city);
            Assert.Equal(501, db.Last("from House")["@HouseID"]);
            Assert.Equal(("出售", 31, "东湖", 3, 2), (h.DealType, h.buildID, h.buildName, h.fang, h.ting));

            // Reset clears the scripted replies, so both reads below get no rows and return
            // defaults: AutoID 0 and a null DealType.
            db.Reset();
            Assert.Equal(0, CommonDAL.getEntrustModel(7, city).AutoID);
            Assert.Null(CommonDAL.getPushHouseModel(501, city).DealType);
        }
    }
}
