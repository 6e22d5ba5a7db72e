/*
 * Tests DOCDAL's work-log calls. Proc_DOC_Add records one entry and returns the procedure's return
 * value. Proc_DOC_Search pages through entries, and seeKind decides whether its single result
 * table fills the caller's own list, the team list or neither.
 */
using System.Linq;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J29_WorkLogTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void DocOperate_sends_the_log_entry_and_returns_the_procedure_code()
        {
            // Return sets the procedure's return value, and DocOperate passes that value straight
            // back.
            db.On("Proc_DOC_Add").Return(1);
            Assert.Equal(1, DOCDAL.DocOperate("今日带看2组", 7, "张三", "很好", 5, "王店长", 2, 88, city));
            Request q = db.Last("Proc_DOC_Add");
            Assert.Equal(new object[] { "今日带看2组", 7, "张三", "很好", 5, "王店长", 2, 88 },
                new[] { "@UGC", "@EmplID", "@EmplName", "@Yelp", "@YEmplID", "@YEmplName", "@OperateKind", "@DOCID" }.Select(p => q[p]));
        }

        [Theory]
        [InlineData(1, 1, 0)]
        [InlineData(2, 0, 1)]
        [InlineData(3, 0, 0)]
        public void loadDocList_fills_the_own_list_for_seeKind_1_and_the_team_list_for_2(int seeKind, int own, int team)
        {
            db.On("Proc_DOC_Search").Output("@iPages", 4)
                .Table(new[] { "DOCID", "UGC", "EmplName", "CreateTime" }, new object[] { 88, "今日带看2组", "张三", "2026-12-01 18:00" });

            // Argument order differs from parameter order: 3 is @FirstLoadTimeLimit, 20 is
            // @iRecords and 2 is @iNowPage, as asserted below.
            var self = DOCDAL.loadDocList(seeKind, 7, "2026-12-01", "2026-12-31", 30, 5, 3, 20, 2, out int pages, out var teamList, city);

            Request q = db.Last("Proc_DOC_Search");
            Assert.Equal(new object[] { seeKind, 7, "2026-12-01", "2026-12-31", 30, 5, 20, 2, 3 },
                new[] { "@SeeKind", "@EmplID", "@BeginTime", "@EndTime", "@DeptID", "@LoginEmplID", "@iRecords", "@iNowPage", "@FirstLoadTimeLimit" }.Select(p => q[p]));
            // Traced by case: seeKind 1 puts the row in the own list, 2 puts it in the team list,
            // and 3 fills neither. @iPages comes back as 4 every time.
            Assert.Equal((4, own, team), (pages, self.Count, teamList.Count));
            Assert.All(self, s => Assert.Equal(("今日带看2组", "2026-12-01 18:00"), (s.UGC, s.CreateTime)));
            Assert.All(teamList, t => Assert.Equal((88, "今日带看2组", "张三"), (t.DOCID, t.UGC, t.EmplName)));
        }
    }
}
