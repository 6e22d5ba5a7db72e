/*
 * Tests XundianDAL: recording, listing, opening and deleting store patrols, and finding stores. It
 * also covers moving house keys with an optional approval handover, adding pictures and keys, and
 * looking up key boxes and key numbers. Several methods turn a failure into a code (0, -3 or
 * "-3"), and some write IDs into the SQL as literals.
 */
using System;
using System.Linq;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J21_XundianTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void A_patrol_is_recorded_and_listed_for_its_store()
        {
            db.On("insert into App_Xundian").Rows(1);
            db.On("from App_Xundian").Table(new[] { "Id", "Empid", "Empname", "Mdid", "Mdname", "Createtime", "Bz", "Isdel" },
                new object[] { 3, 12, "王五", 40, "东湖店", "2024-03-01 09:00:00", "整洁", 0 });
            // Addxd gets city through emp.data instead of a separate argument.
            var emp = new Employee { EmplID = 12, EmplName = "王五", DeptID = 8, DeptName = "一组", data = city };

            Assert.Equal(1, XundianDAL.Addxd(emp, "整洁", "40", "东湖店", "114.3", "30.5", "东湖路1号"));
            Request add = db.Last("insert into App_Xundian");
            // Employee fields come from emp; store, coordinates, address and note come from the
            // arguments as given.
            Assert.Equal((12, "王五", 8, "一组", "40", "东湖店", "114.3", "30.5", "东湖路1号", "整洁"),
                (add["@Empid"], add["@Empname"], add["@Deptid"], add["@Deptname"], add["@Mdid"], add["@Mdname"], add["@Jingdu"], add["@Weidu"], add["@Dizhi"], add["@Bz"]));

            var x = XundianDAL.Listxz("12", city, "2024-03-01", "2024-03-01", "40").Single();
            // A store ID other than "0" filters by store, not by employee and dates as in the
            // Listxz theory.
            Assert.EndsWith("where Mdid = @mdid", db.Last().Text);
            Assert.Equal("40", db.Last()["@mdid"]);
            Assert.Equal((3, 12, "王五", 40, "东湖店", "2024-03-01 09:00:00", "整洁", 0), (x.Id, x.Empid, x.Empname, x.Mdid, x.Mdname, x.Createtime, x.Bz, x.Isdel));
        }

        [Fact]
        public void A_patrol_is_opened_and_deleted_and_stores_are_found_by_name()
        {
            db.On("delete App_Xundian").Rows(1);
            db.On("where DeptLevel = '门店'").Table(new[] { "Mdid", "Mdname" }, new object[] { 40, "东湖店" });
            db.On("FROM Employee e").Table(new[] { "EmplID", "mdDeptID", "mdDeptName", "md" }, new object[] { 12, 40, "东湖店", "门店" });

            // Detailxd hands back a model with Id 0 here rather than null.
            Assert.Equal(0, XundianDAL.Detailxd("12", city, "3").Id);
            Assert.Equal("3", db.Last()["@xdid"]);
            Assert.Equal(1, XundianDAL.Delxd("12", city, "3"));
            Assert.Equal("3", db.Last()["@xdid"]);
            Assert.Equal((40, "东湖店"), XundianDAL.Selectmd("12", city, "东湖").Select(m => (m.Mdid, m.Mdname)).Single());
            Assert.Equal("东湖", db.Last()["@mdname"]);
            Assert.Equal((12, 40, "东湖店", "门店"), XundianDAL.empgsmd(12, city).Select(m => (m.EmplID, m.mdDeptID, m.mdDeptName, m.md)).Single());
            Assert.Equal(12, db.Last()["@emplid"]);
        }

        /// <summary>
        /// "0" as the begin date means today, as does a null end; given dates are used as passed
        /// and widened to whole days.
        /// </summary>
        [Theory]
        [InlineData("0", null)]
        [InlineData("2024-03-01", "2024-03-05")]
        public void Listxz_lists_own_patrols_from_today_or_the_given_days(string begin, string end)
        {
            XundianDAL.Listxz("12", city, begin, end, "0");

            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Request q = db.Last();
            Assert.EndsWith("where Empid = @eid and CreateTime between @begintime and @endtime", q.Text);
            Assert.Equal(("12", (begin == "0" ? today : begin) + " 00:00:00", (end ?? today) + " 23:59:59"), (q["@eid"], q["@begintime"], q["@endtime"]));
        }

        /// <summary>
        /// With ctype 1 only the key update is sent, and ctype 2 appends the approval handover
        /// batch. A gjid of 0 sends nothing and returns 0.
        /// </summary>
        [Theory]
        [InlineData(1, 9, "update HouseTSGJ set gjMemo = 5 where HouseTSGJID = 9")]
        [InlineData(2, 9, "update HouseTSGJ set gjMemo = 5 where HouseTSGJID = 9  declare @eid")]
        [InlineData(2, 0, null)]
        public void updkey_moves_the_key_and_with_ctype_2_hands_the_approval_to_the_group_leader(int ctype, int gjid, string start)
        {
            // The three rows from the update become the method's result.
            db.On("update HouseTSGJ").Rows(3);

            Assert.Equal(start == null ? 0 : 3, XundianDAL.updkey(5, gjid, ctype, city));

            string sql = db.Last()?.Text;
            // When start is null, sql is null too, so ?. stops before start.Length is read.
            Assert.Equal(start, sql?.Substring(0, start.Length));
            // The first argument, 5, serves both as gjMemo and as the DeptID looked up. gjid 9 is
            // written into the text, trailing spaces included.
            Assert.Equal(ctype == 2 && gjid > 0, sql != null && sql.Contains("where DeptID = 5)) and statu = ''")
                && sql.EndsWith("update HouseTSGJ set sprid = @eid, sprname = @ename where HouseTSGJID =9  "));
        }

        [Fact]
        public void addpic_returns_the_new_picture_id_or_0_on_an_error()
        {
            db.On("JjrapiGenJinPic").Return(77);
            Assert.Equal(77, XundianDAL.addpic("xd", 3, 8, "一组", 12, "王五", "1.jpg,2.jpg", city).ReturnPicAddId);
            Request q = db.Last();
            Assert.Equal((3, 8, "一组", 12, "王五", "1.jpg,2.jpg", "xd"), (q["@Id"], q["@DeptID"], q["@DeptName"], q["@EmplID"], q["@EmplName"], q["@FileNames"], q["@type"]));
            db.On("JjrapiGenJinPic").Error("超时");
            // An error gives a result whose ReturnPicAddId is 0, not an exception.
            Assert.Equal(0, XundianDAL.addpic("xd", 3, 8, "一组", 12, "王五", "1.jpg", city).ReturnPicAddId);
        }

        [Theory]
        [InlineData(null, false, 1)]
        [InlineData(2, false, -3)]
        [InlineData(null, true, -3)]
        public void Keyadd_takes_an_empty_iBack_as_success(object back, bool error, int expected)
        {
            var reply = db.On("HouseKey_Add");
            if (back != null) reply.Output("@iBack", back);
            if (error) reply.Error("钥匙已存在");

            Assert.Equal(expected, XundianDAL.Keyadd(9, 300, 12, 8, "王五", "一组", 4, out int iBack, city));

            Assert.Equal(expected, iBack);
            Request q = db.Last();
            // The user and department arguments each fill two parameters: 12 goes to @UserID and
            // @EmplID2, and 8 goes to @DeptID and @inDeptID.
            Assert.Equal((9, 300, 12, 8, "王五", "一组", 12, 8, 4), (q["@gjid"], q["@FszHouseID"], q["@UserID"], q["@DeptID"], q["@UserName"], q["@DeptName"], q["@EmplID2"], q["@inDeptID"], q["@iPoint"]));
        }

        [Fact]
        public void The_key_box_and_the_house_key_number_are_looked_up()
        {
            // The procedure sets @mess and returns 1, and the method passes these back as its out
            // value and result.
            db.On("InspectDepositKeyAdress").Output("@mess", "钥匙箱在前台").Return(1);
            db.On("FROM dbo.HouseKey").Table(new[] { "iPoint", "houseid", "keyno" }, new object[] { 4, 300, "K-12" });
            db.On("SELECT TOP 1 Housekf").Table(new[] { "Housekf" }, new object[] { "A-17" });

            Assert.Equal(1, XundianDAL.InspectDepositKeyAdress(40, out string mess, city));
            Assert.Equal(("钥匙箱在前台", 40), (mess, db.Last()["@CDeptID"]));
            Assert.Equal((4, 300, "K-12"), XundianDAL.selmdkey(40, city).Select(k => (k.iPoint, k.houseid, k.keyno)).Single());
            // The store ID 40 is a literal in the text, and only keys with statu 在店 count.
            Assert.Contains("WHERE  statu = '在店' and DeptID=40  GROUP BY", db.Last().Text);
            Assert.Equal("A-17", XundianDAL.housekey(300, city));
            Assert.Equal(300, db.Last()["@id"]);
        }

        [Fact]
        public void housekey_gives_empty_for_no_house_and_minus_3_on_an_error()
        {
            // With no reply primed the lookup yields ""; an error yields the string "-3" rather
            // than an exception.
            Assert.Equal("", XundianDAL.housekey(300, city));
            db.On("SELECT TOP 1 Housekf").Error("超时");
            Assert.Equal("-3", XundianDAL.housekey(300, city));
        }
    }
}
