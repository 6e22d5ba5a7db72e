/*
 * Checks JPushSend messaging and the SMS and WeChat texts built by NewHouseDAL.getSmsInfo. SendMsg
 * first looks up the employee's im_id in the scripted database and then calls the gateway, whose
 * requests are recorded in gw.Requests. getSmsInfo reads the first clerk's zone name through an
 * output parameter, and for WeChat it also reads an optional per-building item template.
 * JPushSend.isPush is static state shared by all tests, so the test that switches it off restores
 * it in finally.
 */
using System;
using System.Linq;
using MessageGateway;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J13_NotifyTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly GatewayStandIn gw = StandIn.ResetGateway();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void SendMsg_sends_a_system_message_to_the_employees_im_id()
        {
            db.On("from Employee").Table(new[] { "EmplID", "im_id" }, new object[] { 15, "im-15" });

            // The &, + and # in the text must survive URL encoding, so the decoded query gives
            // back the exact message.
            Assert.Equal("ok", JPushSend.SendMsg("客户已认购 A&B+1#2", "15", 88, city, "7"));

            Assert.Equal("15", db.Last("from Employee")["@emplid"]);
            GatewayRequest r = gw.Requests.Single();
            Assert.Equal(("GET", "/rc/sendsysmsg"), (r.Method, r.Path));
            var query = System.Web.HttpUtility.ParseQueryString(r.Query);
            // The sender id is fixed at "10000". The extra JSON carries report id 88 and the step
            // "7" under the key "nowsetp".
            Assert.Equal(new[] { "10000", "im-15", "客户已认购 A&B+1#2", "{\"reportId\":88,\"nowsetp\":\"7\"}" }, new[] { "sendid", "receiveid", "sendmsg", "extra" }.Select(k => query[k]));
        }

        [Fact]
        public void SendMsg_sends_nothing_to_staff_without_an_im_id_or_when_pushing_is_off()
        {
            Assert.Equal("", JPushSend.SendMsg("客户已认购", "15", 88, city));
            // With no employee row there is no im_id. The lookup is the only request and nothing
            // goes to the gateway.
            Assert.Single(db.Requests);

            JPushSend.isPush = "0";
            try { Assert.Equal("", JPushSend.SendMsg("客户已认购", "15", 88, city)); }
            finally { JPushSend.isPush = "1"; }
            // Still a single request: with pushing off, the second call does not even query the
            // employee.
            Assert.Single(db.Requests);
            Assert.Empty(gw.Requests);
        }

        [Fact]
        public void The_push_payloads_go_to_the_alias_now_with_the_alert_and_ServerData()
        {
            var ios = JPushSend.PushObject_IOS("客户已认购", "u15", "{\"id\":88}");
            var android = JPushSend.PushObject_Android("客户已签约", "u16", "{\"id\":89}");

            Assert.Equal(("u15", "客户已认购", "{\"id\":88}", 0L, true), (ios.audience.alias.Single(), ios.notification.alert, ios.notification.ios.extras["ServerData"], ios.timeToLive, ios.platform.isAll));
            Assert.Equal(("u16", "客户已签约", "{\"id\":89}", 0L, true), (android.audience.alias.Single(), android.notification.alert, android.notification.android.extras["ServerData"], android.timeToLive, android.platform.isAll));
        }

        /// <summary>
        /// Customers 3 and 4 are empty, and the clerk id list is "21,22". Only the WeChat switch
        /// and customer 2 vary between tests.
        /// </summary>
        string Sms(bool wx, string name2 = "", string tel2 = "") => NewHouseDAL.getSmsInfo(wx, "链家", "12", "东湖", "张三", "13812345678", name2, tel2, "", "",
            "王五", "13900000000", "一部", "21,22", city, "武昌", "2026-12-02", "2026-12-01 10:00", "住宅", "");

        [Fact]
        public void getSmsInfo_for_SMS_gives_key_value_pairs_with_the_zone_of_the_first_clerk()
        {
            db.On("set @zqname").Output("@zqname", "一战区");

            string text = Sms(false);

            Request q = db.Last("set @zqname");
            // Only the first clerk id, "21", is sent, and @zqname is declared as an output
            // parameter.
            Assert.Equal(("21", true), (q["@emplid"], q.Param("@zqname").Output));
            // Empty customers are written as "无".
            Assert.StartsWith("companyShortName:链家,buildname:东湖,wylx:住宅,customername1:张三,customertel1:13812345678,customername2:无,customertel2:无,customername3:无,customertel3:无,jjrname:王五,jjrphone:13900000000,jjrzqname:一战区,createtime:", text);
            // The createtime is the current time, not the "2026-12-01 10:00" argument.
            Assert.InRange(DateTime.Now - DateTime.Parse(text.Split(new[] { "createtime:" }, 0)[1]), TimeSpan.Zero, TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void getSmsInfo_for_WeChat_lays_out_the_projects_template_with_the_second_customer()
        {
            db.On("set @zqname").Output("@zqname", "一战区");
            // Sort values repeat (备注 1, 外部 2). The expected text shows which items appear and
            // where.
            db.On("FROM XfbbModel").Table(new[] { "Buildid", "Item", "Sort" },
                new object[] { 12, "报备项目", 1 }, new object[] { 12, "客户姓名", 2 }, new object[] { 12, "客户电话", 3 }, new object[] { 12, "门店", 4 },
                new object[] { 12, "报备时间", 5 }, new object[] { 12, "备注", 1 }, new object[] { 12, "外部", 2 }, new object[] { 12, "车牌号", 6 });

            string text = Sms(true, "李四", "13900001111");

            Assert.Equal("12", db.Last("FROM XfbbModel")["@buildid"]);
            // Items follow the template with their values, and customer 2 is inserted after the
            // phone. The store is filled with the zone name and the time comes from the argument.
            // 备注 and 车牌号 end the text with a plain colon and no value, and 外部 does not appear.
            Assert.Equal("客源报备信息\n报备项目：东湖\n客户姓名：张三\n客户电话：13812345678\n客户姓名2：李四\n客户电话2：13900001111\n门店：一战区\n报备时间：2026-12-01 10:00\n备注:\n车牌号:", text);
        }

        [Fact]
        public void getSmsInfo_for_WeChat_without_a_template_uses_the_fixed_layout()
        {
            db.On("set @zqname").Output("@zqname", "一战区");

            string text = Sms(true, "李四", "13900001111");

            Assert.StartsWith("客源报备信息\n渠道公司：链家\n项目名称：东湖\n客户姓名1：张三\n客户电话1：13812345678\n客户姓名2：李四\n客户电话2：13900001111\n经纪人姓名：王五\n经纪人电话：13900000000\n经纪人战区：一战区\n报备时间：", text);
            Assert.InRange(DateTime.Now - DateTime.Parse(text.Split('：').Last()), TimeSpan.Zero, TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void UnicodeToString_undoes_StringToUnicode()
        {
            string coded = NewHouseDAL.StringToUnicode("新房报备A");
            Assert.Equal(@"\u65B0\u623F\u62A5\u5907\u0041", coded);
            Assert.Equal("新房报备A", NewHouseDAL.UnicodeToString(coded));
        }
    }
}
