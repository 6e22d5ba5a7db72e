/*
 * Checks the block, unit and room pickers, the staff lookups and the building search of
 * XinfangBaobeiDAL, NewBuildDAL and CommonDAL. Each test scripts result tables for SQL fragments
 * on a freshly reset server, calls one method, and checks the mapped rows together with the
 * parameters or SQL text sent. With nothing scripted, the list pickers and the single-row lookups
 * return null.
 */
using System.Linq;
using ApiModel;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J12_PickerTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void The_block_unit_and_room_pickers_list_what_the_building_holds()
        {
            db.On("from BuildingDz").Table(new[] { "BuildDzID", "Dzname", "Dzback" }, new object[] { 3, "1栋", "高层" });
            db.On("select DyName from BuildingFh").Table(new[] { "DyName" }, new object[] { "1单元" }, new object[] { "2单元" });
            db.On("select BuildFhID,fhname").Table(new[] { "BuildFhID", "fhname" }, new object[] { 901, "901" });

            // The three pickers take their building, block and unit arguments in different orders;
            // SelectFH puts city first.
            BuildingDz dz = XinfangBaobeiDAL.SelectDZ("12", city).Single();
            var dy = XinfangBaobeiDAL.SelectDY("12", "3", city);
            BuildingFH fh = XinfangBaobeiDAL.SelectFH(city, "2单元", "12", "3").Single();

            Assert.Equal(("3", "1栋", "高层"), (dz.Dzid, dz.Dzname, dz.Dzback));
            // SelectDY copies the building id it was given into each unit row.
            Assert.Equal(new[] { "12:1单元", "12:2单元" }, dy.Select(d => d.Buildid + ":" + d.Dyname));
            Assert.Equal(("901", "901"), (fh.Buildfhid, fh.BuildFH));
            Request q = db.Last("select BuildFhID,fhname");
            Assert.Equal(("12", "3", "2单元"), (q["@bid"], q["@dzid"], q["@dyname"]));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void The_block_unit_and_room_pickers_return_null_when_nothing_is_found(int picker)
        {
            var lists = new System.Func<object>[] {
                () => XinfangBaobeiDAL.SelectDZ("12", city),
                () => XinfangBaobeiDAL.SelectDY("12", "3", city),
                () => XinfangBaobeiDAL.SelectFH(city, "2单元", "12", "3") };
            // Each picker still sends the building id as @bid before returning null.
            Assert.Null(lists[picker]());
            Assert.Equal("12", db.Last()["@bid"]);
        }

        [Theory]
        [InlineData("东湖", "", "", "", "东湖", "")]
        [InlineData("东湖", null, "9", "", "东湖", "@dyname=,@fhname=9")]
        [InlineData(null, "", "", "1栋", "", "@dzname=1栋")]
        public void SearchNewFang_adds_a_like_filter_for_each_unit_room_or_block_that_is_not_empty(string bname, string dyname, string fhname, string dzname, string sentName, string filters)
        {
            db.On("from Building as a").Table(new[] { "BuildID", "BuildName", "AreaName", "DzName", "dyname", "fhname", "BuildFhID" },
                new object[] { 12, "东湖", "武昌", "1栋", "2单元", "901", 901 });

            NewBuild b = NewBuildDAL.SearchNewFang(city, bname, dyname, fhname, dzname).Single();

            Request q = db.Last();
            // A null building name is sent as "".
            Assert.Equal(sentName, q["@bname"]);
            Assert.Equal(filters, string.Join(",", q.Params.Skip(1).Select(p => p.Name + "=" + p.Value)));
            // Each parameter after @bname must have exactly one matching like clause in the SQL.
            Assert.Equal(q.Params.Count - 1, new[] { "dyname like", "fhname like", "dzname like" }.Count(q.Text.Contains));
            Assert.Equal((12, "武昌", "901", 901), (b.BuildID, b.AreaName, b.fhname, b.BuildFhID));
        }

        [Theory]
        [InlineData("3", "张", "top 10 ", "DeptID = @deptid")]
        [InlineData("", "张", "top 10 ", "Pinyin like @name )")]
        [InlineData(null, null, "top 100", "('','见习') ")]
        public void GetAllEmpl_filters_by_department_before_name_and_takes_10_when_a_name_is_given(string deptid, string name, string top, string filter)
        {
            db.On("from Employee e").Table(new[] { "EmplID", "EmplName", "DeptName" }, new object[] { 5, "张三", "一部" });

            Employee e = XinfangBaobeiDAL.GetAllEmpl(city, deptid, name).Single();

            Request q = db.Last();
            Assert.Contains(top, q.Text);
            Assert.EndsWith(filter, q.Text);
            // Both parameters are always sent: a null deptid as "", and a null name as "%%".
            Assert.Equal((deptid ?? "", "%" + name + "%"), (q["@deptid"], q["@name"]));
            Assert.Equal((5, "张三", "一部"), (e.EmplID, e.EmplName, e.DeptName));
        }

        [Theory]
        [InlineData("王", "and emplname like @emplname  order by emplname")]
        [InlineData("", "Statu = ''  order by emplname")]
        public void GetPtsy_searches_platform_staff_by_name_only_when_a_name_is_given(string name, string end)
        {
            // The scripted reply is keyed on the role name that the SQL contains.
            db.On("新房平台商务专员").Table(new[] { "EmplID", "EmplName" }, new object[] { 8, "王八" });
            Assert.Equal(8, XinfangBaobeiDAL.GetPtsy(city, name).Single().EmplID);
            // With a name, the query ends in the like filter. Without one, it ends in the status
            // condition, and @emplname is still sent as "%%".
            Assert.EndsWith(end + " ", db.Last().Text);
            Assert.Equal("%" + name + "%", db.Last()["@emplname"]);
        }

        [Fact]
        public void The_single_pickers_return_the_first_row_or_null()
        {
            Assert.Null(XinfangBaobeiDAL.GetKfsZygw(12, city));
            Assert.Null(XinfangBaobeiDAL.GetTaskTypeInfo("新房认购", city));

            db.On("from BuildKfsEmpl").Table(new[] { "EmplID", "EmplName", "Phone" }, new object[] { 40, "孙九", "137" }, new object[] { 41, "周十", "136" });
            db.On("from TaskType").Table(new[] { "TaskID", "TaskName", "TaskFtp" }, new object[] { 9, "新房认购", "xfrg" });
            db.On("from Building with").Table(new[] { "BuildID", "BuildName" }, new object[] { 12, "东湖" });

            // Two consultants are scripted, and the first row is the one returned.
            Assert.Equal(("孙九", 12), (XinfangBaobeiDAL.GetKfsZygw(12, city).EmplName, db.Last()["@buildid"]));
            Assert.Equal(("xfrg", "新房认购"), (XinfangBaobeiDAL.GetTaskTypeInfo("新房认购", city).TaskFtp, db.Last()["@taskname"]));
            Assert.Equal("东湖", XinfangBaobeiDAL.GetBuild(12, city).BuildName);
        }

        [Fact]
        public void GetNewHouseList_calls_NewBuildListFind_with_empty_text_for_missing_filters_and_the_paging()
        {
            db.On("NewBuildListFind").Table(new[] { "BuildID" }, new object[] { 12 }, new object[] { 13 });

            var list = CommonDAL.GetNewHouseList(new GlNewHouse { BuildName = "东湖", Dyname = "", iNowPage = 2, iPages = 20, iRecords = 5 }, city);

            Request q = db.Last("NewBuildListFind");
            // The procedure gets its parameters positionally. Missing filters are sent as "", then
            // 0, then the page number, page count and record count in that order.
            Assert.Equal(new object[] { "", "东湖", "", "", "", "", 0, 2, 20, 5 }, q.Params.Select(p => p.Value));
            Assert.Equal(new[] { 12, 13 }, list.Select(h => h.BuildID));
        }
    }
}
