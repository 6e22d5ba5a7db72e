/*
 * Tests the appraisal price book in Ajqz_ZCCDAL: adding a price, listing prices with sorting and
 * paging, the day-range detail lists and a per-employee work count. Dates are widened to whole
 * days. The book number, the creator and the page range go into the SQL text as literals.
 */
using System.Linq;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J18_AppraisalPriceTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// An empty feature value files the price in book 2, and a non-empty one files it in book
        /// 1.
        /// </summary>
        [Theory]
        [InlineData("", 2)]
        [InlineData("近地铁", 1)]
        public void AddPgSbPrice_stores_the_price_in_the_mortgage_or_the_general_book_by_its_features(string tezheng, int ajqz)
        {
            db.On("insert into PgSbPrice").Rows(1);
            Assert.Equal(1, Ajqz_ZCCDAL.AddPgSbPrice(7, "赵六", "101", "东湖", "89", "8000", "住宅", "精装", "有", tezheng, "", "中诚评估", city));
            Request q = db.Last();
            // The book number and the creator ID 7 are literals in the values list; the other
            // values are parameters.
            Assert.Contains("@Ts," + ajqz + ",convert(varchar(19),getdate(),120),7,@CreateName", q.Text);
            Assert.Equal(new object[] { "101", "东湖", "89", "8000", tezheng, "赵六", "中诚评估" },
                new[] { "@BuildID", "@BuildName", "@Mj", "@Price", "@Tz", "@CreateName", "@Pggs" }.Select(n => q[n]));
        }

        /// <summary>
        /// Position 41 gets book 2 sorted by ID. Other positions get book 1, sorted by time when
        /// byTime is "1" and by price when byPrice is also "1", so price wins over time.
        /// </summary>
        [Theory]
        [InlineData(41, "0", "0", "ORDER BY ID desc", "ajqz = 2")]
        [InlineData(7, "1", "0", "order by CreateTime desc", "ajqz = 1")]
        [InlineData(7, "1", "1", "order by price desc", "ajqz = 1")]
        public void AllPrice_sorts_as_asked_and_shows_position_41_the_mortgage_book(int positi, string byTime, string byPrice, string order, string book)
        {
            // The employee's position is read first, as Requests[0], and it decides the book.
            db.On("select PositiID from Employee").Table(new[] { "PositiID" }, new object[] { positi });
            db.On("from PgSbPrice").Table(new[] { "ID", "BuildName", "Price", "rank" }, new object[] { 5, "东湖", "8000", 41L });
            var list = Ajqz_ZCCDAL.AllPrice("7", city, "东湖", "5000", "9000", "3", byTime, byPrice);

            Assert.Equal("7", db.Requests[0]["@eid"]);
            Request q = db.Last("from PgSbPrice");
            Assert.Contains("OVER (" + order + ")", q.Text);
            Assert.Contains(book, q.Text);
            // Page "3" at 20 rows a page covers rows 41 to 60.
            Assert.EndsWith("between 41 and 60", q.Text);
            Assert.Equal(new object[] { "东湖", "5000", "9000" }, new[] { q["@lpmc"], q["@minpic"], q["@maxpic"] });
            Assert.Equal((5, "东湖", "8000", 41L), (list.Single().ID, list.Single().BuildName, list.Single().Price, list.Single().rank));
        }

        /// <summary>
        /// A type of 1, 2 or 3 picks the price book, the cases created by the employee or the
        /// status rows.
        /// </summary>
        [Theory]
        [InlineData("1", "from PgSbPrice")]
        [InlineData("2", "from Ajxx  with(nolock)  where CreaterID")]
        [InlineData("3", "from Ajztgx as a")]
        public void AjDetailList_reads_the_prices_the_cases_or_the_status_rows_of_the_day_range(string type, string table)
        {
            db.On(table).Table(new[] { "Dqid", "Czr", "Str3" }, new object[] { 9, "赵六", "东湖" });
            var list = Ajqz_ZCCDAL.AjDetailList("7", city, "2024-05-01", "2024-05-31", type);
            Request q = db.Last();
            Assert.Contains(table, q.Text);
            // The day strings gain 00:00:00 and 23:59:59, so both end days count in full.
            Assert.Equal(new object[] { "7", "2024-05-01 00:00:00", "2024-05-31 23:59:59" }, new[] { q["@eid"], q["@begintime"], q["@endtime"] });
            Assert.Equal((9, "赵六", "东湖"), (list.Single().Dqid, list.Single().Czr, list.Single().Str3));
        }

        [Fact]
        public void Ajyglist_counts_the_staff_members_work_in_the_day_range()
        {
            db.On("as Pgjcount").Table(new[] { "Eid", "Ename", "Pgjcount", "Ajxxcount", "Ztgxcount" }, new object[] { 7, "赵六", 3, 2, 5 });
            var m = Ajqz_ZCCDAL.Ajyglist(7, city, "2024-05-01", "2024-05-31").Single();
            Request q = db.Last();
            // The employee ID is a literal in this query; only the dates are parameters.
            Assert.Contains("where EmplID = 7 and Statu", q.Text);
            Assert.Equal(new object[] { "2024-05-01 00:00:00", "2024-05-31 23:59:59" }, new[] { q["@begintime"], q["@endtime"] });
            Assert.Equal((7, "赵六", 3, 2, 5), (m.Eid, m.Ename, m.Pgjcount, m.Ajxxcount, m.Ztgxcount));
        }
    }
}
