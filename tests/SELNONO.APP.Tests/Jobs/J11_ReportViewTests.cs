/*
 * Checks the report-viewing queries of NewHouseDAL and XinfangBaobeiDAL against a scripted
 * TdsServer. Each test registers result tables with db.On for a fragment of the SQL it expects. It
 * then calls one DAL method and checks two things: the models mapped from those rows, and the
 * parameters or SQL text of the request the method sent, read back with db.Last. xUnit builds a
 * new instance for each test, so the field initializers reset the server every time. Report and
 * Push build the shared report row and push history that the NewBaobeidetail tests vary by step,
 * visibility flag and statu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApiModel;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J11_ReportViewTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// The column order matches the row Report builds. The detail tests vary the step and
        /// xianshi values and keep every other value fixed.
        /// </summary>
        static readonly string[] ReportCols = { "Autoid", "Buildname", "wylx", "step", "nowstep", "Cusname1", "Custel1", "Cusname2", "Custel2", "Cusname3", "Custel3", "emplname", "dianhua", "Createtime", "xianshi" };
        static readonly string[] PushCols = { "step", "nowstep", "createtime", "data" };

        /// <summary>
        /// The createtime is "2026-12-0" followed by the last digit of the step. For example, step
        /// 13 gives "2026-12-03".
        /// </summary>
        static object[] Push(int step, string name, string data) => new object[] { step, name, "2026-12-0" + step % 10, data };

        /// <summary>
        /// Answers both the aliased report query and the push-list query. Customer 1 has a full
        /// phone number, so masking is visible, and customer 2 has an empty one.
        /// </summary>
        void Report(int step, int xianshi, params object[][] pushes)
        {
            db.On("from Japi_NewHouseReport as a").Table(ReportCols, new object[] { 31, "东湖", "住宅", step, "当前", "张三", "13812345678", "李四", "", "", "", "王五", "13900000000", "2026-12-01 10:00:00", xianshi });
            db.On("from Japi_NewHousePushList").Table(PushCols, pushes);
        }

        [Fact]
        public void getReportList_lists_the_agents_reports_for_a_step_mapped_onto_NewHouseModel1()
        {
            db.On("from Japi_NewHouseReport as jnhr").Table(new[] { "BuildID", "ReportID", "EmplID", "BuildName", "CusName1", "CusTel1", "EmplName", "CreateTime", "Button", "carid" },
                new object[] { 12, 31, "5,6", "东湖", "张三", "138****5678", "王五", "2026-12-10 09:00:00", "", "鄂A12345" });

            // Arguments 3 and 7 land crosswise: the assert shows 7 is sent as @ZCID and 3 as
            // @Step.
            IList<NewHouseModel1> list = NewHouseDAL.getReportList(3, 7, city, "2020-01-01", "2020-02-01", "张");

            Request q = db.Last("Japi_NewHouseReport");
            Assert.Equal((7, 3, "张"), ((int)q["@ZCID"], (int)q["@Step"], (string)q["@Key"]));
            NewHouseModel1 r = list.Single();
            Assert.Equal((12, 31, "5,6", "东湖", "138****5678", "王五", "鄂A12345"), (r.BuildID, r.ReportID, r.EmplID, r.BuildName, r.CusTel1, r.EmplName, r.carid));
        }

        [Theory]
        [InlineData(0, "@ZCID")]
        [InlineData(1, "@ZCID")]
        [InlineData(2, "@EmplID")]
        [InlineData(3, "@EmplID")]
        public void The_report_lists_replace_the_callers_dates_with_the_last_seven_days(int method, string idParam)
        {
            // The array index is the method number. The InlineData pairs the two agent lists with
            // @ZCID and the two manager lists with @EmplID.
            var lists = new Func<IList<NewHouseModel1>>[] {
                () => NewHouseDAL.getReportList(7, 9, city, "2020-01-01", "2020-02-01", ""),
                () => NewHouseDAL.getReportList1(7, 9, city, "2020-01-01", "2020-02-01", ""),
                () => NewHouseDAL.getManagerReportList(7, 9, city, "2020-01-01", "2020-02-01", ""),
                () => NewHouseDAL.getManagerReportList1(7, 9, city, "2020-01-01", "2020-02-01", "") };
            lists[method]();

            Request q = db.Last("Japi_NewHouseReport");
            Assert.Equal(9, q[idParam]);
            // The 2020 dates passed in are ignored. The start must fall within one minute after
            // now minus seven days, and the one-minute window covers the time between the call and
            // the assert.
            Assert.InRange(DateTime.Now.AddDays(-7) - DateTime.Parse((string)q["@StartDate"]), TimeSpan.Zero, TimeSpan.FromMinutes(1));
            Assert.InRange(DateTime.Now - DateTime.Parse((string)q["@endDate"]), TimeSpan.Zero, TimeSpan.FromMinutes(1));
        }

        [Theory]
        [InlineData(13, "待签约", "13:待开票:1")]
        [InlineData(6, "已签约", "6:已带看:0")]
        [InlineData(14, "已签约", null)]
        public void getReportStepList_relabels_the_history_and_flags_the_current_step(int current, string step12, string last)
        {
            // The first table is the step history and the second is the current step's row. The
            // current row's name is taken from the expected text: "13:待开票:1".Split(':')[1] gives
            // "待开票".
            db.On("from Japi_NewHousePushList").Table(new[] { "Step", "StepName", "Flag" },
                new object[] { 1, "待确认", 1 }, new object[] { 2, "待报备", 1 }, new object[] { 3, "待审核", 1 },
                new object[] { 6, "已带看", 1 }, new object[] { 11, "待认购", 1 }, new object[] { 12, "待签约", 1 })
                .Table(new[] { "Step", "StepName" }, new object[] { current, last == null ? "待开票" : last.Split(':')[1] });

            IList<JJRStepModel> steps = NewHouseDAL.getReportStepList(31, city);

            Assert.Equal(31, db.Last("Japi_NewHousePushList")["@ReportID"]);
            // Each 待 label in the history becomes the matching 已 label. Step 12's label depends on
            // the current step: 待签约 at 13, 已签约 at 6 and 14.
            Assert.Equal(new[] { "已确认", "已报备", "已审核", "已带看", "已认购", step12 }, steps.Take(6).Select(s => s.StepName));
            Assert.All(steps.Take(6), s => Assert.Equal(1, s.Flag));
            // SingleOrDefault yields null when nothing follows the six history entries. That is
            // the expected result at step 14, where the current step is not appended; at 13 it is
            // appended with Flag 1, and at 6 with Flag 0.
            Assert.Equal(last, steps.Skip(6).Select(s => s.Step + ":" + s.StepName + ":" + s.Flag).SingleOrDefault());
        }

        [Fact]
        public void NewBaobeidetail_masks_phones_for_an_agent_and_builds_the_timeline()
        {
            // The report is at step 4, and its last push (step 3) carries the data "审核通过".
            Report(4, 0, Push(1, "待确认", "a"), Push(2, "待报备", "b"), Push(3, "待审核", "审核通过"));

            BaobeiInfoModel_ZC m = NewBaobeidetail("1");

            // The report id goes out as the string "31".
            Assert.Equal("31", db.Last("from Japi_NewHouseReport as a")["@bbid"]);
            // For statu "1" the push list is not limited to step 13.
            Assert.DoesNotContain("Step <= 13", db.Last("from Japi_NewHousePushList").Text);
            // Only customer phones are masked, keeping the first three and last four digits:
            // "13812345678" becomes "138****5678". The empty CusTel2 stays empty, and the agent's
            // Phone is left as stored.
            Assert.Equal(("31", "东湖", "张三", "138****5678", "", "13900000000"), (m.ReportID, m.BuildName, m.CusName1, m.CusTel1, m.CusTel2, m.Phone));
            // The history is relabelled to 已 names with Flag 1, and the current step 4 is appended
            // under its nowstep name with Flag 0. The last push's content moves onto that current
            // entry, leaving step 3's content blank.
            Assert.Equal(new[] { "1:已确认:a:1", "2:已报备:b:1", "3:已审核::1", "4:当前:审核通过:0" }, m.list.Select(l => $"{l.Lcid}:{l.StepName}:{l.Content}:{l.Flag}"));
        }

        [Theory]
        [InlineData("0", 3, 0)]
        [InlineData("1", 3, 1)]
        [InlineData("1", 6, 0)]
        public void NewBaobeidetail_shows_full_phones_to_users_after_step_5_and_where_the_building_allows(string statu, int step, int xianshi)
        {
            // All three cases show full phones. Masking happens only for statu "1" at step 5 or
            // below with xianshi 0, the combination used in the test above.
            Report(step, xianshi);
            BaobeiInfoModel_ZC m = NewBaobeidetail(statu);
            Assert.Equal(("13812345678", ""), (m.CusTel1, m.CusTel2));
        }

        [Theory]
        [InlineData("1", "11:已认购:查看认购信息:1,12:已签约:查看签约信息:1,16:已送达:查看送达信息:1,12:待签约::0,13:待开票::0,14:当前::0")]
        [InlineData("0", "11:已认购:查看认购信息:1,12:已签约:查看签约信息:1,12:待签约::0,13:待开票::0")]
        public void NewBaobeidetail_labels_the_later_steps_and_hides_steps_from_14_on_from_users(string statu, string expected)
        {
            // Steps 12 and 13 recur after step 16, so the labels depend on the order of the
            // pushes, not only on the step number.
            Report(14, 0, Push(11, "待认购", ""), Push(12, "待签约", ""), Push(16, "已送达", ""), Push(12, "待签约", ""), Push(13, "待开票", ""));

            BaobeiInfoModel_ZC m = NewBaobeidetail(statu);

            // For statu "0" the SQL carries the "Step <= 13" limit. The expected list for that
            // case also lacks the step 16 push and the current step 14, even though the same rows
            // are scripted.
            Assert.Equal(statu == "0", db.Last("from Japi_NewHousePushList").Text.Contains("Step <= 13"));
            // The first subscription and signing pushes, and the delivery push, become clickable 已
            // entries with a "查看…信息" content. The later repeated 12 and 13 keep their 待 names with
            // Isclick 0.
            Assert.Equal(expected, string.Join(",", m.list.Select(l => $"{l.Lcid}:{l.StepName}:{l.Content}:{l.Isclick}")));
        }

        /// <summary>
        /// Always asks for report "31" and expects exactly one model back.
        /// </summary>
        BaobeiInfoModel_ZC NewBaobeidetail(string statu) => XinfangBaobeiDAL.NewBaobeidetail(city, statu, "31").Single();

        [Theory]
        [InlineData("11", "Japi_NewHouseRGInfo", "RengouModel_ZC")]
        [InlineData("12", "Japi_NewHouseInfo ", "QianyueModel_ZC")]
        [InlineData("16", "Japi_NewHouseBill", "SongdaModel_ZC")]
        [InlineData("4", null, null)]
        public void SelectBblistDetail_reads_the_subscription_signing_or_delivery_table_by_lcid(string lcid, string table, string model)
        {
            // One column set and one row serve all three detail tables, so only the requested
            // table decides the model type.
            var cols = new[] { "Autoid", "Reportid", "Rgje", "Dzid", "Dzname", "Dyname", "Fhid", "Fhname", "Zdyfh", "Qyje", "Rgxm", "Rgtel", "Rgidcard", "Rgaddr", "Createid", "Createname", "Createtime", "Addr" };
            var row = new object[] { 5, 31, "100", "1", "1栋", "2单元", "9", "901", "", "990000", "张三", "138", "42", "武汉", "7", "王五", "2026-12-01", "江汉路" };
            // The trailing space in "Japi_NewHouseInfo " is part of the matched text.
            foreach (var t in new[] { "Japi_NewHouseRGInfo", "Japi_NewHouseInfo ", "Japi_NewHouseBill" }) db.On("from " + t).Table(cols, row);

            object result = XinfangBaobeiDAL.SelectBblistDetail(city, "31", lcid, "vir");

            // The result comes back untyped. The null-conditional lets the lcid "4" case compare a
            // null result with a null model name.
            Assert.Equal(model, ((System.Collections.IList)result)?[0].GetType().Name);
            // An lcid other than 11, 12 or 16 returns null without sending any query.
            Assert.Equal(table == null ? 0 : 1, db.Requests.Count);
            if (table != null) Assert.Equal(("31", true), (db.Last()["@bbid"], db.Last().Text.Contains(table)));
            // The delivery Url joins the virtual path "vir", the NewHouseBill folder, report id 31
            // and a png file name with backslashes.
            if (lcid == "16") Assert.Equal(@"vir\NewHouseBill\31\1.png", ((List<SongdaModel_ZC>)result)[0].Url);
            if (lcid == "12") Assert.Equal(("990000", "901"), (((List<QianyueModel_ZC>)result)[0].Qyje, ((List<QianyueModel_ZC>)result)[0].Fhname));
        }

        [Fact]
        public void Baobeilishi_lists_the_consultants_reports_with_the_agents_names_and_the_name_filter_first()
        {
            // EmplID ends with a comma, and the test expects that comma to be trimmed before the
            // names are looked up.
            db.On("from Japi_NewHouseReport as a").Table(new[] { "CompanyName", "BuildName", "CusName1", "CusTel1", "CusName2", "CusTel2", "CusName3", "CusTel3", "EmplID", "Zcname", "CreateTime", "AutoID" },
                new object[] { "链家", "东湖", "张三", "13812345678", "", "", "", "", "5,6,", "赵六", "2026-12-01", 31 });
            db.On("F_SplitStr(@emplids").Table(new[] { "emplname" }, new object[] { "王五" }, new object[] { "钱七" });

            // For type "2" all three filters are set, but only the customer-name filter is
            // expected in the SQL.
            var r = XinfangBaobeiDAL.Baobeilishi("7", "2", city, new BBHistoryInfo { cusname = "张", cusphone = "138", emplname = "王" }).Single();

            Request q = db.Last("from Japi_NewHouseReport as a");
            // The consultant branch filters on ZCID and applies only the first non-empty filter,
            // so @cusphone is never sent.
            Assert.Contains("ZCID = @eid  and (CusName1 like @cusname", q.Text);
            Assert.DoesNotContain("@cusphone", q.Text);
            // Like values are wrapped in %: "张" becomes "%张%".
            Assert.Equal(("7", "%张%"), (q["@eid"], q["@cusname"]));
            Assert.Equal("5,6", db.Last("F_SplitStr")["@emplids"]);
            // Agent names are joined with a comma after each name: "王五,钱七,".
            Assert.Equal(("链家", "13812345678", "王五,钱七,", "赵六", 31), (r.Qudao, r.Kehuphone1, r.Jjrname, r.Zcname, r.AutoID));
        }

        [Theory]
        [InlineData(null, "138", "王", "CusTel1 like @cusphone", "@cusphone", "%138%")]
        [InlineData("", "", "王", "EmplName like @emplname", "@emplname", "%王%")]
        [InlineData("", "", "", "order by", null, null)]
        public void Baobeilishi_for_the_referring_agent_applies_the_next_filter_and_reads_the_agent_name(string cusname, string cusphone, string emplname, string clause, string param, string value)
        {
            // For type "1" the agent name comes back as the jjrname column of the same query, so
            // no F_SplitStr lookup is scripted.
            db.On("from Japi_NewHouseReport as a").Table(new[] { "CompanyName", "BuildName", "CusName1", "CusTel1", "CusName2", "CusTel2", "CusName3", "CusTel3", "jjrname", "Zcname", "CreateTime", "AutoID" },
                new object[] { "链家", "东湖", "张三", "13812345678", "", "", "", "", "王五", "赵六", "2026-12-01", 31 });

            // Filters are tried in order: name, then phone, then agent name. Null and "" are both
            // skipped. If all three are empty, only the order by follows, and @eid is the single
            // parameter.
            var r = XinfangBaobeiDAL.Baobeilishi("7", "1", city, new BBHistoryInfo { cusname = cusname, cusphone = cusphone, emplname = emplname }).Single();

            Request q = db.Requests.Single();
            Assert.Contains("where CEmplID = @eid", q.Text);
            Assert.Contains(clause, q.Text);
            Assert.Equal(param == null ? 1 : 2, q.Params.Count);
            if (param != null) Assert.Equal(value, q[param]);
            Assert.Equal(("王五", "赵六"), (r.Jjrname, r.Zcname));
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(2, false)]
        public void getPushList_limits_plain_staff_to_the_pushes_up_to_step_13(int power, bool limited)
        {
            db.On("from Japi_NewHousePushList").Table(new[] { "PushInfo", "CreateTime", "ReportID", "BuildID", "BuildName", "FengMian" },
                new object[] { "已认购", "2026-12-01 10:00:00", 31, 12, "东湖", "/img/HouseClass/PIC/12/1.jpg" });

            NewHousePushModel p = NewHouseDAL.getPushList(7, city, power).Single();

            // Power 0 adds the "jt.Step <= 13" limit and power 2 does not. The employee id is sent
            // as @EmplID either way.
            Assert.Equal((7, limited), (db.Last()["@EmplID"], db.Last().Text.Contains("jt.Step <= 13")));
            Assert.Equal((31, 12, "已认购", "/img/HouseClass/PIC/12/1.jpg"), (p.ReportID, p.BuildID, p.PushInfo, p.FengMian));
        }

        [Fact]
        public void The_single_report_lookups_give_empty_values_or_null_when_nothing_matches()
        {
            // With nothing scripted, getIsSeeAll gives "", getAioNeedPara gives a model with null
            // fields, and Selectqy gives null.
            Assert.Equal("", NewHouseDAL.getIsSeeAll("12", city));
            Assert.Null(NewHouseDAL.getAioNeedPara(31, city).CusName);
            Assert.Null(XinfangBaobeiDAL.Selectqy(city, 31));
            // Selectqy writes the report id into the SQL text instead of sending a parameter.
            Assert.Contains("where ReportId = 31", db.Last().Text);

            db.On("isSeeAll from Building").Table(new[] { "isSeeAll" }, new object[] { 1 });
            db.On("CusName1 as CusName").Table(new[] { "BuildName", "CusName", "EmplID", "DeptID" }, new object[] { "东湖", "张三", "5", "3" });
            // The int column value 1 comes back as the string "1".
            Assert.Equal("1", NewHouseDAL.getIsSeeAll("12", city));
            AioNeedPara a = NewHouseDAL.getAioNeedPara(31, city);
            Assert.Equal(("东湖", "张三", "5", 31), (a.BuildName, a.CusName, a.EmplID, db.Last()["@AutoID"]));
        }

        [Fact]
        public void The_clerk_and_zone_lists_and_the_report_itself_map_their_rows()
        {
            // One row answers all three queries, because each one's SQL contains "from
            // Japi_NewHouseReport".
            var cols = new[] { "EmplID", "CusTel1", "CusName1", "EmplName", "Phone", "BuildName", "CreateTime", "ReportID", "ZCID", "AutoID" };
            db.On("from Japi_NewHouseReport").Table(cols, new object[] { "5,6", "13812345678", "张三", "赵六", "137", "东湖", "2026-12-01 10:00:00", 31, 40, 31 });

            JJRReportList mine = NewHouseDAL.getJJRReportList(40, city).Single();
            Assert.Equal(40, db.Last()["@EmplID"]);
            JJRReportList zone = NewHouseDAL.getJJRReportListByDeptId(3, city).Single();
            Assert.Equal(3, db.Last()["@SearchDeptID"]);
            NHReportModel report = XinfangBaobeiDAL.SelectReportInfo(31, city);
            Assert.Equal(31, db.Last()["@autoid"]);

            Assert.Equal((31, "5,6", "赵六", "137"), (mine.ReportID, mine.EmplID, mine.EmplName, mine.Phone));
            Assert.Equal((31, "13812345678", "2026-12-01 10:00:00"), (zone.ReportID, zone.CusTel1, zone.CreateTime));
            Assert.Equal(("张三", 40), (report.CusName1, report.ZCID));
        }

        [Fact]
        public void Selectqy_maps_each_subscription_column_onto_its_property_and_leaves_Qyje_blank()
        {
            // Every property except Qyje gets an upper-cased column holding its own name, or the
            // name's length for int properties. This checks that each column reaches the property
            // of the same name regardless of case.
            var props = typeof(NewHouseInfoModel_ZC).GetProperties().Where(p => p.Name != "Qyje").ToArray();
            db.On("from Japi_NewHouseRGInfo").Table(props.Select(p => p.Name.ToUpper()).ToArray(),
                props.Select(p => p.PropertyType == typeof(int) ? (object)p.Name.Length : p.Name).ToArray());

            NewHouseInfoModel_ZC m = XinfangBaobeiDAL.Selectqy(city, 31).Single();

            Assert.All(props, p => Assert.Equal(p.PropertyType == typeof(int) ? (object)p.Name.Length : p.Name, p.GetValue(m)));
            // Qyje has no column, yet the test expects "" rather than null.
            Assert.Equal("", m.Qyje);
        }

        [Theory]
        [InlineData("", "CROSS APPLY")]
        [InlineData("签约", "from Japi_XfJbr")]
        public void GetEmplAndZc_takes_the_reports_agents_and_consultant_or_for_signing_the_handlers(string type, string fragment)
        {
            db.On("from Employee").Table(new[] { "EmplID", "EmplName", "Phone" }, new object[] { 5, "王五", "139" });
            Employee e = XinfangBaobeiDAL.GetEmplAndZc(31, city, type).Single();
            // An empty type uses the CROSS APPLY query, and "签约" reads the handlers from
            // Japi_XfJbr. Both send the report id as @autoid.
            Assert.Equal((true, 31), (db.Last().Text.Contains(fragment), db.Last()["@autoid"]));
            Assert.Equal((5, "王五"), (e.EmplID, e.EmplName));
        }
    }
}
