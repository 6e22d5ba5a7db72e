/*
 * Tests for new-house reporting through XinfangBaobeiDAL and for the messages it sends through the
 * gateway. AddBaobei uses the named consultant if one is given. Otherwise it walks the building's
 * consultant list from a per-building pointer. It then looks up the consultant's department and
 * phone, inserts the report, inserts a push row, and sends a message unless isTest is "1".
 * SelectReport checks a report's phones against the building. NewBaobeiqueren moves a
 * comma-separated set of reports to step 2 and notifies each report's agents.
 */
using System.Linq;
using System.Web;
using ApiModel;
using MessageGateway;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J09_ReportTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly GatewayStandIn gw = StandIn.ResetGateway();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// Scripts the queries AddBaobei sends: the building's consultant ids, the consultant's
        /// department and phone, the consultant's im_id, the report insert (which returns the new
        /// id in a decimal count column), and the push insert.
        /// </summary>
        void Consultants(params string[] ids)
        {
            db.On("from BuildEmpl").Table(new[] { "EmplId" }, ids.Select(i => new object[] { i }).ToArray());
            db.On("select DeptID,Phone from Employee").Table(new[] { "DeptID", "Phone" }, new object[] { 31, "13900000031" });
            db.On("select * from Employee").Table(new[] { "EmplID", "im_id" }, new object[] { "x", "im-zc" });
            db.On("insert into Japi_NewHouseReport").Table(new[] { "count" }, new object[] { 77m });
            db.On("insert into Japi_NewHousePushList").Rows(1);
        }

        [Fact]
        public void AddBaobei_with_a_named_consultant_inserts_the_report_pushes_to_him_and_returns_the_report_id()
        {
            Consultants();
            // With a named consultant, the department and phone come from this separate query
            // keyed by @zcid.
            db.On("AccoStatu='' AND Statu=''").Table(new[] { "DeptID", "Phone" }, new object[] { 31, "13900000031" });

            int id = XinfangBaobeiDAL.AddBaobei("链家", "12", "东湖花园", "张三", "13800000001", "", "", "", "", "501", "21", city,
                "王五", "王小五", "一店", "0", out string zcphone, zcid: "801", arrivetime: "2026-12-14", wylx: "住宅", emplid: 9);

            // The decimal 77m is returned as the int report id, and zcphone carries the
            // consultant's phone.
            Assert.Equal((77, "13900000031"), (id, zcphone));
            Request report = db.Last("insert into Japi_NewHouseReport");
            // DeptID 31 is sent as the string "31", while emplid stays the int 9.
            Assert.Equal(new object[] { "12", "13800000001", "801", "31", "2026-12-14", 9 },
                new[] { "@buildid", "@custel1", "@zcid", "@zcdeptid", "@arrivetime", "@emplid" }.Select(p => report[p]));
            Assert.Equal("801", db.Last("AccoStatu=''")["@zcid"]);
            Assert.Equal("801", db.Last("select * from Employee")["@emplid"]);
            Request push = db.Last("insert into Japi_NewHousePushList");
            Assert.Equal((77, "经纪人【王五】已成功报备客户【张三】，请核查！", "801"), (push["@reportid"], push["@pushinfo"], push["@zcid"]));
            // A named consultant leaves the building pointer table untouched.
            Assert.DoesNotContain(db.Requests, r => r.Text != null && r.Text.Contains("Japi_BuildZC"));

            GatewayRequest sent = Assert.Single(gw.Requests);
            var q = HttpUtility.ParseQueryString(sent.Query);
            Assert.Equal(("GET", "/rc/sendsysmsg"), (sent.Method, sent.Path));
            // The message goes from sender 10000 to the consultant's im_id, with the report id and
            // nowsetp "1" in the extra JSON.
            Assert.Equal(new[] { "10000", "im-zc", "经纪人【王五】已成功报备客户【张三】，请核查！", "{\"reportId\":77,\"nowsetp\":\"1\"}" },
                new[] { q["sendid"], q["receiveid"], q["sendmsg"], q["extra"] });
        }

        /// <summary>
        /// The rows trace the rotation over consultants 11, 12 and 13. With no pointer row the
        /// first id, 11, is inserted as the pointer. Pointer 12 moves to 13. Pointer 13 wraps to
        /// 11, and 99, which is not in the list, also falls back to 11.
        /// </summary>
        [Theory]
        [InlineData(null, "0", "11", "insert into Japi_BuildZC")]
        [InlineData("12", "0", "13", "update Japi_BuildZC")]
        [InlineData("13", "1", "11", "update Japi_BuildZC")]
        [InlineData("99", "1", "11", "update Japi_BuildZC")]
        public void AddBaobei_without_a_consultant_takes_the_next_one_after_the_building_pointer(string pointer, string isTest, string next, string pointerSql)
        {
            Consultants("11", "12", "13");
            if (pointer != null)
                db.On("select * from Japi_BuildZC").Table(new[] { "BuildId", "ZCId" }, new object[] { 12, pointer });
            db.On(pointerSql).Rows(1);

            int result = XinfangBaobeiDAL.AddBaobei("链家", "12", "东湖花园", "张三", "13800000001", "", "", "", "", "501", "21", city,
                "王五", "王小五", "一店", isTest, out string zcphone);

            // On this path the result is 1, not the report id.
            Assert.Equal((1, "13900000031"), (result, zcphone));
            Assert.Equal((next, "12"), ((string)db.Last(pointerSql)["@zcid"], (string)db.Last(pointerSql)["@buildid"]));
            Assert.Equal(next, db.Last("select DeptID,Phone from Employee")["@zcid"]);
            Request report = db.Last("insert into Japi_NewHouseReport");
            Assert.Equal((next, "31"), (report["@zcid"], report["@zcdeptid"]));
            Assert.Equal((77, next), (db.Last("insert into Japi_NewHousePushList")["@reportid"], db.Last("insert into Japi_NewHousePushList")["@zcid"]));
            // isTest "1" suppresses the gateway message, while the database writes still happen.
            Assert.Equal(isTest == "0" ? 1 : 0, gw.Requests.Count);
        }

        [Fact]
        public void AddBaobei_returns_minus_2_and_writes_nothing_when_the_building_has_no_consultant()
        {
            Consultants();

            // An empty consultant list makes AddBaobei return -2 before it writes anything or
            // sends a message, and zcphone is set to "".
            Assert.Equal(-2, XinfangBaobeiDAL.AddBaobei("链家", "12", "东湖花园", "张三", "13800000001", "", "", "", "", "501", "21", city,
                "王五", "王小五", "一店", "0", out string zcphone));
            Assert.Equal("", zcphone);
            Assert.DoesNotContain(db.Requests, r => r.Text != null && r.Text.Contains("insert"));
            Assert.Empty(gw.Requests);
        }

        [Theory]
        [InlineData(1, 1)]
        [InlineData(0, 0)]
        public void SelectReport_flags_a_report_of_any_of_the_phones_on_the_building_and_names_the_matching_customer(int count, int flag)
        {
            db.On("select count(1)").Table(new[] { "counts" }, new object[] { count });
            db.On("select top(1)").Table(new[] { "CusTel1", "CusTel2", "CusTel3" }, new object[] { "13700000000", "13900000003", "" });

            // CusTel2 is empty, so SelectReport skips it.
            JJRReportList r = XinfangBaobeiDAL.SelectReport(new JJRReportList
            {
                BuildName = "12", CusName1 = "张三", CusTel1 = "13800000001", CusName2 = "", CusTel2 = "", CusName3 = "李四", CusTel3 = "13900000003"
            }, city);

            Request q = db.Last("select count(1)");
            // The non-empty phones are joined with commas and wrapped in leading and trailing
            // commas, so each one can be matched as a whole.
            Assert.Equal(("12", ",13800000001,13900000003,"), (q["@buildid"], q["@custel"]));
            Assert.Equal(flag, r.ReportID);
            // On a match, SelectReport reads the top row and puts the name and phone that match it
            // into CusName1 and CusTel1. Here the stored 13900000003 matches CusTel3, so the
            // result is 李四13900000003. With no match, both fields come back empty.
            Assert.Equal(count == 1 ? "李四13900000003" : "", r.CusName1 + r.CusTel1);
            // The top(1) query runs only when the count is 1.
            Assert.Equal(count, db.Requests.Count(x => x.Text.Contains("select top(1)")));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void NewBaobeiqueren_moves_each_report_to_step_2_and_notifies_its_agents_skipping_and_reporting_failed_ids(bool fails)
        {
            var update = db.On("set Step = 2,NowStep = '待报备'").Rows(1);
            // A failed update does not stop the loop, so both ids are still attempted and the
            // method returns 0.
            if (fails) update.Error("deadlock");
            db.On("select EmplID,BuildName").Table(new[] { "EmplID", "BuildName", "CusName1", "DeptName" }, new object[] { "7,8", "东湖花园", "张三", "一店" });
            db.On("select * from Employee").Table(new[] { "EmplID", "im_id" }, new object[] { "7", "im-7" });
            db.On("insert into Japi_NewHousePushList").Rows(1);

            Assert.Equal(fails ? 0 : 1, XinfangBaobeiDAL.NewBaobeiqueren("31,32", "801", city));

            Assert.Equal(new[] { "31", "32" }, db.Requests.Where(r => r.Text.Contains("Step = 2")).Select(r => r["@bbid"]));
            var pushes = db.Requests.Where(r => r.Text.Contains("Japi_NewHousePushList")).ToList();
            // A push row is written only for a report whose update succeeded, and it carries the
            // agent list "7,8" as a whole.
            Assert.Equal(fails ? new object[0] : new object[] { "31", "32" }, pushes.Select(r => r["@reportid"]));
            // Four messages means one per agent for each of the two reports.
            Assert.Equal(fails ? 0 : 4, gw.Requests.Count);
            if (!fails)
                Assert.Equal(("您在【东湖花园】报备的客户【张三】状态已更新至【待报备】", "7,8"), (pushes[0]["@pushinfo"], pushes[0]["@toemplid"]));
        }
    }
}
