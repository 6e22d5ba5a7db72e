/*
 * Tests the MopanDAL and MopanDAL_2 calls around a round. A participant records answers and reads
 * counts and accuracy. An initiator starts a round and lists its participants and answers, and
 * rounds are closed or started. The close and start calls follow their main update with a second
 * update, sent only when the main one changed rows, whose failure leaves the returned count
 * unchanged. Recording an answer gives "1" both on an error and when no row comes back.
 */
using System;
using System.Linq;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J20_MopanTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void A_participant_records_an_answer_and_sees_the_count_and_accuracy()
        {
            db.On("JApi_MPproc_Mpjilu").Table(new[] { "Result" }, new object[] { "0" });
            db.On("from JApi_MP_JiluB where").Table(new[] { "count" }, new object[] { 3 });
            db.On("as ZQL").Table(new[] { "GDcount", "ZQcount", "ZQL" }, new object[] { 8, 7, "87.5%" });

            // The result is the Result column of the first row.
            Assert.Equal("0", MopanDAL.MPproc_Mpjilu("12", city, "5", "东湖花园", "三室", "2栋", "1单元", "301", "98", "85", "120", "110"));
            Request q = db.Last("JApi_MPproc_Mpjilu");
            // Parameter order differs from argument order: the round ID "5" goes first as
            // @MP_Faqi_Id and the employee "12" second.
            Assert.Equal(new object[] { "5", "12", "东湖花园", "三室", "2栋", "1单元", "301", "98", "85", "120", "110" }, q.Params.Select(p => p.Value));
            Assert.Equal("@MP_Faqi_Id", q.Params[0].Name);

            Assert.Equal(3, MopanDAL.MP_Count("12", city, "5"));
            Assert.Equal(("5", "12"), (db.Last()["@FaqiId"], db.Last()["@EmplId"]));
            // MopanDAL_2 takes the round ID before the employee, the reverse of the MopanDAL
            // calls.
            var zql = MopanDAL_2.Mp_zhengquelv("5", "12", city).Single();
            Assert.Equal((8, 7, "87.5%"), (zql.GDcount, zql.ZQcount, zql.ZQL));
        }

        [Fact]
        public void An_initiator_starts_a_round_and_lists_its_participants_and_answers()
        {
            db.On("from JApi_MP_Faqi as a,JApi_MP_Canyu as b").Table(new[] { "Time", "EmplId", "EmplName", "JiaGou", "MP_Faqi_Id" },
                new object[] { "2024-03-01 09:00:00", 12, "王五", "一组", 5 });
            db.On("from JApi_MP_JiluB as a").Table(new[] { "Time", "Id", "LoupanName", "Duicuo", "Zhengque" },
                new object[] { "2024-03-01 09:10:00", 30, "东湖花园", 1, "超时" });

            db.On("JApi_MPproc_Faqi").Table(new[] { "EmplId" }, new object[] { 12 });
            db.On("JApi_MPproc_Faqi_2").Table(new[] { "EmplName" }, new object[] { "王五" });
            Assert.Equal(new[] { 12 }, MopanDAL.MPproc_Faqi("3", city, "12", "8").Select(y => y.EmplId));
            // Participants travel as one comma-separated string in @CyIds.
            Assert.Equal(new[] { "王五" }, MopanDAL_2.MPproc_Faqi2("3", city, "12,13", "8", "10", "30").Select(y => y.EmplName));
            Request q = db.Last("JApi_MPproc_Faqi_2");
            Assert.Equal(("3", "12,13", "8", "10", "30"), (q["@EmplId"], q["@CyIds"], q["@Bmid"], q["@Mpcount"], q["@Mptime"]));
            Assert.Equal(("2024-03-01 09:00:00", 12, "王五", "一组", 5), MopanDAL.MP_AllYG("3", city).Select(y => (y.Time, y.EmplId, y.EmplName, y.JiaGou, y.MP_Faqi_Id)).Single());
            Assert.Equal("3", db.Last()["@EmplId"]);
            Assert.Equal(("2024-03-01 09:10:00", 30, "东湖花园", 1, "超时"), MopanDAL.MPproc_ListA("3", city, "12").Select(j => (j.Time, j.Id, j.LoupanName, j.Duicuo, j.Zhengque)).Single());
            Assert.Equal("12", db.Last()["@ygid"]);
            // A subquery picks the highest MP_Faqi_Id, which limits the answers to the
            // participant's latest round.
            Assert.EndsWith("(select top(1) MP_Faqi_Id from JApi_MP_Canyu where EmplId = @ygid order by MP_Faqi_Id desc)", db.Last().Text);
            db.On("JApi_MPproc_DelListB").Rows(1);
            Assert.Equal(1, MopanDAL.MPproc_DelListB("12", city, "5", "30"));
            // The flattened name/value pairs show @jiluid "30" sent before @mpid "5", the reverse
            // of the argument order.
            Assert.Equal(new object[] { "@jiluid", "30", "@mpid", "5" }, db.Last().Params.SelectMany(p => new[] { p.Name, p.Value }));
        }

        /// <summary>
        /// Each procedure either fails or gets no primed reply; both outcomes must give "1", unlike
        /// the "0" that a returned row carries.
        /// </summary>
        [Theory]
        [InlineData("JApi_MPproc_Mpjilu", false)]
        [InlineData("JApi_MPproc_Mpjilu", true)]
        [InlineData("JApi_MPproc_Mpjilu_2", false)]
        [InlineData("JApi_MPproc_Mpjilu_2", true)]
        public void Recording_an_answer_returns_1_on_an_error_or_an_empty_reply(string proc, bool error)
        {
            if (error) db.On(proc).Error("超时");
            // The cast gives the conditional a delegate type, so the second lambda converts to
            // Func<string>.
            Func<string> record = proc.EndsWith("_2")
                ? (Func<string>)(() => MopanDAL_2.MPproc_Mpjilu2("12", city, "5", "东湖花园", "", "", "", "", "", "", "", ""))
                : () => MopanDAL.MPproc_Mpjilu("12", city, "5", "东湖花园", "", "", "", "", "", "", "", "");

            Assert.Equal("1", record());
            // The procedure is the last command, so nothing follows it after an error.
            Assert.Equal(proc, db.Last().Procedure);
        }

        /// <summary>
        /// Two closed rows stamp the statistics with round "5"; zero rows send no stamp.
        /// </summary>
        [Theory]
        [InlineData(2, true)]
        [InlineData(0, false)]
        public void MP_CloseMP_stamps_the_guide_time_only_when_a_round_was_closed(int rows, bool stamped)
        {
            db.On("update JApi_MP_Canyu").Rows(rows);
            // The stamp is primed to fail, yet the result still equals rows, so its error never
            // reaches the caller.
            db.On("update JApi_MP_Tongji").Error("锁超时");

            Assert.Equal(rows, MopanDAL.MP_CloseMP("12", city, "5"));

            Request close = db.Last("update JApi_MP_Canyu");
            Assert.Equal(("12", "5"), (close["@EmplId"], close["@FaqiId"]));
            // Both updates go in one command, so the returned row count covers this batch.
            Assert.Equal("update JApi_MP_Canyu set Kaishi = 1 where MP_Faqi_Id in (select Id from JApi_MP_Faqi where FaqiRenid = @EmplId and Id = @FaqiId)"
                + " update JApi_MP_Faqi set EndTime = convert(varchar(20),getdate(),120) where FaqiRenid = @EmplId and Id = @FaqiId", close.Text);
            // db.Last gives null when no such command was sent.
            Assert.Equal(stamped ? "5" : null, db.Last("update JApi_MP_Tongji")?["@FaqiId"]);
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        public void MP_Ygtj_stamps_the_start_time_only_when_the_participant_row_matched(int rows, bool stamped)
        {
            db.On("update JApi_MP_Canyu").Rows(rows);
            db.On("update JApi_MP_Yuangong").Error("锁超时");

            Assert.Equal(rows, MopanDAL.MP_Ygtj("12", city, "5"));

            Request start = db.Last("update JApi_MP_Canyu");
            Assert.Equal(("12", "5"), (start["@EmplId"], start["@FaqiId"]));
            Request stamp = db.Last("update JApi_MP_Yuangong");
            Assert.Equal(stamped ? ("12", "5") : (null, null), (stamp?["@EmplId"], stamp?["@FaqiId"]));
        }

        [Fact]
        public void The_address_and_unit_dropdowns_list_the_names_in_the_order_given()
        {
            // Rows come back in the order given, not sorted, and only CompName is kept.
            db.On("from BuildingDz").Table(new[] { "CompName", "Sid" }, new object[] { "2栋A", 4 }, new object[] { "1栋", 7 });
            db.On("select dyname from House").Table(new[] { "dyname" }, new object[] { "1单元" }, new object[] { "2单元" });

            Assert.Equal(new[] { "2栋A", "1栋" }, MopanDAL.DDL_Lpdz(city, "东湖花园"));
            Assert.Equal("东湖花园", db.Last()["@BuildName"]);
            Assert.Equal(new[] { "1单元", "2单元" }, MopanDAL.DDL_Lpdy(city, "东湖花园", "2栋"));
            Assert.Equal(("2栋", "东湖花园"), (db.Last()["@DzName"], db.Last()["@BuildName"]));
        }

        [Fact]
        public void MP_Xianshi_returns_the_open_round_of_the_employee()
        {
            db.On("from JApi_MP_Canyu where EmplId").Table(new[] { "Mp_Xianshi" }, new object[] { 5 });

            Assert.Equal("5", MopanDAL.MP_Xianshi(12, city));
            // The employee ID is a literal in the text, and only rows with Kaishi = 0 count.
            Assert.Equal("select top (1) MP_Faqi_Id as Mp_Xianshi from JApi_MP_Canyu where EmplId = 12 and Kaishi = 0", db.Last().Text);
            db.On("from JApi_MP_Canyu where EmplId").Table(new[] { "Mp_Xianshi" });
            // An empty result set gives "0".
            Assert.Equal("0", MopanDAL.MP_Xianshi(12, city));
        }
    }
}
