/*
 * Tests the appointment DALs. YuyueEditDAL adds, reads, audits and reschedules appointments, and
 * BookManagerDAL lists, approves and reports on them. The three rows in Rows are shared by every
 * list reply. Slots holds the time-range text each row's start and end codes should produce, and
 * Slot(i) builds the BookTime string expected for row i. Status columns that come back empty are
 * expected to show the default "未管理" and "未审批" labels.
 */
using System;
using System.Linq;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J31_AppointmentTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");
        /// <summary>
        /// Per row: codes (0, 0) give "08:00-12:00", (1, 0) give "12:01-18:00" and (15, 15) give
        /// "15:30:00".
        /// </summary>
        static readonly string[] Slots = { "08:00-12:00", "12:01-18:00", "15:30:00" };
        static readonly string[] Cols = { "id", "OrderDate", "OrderDateTimeStart", "orderDateTimeEnd", "bookTime", "customerName", "type", "typeca",
                                          "overStatu", "sprName", "statu", "bookname", "bookMoney", "houseInfo", "overDetail", "sprOpinion" };
        /// <summary>
        /// Row 0 has empty overStatu and statu, to check the default labels. Its houseInfo has a
        /// leading and a trailing comma, to check trimming.
        /// </summary>
        static readonly object[][] Rows =
        {
            new object[] { "11", "2026-12-20", "0", "0", "2026-12-10", "张三", "售", "带看", "", "李四", "", "王五", "100", ",东湖1栋,", "好", "同意" },
            new object[] { "12", "2026-12-21", "1", "0", "2026-12-11", "赵六", "租", "带看", "已带看", "李四", "同意", "王五", "50", "西湖,2栋", "", "" },
            new object[] { "13", "2026-12-22", "15", "15", "2026-12-12", "钱七", "售", "dz", "已带看", "李四", "同意", "王五", "70", "南湖", "", "" },
        };

        /// <summary>
        /// Expected BookTime text built from the row's OrderDate and its time-range text.
        /// </summary>
        static string Slot(int i) => "预约日期【" + Rows[i][1] + "】 时间范围【" + Slots[i] + "】";

        [Fact]
        public void AddYuyue_for_tomorrow_sends_the_appointment_and_returns_the_rows_affected()
        {
            // AddYuyue returns the number of rows the insert affects, scripted here as 1.
            db.On("Proc_AddBookInfo").Rows(1);
            string day = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");

            Assert.Equal(1, YuyueEditDAL.AddYuyue("7", "301", "501", "H0501", "东湖 3室", "100", "售", "看房", day, "0", "0", "7", city));

            Request q = db.Last("Proc_AddBookInfo");
            // @bookTime is sent as an empty string.
            Assert.Equal(("7", "301", "501", "H0501", "东湖 3室", "100", "", "售", "看房", day, "0", "0"),
                (q["@userid"], q["@customerID"], q["@houseID"], q["@houseNo"], q["@houseInfo"], q["@bookMoney"], q["@bookTime"], q["@type"], q["@memo"], q["@OrderDate"], q["@OrderDateTimeStart"], q["@OrderDateTimeEnd"]));
        }

        [Fact]
        public void AddYuyue_for_today_returns_minus_3_and_sends_nothing()
        {
            // A date of today is rejected with -3 before any request is made, so the recorder
            // stays empty.
            Assert.Equal(-3, YuyueEditDAL.AddYuyue("7", "301", "501", "H0501", "x", "100", "售", "", DateTime.Today.ToString("yyyy-MM-dd"), "0", "0", "7", city));
            Assert.Empty(db.Requests);
        }

        [Fact]
        public void Yuyuexiangqing_and_YuyueAudit_send_the_appointment_keys()
        {
            db.On("Proc_FindSingleBook").Table(new[] { "id" }, new object[] { 11 }, new object[] { 12 });
            // A null type is sent as an empty @type, and this overload's exec text has no @eid.
            Assert.Equal(new[] { 11, 12 }, YuyueEditDAL.Yuyuexiangqing("11", null, "售", city).Select(y => y.id));
            Assert.Equal(("exec Proc_FindSingleBook @yyid,@type,@ca", "11", "", "售"), (db.Last().Text, db.Last()["@yyid"], db.Last()["@type"], db.Last()["@ca"]));
            Assert.Equal(2, YuyueEditDAL.Yuyuexiangqing("11", "dz", "租", null, city).Count);
            // The overload with an employee id adds @eid to the exec text and sends a null id as
            // an empty string.
            Assert.Equal(("exec Proc_FindSingleBook @yyid,@type,@ca,@eid", "dz", ""), (db.Last().Text, db.Last()["@type"], db.Last()["@eid"]));

            db.On("PROC_Audit").Rows(1);
            Assert.Equal(1, YuyueEditDAL.YuyueAudit("agent", "11", "同意", "13800000000", "售", "带看", city));
            Request q = db.Last("PROC_Audit");
            Assert.Equal(("agent", "11", "同意", "13800000000", "售", "带看"), (q["@yy"], q["@id"], q["@check"], q["@te"], q["@typeca"], q["@type"]));
        }

        /// <summary>
        /// Type "带看" selects the agentBook tables and "dz" the dzBook tables. "租" selects Rent and
        /// "售" selects Sale, and the key column is the table name followed by ID.
        /// </summary>
        [Theory]
        [InlineData("带看", "租", "update agentBookRent set OrderDateTimeEnd = @syrq where agentBookRentID = @yyid")]
        [InlineData("带看", "售", "update agentBookSale set OrderDateTimeEnd = @syrq where agentBookSaleID = @yyid")]
        [InlineData("dz", "租", "update dzBookRent set OrderDateTimeEnd = @syrq where dzBookRentID = @yyid")]
        [InlineData("dz", "售", "update dzBookSale set OrderDateTimeEnd = @syrq where dzBookSaleID = @yyid")]
        public void Yyrqsy_updates_the_table_of_the_source_and_the_deal(string type, string zushou, string sql)
        {
            db.On("set OrderDateTimeEnd").Rows(1);
            Assert.Equal(1, YuyueEditDAL.Yyrqsy("11", "2026-12-30", city, zushou, type));
            Assert.Equal((sql, "2026-12-30", "11"), (db.Last().Text, db.Last()["@syrq"], db.Last()["@yyid"]));
        }

        [Fact]
        public void getBookList_lists_the_own_appointments_with_their_time_slots_and_statuses()
        {
            db.On("PROC_GetBookInfo").Table(Cols, Rows);
            var list = BookManagerDAL.getBookList(7, city);

            Request q = db.Last("PROC_GetBookInfo");
            // The own-appointment list always sends type 1 and zeros for @empOrdept and @edid.
            Assert.Equal((7, 1, 0, 0), (q["@userid"], q["@type"], q["@empOrdept"], q["@edid"]));
            Assert.Equal(new[] { Slot(0), Slot(1), Slot(2) }, list.Select(b => b.BookTime));
            Assert.Equal(("11", "11", "2026-12-10", "张三", "售", "带看", "李四"), (list[0].ID, list[0].workid, list[0].CreateTime, list[0].CustomerName, list[0].DealType, list[0].Kind, list[0].Spr));
            // An empty overStatu shows as "未管理", and other values pass through unchanged.
            Assert.Equal(new[] { "未管理", "已带看", "已带看" }, list.Select(b => b.ManagerStatu));
            Assert.Equal(new[] { "未审批", "同意", "同意" }, list.Select(b => b.SpStatu));
        }

        [Fact]
        public void getSpList_asks_for_type_kind_plus_2_and_trims_the_house_info()
        {
            db.On("PROC_GetBookInfo").Table(Cols, Rows);
            var list = BookManagerDAL.getSpList(7, 1, city);

            // The approval list sends kind + 2 as @type, so kind 1 becomes 3.
            Assert.Equal(3, db.Last("PROC_GetBookInfo")["@type"]);
            Assert.Equal(new[] { Slot(0), Slot(1), Slot(2) }, list.Select(b => b.BookTime));
            // Leading and trailing commas are trimmed from the house info, and an inner comma is
            // kept.
            Assert.Equal(new[] { "东湖1栋", "西湖,2栋", "南湖" }, list.Select(b => b.HouseInfo));
            Assert.Equal(("11", "王五", "100", "带看", "售"), (list[0].ID, list[0].Creater, list[0].Acount, list[0].Kind, list[0].DealType));
        }

        [Fact]
        public void getTjList_builds_the_five_summary_rows_from_the_first_row()
        {
            string[] sets = { "zr", "jr", "jrUn", "mr" };
            string[] ends = { "dkz", "dks", "cjz", "cjs", "cjtoal", "cyjz", "cyjs", "qcf" };
            string[] month = { "monthDKzs", "monthDKs", "monthCJz", "monthCJs", "monthCJtoal", "monthCYJz", "monthCYJs", "monthqcf" };
            // Four prefix sets times eight endings, plus the month group, make five groups of
            // eight columns.
            string[][] cols = sets.Select(s => ends.Select(e => s + e).ToArray()).Concat(new[] { month }).ToArray();
            string[] all = cols.SelectMany(c => c).ToArray();
            // The first row holds each column's own name as its value, so every mapped field can
            // be traced back to its column. The second row of "x" must be ignored.
            db.On("PROC_GetBookInfoReport").Table(all, all.Cast<object>().ToArray(), all.Select(c => (object)"x").ToArray());

            var list = BookManagerDAL.getTjList(7, 1, 30, "2026-12-01", "2026-12-31", city);

            Request q = db.Last("PROC_GetBookInfoReport");
            // The report always sends type 4 and @InArea 0.
            Assert.Equal((7, 4, 1, 30, "2026-12-01", "2026-12-31", 0), (q["@userid"], q["@type"], q["@empOrdept"], q["@edid"], q["@StartDateTime"], q["@EndDateTime"], q["@InArea"]));
            Assert.Equal(new[] { "预约", "已审核", "未处理", "已实现", "未实现" }, list.Select(t => t.Statu));
            // Each of the five summary rows takes its group's eight values, in order, from the
            // first row only.
            Assert.Equal(cols, list.Select(t => new[] { t.DKZL, t.DKMM, t.CJZL, t.CJMM, t.SY, t.CYJZL, t.CYJMM, t.QCF }));

            db.On("PROC_GetBookInfoReport").Table(all);
            // A table with headers but no rows gives an empty list instead of five empty
            // summaries.
            Assert.Empty(BookManagerDAL.getTjList(7, 1, 30, "2026-12-01", "2026-12-31", city));
        }

        [Theory]
        [InlineData(3, "100")]
        [InlineData(4, "100")]
        [InlineData(99, "100")]
        [InlineData(2, "")]
        public void getTjDetail_sends_statu_and_kind_and_gives_the_amount_only_for_kinds_3_4_and_99(int kind, string amount)
        {
            db.On("Proc_BookDetailReport").Table(Cols, Rows);
            // Status 2 goes out as @type and kind goes out as @ca.
            var list = BookManagerDAL.getTjDetail(7, 1, 30, "2026-12-01", "2026-12-31", 2, kind, city);

            Request q = db.Last("Proc_BookDetailReport");
            Assert.Equal((7, 2, kind, 1, 30, "2026-12-01", "2026-12-31", 0), (q["@userid"], q["@type"], q["@ca"], q["@empOrdept"], q["@edid"], q["@StartDateTime"], q["@EndDateTime"], q["@InArea"]));
            Assert.Equal(new[] { Slot(0), Slot(1), Slot(2) }, list.Select(b => b.BookTime));
            var d = list[0];
            // Row 0 shows the amount only for kinds 3, 4 and 99, and "" otherwise. It also shows
            // the default status labels and the comma-trimmed house info.
            Assert.Equal((amount, "好", "王五", "东湖1栋", "未管理", "李四", "未审批", "同意"), (d.Acount, d.Options, d.Creater, d.HouseInfo, d.ManagerStatu, d.Spr, d.SpStatu, d.SpOptions));
        }
    }
}
