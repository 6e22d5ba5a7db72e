/*
 * Tests that move a new-house report through its later steps and check each step's writes, logs
 * and messages. UpdateDaikan sets step 7 and writes only the customer fields that differ from the
 * stored report. AddRengou writes the subscription inside one transaction, while Updateqy writes
 * the signing outside any transaction. getUpdateInfo maps a step and a button to the next step and
 * its log text, and updateClickInfo sends its update, push, log and bill as one command.
 * GetUpdItem, UpdXinfangItem, AddFj and GetBKSJ read and correct single fields, store attachments
 * and read the time of a logged change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web;
using ApiModel;
using MessageGateway;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J10_ReportStepTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly GatewayStandIn gw = StandIn.ResetGateway();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// Scripts the stored report 40 with the given first phone, the agent's im_id, and the push
        /// and change-log inserts.
        /// </summary>
        void Report(string tel1)
        {
            db.On("select * from Japi_NewHouseReport").Table(new[] { "AutoID", "CusName1", "CusTel1", "CusName2", "CusTel2", "CusName3", "CusTel3" },
                new object[] { 40, "张三", tel1, "", "", "", "" });
            db.On("select * from Employee").Table(new[] { "EmplID", "im_id" }, new object[] { "7", "im-7" });
            db.On("insert into Japi_NewHousePushList").Rows(1);
            db.On("insert into Japi_NewHouseUpdate").Rows(1);
        }

        [Fact]
        public void UpdateDaikan_verifies_the_report_setting_and_logging_only_the_changed_customer_fields()
        {
            Report("13800000001");
            db.On("update Japi_NewHouseReport").Rows(1);

            Assert.Equal(1, XinfangBaobeiDAL.UpdateDaikan("801", "31", "赵六", "40", "张三", "13900000002", "李四", "", "", "", city,
                "东湖花园", "7", "张三", "0", "21"));

            Request update = db.Last("update Japi_NewHouseReport");
            // Only CusTel1 (13800000001 to 13900000002) and CusName2 ("" to 李四) differ from the
            // stored row, so only those two get SET clauses; the unchanged name1 and the empty
            // fields are skipped.
            Assert.Equal("update Japi_NewHouseReport set step = 7,nowstep = '已核实',CusTel1 = @phone1,CusName2 = @name2 where Autoid = @bbid", update.Text);
            Assert.Equal(("40", "13900000002", "李四"), (update["@bbid"], update["@phone1"], update["@name2"]));
            Request push = db.Last("insert into Japi_NewHousePushList");
            Assert.Equal(("40", "您在【东湖花园】报备的客户【张三】状态已更新至【已核实】", "7", "21"), (push["@reportid"], push["@pushinfo"], push["@zcid"], push["@zcdeptid"]));
            Request log = db.Last("insert into Japi_NewHouseUpdate");
            // The log text starts with the status change and then lists each changed field with
            // its old and new value, each part ending in a comma.
            Assert.Equal(("40", "报备状态从【已带看】改变为【已核实】，客户电话1从【13800000001】改变为【13900000002】，客户姓名2从【】改变为【李四】，", "801", "赵六"),
                (log["@bbid"], log["@data"], log["@eid"], log["@ename"]));
            var q = HttpUtility.ParseQueryString(Assert.Single(gw.Requests).Query);
            // The extra JSON carries the new step, 7.
            Assert.Equal(new[] { "im-7", "{\"reportId\":40,\"nowsetp\":\"7\"}" }, new[] { q["receiveid"], q["extra"] });
        }

        [Fact]
        public void UpdateDaikan_with_no_changes_sets_only_the_step_and_returns_minus_2_when_no_report_was_updated()
        {
            Report("13800000001");

            // Every field matches the stored row, and no update reply is scripted, so no rows
            // change and the method returns -2.
            Assert.Equal(-2, XinfangBaobeiDAL.UpdateDaikan("801", "31", "赵六", "40", "张三", "13800000001", "", "", "", "", city,
                "东湖花园", "7", "张三", "0", "21"));

            Assert.Equal("update Japi_NewHouseReport set step = 7,nowstep = '已核实' where Autoid = @bbid", db.Last("update Japi_NewHouseReport").Text);
            Assert.DoesNotContain(db.Requests, r => r.Text.Contains("insert"));
            // With nothing updated, no push row, no log row and no message is sent.
            Assert.Empty(gw.Requests);
        }

        [Theory]
        [InlineData("是", null, "COMMIT TRANSACTION", typeof(TransactionAbortedException))]
        [InlineData("是", "房号已认购", "ROLLBACK TRANSACTION", typeof(ObjectDisposedException))]
        [InlineData("否", null, "COMMIT TRANSACTION", typeof(TransactionAbortedException))]
        public void AddRengou_writes_the_subscription_in_one_transaction_committed_only_without_an_error(string ssyj, string error, string end, Type thrown)
        {
            // AddRengou is run inside a request context.
            StandIn.InRequest();
            Report("");
            db.On("insert into Japi_NewHouseRGInfo").Rows(1);
            db.On("update Japi_NewHouseReport set NowStep").Rows(1);
            var proc = db.On("Usp_BbToXfxx_Add");
            if (error != null) proc.Output("@ErrorInfo", error);
            var info = new RenGouInfo { IsSsyj = ssyj, SFTD = "否", TDSJ = "2026-12-01", EJGSID = 3, FaWuID = 2 };
            var jbr = new List<Japi_XfJbr> { new Japi_XfJbr { EmplID = 5 }, new Japi_XfJbr { EmplID = 6 } };

            // Record.Exception captures whatever AddRengou throws, and each row pins the type it
            // expects.
            Exception e = Record.Exception(() => XinfangBaobeiDAL.AddRengou("801", "31", "40", "1200000", "请选择", "1栋", "请选择", "9", "请选择", "A-1",
                "张三", "13800000001", "5101", "", "0", "赵六", city, "东湖花园", "7", "21", "张三", "0", info, jbr, out string msg));

            Assert.IsType(thrown, e);
            var sent = db.Requests;
            // The first request opens the transaction and the last one either commits it or, when
            // @ErrorInfo is set, rolls it back.
            Assert.Equal("BEGIN TRANSACTION", sent.First().Text);
            Assert.Equal(end, sent.Last().Text);
            // Every non-transaction request carries a non-zero transaction id, so all the writes
            // share the transaction.
            Assert.All(sent.Where(r => r.Kind != RequestKind.Transaction), r => Assert.NotEqual(0, r.Transaction));
            Request rg = db.Last("insert into Japi_NewHouseRGInfo");
            // The 请选择 placeholders are sent as "0" for ids and "" for names; TDSJ is sent empty
            // even though info holds a date, and EJGSID goes out as 0.
            Assert.Equal(new object[] { "40", "0", "", "", "0", "", "", "", 0, 2 },
                new[] { "@ReportID", "@DZID", "@DZName", "@DYName", "@FHID", "@FHName", "@RGAddr", "@TDSJ", "@EJGSID", "@fawuid" }.Select(p => rg[p]));
            // One Japi_XfJbr request is sent for each agent entry, in list order.
            Assert.Equal(new object[] { 5, 6 }, sent.Where(r => r.Text?.Contains("Japi_XfJbr") == true).Select(r => r["@emplid"]));
            Assert.Equal("您在【东湖花园】报备的客户【张三】状态已更新至【待签约】", db.Last("insert into Japi_NewHousePushList")["@pushinfo"]);
            Assert.Equal("40", db.Last("update Japi_NewHouseReport set NowStep = '待签约',Step = 12")["@bbid"]);
            // Usp_BbToXfxx_Add is called only when IsSsyj is "是".
            Assert.Equal(ssyj == "是" ? new object[] { "40" } : new object[0], sent.Where(r => r.Procedure == "Usp_BbToXfxx_Add").Select(r => r["@BbID"]));
            Assert.Contains("'报备状态从【待认购】改变为【待签约】'", db.Last("insert into Japi_NewHouseUpdate").Text);
        }

        [Fact]
        public void Updateqy_signs_without_a_transaction_and_tells_the_agent_the_report_is_signed()
        {
            Report("");
            db.On("insert into Japi_NewHouseInfo").Rows(1);
            db.On("update Japi_NewHouseReport set NowStep").Rows(1);

            Assert.Equal(1, XinfangBaobeiDAL.Updateqy("801", "赵六", "31", city, "13800000001", "40", "3", "1200000", "请选择", "1栋", "2单元", "9", "请选择",
                "A-1", "张三", "5101", "成都", "", "东湖花园", "7", "21", "张三", "0", new RenGouInfo { EJGSID = 3 }, new List<Japi_XfJbr>()));

            // Updateqy sends every request outside a transaction.
            Assert.All(db.Requests, r => Assert.Equal(0, r.Transaction));
            Request info = db.Last("insert into Japi_NewHouseInfo");
            Assert.Equal(new object[] { "0", "", "2单元", "0", "", "0", 3 }, new[] { "@DZID", "@DZName", "@DYName", "@FHID", "@FHName", "@Qyje", "@EJGSID" }.Select(p => info[p]));
            // The push says 已签约, while the report itself moves to 待开票 at step 14.
            Assert.Equal("您在【东湖花园】报备的客户【张三】状态已更新至【已签约】", db.Last("insert into Japi_NewHousePushList")["@pushinfo"]);
            Assert.Equal("40", db.Last("update Japi_NewHouseReport set NowStep = '待开票',Step = 14")["@bbid"]);
            Assert.Contains("'报备状态从【待签约】改变为【待开票】'", db.Last("insert into Japi_NewHouseUpdate").Text);
        }

        [Theory]
        [InlineData(1, ButtonType.JYCG, 2, "报备状态从【待确认】改变为【待报备】")]
        [InlineData(2, ButtonType.FHHF, 3, "报备状态从【待报备】改变为【待审核】")]
        [InlineData(3, ButtonType.TK, 6, "报备状态从【待审核】改变为【已带看】")]
        [InlineData(6, ButtonType.YQY, 11, "报备状态从【已带看】改变为【待认购】")]
        [InlineData(14, ButtonType.YKP, 16, "报备状态从【待开票】改变为【已开票】")]
        [InlineData(16, ButtonType.YSK, 17, "报备状态从【已开票】改变为【已收款】")]
        [InlineData(7, (ButtonType)0, 0, "报备状态从【已核实】改变为【】")]
        public void getUpdateInfo_maps_the_button_to_the_next_step_and_its_log_text(int step, ButtonType button, int next, string text)
        {
            // A button the mapping does not know gives next step 0 and an empty target name in the
            // log text.
            Assert.Equal(text, NewHouseDAL.getUpdateInfo(step, (int)button, out int nextStep));
            Assert.Equal(next, nextStep);
        }

        [Fact]
        public void updateClickInfo_moves_the_report_and_records_push_log_and_bill_in_one_batch()
        {
            db.On("update Japi_NewHouseReport set Step = @NextStep").Rows(4);

            Assert.Equal(4, NewHouseDAL.updateClickInfo(16, 14, 40, "已开票", "7", "21", "报备状态从【待开票】改变为【已开票】", "801", "赵六", "备注", city, "高新区1号"));

            // The update, push, log and bill insert all arrive as the single last request, and the
            // call returns its scripted affected count of 4.
            Request q = db.Last();
            Assert.Contains("insert into Japi_NewHouseBill", q.Text);
            Assert.Equal(new object[] { 16, "已开票", 40, 14, "待开票", "7", "21", "报备状态从【待开票】改变为【已开票】", "801", "备注", "高新区1号" },
                new[] { "@NextStep", "@NextNowStep", "@ReportID", "@Step", "@NowStep", "@ToEmplID", "@ToDeptID", "@Data", "@CreateID", "@zy", "@Addr" }.Select(p => q[p]));
        }

        /// <summary>
        /// The type chooses the table, passed with surrounding spaces: 签约 reads Japi_NewHouseInfo
        /// and 认购 reads Japi_NewHouseRGInfo.
        /// </summary>
        [Theory]
        [InlineData("签约", null, " Japi_NewHouseInfo ")]
        [InlineData("认购", "已结佣不能修改", " Japi_NewHouseRGInfo ")]
        public void Field_corrections_read_and_update_the_table_of_the_type_once_the_audit_procedure_passes(string type, string error, string table)
        {
            // The column name is passed as @item and wrapped with QUOTENAME in the dynamic SQL,
            // not spliced into the text.
            db.On("QUOTENAME(@item) + N' from '").Table(new[] { "RGJE" }, new object[] { "1200000" });
            var proc = db.On("Usp_BbToXfxx_Update");
            if (error != null) proc.Output("@ErrorInfo", error);

            Assert.Equal("1200000", XinfangBaobeiDAL.GetUpdItem("40", "RGJE", type, city));
            Request read = db.Last("QUOTENAME(@item) + N' from '");
            Assert.Equal((table, "RGJE", "40"), (read["@tablename"], read["@item"], read["@bbid"]));

            XinfangBaobeiDAL.UpdXinfangItem("40", "RGJE", "1300000", "801", type, city, out string msg);
            // A non-empty @ErrorInfo from the audit procedure comes back in msg; otherwise msg is
            // "".
            Assert.Equal(error ?? "", msg);
            Request audit = db.Last("Usp_BbToXfxx_Update");
            Assert.Equal(new object[] { "40", "RGJE", "1300000", "801", type }, new[] { "@BbID", "@ColumnsName", "@NewValue", "@CreaterID", "@Type" }.Select(p => audit[p]));
            Request update = db.Last("N' update '");
            // db.Last returns null when no request matches, so an audit error means no update is
            // sent.
            if (error != null) Assert.Null(update);
            else Assert.Equal((table, "RGJE", "1300000", "40"), (update["@tablename"], update["@item"], update["@newvalue"], update["@bbid"]));
        }

        [Fact]
        public void Attachments_are_stored_as_JPG_and_the_card_time_is_empty_until_logged()
        {
            db.On("insert into FjInfo").Rows(1);
            Assert.Equal(1, XinfangBaobeiDAL.AddFj(40, "3", "认购书", "合同.jpg", "f20261213", "801", "赵六", city));
            Request fj = db.Last("insert into FjInfo");
            // The stored name is the given system name with ".JPG" appended, not the uploaded
            // file's extension.
            Assert.Equal(new object[] { 40, "3", "认购书", "f20261213.JPG" }, new[] { "@bbid", "@taskid", "@taskname", "@xtwjm" }.Select(p => fj[p]));

            // With no logged row, GetBKSJ returns "" rather than null.
            Assert.Equal("", XinfangBaobeiDAL.GetBKSJ("40", city));
            db.On("from Japi_NewHouseUpdate").Table(new[] { "CreateTime" }, new object[] { "2026-12-01 10:00:00" });
            Assert.Equal("2026-12-01 10:00:00", XinfangBaobeiDAL.GetBKSJ("40", city));
            Assert.Equal("40", db.Last("from Japi_NewHouseUpdate")["@autoid"]);
        }
    }
}
