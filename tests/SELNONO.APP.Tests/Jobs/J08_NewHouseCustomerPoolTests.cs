/*
 * Tests for the new-house customer pool, covering listing, detail, consultant actions, surname
 * checks and new-house reports. getXFSYCusList and getCusDetail send the employee kind and choose
 * which result tables fill which out models by that kind: agent (经纪人) models, consultant (驻场)
 * models, or neither. The remaining tests check that ZCOperate, setCustomerStatus, addBaobei,
 * XSyanzheng_ZCC, addNHReport and getNHReportList reach their procedure or SQL text with the right
 * parameters.
 */
using System.Collections.Generic;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J08_NewHouseCustomerPoolTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void Agent_lists_pool_customers_from_the_first_table()
        {
            // An agent gets a single table, which is mapped onto JJRCusListModel rows.
            db.On("Proc_XFSYCustomer_Search").Table(new[] { "CustomerID", "CustomerName", "fang", "LeastPrice" }, new object[] { 1001, "王先生", 3, "150" });
            int seeAll;
            IList<ZCCusListModel> zc;
            IList<JJRCusListModel> list = CustomerDAL.getXFSYCusList(7, "新房", "有效", 301, "经纪人", out seeAll, out zc, 1, city);
            Request q = db.Last("Proc_XFSYCustomer_Search");
            Assert.Equal((7, "新房", "有效", 301, "经纪人", 1), ((int)q["@EmplID"], (string)q["@HouseKind"], (string)q["@Statu"], (int)q["@BuildID"], (string)q["@EmplKind"], (int)q["@IsRelation"]));
            // The table types carry through unchanged: fang stays an int and LeastPrice stays the
            // string "150".
            Assert.Equal((1001, "王先生", 3, "150"), (list[0].CustomerID, list[0].CustomerName, list[0].fang, list[0].LeastPrice));
            // For an agent, seeAll stays 0 and the consultant list comes back empty, not null.
            Assert.Equal((0, 0), (seeAll, zc.Count));
        }

        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public void Consultant_reads_the_see_all_flag_then_the_list_from_the_second_table(bool flagRow, int expected)
        {
            // For a consultant, the first table holds only IsSeeAll and the second holds the
            // customers.
            var reply = db.On("Proc_XFSYCustomer_Search");
            // An IsSeeAll table with no rows leaves seeAll at 0, while a row holding 1 sets it to
            // 1.
            if (flagRow) reply.Table(new[] { "IsSeeAll" }, new object[] { 1 }); else reply.Table(new[] { "IsSeeAll" });
            reply.Table(new[] { "CustomerId", "CustomerName", "EmplID" }, new object[] { 1001, "王先生", 7 });
            int seeAll;
            IList<ZCCusListModel> zc;
            IList<JJRCusListModel> list = CustomerDAL.getXFSYCusList(9, "新房", "有效", 301, "驻场", out seeAll, out zc, 0, city);
            // The consultant's rows all go to zc, so the agent list comes back empty.
            Assert.Equal((expected, 0), (seeAll, list.Count));
            Assert.Equal((1001, "王先生", 7), (zc[0].CustomerId, zc[0].CustomerName, zc[0].EmplID));
        }

        [Theory]
        [InlineData("经纪人")]
        [InlineData("驻场")]
        [InlineData("店长")]
        public void Detail_maps_the_tables_onto_the_models_of_the_employee_kind(string kind)
        {
            // The same two tables are scripted for every kind, so the test shows which models each
            // kind fills from them.
            db.On("Proc_XFSYCustomer_Detail").Table(new[] { "CustomerName", "HouseType", "fang" }, new object[] { "王先生", "住宅", 3 })
                .Table(new[] { "ProcessName", "EmplName", "BuildName", "BuildID" }, new object[] { "已报备", "张三", "东湖苑", 301 });
            IList<JJRCusBBList> jjrList;
            ZCCusDetail zcDetail;
            IList<ZCCusBBList> zcList;
            JJRCusDetail d = CustomerDAL.getCusDetail(7, 1001, kind, out jjrList, out zcDetail, out zcList, city);
            Request q = db.Last("Proc_XFSYCustomer_Detail");
            Assert.Equal((7, 1001, kind), ((int)q["@EmplID"], (int)q["@CustomerID"], (string)q["@EmplKind"]));
            // For 店长 neither model set is filled, yet d and zcDetail are still non-null with
            // default fields, and both lists are empty.
            bool jjr = kind == "经纪人", zc = kind == "驻场";
            Assert.Equal((jjr ? "王先生" : null, jjr ? 3 : 0, jjr ? 1 : 0), (d.CustomerName, d.fang, jjrList.Count));
            Assert.Equal((zc ? "住宅" : null, zc ? 1 : 0), (zcDetail.HouseType, zcList.Count));
            if (jjr) Assert.Equal(("已报备", "东湖苑"), (jjrList[0].ProcessName, jjrList[0].BuildName));
            if (zc) Assert.Equal(("张三", 301), (zcList[0].EmplName, zcList[0].BuildID));
        }

        [Fact]
        public void Consultant_action_invalid_mark_and_building_link_reach_their_procedures()
        {
            CustomerDAL.ZCOperate(9, "新房", "已联系", 301, 1001, 7, city);
            Request q = db.Last("Proc_XFSYCustomer_ZCOperate");
            Assert.Equal((9, "已联系", 301, 1001, 7), ((int)q["@ZCID"], (string)q["@Statu"], (int)q["@BuildID"], (int)q["@CustomerID"], (int)q["@EmplID"]));
            // setCustomerStatus reuses the detail procedure and passes 标注失效 in place of an
            // employee kind.
            CustomerDAL.setCustomerStatus(7, 1001, city);
            q = db.Last("Proc_XFSYCustomer_Detail");
            Assert.Equal((7, 1001, "标注失效"), ((int)q["@EmplID"], (int)q["@CustomerID"], (string)q["@EmplKind"]));
            db.On("Proc_XFSYCustomer_Relation").Return(2);
            // addBaobei returns the procedure's return value, here 2.
            Assert.Equal(2, CustomerDAL.addBaobei(7, "新房", 1001, 301, city));
            q = db.Last("Proc_XFSYCustomer_Relation");
            Assert.Equal((7, "新房", 1001, 301), ((int)q["@EmplID"], (string)q["@HouseKind"], (int)q["@CustomerID"], (int)q["@BuildID"]));
        }

        [Theory]
        [InlineData("王", 1)]
        [InlineData(null, 0)]
        public void Surname_check_counts_tb_LastName_matches_even_without_a_version_row(string surname, int count)
        {
            // The scripted counts row gives the value XSyanzheng_ZCC returns: 1 for "王" and 0 in
            // the null case.
            db.On("from tb_LastName").Table(new[] { "counts" }, new object[] { count });
            Assert.Equal(count, CustomerDAL.XSyanzheng_ZCC(surname, city));
            // A null surname is sent as an empty @LastName.
            Assert.Equal(surname ?? "", db.Last("from tb_LastName")["@LastName"]);
            // The SysVersionName query is still sent even though no row is scripted for it.
            Assert.NotNull(db.Last("from SysVersionName"));
        }

        [Fact]
        public void New_house_report_is_inserted_and_listed_for_the_consultant_or_agent()
        {
            db.On("insert into NH_Report").Rows(1);
            // addNHReport returns the affected row count, and it sends @BuildID as the string
            // "301" just as it was passed.
            Assert.Equal(1, CommonDAL.addNHReport("锐美", "东湖苑", "301", "王先生", "13800000000", 7, "张三", "139", 3, "东湖店", 9, "李四", "137", "新房", city));
            Request q = db.Last("insert into NH_Report");
            Assert.Equal(("锐美", "301", "王先生", 7, 3, 9, "李四", "新房"), ((string)q["@Company"], (string)q["@BuildID"], (string)q["@CustomerName"], (int)q["@EmplID"],
                (int)q["@DeptID"], (int)q["@ZCID"], (string)q["@AdmitName"], (string)q["@HouseKind"]));
            db.On("from NH_Report").Table(new[] { "Company", "BuildName", "CustomerName", "CreateTime" }, new object[] { "锐美", "东湖苑", "王先生", "2024-05-06 10:00:00" });
            // getNHReportList takes the building as an int, while CreateTime is read back as the
            // scripted string.
            IList<NHReportModel> list = CommonDAL.getNHReportList(301, 9, "新房", city);
            q = db.Last("from NH_Report");
            Assert.Equal((301, 9, "新房"), ((int)q["@BuildID"], (int)q["@ZCID"], (string)q["@HouseKind"]));
            Assert.Equal(("东湖苑", "王先生", "2024-05-06 10:00:00"), (list[0].BuildName, list[0].CustomerName, list[0].CreateTime));
        }
    }
}
