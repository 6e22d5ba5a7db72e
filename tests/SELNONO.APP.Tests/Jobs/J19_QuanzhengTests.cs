/*
 * Tests AddQuanzhengDAL's calls on the JApi_QZ_Rizhi log: listing an employee's entries, adding
 * one, counting entries by type, paging contracts and deleting an entry. Day ranges are widened to
 * whole days. The counts come back as a string array in a fixed order.
 */
using System.Linq;
using ApiModel;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J19_QuanzhengTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void Qzrzjl_lists_the_staff_members_entries_over_whole_days()
        {
            // Rows arrive newest first, since the query orders by Id desc, and the list keeps that
            // order.
            db.On("from JApi_QZ_Rizhi").Table(new[] { "Id", "Czxm", "CreateTime", "CreateID" },
                new object[] { 9, "合证", "2024-03-02 10:00:00", 7 }, new object[] { 8, "取证", "2024-03-01 09:00:00", 7 });

            var list = AddQuanzhengDAL.Qzrzjl("7", city, "2024-03-01", "2024-03-02");

            Request q = db.Last();
            Assert.Contains("where CreateID = @eid and CreateTime between @begintime and @endtime order by Id desc", q.Text);
            Assert.Equal(("7", "2024-03-01 00:00:00", "2024-03-02 23:59:59"), (q["@eid"], q["@begintime"], q["@endtime"]));
            Assert.Equal(new[] { (9, "合证", "2024-03-02 10:00:00", 7), (8, "取证", "2024-03-01 09:00:00", 7) },
                list.Select(m => (m.Id, m.Czxm, m.CreateTime, m.CreateID)));
        }

        [Theory]
        [InlineData("", "values ('',@czxm,@buy,@buy,'',@wyedz,@time,@name,@eid)")]
        [InlineData("李四", "values ('',@czxm,'',@buy,@sell,@wyedz,@time,@name,@eid)")]
        public void AddQuanzheng_puts_buy_in_both_columns_only_without_a_seller(string sell, string values)
        {
            db.On("insert into JApi_QZ_Rizhi").Rows(1);

            Assert.Equal(1, AddQuanzhengDAL.AddQuanzheng(7, "王五", "过户", "张三", sell, "东湖路1号", city));

            Request q = db.Last();
            Assert.EndsWith(values, q.Text);
            Assert.Equal(("过户", "张三", sell, "东湖路1号", "王五", 7), (q["@czxm"], q["@buy"], q["@sell"], q["@wyedz"], q["@name"], q["@eid"]));
        }

        /// <summary>
        /// An empty name filters by the employee's departments; a given name filters on EmplName.
        /// </summary>
        [Theory]
        [InlineData("", "exists(select DeptID from EmplDept as b where EmplID = @eid and a.DeptID = b.DeptID)")]
        [InlineData("王五", "and EmplName = @name)")]
        public void Qztjdetail_counts_the_seven_item_types_in_a_fixed_order(string name, string filter)
        {
            // Only four types come back, and one of them (过户, 9) is not among the seven counted.
            db.On("group by Czxm").Table(new[] { "Czxm", "Counts" },
                new object[] { "转移登记", 4 }, new object[] { "抵押登记", 2 }, new object[] { "析产", 1 }, new object[] { "过户", 9 });

            var counts = AddQuanzhengDAL.Qztjdetail("7", city, "2024-03-01", "2024-03-31", name);

            // Traced: 抵押登记 2 lands at index 0, 析产 1 at index 4 and 转移登记 4 at index 6. Absent types
            // read "0", and 过户 is dropped.
            Assert.Equal(new[] { "2", "0", "0", "0", "1", "0", "4" }, counts);
            Request q = db.Last();
            Assert.Contains(filter, q.Text);
            Assert.Equal(("7", name, "2024-03-01 00:00:00", "2024-03-31 23:59:59"), (q["@eid"], q["@name"], q["@begintime"], q["@endtime"]));
        }

        [Fact]
        public void ContractList_pages_by_twenty_and_filters_by_the_keyword()
        {
            db.On("from Protocol").Table(new[] { "ContID", "ContNo", "OwnerName", "CustoName", "Addr", "rank" },
                new object[] { 50, "HT050", "张三", "李四", "东湖路1号", 21L });

            var list = AddQuanzhengDAL.ContractList(2, city, "东湖");

            // Page 2 at 20 rows covers 21 to 40.
            Assert.EndsWith("where t.rank between 21 and 40", db.Last().Text);
            // The keyword reaches @like unchanged.
            Assert.Equal("东湖", db.Last()["@like"]);
            Assert.Equal((50, "HT050", "张三", "李四", "东湖路1号", 21L), list.Select(m => (m.ContID, m.ContNo, m.OwnerName, m.CustoName, m.Addr, m.rank)).Single());
        }

        [Fact]
        public void Delqzrz_deletes_only_todays_own_entry()
        {
            db.On("delete JApi_QZ_Rizhi").Rows(1);

            Assert.Equal(1, AddQuanzhengDAL.Delqzrz("7", city, "15"));

            Request q = db.Last();
            // DateDiff(dd,...)=0 limits the delete to entries created today, and both the entry ID
            // and the creator must match.
            Assert.Equal("delete JApi_QZ_Rizhi where DateDiff(dd,CreateTime,GETDATE())=0 and Id = @qzid and CreateID = @eid", q.Text);
            Assert.Equal(("15", "7"), (q["@qzid"], q["@eid"]));
        }
    }
}
