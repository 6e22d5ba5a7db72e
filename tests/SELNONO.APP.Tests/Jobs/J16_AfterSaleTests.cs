/*
 * Covers AfterSaleDAL's list, its detail call and both afterSaleSubmit overloads, plus
 * ServiceDAL.getServiceList. The list call either returns rows or fills an out model, depending on
 * isLimit. The detail call spreads three or more result sets over a model and two out lists. The
 * submits hand their output parameters back through out arguments, and the service search returns
 * its page count the same way.
 */
using System.Collections.Generic;
using System.Linq;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J16_AfterSaleTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// With isLimit 0 and two rows, both rows land in the list and the limit's ContNo is null.
        /// With isLimit 1 and two rows, the list is empty and the limit comes from the first row
        /// (HT-1). With isLimit 1 and no rows, the list is empty and so is the limit.
        /// </summary>
        [Theory]
        [InlineData(0, 2, 2, null)]
        [InlineData(1, 2, 0, "HT-1")]
        [InlineData(1, 0, 0, null)]
        public void getAfterSaleList_reads_the_limit_row_or_the_case_list(int isLimit, int rows, int listed, string limitContNo)
        {
            // Take(rows) trims the two fixed rows to the count the case asks for.
            db.On("Proc_AfterSaleList").Table(new[] { "AfterSaleID", "ContNo", "ProceName" },
                new[] { new object[] { 3, "HT-1", "A07" }, new object[] { 4, "HT-2", "D01" } }.Take(rows).ToArray());
            IList<AfterSaleModel> list = AfterSaleDAL.getAfterSaleList(31, isLimit, out AfterSaleModel limit, city);

            Request q = db.Last("Proc_AfterSaleList");
            Assert.Equal(new object[] { 31, isLimit }, new[] { q["@EmplID"], q["@IsLimit"] });
            // limit.ContNo is read in every case, so the method must hand back a non-null limit
            // even when isLimit is 0 or no row comes back.
            Assert.Equal((listed, limitContNo), (list.Count, limit.ContNo));
            if (listed > 0) Assert.Equal(new[] { 3, 4 }, list.Select(m => m.AfterSaleID));
        }

        /// <summary>
        /// The attachment and detail sets are fixed, and the case sets the total. Three sets in all
        /// give one remark, while two or four give none, so remarks are read only when the count is
        /// exactly three.
        /// </summary>
        [Theory]
        [InlineData(3, 1)]
        [InlineData(4, 0)]
        [InlineData(2, 0)]
        public void getAfterSaleDetail_reads_the_remarks_only_when_three_tables_come_back(int tables, int remarks)
        {
            Reply r = db.On("Proc_AfterSaleDetail")
                .Table(new[] { "Fjmc" }, new object[] { "面签.jpg" })
                .Table(new[] { "ContID", "BuildName", "ShjbrID" }, new object[] { 88, "东湖", 31 });
            // Adds tables minus two remark tables: one for 3, two for 4, none for 2.
            for (int i = 2; i < tables; i++) r.Table(new[] { "ProceCode", "ProceResult" }, new object[] { "A0" + i, "完成" });
            AfterSaleDetail d = AfterSaleDAL.getAfterSaleDetail(3, out var bz, out var fj, "A07", 88, city);

            Request q = db.Last("Proc_AfterSaleDetail");
            Assert.Equal(new object[] { 3, "A07", 88 }, new[] { q["@AfterSaleID"], q["@ProceCode"], q["@ContId"] });
            // The first result set feeds the attachment list and the second feeds the detail
            // model.
            Assert.Equal((88, "东湖", 31, "面签.jpg"), (d.ContID, d.BuildName, d.ShjbrID, fj.Single().Fjmc));
            Assert.Equal(remarks, bz.Count);
        }

        [Fact]
        public void afterSaleSubmit_A07_returns_the_message_and_the_owner_and_customer_phones()
        {
            db.On("Proc_AfterSaleSubmitA07").Output("@mess", "已反馈").Output("@OwnerTel", "13800000001").Output("@CustoTel", "13900000002");
            var model = new AfterSaleSubmitA07Model { AfterSaleID = 3, EmplId = 31, ContID = 88, zsdkje = "50", zsresult = "通过", Szfeyq = "无", BankID = 6 };
            string mess = AfterSaleDAL.afterSaleSubmit(model, out string ownerTel, out string custoTel, city);

            Request q = db.Last("Proc_AfterSaleSubmitA07");
            Assert.Equal(new object[] { 3, 31, "50", "通过", 88, "无", 6 },
                new[] { "@AfterSaleID", "@EmplId", "@zsdkje", "@zsresult", "@ContID", "@Szfeyq", "@BankID" }.Select(n => q[n]));
            Assert.Equal(new[] { "@mess", "@OwnerTel", "@CustoTel" }, q.Params.Where(p => p.Output).Select(p => p.Name));
            Assert.Equal(("已反馈", "13800000001", "13900000002"), (mess, ownerTel, custoTel));
        }

        [Fact]
        public void afterSaleSubmit_D01_returns_the_phones_and_the_release_agent()
        {
            // The D01 procedure adds two outputs beyond A07's three, and the second overload
            // returns them through two extra out arguments.
            db.On("Proc_AfterSaleSubmitD01").Output("@mess", "已预约").Output("@OwnerTel", "13800000001")
                .Output("@CustoTel", "13900000002").Output("@SmsJJrName", "王五").Output("@SmsJJrTel", "13700000003");
            var model = new AfterSaleSubmitD01Model { AfterSaleID = 3, EmplId = 31, Shjbrid = 40, yyjgtime = "2024-06-01", ContID = 88 };
            string mess = AfterSaleDAL.afterSaleSubmit(model, out string ownerTel, out string custoTel, out string name, out string tel, city);

            Request q = db.Last("Proc_AfterSaleSubmitD01");
            Assert.Equal(new object[] { 3, 31, 40, "2024-06-01", 88 }, new[] { "@AfterSaleID", "@EmplId", "@Shjbrid", "@yyjgtime", "@ContID" }.Select(n => q[n]));
            Assert.Equal(new[] { "@mess", "@OwnerTel", "@CustoTel", "@SmsJJrName", "@SmsJJrTel" }, q.Params.Where(p => p.Output).Select(p => p.Name));
            Assert.Equal(new[] { "已预约", "13800000001", "13900000002", "王五", "13700000003" }, new[] { mess, ownerTel, custoTel, name, tel });
        }

        [Fact]
        public void getServiceList_returns_the_page_and_the_page_count()
        {
            db.On("Proc_Service_Search").Table(new[] { "ID" }, new object[] { 1 }).Output("@iPages", 3);
            // The 20 and the 2 reach @iRecords and @iNowPage; the two 1 arguments are not among
            // the checked parameters.
            IList<ServiceModel> list = ServiceDAL.getServiceList(31, 7, 1, 1, 20, 2, out int pages, 31, city);
            Request q = db.Last("Proc_Service_Search");
            Assert.Equal(new object[] { 31, 7, 20, 2, 31 }, new[] { "@EmplID", "@DeptID", "@iRecords", "@iNowPage", "@LoginEmplID" }.Select(n => q[n]));
            // The page count comes from the @iPages output, not from the single row returned.
            Assert.Equal((1, 3), (list.Single().ID, pages));
        }
    }
}
