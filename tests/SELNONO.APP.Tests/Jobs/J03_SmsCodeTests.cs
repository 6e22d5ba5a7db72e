/*
 * Tests SMSDAL's verification codes. GetRandomint makes a code. sendyzm inserts it into APP_Yzm
 * for a phone and type, informYzm reads it back for checking, and deleteYzm removes it. All three
 * calls are keyed by the same phone and type. The range tests pin the length and bounds of
 * generated codes.
 */
using System;
using System.Linq;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J03_SmsCodeTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void A_code_is_stored_for_the_phone_and_type_read_back_for_checking_and_deleted()
        {
            // logintime is passed as a preformatted string and must reach the insert unchanged.
            var user = new Reguser { phone = "13800000000", type = "reg", logintime = "2026-12-13 10:00:00", yzm = SMSDAL.GetRandomint(6) };
            db.On("insert into APP_Yzm").Rows(1);
            Assert.Equal(1, SMSDAL.sendyzm(user, city));
            Request q = db.Last();
            Assert.Equal(new object[] { "13800000000", "reg", "2026-12-13 10:00:00", user.yzm },
                new[] { "@phone", "@type", "@logintime", "@yzm" }.Select(p => q[p]));

            // The column is named loginTime, and it must map onto UserModel.loginTime.
            db.On("select * from APP_Yzm").Table(new[] { "phone", "type", "loginTime", "yzm" }, new object[] { "13800000000", "reg", "2026-12-13 10:00:00", user.yzm });
            UserModel m = SMSDAL.informYzm(user, city);
            Assert.Equal((user.yzm, "2026-12-13 10:00:00"), (m.yzm, m.loginTime));
            Assert.Equal(("13800000000", "reg"), (db.Last()["@phone"], db.Last()["@type"]));

            // deleteYzm returns nothing that is checked, so only its text and keys are asserted.
            SMSDAL.deleteYzm(user, city);
            Assert.Contains("delete APP_Yzm", db.Last().Text);
            Assert.Equal(("13800000000", "reg"), (db.Last()["@phone"], db.Last()["@type"]));
        }

        [Fact]
        public void No_stored_code_reads_as_null()
        {
            // With no reply registered, informYzm returns null, not an empty model.
            Assert.Null(SMSDAL.informYzm(new Reguser { phone = "13800000000", type = "reg" }, city));
        }

        [Fact]
        public void The_code_has_codeCount_digits_from_the_repdigit_of_1s_up_to_the_repdigit_of_9s_less_1()
        {
            // 300 two-digit draws must all lie between 11 and 98.
            var codes = Enumerable.Range(0, 300).Select(i => SMSDAL.GetRandomint(2)).ToList();
            Assert.All(codes, c => Assert.InRange(int.Parse(c), 11, 98));
            Assert.Equal(6, SMSDAL.GetRandomint(6).Length);
            // A one-digit code lies between 1 and 8.
            Assert.InRange(int.Parse(SMSDAL.GetRandomint(1)), 1, 8);
        }

        [Theory]
        [InlineData(0, typeof(FormatException))]
        [InlineData(10, typeof(OverflowException))]
        public void A_code_length_outside_1_to_9_throws(int codeCount, Type error)
        {
            // A length of 0 throws FormatException and a length of 10 throws OverflowException, so
            // callers must keep codeCount between 1 and 9.
            Assert.Throws(error, () => SMSDAL.GetRandomint(codeCount));
        }
    }
}
