/*
 * Tests for unlocking and logging owner phone views, reading owner contacts, transfer eligibility,
 * warnings, lookups by house number and masked-number lookups. Each test scripts replies on db by
 * text fragment, calls CommonDAL or XundianDAL, and checks the result against the parameters of
 * the recorded requests.
 */
using System.Linq;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J23_OwnerPhoneTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void An_agent_unlocks_logs_and_reads_the_owners_phones()
        {
            db.On("Proc_unlockPhone").Return(1);
            db.On("INSERT INTO dbo.LookOwnerLogReal").Rows(1);
            db.On("select OwnerName,OwnerTel1").Table(new[] { "OwnerName", "OwnerTel1", "OwnerTel2", "OwnerTel3", "OwnerTel4", "OwnerTel5" },
                new object[] { "张三", "13800000001", "13800000002", "", null, null });

            // LookPhone passes through the return value of Proc_unlockPhone, which is 1 here.
            Assert.Equal(1, XundianDAL.LookPhone(12, "300", "", city));
            Assert.Equal(1, XundianDAL.AddSeePhoneLog(300, 8, 12, city));
            Request log = db.Last();
            Assert.Equal((300, 8, 12), (log["@houseid"], log["@DeptID"], log["@EmplID"]));
            var owner = CommonDAL.getOwnerModel("300", city);

            // getOwnerModel sends the house id as the string it was given.
            Assert.Equal("300", db.Last()["@houseId"]);
            Assert.Equal(("张三", "13800000001", "13800000002", "", null, null), (owner.OwnerName, owner.OwnerTel1, owner.OwnerTel2, owner.OwnerTel3, owner.OwnerTel4, owner.OwnerTel5));
            // Scripting the fragment again with no table leaves the query with no rows.
            // getOwnerModel still returns an object, whose OwnerName is null.
            db.On("select OwnerName,OwnerTel1");
            Assert.Null(CommonDAL.getOwnerModel("301", city).OwnerName);
        }

        [Theory]
        [InlineData("", "300", false, 2)]
        [InlineData("55", "0", false, 2)]
        [InlineData("", "300", true, -1)]
        public void LookPhone_unlocks_by_customer_with_house_0_and_gives_minus_1_on_an_error(string customer, string house, bool error, int expected)
        {
            var reply = db.On("Proc_unlockPhone").Return(2);
            if (error) reply.Error("次数已用完");

            Assert.Equal(expected, XundianDAL.LookPhone(12, "300", customer, city));

            Request q = db.Last();
            Assert.Equal((12, house, customer), (q["@emplID"], q["@houseID"], q["@customerID"]));
        }

        /// <summary>
        /// A CanZP of 1 means true, while 0 or no row at all means false. The SQL checks slot 1 for
        /// a public account and, when that fails, slot 5 if it is nonzero.
        /// </summary>
        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        [InlineData(null, false)]
        public void isCanZhuanPan_is_true_when_slot_1_or_5_is_a_public_account(object canZp, bool expected)
        {
            if (canZp != null) db.On("declare @CanZP").Table(new[] { "CanZP" }, new[] { canZp });

            Assert.Equal(expected, CommonDAL.isCanZhuanPan(300, city));

            Request q = db.Last();
            Assert.Equal(300, q["@HouseID"]);
            Assert.Contains("e.Statu = '公共账户' and e.EmplID = @EmplID1", q.Text);
            Assert.Contains("if @CanZP = 0 and @EmplID5 <> 0", q.Text);
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        [InlineData(null, false)]
        public void warn_is_true_only_when_proc_warn_answers_1(object iwarn, bool expected)
        {
            // Only an iwarn of 1 gives true. 0 and a missing row both give false.
            if (iwarn != null) db.On("proc_warn").Table(new[] { "iwarn" }, new[] { iwarn });

            Assert.Equal(expected, CommonDAL.warn("300", 12, city));

            Request q = db.Last();
            // warn calls proc_warn as a procedure and declares @iwarn as an output parameter.
            Assert.Equal(("proc_warn", 12, "300", true), (q.Procedure, q["@emplid"], q["@houseid"], q.Param("@iwarn").Output));
        }

        [Fact]
        public void A_house_is_found_by_number_and_its_slot_7_cleared()
        {
            db.On("select houseid from house").Table(new[] { "houseid" }, new object[] { 300 });
            db.On("update House set DeptID7=0").Rows(1);

            // The house id comes back as a string.
            Assert.Equal("300", CommonDAL.getHouseID("DH0300", city));
            Assert.Equal("DH0300", db.Last()["@houseno"]);
            // Rescripting with no rows makes getHouseID answer "0" rather than null.
            db.On("select houseid from house");
            Assert.Equal("0", CommonDAL.getHouseID("DH0301", city));
            Assert.Equal(1, CommonDAL.emptyBelongs7("DH0300", city));
            // The clear only touches houses whose slot 7 employee is nonzero.
            Assert.Contains("where HouseNo = @HouseNo and EmplID7 <> 0", db.Last().Text);
            Assert.Equal("DH0300", db.Last()["@HouseNo"]);
        }

        [Fact]
        public void A_masked_number_is_looked_up_by_its_display_number()
        {
            db.On("FROM dbo.PhoneInfo").Table(new[] { "Calling_Display", "Phone", "EmplID", "EmpName", "DeptID", "IsUse" },
                new object[] { "02788880001", "13800000009", 12, "王五", 8, 0 });

            // CommonDAL.GetPhoneInfo maps every column of the PhoneInfo row onto the model.
            var p = CommonDAL.GetPhoneInfo("02788880001", city).Single();
            Assert.Equal(("02788880001", "13800000009", 12, "王五", 8, 0), (p.Calling_Display, p.Phone, p.EmplID, p.EmpName, p.DeptID, p.IsUse));
            Assert.Equal("02788880001", db.Last()["@Calling_Display"]);

            // XundianDAL.GetPhoneInfo reads the same table but joins Department in its SQL.
            Assert.Equal(("13800000009", "王五"), XundianDAL.GetPhoneInfo("02788880001", city).Select(x => (x.Phone, x.EmpName)).Single());
            Assert.Contains("FROM dbo.PhoneInfo p WITH(NOLOCK) LEFT JOIN dbo.Department t WITH(NOLOCK) ON t.DeptID = p.DeptID", db.Last().Text);
            // With the query scripted to fail, XundianDAL.GetPhoneInfo returns null rather than
            // throwing, after still sending @Calling_Display.
            db.On("FROM dbo.PhoneInfo").Error("无法绑定由多个部分组成的标识符 \"p.Phone\"。");
            Assert.Null(XundianDAL.GetPhoneInfo("02788880001", city));
            Assert.Equal("02788880001", db.Last()["@Calling_Display"]);
        }
    }
}
