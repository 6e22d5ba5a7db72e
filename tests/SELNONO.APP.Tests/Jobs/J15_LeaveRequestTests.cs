/*
 * Checks three ProcessDAL calls against the TdsServer from StandIn.Reset(). Each test primes a
 * reply for a procedure name or SQL fragment with db.On, calls the method, then reads the recorded
 * request back through db.Last. It checks the parameter values, which parameters are outputs and
 * what the method returns. The last test shows that all three methods turn a database error into a
 * value ("请重试" or 0) instead of throwing.
 */
using System.Linq;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J15_LeaveRequestTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Reset runs per test and Requests holds
        /// only that test's commands; the count of 3 in the error test depends on this.
        /// </summary>
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void QjsqAddList_submits_the_leave_and_returns_the_procedures_message()
        {
            db.On("JApi_QJ_ADD").Output("@mess", "提交成功");
            string mess = ProcessDAL.QjsqAddList(12, "年假", "2024-05-06", "上午", "2024-05-07", "下午", 1.5, "回家",
                "2024-05-07", "下午", 1.5, "", 12, "张三", 30, city);

            Request q = db.Last("JApi_QJ_ADD");
            Assert.Equal(new object[] { 12, "年假", "2024-05-06", "下午", 1.5, "回家", "张三", 30 },
                new[] { "@EmplID", "@Qjlb", "@Qjqsrq", "@Qjjssj", "@Qjts", "@Qjsy", "@Creater", "@SpEmpId" }.Select(n => q[n]));
            // Exactly one parameter is declared as an output, so the method reads nothing back but
            // @mess.
            Assert.Equal(new[] { "@mess" }, q.Params.Where(p => p.Output).Select(p => p.Name));
            Assert.Equal("提交成功", mess);
        }

        [Fact]
        public void WcbbAddList_sends_the_route_and_returns_mess_not_the_next_node()
        {
            // NextPName and NextSpr are set on the reply, yet the test expects only @mess back,
            // which shows the next-node values are not returned.
            db.On("JApi_WCBB_ADD").Output("@mess", "报备成功").Output("@NextPName", "店长审批").Output("@NextSpr", "李四");
            string mess = ProcessDAL.WcbbAddList(12, "2024-05-06", "14:00", "东湖小区", "带看", 12, "张三", "", "N",
                "1,2", "店长,区总", "31,32", "审批,审批", city);

            Request q = db.Last("JApi_WCBB_ADD");
            Assert.Equal(new object[] { 12, "东湖小区", "带看", "1,2", "31,32", "审批,审批" },
                new[] { "@EmplID", "@bbdd", "@bbsy", "@LcidStr", "@YgidStr", "@CzlxStr" }.Select(n => q[n]));
            // The six outputs are compared as an ordered sequence, so reordering their declaration
            // fails this assertion.
            Assert.Equal(new[] { "@mess", "@NextProcID", "@NextPName", "@NextPStatu", "@NextSprID", "@NextSpr" },
                q.Params.Where(p => p.Output).Select(p => p.Name));
            Assert.Equal("报备成功", mess);
        }

        [Fact]
        public void QjsP_records_the_decision_and_returns_the_rows_updated()
        {
            db.On("UPDATE Qjxx").Rows(1);
            Assert.Equal(1, ProcessDAL.QjsP(501, "同意", "通过", city));
            Request q = db.Last();
            Assert.StartsWith("UPDATE Qjxx SET Spyj = @Spyj", q.Text);
            Assert.Equal(new object[] { "同意", "通过", 501 }, new[] { "@Spyj", "@Spjg", "@qjxxid" }.Select(n => q[n]));
            // No argument supplies @sptime; the method fills it itself, so the test only checks
            // that it is non-empty.
            Assert.False(string.IsNullOrEmpty((string)q["@sptime"]));
        }

        [Fact]
        public void database_errors_come_back_as_retry_and_zero()
        {
            db.On("JApi_QJ_ADD").Error("超出假期");
            db.On("JApi_WCBB_ADD").Error("无流程");
            db.On("UPDATE Qjxx").Error("锁超时");

            Assert.Equal("请重试", ProcessDAL.QjsqAddList(12, "年假", "", "", "", "", 1, "", "", "", 1, "", 12, "张三", 30, city));
            Assert.Equal("请重试", ProcessDAL.WcbbAddList(12, "", "", "", "", 12, "张三", "", "N", "", "", "", "", city));
            Assert.Equal(0, ProcessDAL.QjsP(501, "同意", "通过", city));
            // Each call sends one command even on failure, and none of the three retries.
            Assert.Equal(3, db.Requests.Count);
        }
    }
}
