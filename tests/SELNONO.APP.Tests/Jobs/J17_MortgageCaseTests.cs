/*
 * Exercises the mortgage-case calls of Ajqz_ZCCDAL and MopanDAL: creating or updating a case,
 * adding status rows, listing field changes from history, reading one case and its reminders, and
 * paging the open cases. Insert and update send different parameters. Several methods put numbers
 * straight into the SQL text rather than into parameters, and the assertions on q.Text check
 * these.
 */
using System.Linq;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J17_MortgageCaseTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        int AddAjxx(string ajid, string lm) => Ajqz_ZCCDAL.AddAjxx("31", "赵六", ajid, "", "卖方甲", "卖方甲", "13800000001", "420100",
            "抵押人乙", "借款人丙", "13900000002", "420200", "", "中诚评估", "工行", "6222", "", "", "等额本息", "4.1", "", "800000", "30",
            "否", "是", "", "东湖1号", lm, "商贷", "", "2024-05-06", "", "", "", "", "", "", "", "东湖", "", "", city, 8);

        /// <summary>
        /// 外件 takes the appraisal company ID from the lookup (12) and uses the creating employee,
        /// 31 / 赵六, as after-sale handler. 内件 gets no lookup row and sends "0", "0" and an empty
        /// name.
        /// </summary>
        [Theory]
        [InlineData("外件", 12, "12", "31", "赵六")]
        [InlineData("内件", null, "0", "0", "")]
        public void AddAjxx_creates_the_case_with_the_appraisal_company_and_the_after_sale_handler_for_outside_cases(
            string lm, object compId, string pggsId, string shjbrId, string shjbr)
        {
            if (compId != null) db.On("CompType = '评估公司' and CompName").Table(new[] { "Sid" }, new[] { compId });
            db.On("Jjrapi_Ajxx").Return(345);

            Assert.Equal(345, AddAjxx("0", lm));
            // The company lookup is sent in both cases; only its result differs.
            Assert.Equal("中诚评估", db.Last("from Company")["@CompName"]);
            Request q = db.Last("Jjrapi_Ajxx");
            // @AjID "0" sends the call down the insert procedure, and the procedure's return value
            // 345 becomes the method's result.
            Assert.Equal(new object[] { pggsId, shjbrId, shjbr, "0.00", "0.00", "800000", "东湖1号", lm, "0", 8 },
                new[] { "@PggsID", "@ShjbrID", "@Shjbr", "@Wzje", "@pgf", "@Dkje", "@wydz", "@lm", "@AjID", "@bmid" }.Select(n => q[n]));
        }

        [Fact]
        public void AddAjxx_updates_an_existing_case_without_the_company_lookup()
        {
            db.On("update Ajxx set Amount").Rows(1);
            Assert.Equal(1, AddAjxx("55", "外件"));
            // Single() shows that the update path issues no company lookup.
            Request q = db.Requests.Single();
            Assert.StartsWith("update Ajxx set Amount = @Wzje", q.Text);
            Assert.Equal(new object[] { "55", "31", "0", "0", "800000", "东湖1号", "外件" },
                new[] { "@AjID", "@eid", "@Wzje", "@pgf", "@Dkje", "@wydz", "@lm" }.Select(n => q[n]));
        }

        /// <summary>
        /// 换签 adds a second command that flags the case; any other status sends only the insert.
        /// </summary>
        [Theory]
        [InlineData("换签", 2)]
        [InlineData("已交件", 1)]
        public void UpdateAjzt_adds_the_status_row_and_flags_the_case_on_a_换签(string zt, int requests)
        {
            db.On("insert into Ajztgx").Rows(1);
            Assert.Equal(1, Ajqz_ZCCDAL.UpdateAjzt("31", "赵六", city, "55", zt, "2024-05-06", "备注"));
            Request q = db.Requests[0];
            Assert.Equal(new object[] { "55", zt, "2024-05-06", "31", "赵六" }, new[] { "@AjID", "@Zt", "@Ztrq", "@EmplID", "@EmplName" }.Select(n => q[n]));
            Assert.Equal(requests, db.Requests.Count);
            if (requests == 2)
            {
                Assert.StartsWith("update Ajxx set Hqbq = '是'", db.Requests[1].Text);
                Assert.Equal("55", db.Requests[1]["@AjID"]);
            }
        }

        /// <summary>
        /// Column set shared by the history rows and the live case row.
        /// </summary>
        static readonly string[] Cols = ("Ename AjID Zt Qyrq Ywly Qjlb Shjbr Wydz Zlqf Mfmc Mfdh MfSfzhm Dyrmc Dyrdh DyrSfzhm Jkrmc Skzh Skr " +
            "Ajjbr Pggs Pgbh Ajyh Dkje Dknx Dkll Ghj Hkfs Dyzl Sfdz Ajcb Pgf Qjwjrq Yjjrq Sptgrq Qzlmx Bz").Split(' ');

        /// <summary>
        /// Every column but Ename, Zt and Wydz is "x", and AjID is 9, so those three are the only
        /// fields that can differ between rows.
        /// </summary>
        static object[] Row(string ename, string zt, string wydz) =>
            Cols.Select(c => c == "Ename" ? ename : c == "AjID" ? 9 : c == "Zt" ? zt : c == "Wydz" ? wydz : (object)"x").ToArray();

        /// <summary>
        /// With one history row, the live case (second request) is the new side and 物业地址 is listed
        /// before 合同状态. With two history rows, the second row is the old side and the first is the
        /// new, no live read follows, and the order is reversed.
        /// </summary>
        [Theory]
        [InlineData(false, "修改人：王>|物业地址：东湖1号>东湖2号|合同状态：已交件>已放款")]
        [InlineData(true, "修改人：王>|合同状态：已交件>已放款|物业地址：东湖1号>东湖2号")]
        public void AjxxUpdateDetail_lists_the_fields_changed_against_the_previous_history_row_or_the_live_case(bool previous, string expected)
        {
            db.On("from AjxxHis").Table(Cols, previous
                ? new[] { Row("王", "已放款", "东湖2号"), Row("李", "已交件", "东湖1号") }
                : new[] { Row("王", "已交件", "东湖1号") });
            // Matches on the AjID from the history row, which is written into the SQL as a
            // literal.
            db.On("where AjID = 9").Table(Cols, Row("", "已放款", "东湖2号"));

            var list = Ajqz_ZCCDAL.AjxxUpdateDetail("15", city, "AJ-1");
            Assert.Equal(new object[] { "15", "AJ-1" }, new[] { db.Requests[0]["@AjxxHisId"], db.Requests[0]["@ajbh"] });
            Assert.Equal(expected, string.Join("|", list.Select(m => m.Name + m.Oldstr + ">" + m.Newstr)));
            Assert.Equal(previous ? 1 : 2, db.Requests.Count);
        }

        [Fact]
        public void Ajdetail_maps_the_case_with_its_loan_terms()
        {
            StandIn.InRequest();
            db.On("from Ajxx A with(nolock)").Table(new[] { "AjID", "Ajbh", "Dkje", "Dknx", "Amount", "mortgageservicecharge" },
                new object[] { 9, "AJ-1", 800000m, 30, 1000000m, 1500m });
            var m = MopanDAL.Ajdetail(city, "9").Single();
            Assert.Equal("9", db.Last()["@AjID"]);
            // Money columns come back as strings without decimals (800000m becomes "800000"),
            // while Dknx stays an int.
            Assert.Equal(new object[] { 9, "AJ-1", "800000", 30, "1000000", "1500" }, new object[] { m.AjID, m.Ajbh, m.Dkje, m.Dknx, m.Amount, m.mortgageservicecharge });
        }

        [Fact]
        public void SelectAjtx_lists_the_reminded_cases_and_SelectAjtxCount_returns_the_count_the_query_selects()
        {
            db.On("Proc_AJtxInfo").Table(new[] { "AjID", "Ajbh" }, new object[] { 9, "AJ-1" });
            Assert.Equal((9, "AJ-1"), MopanDAL.SelectAjtx(31, city).Select(a => (a.AjID, a.Ajbh)).Single());
            Assert.Equal(31, db.Last()["@emplID"]);

            // SelectAjtxCount returns the counts column of the first row of this batch.
            db.On("declare @counts int").Table(new[] { "counts" }, new object[] { 4 });
            Assert.Equal(4, MopanDAL.SelectAjtxCount(31, "员工", city));
            Request q = db.Last();
            Assert.Equal(new object[] { "员工", 31 }, new[] { q["@dutyname"], q["@emplId"] });
        }

        /// <summary>
        /// Pages hold 5000 rows: page 2 covers 5001 to 10000, and a non-numeric page falls back to
        /// page 1.
        /// </summary>
        [Theory]
        [InlineData("2", "between 5001 and 10000")]
        [InlineData("x", "between 1 and 5000")]
        public void SeletcAll_pages_the_open_cases_by_5000(string page, string range)
        {
            db.On("from ajxx as a").Table(new[] { "AjID", "Ajbh", "zt", "rank" }, new object[] { 9, "AJ-1", "已交件", 1L });
            var list = Ajqz_ZCCDAL.SeletcAll("31", city, page);
            Assert.EndsWith(range, db.Last().Text);
            Assert.Equal("31", db.Last()["@eid"]);
            Assert.Equal((9, "已交件"), (list.Single().AjID, list.Single().zt));
        }
    }
}
