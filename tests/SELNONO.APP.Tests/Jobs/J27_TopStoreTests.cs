/*
 * Tests DfdjDAL against the SqlServerStandIn fake server. Each test scripts replies with db.On,
 * keyed by a procedure name or a SQL fragment, then calls one DAL method. It then reads the
 * recorded requests back through db.Last or db.Requests to check the parameters, the built SQL
 * text and how the rows map to models. Several inputs contain a single quote, so the tests can
 * confirm that the quote is doubled wherever the DAL builds SQL text itself.
 */
using System;
using System.Linq;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J27_TopStoreTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so this reset runs before every test
        /// and db.Last never sees a request from an earlier test.
        /// </summary>
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// proc_Dfdj_Makeyj and both dated follow-up queries reply with this shared column list, so
        /// rows from all three map onto the same model.
        /// </summary>
        static readonly string[] Row = { "PdID", "DfdjID", "DfdjBID", "DzID", "Djid", "Djmc", "Zdmc", "Yj", "Ldrq", "Rdrq" };

        [Fact]
        public void A_store_registration_goes_to_proc_DfdjBm_Update_and_returns_its_code()
        {
            // submit_dfdj returns the value of the procedure's @re output parameter, so scripting
            // 1 here gives the expected 1.
            db.On("proc_DfdjBm_Update").Output("@re", 1);
            Assert.Equal(1, DfdjDAL.submit_dfdj("2026冬季PK", "一级", "12", 7, "东湖店", "30", "5", "王督导", "2026-12-01 10:00", "3", city));
            Request q = db.Last("proc_DfdjBm_Update");
            // The positional arguments map one-to-one onto these parameters in this order, so any
            // reorder in the DAL signature fails this check.
            Assert.Equal(new object[] { "2026冬季PK", "一级", "12", 7, "东湖店", "30", "5", "王督导", "2026-12-01 10:00", "3" },
                new[] { "@CategoryName", "@Djlb", "@Zq_DeptID", "@DzID", "@Zdmc", "@DeptID", "@CreaterID", "@Creater", "@CreaterTime", "@DjID" }.Select(p => q[p]));
        }

        [Fact]
        public void MakeYj_names_the_owners_recomputes_the_dated_rows_in_their_windows_and_sorts()
        {
            // The two undated rows have DzID 7 and 8, which produce the two Employee lookups
            // asserted below. The single "Where EmplID = " reply answers both lookups, so both
            // rows get the same DzName.
            db.On("proc_Dfdj_Makeyj").Table(Row, new object[] { 2, 1, 1, 7, 10, "甲", "东湖店", "5", "", "" }, new object[] { 1, 2, 1, 8, 11, "乙", "西湖店", "6", "", "" });
            db.On("Where EmplID = ").Table(new[] { "EmplID", "EmplName" }, new object[] { 7, "王督导" });
            db.On("and Ldrq <>''").Table(Row, new object[] { 1, 1, 2, 8, 20, "丙", "南湖店", "1", "2026-12-05", "" });
            db.On("and Rdrq <>''").Table(Row, new object[] { 3, 1, 1, 9, 30, "丁", "北湖店", "2", "", "2026-12-07 08:00" });
            db.On("proc_Dfdj_Makeyj_s").Output("@Yj", "9");

            var result = DfdjDAL.MakeYj("O'Neil杯", "一级", city);

            // The main procedure is expected to cover the current month, from its first day up to
            // today.
            string monthStart = DateTime.Now.ToString("yyyy-MM") + "-01", today = DateTime.Now.ToString("yyyy-MM-dd");
            Request main = db.Last("proc_Dfdj_Makeyj");
            Assert.Equal(new object[] { monthStart, today, "O'Neil杯", "一级" }, new[] { "@SDate", "@eDate", "@CategroyName", "@djlb" }.Select(p => main[p]));
            Assert.Equal(new[] { "Select * From [Employee] with (nolock) Where EmplID = 7", "Select * From [Employee] with (nolock) Where EmplID = 8" },
                db.Requests.Where(r => r.Text != null && r.Text.StartsWith("Select * From [Employee]")).Select(r => r.Text));
            // The apostrophe in the category name is doubled inside the SQL text the DAL builds
            // for the Ldrq query.
            Assert.Contains("where CategoryName = 'O''Neil杯' and  a.Djlb ='一级' and Ldrq <>''", db.Last("and Ldrq <>''").Text);
            var windows = db.Requests.Where(r => r.Procedure == "proc_Dfdj_Makeyj_s").Select(r => (r["@SDate"], r["@eDate"], r["@djID"]));
            // The Ldrq row gets a window from month start to its Ldrq date, with its Djid 20. The
            // Rdrq row gets a window from the day after its Rdrq date, with the time dropped,
            // through today, with Djid 30.
            Assert.Equal(new (object, object, object)[] { (monthStart, "2026-12-05", 20), ("2026-12-08", today, 30) }, windows);
            // Dated rows take Yj "9" from the proc_Dfdj_Makeyj_s output and keep a null DzName.
            // Undated rows keep their own Yj and get the employee name. The order is PdID first
            // (1, 1, 2, 3), and in the PdID 1 tie the Ldrq row comes before row 乙.
            Assert.Equal(new[] { ("丙", null, "9"), ("乙", "王督导", "6"), ("甲", "王督导", "5"), ("丁", null, "9") }, result.Select(r => (r.Djmc, r.DzName, r.Yj)));
        }

        [Fact]
        public void Get_Md_DeptID_finds_the_employee_in_the_city_database()
        {
            db.On("Select ParentID from [dbo].[Department]").Table(new[] { "ParentID" }, new object[] { 30 });
            // A different city database is passed here. The ParentID from the Department reply is
            // what comes back.
            Assert.Equal(30, DfdjDAL.Get_Md_DeptID(7, "一级", StandIn.City("cdremy")));
            // The department query ends with a subquery that looks up the employee's DeptID.
            Assert.EndsWith("(SELECT DeptID  FROM [dbo].[Employee] with (nolock) where EmplID =7)", db.Last().Text);
        }

        [Fact]
        public void Ge_GetDfdjCQ_escapes_its_filters_and_sorts_by_draw_order_then_names()
        {
            // The expected order s4, s2, s3, s1 follows from sorting by PdID, then Djmc, then
            // Zdmc. The PdID 1 rows come first, B comes before C, and within the two C rows s2
            // comes before s3.
            db.On("From [DfdjA] A left join").Table(new[] { "PdID", "Djmc", "Zdmc", "DzName" },
                new object[] { 2, "A", "s1", "王" }, new object[] { 1, "C", "s3", "李" }, new object[] { 1, "C", "s2", "赵" }, new object[] { 1, "B", "s4", "钱" });

            var list = DfdjDAL.Ge_GetDfdjCQ("O'Neil杯", "一'级", city);

            // Both filters have their quotes doubled, including the one inside the level value.
            Assert.Contains("where A.CategoryName ='O''Neil杯'  and A.Djlb ='一''级'", db.Last("From [DfdjA] A left join").Text);
            Assert.Equal(new[] { "s4", "s2", "s3", "s1" }, list.Select(l => l.Zdmc));
        }

        /// <summary>
        /// Each case keys its reply on the exact SQL expected. A query built any other way gets no
        /// row, and Single() then throws.
        /// </summary>
        [Theory]
        [InlineData("", "Select DzID,Zdmc From DfdjA  Where CategoryName ='O''Neil杯' AND Djlb ='一级' and Zt =''")]
        [InlineData("5", "Where A.CategoryName ='O''Neil杯' AND A.Djlb ='一级' AND A.CreaterID='5' and A.Zt =''")]
        public void Get_Dfdj_Detail_lists_every_store_or_only_the_creators_draws(string empId, string sql)
        {
            db.On(sql).Table(new[] { "DzID", "Zdmc", "DjID" }, new object[] { 7, "东湖店", 3 });
            var list = DfdjDAL.Get_Dfdj_Detail("O'Neil杯", "一级", empId, city);
            Assert.Equal((7, "东湖店", 3), (list.Single().DzID, list[0].Zdmc, list[0].DjID));
        }

        [Fact]
        public void Duplicate_store_check_escapes_its_filters_and_counts()
        {
            db.On("from DfdjA Where CategoryName").Table(new[] { "Rows" }, new object[] { 2 });
            // The store ID contains single quotes. The asserted SQL shows every quote doubled, so
            // the whole ID stays one string literal in the DzID comparison.
            Assert.Equal(2, DfdjDAL.Get_HaveDzID("7' or '1'='1", "O'Neil杯", "一级", city));
            Assert.Equal("Select Count(*) Rows from DfdjA Where CategoryName='O''Neil杯' AND Djlb ='一级' and DzID ='7'' or ''1''=''1'", db.Last("from DfdjA").Text);
        }
    }
}
