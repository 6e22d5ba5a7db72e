/*
 * Tests both overloads of ProtocolDAL.getScores, with and without a DataSet out parameter. The
 * Proc helper scripts the @flag and @iPages outputs that every call reads. The flag, searchType
 * and isLoad decide which result becomes the monthly total plus detail list, the yearly total, or
 * the paged detail list. The DataSet overload also reads the second total and detail pair when the
 * procedure returns four tables.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J30_PointsTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");
        static readonly string[] Total = { "DistrSum", "rowNumber", "sumNum", "QYMC" };
        static readonly string[] Detail = { "DistrSum", "ContNo", "BuildName" };

        Reply Proc(int flag) => db.On("Proc_Protocol_Search").Output("@flag", flag).Output("@iPages", 4);

        [Fact]
        public void getScores_monthly_search_sends_the_input_and_returns_the_total_the_details_and_the_pages()
        {
            // SearchType 2 with isLoad 0 is the monthly search: the first table's row becomes the
            // month model and the second table becomes the detail list.
            Proc(1).Table(Total, new object[] { "35.5", 2L, 9, "东区" })
                   .Table(Detail, new object[] { "12", "HT001", "东湖" }, new object[] { "3", "HT002", "西湖" });

            int flag = ProtocolDAL.getScores(7, 2, 0, 30, 10, 1, out int pages, out SumDistrModel sum, out IList<DistrDetailModel> list, out DetailSumDistrModel month, 8, city);

            Request q = db.Last("Proc_Protocol_Search");
            Assert.Equal((7, 2, 0, 30, 10, 1, 8), ((int)q["@EmplID"], (int)q["@SearchType"], (int)q["@IsLoad"], (int)q["@DeptID"], (int)q["@iRecords"], (int)q["@iNowPage"], (int)q["@LoginEmplID"]));
            Assert.True(q.Param("@iPages").Output && q.Param("@flag").Output);
            Assert.Equal((1, 4), (flag, pages));
            // rowNumber is scripted as a long (2L) so it matches the model's field type.
            Assert.Equal(("35.5", 2L, 9, "东区"), (month.DistrSum, month.rowNumber, month.sumNum, month.QYMC));
            Assert.Equal(new[] { "HT001", "HT002" }, list.Select(d => d.ContNo));
            // The monthly search leaves the yearly total empty.
            Assert.Null(sum.DistrSum);
        }

        /// <summary>
        /// Traced by case: flag 0 gives nothing at all, and searchType 1 or 3 gives the yearly
        /// DistrSum "88". SearchType 2 with isLoad 1 gives one detail row and reads pages 4. Pages
        /// stay 0 in every other case, and both overloads give the same results.
        /// </summary>
        [Theory]
        [InlineData(false, 0, 2, 0, null, 0, 0)]
        [InlineData(false, 1, 1, 0, "88", 0, 0)]
        [InlineData(false, 1, 3, 1, "88", 0, 0)]
        [InlineData(false, 1, 2, 1, null, 4, 1)]
        [InlineData(true, 0, 2, 0, null, 0, 0)]
        [InlineData(true, 1, 1, 0, "88", 0, 0)]
        [InlineData(true, 1, 3, 1, "88", 0, 0)]
        [InlineData(true, 1, 2, 1, null, 4, 1)]
        public void getScores_takes_the_yearly_total_or_the_detail_list_by_search_type_and_isLoad(bool withDataSet, int flag, int searchType, int isLoad, string yearly, int pages, int details)
        {
            // This single table holds DistrSum and ContNo, so the same reply can feed either the
            // yearly total or the detail list.
            Proc(flag).Table(new[] { "DistrSum", "ContNo" }, new object[] { "88", "HT9" });
            int sumPages; SumDistrModel sum; IList<DistrDetailModel> list; DetailSumDistrModel month;

            int r = withDataSet ? ProtocolDAL.getScores(7, searchType, isLoad, 30, 10, 1, out DataSet _, out sumPages, out sum, out list, out month, 8, city)
                                : ProtocolDAL.getScores(7, searchType, isLoad, 30, 10, 1, out sumPages, out sum, out list, out month, 8, city);

            Assert.Equal((flag, yearly, pages, details), (r, sum.DistrSum, sumPages, list.Count));
            Assert.Null(month.DistrSum);
        }

        [Fact]
        public void getScores_with_the_DataSet_reads_the_channel_tables_and_the_pages_of_the_monthly_search()
        {
            // Four tables come back here. The month model and list come from the third and fourth,
            // the channel pair, and not from the first pair.
            Proc(1).Table(Total, new object[] { "1", 1L, 1, "a" }).Table(Detail, new object[] { "2", "HT1", "b" })
                   .Table(Total, new object[] { "60", 3L, 5, "渠道" }).Table(Detail, new object[] { "6", "QD1", "c" }, new object[] { "7", "QD2", "d" });

            ProtocolDAL.getScores(7, 2, 0, 30, 10, 1, out DataSet ds, out int pages, out SumDistrModel sum, out IList<DistrDetailModel> list, out DetailSumDistrModel month, 8, city);

            // The DataSet exposes all four result sets.
            Assert.Equal((4, 4, "60", "渠道"), (ds.Tables.Count, pages, month.DistrSum, month.QYMC));
            Assert.Equal(new[] { "QD1", "QD2" }, list.Select(d => d.ContNo));

            // With only two tables, the first pair is used instead.
            Proc(1).Table(Total, new object[] { "35", 2L, 9, "东区" }).Table(Detail, new object[] { "12", "HT001", "东湖" });
            ProtocolDAL.getScores(7, 2, 0, 30, 10, 1, out ds, out pages, out sum, out list, out month, 8, city);
            Assert.Equal((4, "35", "HT001"), (pages, month.DistrSum, list.Single().ContNo));

            // The third table is empty and the fourth has a row. The month total comes back null
            // rather than the first table's "1", so the third and fourth tables are read whenever
            // they exist, even when empty.
            Proc(1).Table(Total, new object[] { "1", 1L, 1, "a" }).Table(Detail).Table(Total).Table(Detail, new object[] { "6", "QD1", "c" });
            ProtocolDAL.getScores(7, 2, 0, 30, 10, 1, out ds, out pages, out sum, out list, out month, 8, city);
            Assert.Equal((null, "QD1"), (month.DistrSum, list.Single().ContNo));
        }
    }
}
