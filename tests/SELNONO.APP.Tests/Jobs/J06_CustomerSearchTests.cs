/*
 * Tests customer searches and details against the recorded TDS server. Paged searches pass their
 * filters to stored procedures and return a page count through an output parameter. Detail calls
 * split several result sets into the customer, the follow-ups and the linked houses. Small lookups
 * read a single value. Most checks pick the request with db.Last(text) and cast each parameter to
 * the type the code must send, so a change of parameter type fails with InvalidCastException.
 */
using System.Collections.Generic;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J06_CustomerSearchTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void Manager_searches_customers_by_filters_and_gets_the_page_and_page_count()
        {
            // The reply sets @iPages to 4 and @iCounts to 37; only iPages reaches the caller,
            // through out pages.
            db.On("Proc_CustList_Search1").Table(new[] { "CustomerID", "CustomerName", "fang", "LeastPrice" },
                new object[] { 1001, "王先生", 3, "150" }).Output("@iPages", 4).Output("@iCounts", 37);
            int pages;
            // This overload ends with ctype 1 before the city and calls Proc_CustList_Search1. The
            // overload without ctype calls Proc_CustList_Search.
            IList<CustomerListModel> list = CustomerDAL.getManagerCustomerList(7, "求购", "有效", "3", 100, 200, 80, 120, "东湖", 2, 0, 1, 9, 10, 2, out pages, 1, "经理", 1, city);
            Request q = db.Last("Proc_CustList_Search1");
            // Worked mapping: 100 goes to @Total1 and 120 to @s2 as doubles, 9 to @lc2, 2 to
            // @iNowPage, and 7 to @loginEmplId. The eleventh argument, 0 here, is sent as an empty
            // @jiedianMemo.
            Assert.Equal(("求购", "3", 100.0, 120.0, "", 9, 2, 7, 1), ((string)q["@DealType"], (string)q["@fang"], (double)q["@Total1"], (double)q["@s2"],
                (string)q["@jiedianMemo"], (int)q["@lc2"], (int)q["@iNowPage"], (int)q["@loginEmplId"], (int)q["@ctype"]));
            // Both paging values must be declared as output parameters.
            Assert.True(q.Param("@iPages").Output && q.Param("@iCounts").Output);
            Assert.Equal(4, pages);
            Assert.Equal((1001, "王先生", 3, "150"), (list[0].CustomerID, list[0].CustomerName, list[0].fang, list[0].LeastPrice));
        }

        [Fact]
        public void Manager_search_without_ctype_sends_a_set_node_memo_as_text_and_reads_iPages()
        {
            db.On("Proc_CustList_Search").Table(new[] { "CustomerID" }, new object[] { 5 }).Output("@iPages", 2).Output("@iCounts", 15);
            int pages;
            IList<CustomerListModel> list = CustomerDAL.getManagerCustomerList(7, "求租", "有效", "", 0, 0, 0, 0, "", 1, 12, 0, 0, 10, 1, out pages, 0, "店长", city);
            // Here the eleventh argument is 12, and it is sent as the text 12.
            Assert.Equal("12", db.Last("Proc_CustList_Search")["@jiedianMemo"]);
            Assert.Equal((2, 5), (pages, list[0].CustomerID));
        }

        [Fact]
        public void Paged_own_customer_list_wraps_the_deal_type_for_like_and_returns_iPages()
        {
            db.On("Proc_Customer_Search1").Table(new[] { "CustomerID", "CustomerName" }, new object[] { 9, "李女士" }).Output("@iPages", 6);
            int pages;
            IList<CustomerListModel> list = CommonDAL.getCustomerList(7, "求购", "有效", 1, 20, 3, out pages, city);
            Request q = db.Last("Proc_Customer_Search1");
            // DealType is wrapped as %求购% for a LIKE match. The overload with ctype 1, page size
            // 20 and page 3 calls Proc_Customer_Search1 and returns iPages 6.
            Assert.Equal((7, "%求购%", "有效", 1, 20, 3), ((int)q["@EmplID1"], (string)q["@DealType"], (string)q["@CustomerStatu"], (int)q["@ctype"], (int)q["@iRecords"], (int)q["@iNowPage"]));
            Assert.Equal((6, "李女士"), (pages, list[0].CustomerName));
            db.On("Proc_Customer_Search").Table(new[] { "CustomerID" }, new object[] { 4 });
            // The short overload calls Proc_Customer_Search with the same % wrapping and no
            // paging.
            Assert.Equal(4, CommonDAL.getCustomerList(7, "求租", "有效", city)[0].CustomerID);
            Assert.Equal("%求租%", db.Last("Proc_Customer_Search")["@DealType"]);
        }

        [Theory]
        [InlineData(0, 1)]
        [InlineData(1, 0)]
        public void Customer_detail_reads_linked_houses_only_on_the_private_customer_page(int isGrsPage, int houses)
        {
            // The detail reply holds the customer row and then the follow-ups. A third set of
            // houses is added only when isGrsPage is 0.
            var reply = db.On("Proc_Customer_Detail").Table(new[] { "CustomerName", "fang", "LeastPrice", "CustomerTel1" }, new object[] { "王先生", 3, 150m, "13800000000" })
                .Table(new[] { "AutoID", "EmplName", "gjInfo" }, new object[] { 11, "张三", "电话回访" });
            if (isGrsPage == 0) reply.Table(new[] { "HouseID", "BuildName", "fang" }, new object[] { 301, "东湖苑", 2 });
            IList<CustomerGJModel> gj;
            IList<HouseModel> houseList;
            CustomerDetailModel m = CommonDAL.getCustomerDetail(7, 1001, out gj, out houseList, isGrsPage, city);
            Request q = db.Last("Proc_Customer_Detail");
            Assert.Equal((7, 1001, isGrsPage), ((int)q["@EmplID1"], (int)q["@CustomerID"], (int)q["@isGrsPage"]));
            // LeastPrice arrives as the decimal 150 and maps into the string 150.
            Assert.Equal(("王先生", 3, "150", "13800000000"), (m.CustomerName, m.fang, m.LeastPrice, m.CustomerTel1));
            Assert.Equal((11, "电话回访"), (gj[0].AutoID, gj[0].gjInfo));
            // For isGrsPage 1 no house set is read, and houseList comes back empty, not null.
            Assert.Equal(houses, houseList.Count);
            if (houses > 0) Assert.Equal((301, "东湖苑"), (houseList[0].HouseID, houseList[0].BuildName));
        }

        [Fact]
        public void Manager_customer_detail_maps_the_customer_follow_ups_and_linked_houses()
        {
            // The three sets map in order to the model, the follow-ups and the houses.
            db.On("Proc_ManagerCustomer_Detail").Table(new[] { "CustomerName", "EmplName" }, new object[] { "王先生", "张三" })
                .Table(new[] { "gjid", "Mode" }, new object[] { 21, "带看" })
                .Table(new[] { "HouseID", "CHRID" }, new object[] { 301, 8 });
            IList<CustomerGJModel> gj;
            IList<HouseModel> houses;
            ManagerCustomerDetailModel m = CustomerDAL.getManagerCustomerDetail("1001", 7, out gj, out houses, city);
            Request q = db.Last("Proc_ManagerCustomer_Detail");
            // The one employee ID, 7, is sent both as @SprID and as @EmplID, and the customer ID
            // is sent as a string.
            Assert.Equal(("1001", 7, 7), ((string)q["@CustomerID"], (int)q["@SprID"], (int)q["@EmplID"]));
            Assert.Equal(("王先生", "张三", 21, "带看", 301, 8), (m.CustomerName, m.EmplName, gj[0].gjid, gj[0].Mode, houses[0].HouseID, houses[0].CHRID));
        }

        [Fact]
        public void Follow_up_pages_pass_the_customer_and_paging_keys()
        {
            db.On("Proc_Customer_LoadGenjin").Table(new[] { "gjid", "gjInfo" }, new object[] { 31, "已约看" });
            Assert.Equal("已约看", CommonDAL.loadGenjinList(7, 1001, 2, "1", city)[0].gjInfo);
            Request q = db.Last("Proc_Customer_LoadGenjin");
            // Page 2 goes as the int @PageId, while SeeKind stays the string 1.
            Assert.Equal((7, 1001, 2, "1"), ((int)q["@EmplID1"], (int)q["@CustomerID"], (int)q["@PageId"], (string)q["@SeeKind"]));
            db.On("Proc_ManagerCustomer_LoadGenjin").Table(new[] { "gjid" }, new object[] { 30 });
            Assert.Equal(30, CommonDAL.loadManagerGenjinList(7, 1001, 31, "电话", "2", city)[0].gjid);
            q = db.Last("Proc_ManagerCustomer_LoadGenjin");
            // The manager variant pages by @BeforeID, 31 here, instead of a page number, and
            // filters by @GenjinKind.
            Assert.Equal((31, "电话", "2"), ((int)q["@BeforeID"], (string)q["@GenjinKind"], (string)q["@SeeKind"]));
        }

        [Theory]
        [InlineData(0, "1380", "(CustomerTel1 = @gkmh or")]
        [InlineData(1, "1380", "CustomerTel1 like '%' + @gkmh + '%'")]
        [InlineData(2, "王", "and CustomerName like '%' + @gkmh + '%'")]
        [InlineData(9, null, "where  Hide = 0 ")]
        public void Quick_search_filters_by_mode_and_lists_buyer_prices_in_ten_thousands(int mode, string key, string where)
        {
            db.On("from Customer with(nolock)").Table(new[] { "CustomerID", "CustomerName", "LeastPrice", "HighestPrice", "LastDates" },
                new object[] { 1001, "王先生", 150m, 200m, "2024.05.06" });
            // Mode picks the filter: 0 is an exact phone match, 1 a phone LIKE, 2 a name LIKE, and
            // 9 only where Hide = 0.
            IList<CustomerListModel> list = CustomerDAL.SelectCuGkjs(key, mode, city);
            Request q = db.Last("from Customer with(nolock)");
            Assert.Contains(where, q.Text);
            // Only modes 0 to 2 end with order by OrderTime desc.
            Assert.Equal(mode <= 2, q.Text.EndsWith("order by OrderTime desc"));
            // For buyers (求购) the SQL divides LeastPrice by 10000. The decimal 150 in the reply
            // reads back as the string 150.
            Assert.Contains("CASE WHEN DealType = '求购' then LeastPrice/ 10000 ELSE LeastPrice END AS LeastPrice", q.Text);
            // A null key is sent as an empty @gkmh.
            Assert.Equal(key ?? "", q["@gkmh"]);
            Assert.Equal((1001, "150", "200", "2024.05.06"), (list[0].CustomerID, list[0].LeastPrice, list[0].HighestPrice, list[0].LastDates));
        }

        [Fact]
        public void Fuzzy_search_leaves_the_mode_to_the_procedure()
        {
            db.On("CustomerFuzzyQuery").Table(new[] { "CustomerID", "CustomerName" }, new object[] { 1001, "王先生" });
            IList<CustomerListModel> list = CustomerDAL.SelectCuGkjsNew("王", 2, 7, city);
            Request q = db.Last("CustomerFuzzyQuery");
            // The mode goes unchanged as @ctye and the employee ID as @emplid, and
            // CustomerFuzzyQuery does the filtering.
            Assert.Equal(("王", 2, 7), ((string)q["@gkmh"], (int)q["@ctye"], (int)q["@emplid"]));
            Assert.Equal("王先生", list[0].CustomerName);
        }

        [Fact]
        public void Phone_type_count_and_ownership_lookups_read_the_first_value_or_fall_back()
        {
            db.On("select CustomerTel1 from Customer").Table(new[] { "CustomerTel1" }, new object[] { "13800000000" });
            Assert.Equal("13800000000", CustomerDAL.getCustomerTel(1001, city));
            Assert.Equal(1001, db.Last("select CustomerTel1 from Customer")["@CustomerID"]);
            // At this point only the phone lookup has a reply, so getCustomerType gives an empty
            // string.
            Assert.Equal("", CustomerDAL.getCustomerType(1002, city));
            db.On("select CustomerType from Customer").Table(new[] { "CustomerType" }, new object[] { "公客" });
            Assert.Equal("公客", CustomerDAL.getCustomerType(1001, city));
            // The count reply has an unnamed column, so getCustomerCount must take the first value
            // rather than a named one.
            db.On("CustomerType='私客'").Table(new[] { "" }, new object[] { 42 });
            Assert.Equal(42, CustomerDAL.getCustomerCount(7, city));
            Assert.Equal(7, db.Last("CustomerType='私客'")["@emplid"]);
            db.On("EmplID1=@emplid or EmplID2=@emplid").Table(new[] { "" }, new object[] { 1 });
            // PdGsr returns the matching count, 1 here, and sends both the employee ID and the
            // customer ID.
            Assert.Equal(1, CustomerDAL.PdGsr(1001, 7, city));
            Assert.Equal((7, 1001), ((int)db.Last("EmplID1=@emplid or")["@emplid"], (int)db.Last("EmplID1=@emplid or")["@CustomerID"]));
            db.On("select CustomerTel1,CustomerTel2 from Customer").Table(new[] { "CustomerTel1", "CustomerTel2" }, new object[] { "138", "139" });
            // getCustomerModel takes the ID as a string and sends @CustomerID as that string.
            CustomerModel c = CommonDAL.getCustomerModel("1001", city);
            Assert.Equal(("138", "139", "1001"), (c.CustomerTel1, c.CustomerTel2, (string)db.Last("CustomerTel1,CustomerTel2")["@CustomerID"]));
        }
    }
}
