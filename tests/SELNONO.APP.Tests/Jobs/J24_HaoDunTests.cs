/*
 * Tests for call records in Talk_History and for the readers the call flow uses. AddCallInfo first
 * marks older rows for the same work and task as not new, then inserts a row with the result
 * "未接通". UpdCallInfo turns a result's release direction and state into text and takes talk time
 * from the start and release times. A two-way result updates the row by call id, while a callback
 * first looks up the original call and inserts a new row. Other tests cover task-data readers,
 * follow-up counts, phone readers and a verification procedure.
 */
using System;
using System.Linq;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J24_HaoDunTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        /// <summary>
        /// Every result starts at 10:00:00, so release sets the talk time. For example, "10:00:45"
        /// yields 45 seconds and "10:01:05" yields 65.
        /// </summary>
        static TalkResultInfo Result(string calltype, string dir, string state, string release) => new TalkResultInfo
        {
            callid = "c-1", calltype = calltype, releasedir = dir, state = state, calleeDisplay = "95000", callee = "13900000002",
            starttime = "2026-12-01 10:00:00", releasetime = "2026-12-01 " + release, audioPath = "/rec/c-1.mp3"
        };

        [Fact]
        public void A_call_is_logged_new_and_its_two_way_result_updates_the_row_by_call_id()
        {
            db.On("insert into Talk_History").Rows(1);
            var call = new Talk_Detail { TaskID = "11", WorkID = "501", EmplID = 7, EmplName = "张三", DeptID = "3", Calling_Display = "95000", Calling_Num = "13800000001", Called_Num = "13900000002", CallId = "c-1" };
            Assert.Equal(1, HaoDunDAL.AddCallInfo(call, city));
            // db.Last with a fragment returns the latest request whose text holds it, so each step
            // can be checked on its own.
            Request old = db.Last("set IsNew = 0"), ins = db.Last("insert into Talk_History");
            Assert.Equal(("501", "11"), (old["@workid"], old["@taskid"]));
            Assert.Equal(new object[] { "11", "501", 7, "张三", "c-1", "未接通" }, new[] { "@taskid", "@workid", "@emplid", "@emplname", "@callid", "@result" }.Select(p => ins[p]));

            // Calltype "1" is recorded as "双呼". Direction "1" maps to "主叫" and state "3" to "拒接".
            HaoDunDAL.UpdCallInfo(Result("1", "1", "3", "10:00:45"), city);
            Request upd = db.Last("where CallId = @callid");
            Assert.Equal(new object[] { "c-1", 45.0, "主叫", "拒接", "双呼", "/rec/c-1.mp3" }, new[] { "@callid", "@talktime", "@refused", "@result", "@calltype", "@audiopath" }.Select(p => upd[p]));
            // Every parameter of the update must carry a value, with none left at Default.
            Assert.DoesNotContain(upd.Params, p => p.Default);
        }

        /// <summary>
        /// Directions map 0 to 平台, 1 to 主叫 and 2 to 被叫. States map 2 to busy, 4 to powered off, 5
        /// to empty number and 0 to unknown. A null state means a normal answer.
        /// </summary>
        [Theory]
        [InlineData("2", "2", "被叫", "用户忙")]
        [InlineData("0", "0", "平台", "系统未知，仅表示未接通")]
        [InlineData("1", "4", "主叫", "关机")]
        [InlineData("2", "5", "被叫", "空号")]
        [InlineData("0", null, "平台", "正常接通(收到ANM)")]
        public void The_result_maps_the_release_direction_and_the_state(string dir, string state, string refused, string result)
        {
            HaoDunDAL.UpdCallInfo(Result("1", dir, state, "10:00:00"), city);
            Request upd = db.Last("update Talk_History set Bell_Time");
            Assert.Equal((refused, result, 0.0), (upd["@refused"], upd["@result"], upd["@talktime"]));
        }

        /// <summary>
        /// Calltype "2" is a callback. With the same state "3", 65 seconds is recorded as "正常接通",
        /// while 0 seconds keeps "拒接".
        /// </summary>
        [Theory]
        [InlineData("10:01:05", 65.0, "正常接通")]
        [InlineData("10:00:00", 0.0, "拒接")]
        public void A_callback_finds_the_original_call_and_inserts_a_new_row(string release, double seconds, string result)
        {
            // The lookup takes the newest row for the caller display and callee, and the
            // original's task and work ids then feed the IsNew reset.
            db.On("where Calling_Display = @display").Table(new[] { "TaskID", "WorkID", "EmplID", "EmpName", "DeptID", "Createtime", "Calling_Display", "Calling_Num", "Called_Num", "CallTime" },
                new object[] { "25", "88", 7, "张三", null, "2026-12-01", "95000", "13800000001", "13900000002", "2026-12-01 09:59:50" });

            HaoDunDAL.UpdCallInfo(Result("2", "1", "3", release), city);

            Request find = db.Last("where Calling_Display = @display"), old = db.Last("set IsNew = 0"), ins = db.Last("insert into Talk_History");
            Assert.Equal(("95000", "13900000002"), (find["@display"], find["@callee"]));
            Assert.EndsWith("and Called_Num = @callee order by CallTime desc ", find.Text);
            Assert.Equal(("25", "88"), (old["@taskid"], old["@workid"]));
            // The original's null DeptID is inserted as "0". Its CallTime is copied into the new
            // row, while CallId comes from the result.
            Assert.Equal(new object[] { "25", "88", 7, "张三", "0", "2026-12-01 09:59:50", "c-1", seconds, "主叫", result, "回拨" },
                new[] { "@TaskID", "@WorkID", "@EmplID", "@EmpName", "@DeptID", "@CallTime", "@CallId", "@Talk_Time", "@Who_Refused", "@Talk_Result", "@CallType" }.Select(p => ins[p]));
            Assert.DoesNotContain(ins.Params, p => p.Default);
        }

        [Fact]
        public void A_callback_without_an_original_call_writes_nothing()
        {
            // No original row is scripted, so the lookup is the only request and nothing is
            // written.
            HaoDunDAL.UpdCallInfo(Result("2", "1", "3", "10:00:45"), city);
            Assert.Single(db.Requests);
        }

        [Theory]
        [InlineData("-2", "from agentBookSale where agentBookSaleID = @workid")]
        [InlineData("-4", "from dzBookSale where dzBookSaleID = @workid")]
        [InlineData("房源跟进", "from ProceNews where taskid")]
        public void GetSpInfo_reads_the_booking_tables_for_negative_task_names(string task, string sql)
        {
            db.On(sql).Table(new[] { "TaskID", "WorkID", "CreateTime" }, new object[] { -2, 9, "2026-12-01" });
            ProceNewsInfo sp = HaoDunDAL.GetSpInfo(task, "9", city);
            Assert.Equal((-2, 9, "2026-12-01"), (sp.TaskID, sp.WorkID, sp.CreateTime));
            Assert.Equal(("9", task), (db.Last(sql)["@workid"], db.Last(sql)["@taskname"]));
        }

        [Fact]
        public void GetSpInfo_returns_null_when_the_query_fails()
        {
            StandIn.InRequest();
            db.On("ProceNews").Error("Invalid object name 'ProceNews'.");
            // A failing query makes GetSpInfo return null instead of throwing.
            Assert.Null(HaoDunDAL.GetSpInfo("房源跟进", "9", city));
        }

        /// <summary>
        /// getTask counts calls with a minimum talk time: 5 seconds for task 11 and 20 for task 10.
        /// gettszt types 1 to 4 each use their own condition. The count comes from the first column
        /// of the reply.
        /// </summary>
        [Theory]
        [InlineData("getTask", 11, "Talk_Time >= 5")]
        [InlineData("getTask", 10, "Talk_Time >= 20")]
        [InlineData("gettszt", 1, "gjInfo like '%无效%'")]
        [InlineData("gettszt", 2, "Talk_Result = '空号'")]
        [InlineData("gettszt", 3, "TaskID = 25")]
        [InlineData("gettszt", 4, "from Score")]
        public void Follow_up_rules_count_with_the_query_of_their_task_or_type(string method, int type, string sql)
        {
            db.On(sql).Table(new[] { "n" }, new object[] { 4 });
            Assert.Equal(4, method == "getTask" ? HaoDunDAL.getTask(type, 501, city) : HaoDunDAL.gettszt(type, "501", city));
            // getTask sends the int 501 and gettszt the string "501". Converting both to string
            // lets one check cover both.
            Assert.Equal("501", Convert.ToString(db.Last(sql)["@WorkID"]));
        }

        [Theory]
        [InlineData(1, "from Customer with", "CustomerTel1")]
        [InlineData(2, "from House with", "OwnerTel1")]
        public void CustomerInfo_reads_the_customer_or_the_owner_phones(int type, string sql, string column)
        {
            db.On(sql).Table(new[] { column }, new object[] { "13800000001" });
            talklogic t = HaoDunDAL.CustomerInfo(type, "77", city);
            // Only the field for the chosen type is filled, so ?? picks whichever one was read.
            Assert.Equal("13800000001", t.CustomerTel1 ?? t.OwnerTel1);
            Assert.Equal("77", db.Last(sql)["@WorkID"]);
        }

        [Theory]
        [InlineData(11, "FROM dbo.HouseTSGJ", "HouseID")]
        [InlineData(10, "FROM dbo.CustomerSaleGJ", "CustomerID")]
        public void getgj_reads_the_house_or_the_customer_follow_up(int task, string sql, string column)
        {
            db.On(sql).Table(new[] { "gjID", column }, new object[] { 14, 300 });
            cs gj = HaoDunDAL.getgj(task, "66", city);
            // The sum works because the id that was not read stays 0.
            Assert.Equal((14, 300), (gj.gjid, gj.HouseID + gj.CustomerID));
            Assert.Equal("66", db.Last(sql)["@WorkID"]);
        }

        [Fact]
        public void GetCusPhone_reads_the_phone_and_the_callback_flag_from_the_outputs()
        {
            db.On("proc_getcusphone").Output("@phone", "13800000001").Output("@ishf", 1);
            // Both the phone and ishf are read from output parameters, not from a result set.
            Assert.Equal("13800000001", HaoDunDAL.GetCusPhone(city, "501", "房源跟进", out int ishf));
            Assert.Equal(1, ishf);
            Assert.Equal(("501", "房源跟进"), (db.Last("proc_getcusphone")["@workid"], db.Last("proc_getcusphone")["@taskname"]));
        }

        [Theory]
        [InlineData(false, 2)]
        [InlineData(true, -1)]
        public void checkxz_returns_the_procedure_code_or_minus_1_when_it_fails(bool fails, int code)
        {
            // checkxz returns the procedure's return value, or -1 when the call fails.
            var reply = db.On("Usep_Ver_Customer_Repeat").Return(2);
            if (fails) reply.Error("timeout");
            Assert.Equal(code, HaoDunDAL.checkxz(300, city));
            Assert.Equal(300, db.Last("Usep_Ver_Customer_Repeat")["@CustomerID"]);
        }

        [Fact]
        public void The_default_headers_carry_the_platform_user_id()
        {
            Assert.Equal("hd-test", HaoDunDAL.GetDefaultHeaders["userId"]);
        }
    }
}
