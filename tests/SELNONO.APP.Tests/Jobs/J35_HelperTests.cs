/*
 * Checks tool helpers and the video client factory. GetPostJson URL-encodes a form and posts it to
 * the message gateway configured under the "tool" setting, returning the answer. On an exception
 * it returns the message instead. The month helpers work from today's date.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using MessageGateway;
using SELNONO.APP.Compoent;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J35_HelperTests
    {
        readonly GatewayStandIn gw = StandIn.ResetGateway();
        /// <summary>
        /// The gateway address comes from the "tool" app setting, so it points at the logging
        /// gateway started for the tests.
        /// </summary>
        readonly string url = "http://" + ConfigurationManager.AppSettings["tool"] + "/x";

        [Fact]
        public void GetPostJson_posts_the_url_encoded_form_with_repeated_names_and_returns_the_answer()
        {
            // The keys "1" and "2" are numbered entries whose values carry a field name before
            // "|".
            var form = new Dictionary<string, string> { { "name", "张 三&x" }, { "1", "tag|a+b=c" }, { "2", "tag|d" } };

            Assert.Equal("ok", tool.GetPostJson(url, form));

            GatewayRequest r = Assert.Single(gw.Requests);
            Assert.Equal(("POST", "/x", "application/x-www-form-urlencoded"), (r.Method, r.Path, r.ContentType));
            // Each numbered entry is posted under the name before "|", which is why tag appears
            // twice. Values are encoded as UTF-8 with lowercase hex escapes, and a space becomes
            // "+".
            Assert.Equal("name=%e5%bc%a0+%e4%b8%89%26x&tag=a%2bb%3dc&tag=d", r.Body);
        }

        [Fact]
        public void GetPostJson_returns_the_exception_message_for_a_numbered_entry_without_a_name()
        {
            string result = tool.GetPostJson(url, new Dictionary<string, string> { { "1", "d" } });

            // A numbered value without "|" makes the name lookup call Substring with length -1.
            // The resulting exception message is returned, and nothing is posted.
            Assert.Equal(Record.Exception(() => "d".Substring(0, -1)).Message, result);
            Assert.Empty(gw.Requests);
        }

        [Fact]
        public void getFirstMonthDay_and_getLastMonthDay_give_the_first_and_last_day_of_this_month()
        {
            // Reading the clock once gives the same year and month to both expected values.
            DateTime now = DateTime.Now;
            Assert.Equal(new DateTime(now.Year, now.Month, 1), tool.getFirstMonthDay());
            Assert.Equal(new DateTime(now.Year, now.Month, DateTime.DaysInMonth(now.Year, now.Month)), tool.getLastMonthDay());
        }

        [Fact]
        public void InitVodClient_makes_a_client_for_cn_shanghai_with_the_keys_given()
        {
            // Profile exposes the region and the key pair the client was built with.
            var p = VideoDAL.InitVodClient("key-id", "key-secret").Profile;
            Assert.Equal(("cn-shanghai", "key-id", "key-secret"), (p.RegionId, p.AccessKeyId, p.AccessKeySecret));
        }
    }
}
