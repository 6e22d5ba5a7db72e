/*
 * Tests for publishing focus campaigns with FocusDAL.pubFocus and for the campaign queries.
 * Publishing first runs a batch that returns the new campaign id, or -2 when one already exists in
 * the window. It then inserts one JApi_FocusSum row per "house~build" entry, adds per-house sort
 * calls for some versions, and fans out with one JApi_FocusRecever insert. A failed house or
 * fan-out step deletes the campaign and returns 0.
 */
using System.Linq;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J25_FocusTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// Houses are given as "HouseID~BuildID" entries separated by '|'. The trailing '|' in
        /// "11~3|12~4|" adds no extra insert.
        /// </summary>
        int Publish(string houses, string version = "remy")
        {
            db.On("declare @focusId int = -1").Table(new[] { "id" }, new object[] { 42 });
            db.On("SysVersionName").Table(new[] { "VersionName" }, new object[] { version });
            return FocusDAL.pubFocus(7, "李经理", "2026-12-01 00:00:00", "2026-12-31 23:59:59", city, houses, 30);
        }

        [Theory]
        [InlineData("zalrovel", 2)]
        [InlineData("remy", 0)]
        public void pubFocus_inserts_a_row_per_house_and_fans_out_by_duty(string version, int sorts)
        {
            Assert.Equal(42, Publish("11~3|12~4|", version));

            Request open = db.Last("declare @focusId int = -1");
            Assert.Equal(new object[] { "2026-12-01 00:00:00", "2026-12-31 23:59:59", "李经理", 7 }, new[] { "@beginTime", "@endTime", "@Creater", "@CreaterID" }.Select(p => open[p]));
            var houses = db.Requests.Where(r => r.Text != null && r.Text.StartsWith("insert into JApi_FocusSum")).Select(r => (r["@HouseID"], r["@BuildID"], r["@FocusID"]));
            Assert.Equal(new (object, object, object)[] { ("11", "3", 42), ("12", "4", 42) }, houses);
            var sort = db.Requests.Where(r => r.Procedure == "Usp_INSERT_HouseSortElement").ToList();
            Assert.Equal(sorts, sort.Count);
            Assert.All(sort, r => Assert.Equal((3, "0"), (r["@Type"], r["@JJRate"])));
            // Take(sorts) trims the expected ids to the number of sort calls, so for "remy" the
            // expected list is empty.
            Assert.Equal(new[] { "11", "12" }.Take(sorts), sort.Select(r => r["@HouseID"]));
            Request fan = db.Last("insert into JApi_FocusRecever");
            Assert.Equal(new object[] { 7, 42, 30 }, new[] { "@EmplID", "@FocusID", "@DeptID" }.Select(p => fan[p]));
            Assert.Null(db.Last("delete from JApi_Focus"));
        }

        /// <summary>
        /// "12" has no build part, which fails the house step. The second case fails the fan-out
        /// instead. Both end with the delete of campaign 42.
        /// </summary>
        [Theory]
        [InlineData("11~3|12", false)]
        [InlineData("11~3", true)]
        public void A_failed_house_or_department_step_deletes_the_campaign_and_returns_0(string houses, bool fanOutFails)
        {
            if (fanOutFails) db.On("insert into JApi_FocusRecever").Error("deadlock");
            Assert.Equal(0, Publish(houses));
            Assert.Equal(42, db.Last("delete from JApi_Focus where AutoID = @AutoID")["@AutoID"]);
        }

        [Fact]
        public void A_failed_sort_call_is_only_logged()
        {
            // A sort error does not stop the publish: the fan-out still runs and the campaign is
            // kept.
            StandIn.InRequest();
            db.On("Usp_INSERT_HouseSortElement").Error("no such procedure");
            Assert.Equal(42, Publish("11~3", "zalrovel"));
            Assert.NotNull(db.Last("insert into JApi_FocusRecever"));
            Assert.Null(db.Last("delete from JApi_Focus"));
        }

        [Fact]
        public void A_second_campaign_in_the_window_returns_minus_2_and_inserts_nothing()
        {
            db.On("declare @focusId int = -1").Table(new[] { "id" }, new object[] { -2 });
            // When the opening batch answers -2, pubFocus returns it and sends nothing more.
            Assert.Equal(-2, FocusDAL.pubFocus(7, "李经理", "2026-12-01 00:00:00", "2026-12-31 23:59:59", city, "11~3", 30));
            Assert.Single(db.Requests);
        }

        [Fact]
        public void The_house_lists_check_each_campaign_house_against_its_own_building()
        {
            db.On("from House as h").Table(new[] { "HouseID", "HouseNo" }, new object[] { 11, "FY-11" });
            Assert.Equal(11, FocusDAL.getFocusHouseList(30, city, 7).Single().HouseID);
            Assert.Equal(11, FocusDAL.getJLHouseList(7, city, 42).Single().HouseID);
            // Every list query must match each campaign house to its own building through
            // JApi_FocusSum.BuildID.
            Assert.All(db.Requests, r => Assert.Contains("d.EmplID = @EmplID and b.BuildID = JApi_FocusSum.BuildID)", r.Text));
        }

        [Theory]
        [InlineData(42, 1)]
        [InlineData(0, 0)]
        public void getMainFocusInfo_shows_the_department_campaign_when_one_is_left(int found, int shown)
        {
            // The id is read from the first, unnamed column. 42 means a campaign exists and 1 is
            // returned, while 0 returns 0.
            db.On("from JApi_FocusRecever").Table(new[] { "" }, new object[] { found });
            Assert.Equal(shown, FocusDAL.getMainFocusInfo(30, city, out int focusID, 7));
            Assert.Equal(found, focusID);
            Request q = db.Last("from JApi_FocusRecever");
            Assert.Equal((30, 7), (q["@DeptID"], q["@CreaterID"]));
        }
    }
}
