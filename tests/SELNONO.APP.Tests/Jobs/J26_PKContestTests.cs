/*
 * Tests for the contest procedures: statistics, receivables, application display and submission.
 * Each procedure returns several result sets, and the data-access code splits them into the return
 * list and out parameters by position and by the kind requested. The return value of
 * Proc_HY_Statistical and Proc_HY_Receivables reaches the caller as kind, and that of
 * Proc_HY_ApplyShow reaches it through its kind out parameter.
 */
using System.Collections.Generic;
using System.Linq;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J26_PKContestTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// Column sets shared by the statistics and encouragement result sets.
        /// </summary>
        static readonly string[] Stat = { "DeptName", "ApplyLevel", "Num", "TargetScore", "EncourageID" };
        static readonly string[] Encourage = { "EncourageID", "TargetScore", "ApplyLevel" };

        /// <summary>
        /// Fixes employee 7 and the date "2026-11-30", so each test varies only the search kind.
        /// </summary>
        IList<StatisticalListModel> Statistics(int searchKind, out IList<StatisticalListModel> nd, out int kind, out IList<EncourageListModel> yd, out IList<EncourageListModel> ndEnc, out IList<DyStatisticalModel> dy, out string now) =>
            CommonDAL.getStatisticalList(7, out nd, out kind, out yd, out ndEnc, searchKind, "2026-11-30", out dy, out now, city);

        [Fact]
        public void getStatisticalList_groups_each_department_into_personal_and_store_entries()
        {
            // For kind 1 there are four result sets: yearly statistics, the next period's
            // statistics, yearly encouragements and the next period's encouragements.
            db.On("Proc_HY_Statistical").Return(2)
                .Table(Stat, new object[] { "东湖店", 1, 3, "50万", 11 }, new object[] { "东湖店", 2, 1, "200万", 12 }, new object[] { "西湖店", 4, 2, "80万", 13 }, new object[] { "西湖店", 3, 1, "300万", 14 })
                .Table(Stat, new object[] { "南湖店", 2, 5, "500万", 21 })
                .Table(Encourage, new object[] { 11, "50万", 1 })
                .Table(Encourage, new object[] { 21, "500万", 2 }, new object[] { 22, "800万", 3 });

            var yearly = Statistics(1, out var nd, out int kind, out var yd, out var ndEnc, out var dy, out string now);

            Request q = db.Last("Proc_HY_Statistical");
            Assert.Equal((7, 1, "2026-11-30"), (q["@EmplID"], q["@Kind"], q["@LastTime"]));
            Assert.Equal(2, kind);
            // Rows are grouped by DeptName. In this data, levels 1 and 4 land in grlist and levels
            // 2 and 3 in dzlist, giving 东湖店 11 over 12 and 西湖店 13 over 14.
            Assert.Equal(new[] { ("东湖店", "11", "12"), ("西湖店", "13", "14") },
                yearly.Select(g => (g.DeptName, string.Join(",", g.grlist.Select(s => s.EncourageID)), string.Join(",", g.dzlist.Select(s => s.EncourageID)))));
            Assert.Equal(("南湖店", 0, 5), (nd.Single().DeptName, nd[0].grlist.Count, nd[0].dzlist.Single().Num));
            Assert.Equal(11, yd.Single().EncourageID);
            Assert.Equal(new[] { 21, 22 }, ndEnc.Select(e => e.EncourageID));
            // In kind 1 the time stays "" and the monthly list is empty.
            Assert.Equal(("", 0), (now, dy.Count));
        }

        [Fact]
        public void getStatisticalList_by_month_reads_the_time_and_the_counts()
        {
            // For kind 2 the first set gives the current time, the second the monthly counts and
            // the third the encouragements. The yearly lists come back empty.
            db.On("Proc_HY_Statistical").Table(new[] { "NowTime" }, new object[] { "2026-12-01 10:00" })
                .Table(new[] { "Num", "EncourageID" }, new object[] { 6, 11 }, new object[] { 2, 12 })
                .Table(Encourage, new object[] { 11, "50万", 1 });

            var list = Statistics(2, out var nd, out _, out var yd, out var ndEnc, out var dy, out string now);

            Assert.Equal("2026-12-01 10:00", now);
            Assert.Equal(new[] { (6, 11), (2, 12) }, dy.Select(d => (d.Num, d.EncourageID)));
            Assert.Equal(11, yd.Single().EncourageID);
            Assert.Empty(ndEnc);
            Assert.Empty(list);
            Assert.Empty(nd);
        }

        [Fact]
        public void getWaitReceivablesList_sums_paid_and_unpaid_entries_into_the_message()
        {
            // The second set holds counts with a paid flag. Here the total is 3 + 2 + 1 = 6, paid
            // is 2 and unpaid is 3 + 1 = 4, which the message reports.
            db.On("Proc_HY_Receivables").Return(1).Output("@iPages", 3)
                .Table(new[] { "ApplyID", "EmplName", "ApplyNum", "IsPayFor" }, new object[] { 101, "张三", 2, 0 })
                .Table(new[] { "IsPayFor", "Num" }, new object[] { 0, 3 }, new object[] { 1, 2 }, new object[] { 0, 1 });

            var list = CommonDAL.getWaitReceivablesList(7, 8, 30, out int kind, out string msg, 2, out int pages, city);

            Request q = db.Last("Proc_HY_Receivables");
            Assert.Equal(new object[] { 7, 8, 30, 2 }, new[] { "@EmplID", "@PowerEmplID", "@PowerDeptID", "@iNowPage" }.Select(p => q[p]));
            Assert.Equal("共有6条信息，已付款<em>2</em>条，未付款<i>4</i>条", msg);
            // kind is the return value 1, and pages comes from the @iPages output.
            Assert.Equal((1, 3), (kind, pages));
            Assert.Equal((101, "张三", 2), (list.Single().ApplyID, list[0].EmplName, list[0].ApplyNum));
        }

        /// <summary>
        /// The first set always fills month. For kind 3, sets two to four give the year, champion
        /// and half-year times, and the lists stay empty.
        /// </summary>
        [Theory]
        [InlineData(3, 0)]
        [InlineData(1, 5)]
        [InlineData(1, 0)]
        public void getApplyShow_maps_the_tables_by_contest_kind_and_main_id(int hyKind, int mainId)
        {
            string[] time = { "CategoryID", "StartTime", "EndTime" };
            db.On("Proc_HY_ApplyShow").Return(4)
                .Table(time, new object[] { 1, "2026-12-01", "2026-12-10" })
                .Table(new[] { "EncourageID", "TargetScore", "LevelDetail", "StartTime" }, new object[] { 11, "50万", 2, "2026-01-01" })
                .Table(new[] { "EncourageID", "ApplyNum", "StartTime" }, new object[] { 12, 3, "2026-06-01" })
                .Table(new[] { "DeptID", "DeptName", "StartTime" }, new object[] { 30, "东湖店", "2026-07-01" });

            var list = CommonDAL.getApplyShow(7, 30, out int kind, hyKind, out var month, out var year, out var champion, out var half,
                out var has, "店长", 2, out var depts, mainId, out var update, city);

            Request q = db.Last("Proc_HY_ApplyShow");
            Assert.Equal(new object[] { 7, hyKind, 30, "店长", 2, mainId }, new[] { "@EmplID", "@Kind", "@DeptId", "@DutyName", "@ApplyLevel", "@MainID" }.Select(p => q[p]));
            Assert.Equal((4, "2026-12-01"), (kind, month.StartTime));
            string[] seen = { year.StartTime, champion.StartTime, half.StartTime,
                string.Join(",", list.Select(l => l.EncourageID)), string.Join(",", update.Select(u => u.EncourageID)),
                string.Join(",", has.Select(h => h.EncourageID)), string.Join(",", depts.Select(d => d.DeptName)) };
            // For other kinds, those three times stay null. The second set fills list when mainId
            // is 0 and update otherwise, the third fills has, and the fourth gives the
            // departments.
            string[] expected = hyKind == 3 ? new[] { "2026-01-01", "2026-06-01", "2026-07-01", "", "", "", "" }
                : new[] { null, null, null, mainId == 0 ? "11" : "", mainId == 0 ? "" : "11", "12", "东湖店" };
            Assert.Equal(expected, seen);
        }

        [Fact]
        public void SubmitApply_returns_the_procedure_code()
        {
            // SubmitApply returns the procedure's code unchanged, negative values included.
            db.On("Proc_HY_AddApply").Return(-3);
            Assert.Equal(-3, CommonDAL.SubmitApply(7, 30, 2, 1, 12, 5, 11, 1, "张三", "东湖店", 0, 1, city));
            Request q = db.Last("Proc_HY_AddApply");
            Assert.Equal(new object[] { 7, 30, 2, 1, 12, 5, 11, 1, "张三", "东湖店", 1 },
                new[] { "@EmplID", "@DeptID", "@ApplyNum", "@ZuApplyNum", "@ZuEncourageID", "@CategoryID", "@EncourageID", "@Kind", "@EmplName", "@DeptName", "@IsSq" }.Select(p => q[p]));
        }
    }
}
