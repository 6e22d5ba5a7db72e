/*
 * Checks the approval-inbox queries of ProcessDAL and CommonDAL. Detail scripts Proc_ProcessDetail
 * with a chosen number of result tables: history, path, attachments, a contract row, a numbered
 * content table, and single Content rows from table 5 up. This lets the tests see which out lists
 * getProcessDetail fills for each task name and table count. The other tests check the procedure
 * or SQL text, and the parameters, that the owner, deposit and history-page operations send.
 */
using System.Collections.Generic;
using System.Linq;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J14_ApprovalInboxTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// Tables 0 to 2 are always present, and `tables` is the total count. For example,
        /// Detail(10) adds the contract, table 4, and t5 to t9.
        /// </summary>
        Reply Detail(int tables, params object[][] table4)
        {
            Reply r = db.On("Proc_ProcessDetail")
                .Table(new[] { "EmplName", "ProceResult" }, new object[] { "李四", "同意" })
                .Table(new[] { "ProceName" }, new object[] { "店长审批" })
                .Table(new[] { "Fjmc" }, new object[] { "合同.jpg" });
            if (tables > 3) r.Table(new[] { "ContNo", "Price", "CustoPrice", "dw" }, new object[] { "HT-1", "100000", "98000", "5000" });
            if (tables > 4) r.Table(new[] { "RowNum", "Content" }, table4.Length > 0 ? table4 : new[] { new object[] { 1, "t4" } });
            for (int i = 5; i < tables; i++) r.Table(new[] { "Content" }, new object[] { "t" + i });
            return r;
        }

        [Fact]
        public void getProcessDetail_reads_a_contract_from_its_ten_tables_and_adds_the_deposit_to_both_prices()
        {
            Detail(10);
            // By the asserts below, table 4 feeds sk, tables 0 to 2 feed jl, path and fj, table 5
            // feeds pk, and tables 6 to 9 feed ht6 to ht9.
            ProcessDetailModel m = ProcessDAL.getProcessDetail("合同", 77, out var sk, out var jl, out var path, out var fj,
                out var pk, out var ht6, out var ht7, out var ht8, out var ht9, city, false, out var ty);

            Request q = db.Last("Proc_ProcessDetail");
            Assert.Equal(new object[] { "合同", 77 }, new[] { q["@TaskName"], q["@WorkID"] });
            // The deposit dw is added to both prices: 100000 + 5000 = 105000 and 98000 + 5000 =
            // 103000.
            Assert.Equal(("HT-1", "105000", "103000"), (m.ContNo, m.Price, m.CustoPrice));
            Assert.Equal(("李四", "店长审批", "合同.jpg"), (jl.Single().EmplName, path.Single().ProceName, fj.Single().Fjmc));
            Assert.Equal(new[] { "t4", "t5", "t6", "t7", "t8", "t9" }, new[] { sk, pk, ht6, ht7, ht8, ht9 }.Select(l => l.Single().Content));
            Assert.Empty(ty);
        }

        /// <summary>
        /// The rows encode each rule. The contract row needs a task that reads it and at least four
        /// tables. ht6 stays empty below ten tables. 收款 reads sk but not pk, and 离职 reads only the
        /// contract.
        /// </summary>
        [Theory]
        [InlineData("合同", 9, "HT-1", 1, 1, 0)]
        [InlineData("PK管理", 6, "HT-1", 1, 1, 0)]
        [InlineData("收款", 10, "HT-1", 1, 0, 0)]
        [InlineData("离职", 10, "HT-1", 0, 0, 0)]
        [InlineData("合同", 3, null, 0, 0, 0)]
        public void getProcessDetail_reads_each_table_only_for_its_task_names_and_table_count(string task, int tables, string contNo, int sk, int pk, int ht)
        {
            Detail(tables);
            ProcessDetailModel m = ProcessDAL.getProcessDetail(task, 5, out var skList, out _, out _, out _,
                out var pkList, out var ht6, out _, out _, out _, city, false, out _);
            Assert.Equal((contNo, sk, pk, ht), (m.ContNo, skList.Count, pkList.Count, ht6.Count));
        }

        [Fact]
        public void getProcessDetail_lays_out_a_new_generic_application_in_lines_by_RowNum()
        {
            object[][] rows = { new object[] { 1, "a" }, new object[] { 1, "b" }, new object[] { 2, "c" }, new object[] { 3, "d" }, new object[] { 3, "e" } };
            Detail(5, rows);
            ProcessDAL.getProcessDetail("通用申请", 5, out var sk, out _, out _, out _, out _, out _, out _, out _, out _, city, true, out var ty);
            // Content is grouped into lines by RowNum: rows 1,1,2,3,3 give the lines [a,b], [c],
            // [d,e].
            Assert.Equal(new[] { new[] { "a", "b" }, new[] { "c" }, new[] { "d", "e" } }, ty.Select(l => l.ToArray()));
            Assert.Empty(sk);

            // With the flag false, the same five rows go to sk ungrouped and ty stays empty.
            ProcessDAL.getProcessDetail("通用申请", 5, out sk, out _, out _, out _, out _, out _, out _, out _, out _, city, false, out ty);
            Assert.Equal(5, sk.Count);
            Assert.Empty(ty);
        }

        [Theory]
        [InlineData(1, 1, "InsertHCGSR")]
        [InlineData(0, 1, "DeleteHCGSR")]
        [InlineData(1, 0, null)]
        public void GsrOperate_adds_or_removes_the_owner_on_agreement_and_otherwise_drops_the_pending_nodes(int isInsert, int isAgree, string proc)
        {
            ProcessDAL.GsrOperate(42, isInsert, isAgree, city);
            // Each case sends exactly one request carrying @workid.
            Request q = db.Requests.Single();
            Assert.Equal(42, q["@workid"]);
            // On agreement a stored procedure runs with no SQL text. Without agreement the pending
            // ProceNews rows are deleted instead.
            if (proc != null) Assert.Equal((proc, null), (q.Procedure, q.Text));
            else Assert.StartsWith("delete ProceNews where TaskID in", q.Text);
        }

        [Theory]
        [InlineData("其它请款", "UPDATE QtqkA")]
        [InlineData("新房请款", "UPDATE XfqkA")]
        public void CKOperation_fills_and_clears_the_deposit_in_the_table_of_the_task(string task, string table)
        {
            // The table that is updated is chosen by the task name, and the scripted update
            // reports one affected row.
            db.On(table).Rows(1);
            Assert.Equal(1, ProcessDAL.CKOperation(5, "王五", 900, "2024-03-01", "工行", city, task));
            Request q = db.Last();
            Assert.StartsWith(table + " SET PayerID=@PayerID", q.Text);
            // Argument 5 becomes @PayerID and 900 becomes @PaymentAID.
            Assert.Equal(new object[] { 5, "王五", "2024-03-01", "工行", 900 }, new[] { "@PayerID", "@Payer", "@PayDate", "@PayAccount", "@PaymentAID" }.Select(n => q[n]));

            // The two-argument overload clears the payer fields of the same row, matched by
            // @PaymentAID.
            Assert.Equal(1, ProcessDAL.CKOperation(900, city, task));
            Assert.StartsWith(table + " SET PayerID=0, Payer=''", db.Last().Text);
            Assert.Equal(900, db.Last()["@PaymentAID"]);
        }

        [Fact]
        public void getSPJLList_returns_the_history_page_and_its_page_count()
        {
            db.On("Proc_Process_SPJL").Table(new[] { "SPR", "TaskName", "WorkID" }, new object[] { "张三", "请假", 8 }).Output("@iPages", 4);
            // The page arguments 2 and 20 are sent as @iNowPage and @iRecords. The page count
            // comes back through the @iPages output parameter.
            IList<SPJLModel> list = CommonDAL.getSPJLList(31, "请假", "", "", "2024-01-01", "2024-01-31", 2, 20, out int pages, city);
            Request q = db.Last("Proc_Process_SPJL");
            Assert.Equal(new object[] { 31, "请假", "2024-01-01", 20, 2 }, new[] { "@EmplID", "@TaskName", "@TJRQ1", "@iRecords", "@iNowPage" }.Select(n => q[n]));
            Assert.Equal(("张三", 8, 4), (list.Single().SPR, list.Single().WorkID, pages));
        }
    }
}
