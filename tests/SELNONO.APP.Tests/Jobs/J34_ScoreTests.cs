/*
 * Checks the AioDAL scoring calls. Each one runs a stored procedure and returns that procedure's
 * @msg output text. Errors from the server, and input that fails the checks, also come back as
 * text, never as exceptions.
 */
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J34_ScoreTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// A staff number holding "/" reaches the procedure with the slash removed, and a single
        /// number is sent unchanged.
        /// </summary>
        [Theory]
        [InlineData("123/456", "123456")]
        [InlineData("123", "123")]
        public void AddScore_joins_two_staff_numbers_and_returns_the_procedure_message(string emplid, string sent)
        {
            db.On("proc_addscore").Output("@msg", "评分成功");

            Assert.Equal("评分成功", AioDAL.AddScore(emplid, "5", city));

            Request q = db.Last("proc_addscore");
            // The score is sent as the string given, and @msg is declared as an output parameter.
            Assert.Equal((sent, "5", true), (q["@emplid"], q["@score"], q.Param("@msg").Output));
        }

        [Fact]
        public void AddScore_returns_the_error_as_text()
        {
            db.On("proc_addscore").Error("工号不存在");
            // The server error is caught and its message is returned, repeated in the way the
            // exception's Message joins errors.
            Assert.Equal("工号不存在\n工号不存在", AioDAL.AddScore("9", "5", city));
        }

        [Fact]
        public void AddHouseScore_sends_the_numbers_and_the_memo_and_returns_the_procedure_message()
        {
            db.On("proc_addhousescore").Output("@msg", "评价成功");

            Assert.Equal("评价成功", AioDAL.AddHouseScore("7", "4", "服务好", city));

            Request q = db.Last("proc_addhousescore");
            // Unlike AddScore, this call sends the staff number and the score as ints.
            Assert.Equal((7, 4, "服务好", true), (q["@emplid"], q["@pf"], q["@memo"], q.Param("@msg").Output));
        }

        /// <summary>
        /// An empty staff number and a null score each give a fixed message. A staff number that is
        /// not a number gives the int parse message.
        /// </summary>
        [Theory]
        [InlineData("", "4", "请匹配员工")]
        [InlineData("7", null, "请选择评价")]
        [InlineData("7a", "4", "Input string was not in a correct format.")]
        public void AddHouseScore_checks_the_input_before_calling_the_database(string emplid, string score, string message)
        {
            Assert.Equal(message, AioDAL.AddHouseScore(emplid, score, "", city));
            // Every check fails before a connection is opened, so nothing is logged.
            Assert.Empty(db.Requests);
        }
    }
}
