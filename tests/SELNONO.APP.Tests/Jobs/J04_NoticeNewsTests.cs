/*
 * Tests notice, article and crawler data calls against the recorded TDS server. NoticeDAL pages a
 * user's notices through proc_getmynotice, which has two output parameters, and marks one notice
 * shown. getcurrentnotice and getMinWaitingNum fall back to empty models. NewsDAL picks its table
 * by article type. CommonDAL stores crawled links, articles and Q&A. Where a test calls db.Reset
 * midway, the next call runs with no reply registered and checks the fallback.
 */
using System.Collections.Generic;
using System.Linq;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J04_NoticeNewsTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void My_notices_come_paged_with_the_procedures_message_and_page_count_and_one_is_marked_read()
        {
            // The reply sets the output parameters @msg and @maxpage. getmynotice hands them back
            // as strings through its out arguments.
            db.On("proc_getmynotice").Table(new[] { "ID", "Title", "Category", "Url", "CreateName", "CreateTime" },
                new object[] { 31, "年终会议", "通知", "/n/31", "行政", "2026-12-12 09:00" }).Output("@msg", "ok").Output("@maxpage", "4");
            // The arguments are in the same order as the parameter names checked below: page
            // index, start date, end date, category, employee ID, keyword.
            IList<NewsInfo> list = NoticeDAL.getmynotice("2", "2026-12-01", "2026-12-13", "通知", "5", "会议", out string msg, out string maxpage, city);
            Assert.Equal(("ok", "4"), (msg, maxpage));
            NewsInfo n = list.Single();
            Assert.Equal((31, "年终会议", "/n/31", "2026-12-12 09:00"), (n.ID, n.Title, n.Url, n.CreateTime));
            Request q = db.Last();
            Assert.Equal(new object[] { "2", "2026-12-01", "2026-12-13", "通知", "5", "会议" },
                new[] { "@pageindex", "@startdate", "@enddate", "@category", "@emplid", "@keyword" }.Select(p => q[p]));
            // Both must be sent as output parameters, or ADO.NET would not read their values back.
            Assert.True(q.Param("@msg").Output && q.Param("@maxpage").Output);

            db.On("update News set IsShow = 1").Rows(1);
            // isshow takes the notice ID as a string and returns the affected row count.
            Assert.Equal(1, NoticeDAL.isshow("31", city));
            Assert.Equal("31", db.Last()["@id"]);
        }

        [Fact]
        public void Todays_unread_notice_comes_as_the_row_the_batch_selects_or_an_empty_model()
        {
            // The batch assigns @id inside a select top 1, yet the reply row with ID and Url is
            // what getcurrentnotice maps.
            db.On("select top 1 @id = ns.ID").Table(new[] { "ID", "Url" }, new object[] { 31, "/n/31" });
            NewsInfo n = NoticeDAL.getcurrentnotice("5", city);
            Assert.Equal((31, "/n/31"), (n.ID, n.Url));
            Assert.Equal("5", db.Last()["@emplid"]);

            db.Reset();
            n = NoticeDAL.getcurrentnotice("5", city);
            // With no reply, getcurrentnotice gives an empty NewsInfo, with ID 0 and Url null,
            // rather than null.
            Assert.Equal((0, null), (n.ID, n.Url));
        }

        [Fact]
        public void The_Mine_badges_map_the_first_row_of_Proc_Mine_WaitNum_or_stay_0()
        {
            db.On("Proc_Mine_WaitNum").Table(new[] { "SpNum", "KcNum", "afterSaleNum" }, new object[] { 3, 1, 2 });
            MineWaitNumModel m = CommonDAL.getMinWaitingNum(5, 1, "经纪人", city);
            // The first row fills the three badge counts.
            Assert.Equal((3, 1, 2), (m.SpNum, m.KcNum, m.afterSaleNum));
            Assert.Equal((5, 1, "经纪人"), (db.Last()["@EmplID"], db.Last()["@Kind"], db.Last()["@DutyName"]));

            db.Reset();
            // With no reply, getMinWaitingNum gives a model whose counts stay 0, not null.
            Assert.Equal(0, CommonDAL.getMinWaitingNum(5, 1, "经纪人", city).SpNum);
        }

        [Theory]
        [InlineData("hot", "from BuildHot")]
        [InlineData("knowledge", "from knowledge")]
        [InlineData("new", "from BuildInfo")]
        public void An_article_is_read_from_the_table_its_type_names(string type, string table)
        {
            // Every type is answered by the same where clause. Only the table name in the text
            // differs: hot reads BuildHot, knowledge reads knowledge, and new reads BuildInfo.
            db.On("where Info10 = @id").Table(new[] { "Title", "LeadWords", "Info" }, new object[] { "光谷新盘", "导语", "<p>正文</p>" });
            APPBuildInfo a = NewsDAL.getdata("88", type, city);
            Assert.Equal(("光谷新盘", "导语", "<p>正文</p>"), (a.Title, a.LeadWords, a.Info));
            Assert.Contains(table, db.Last().Text);
            Assert.Equal("88", db.Last()["@id"]);
            db.On("where Info10 = @id").Table(new[] { "Title", "LeadWords", "Info" });
            // A reply with columns but no rows gives null, unlike getcurrentnotice's empty model.
            Assert.Null(NewsDAL.getdata("99", type, city));
        }

        [Fact]
        public void The_crawler_stores_links_articles_and_QA_and_reads_back_the_unused_links_and_an_article()
        {
            db.On("insert into Collect_Link").Rows(1);
            // addCollectUrl returns the affected rows and sends the link and kind.
            Assert.Equal(1, CommonDAL.addCollectUrl("http://a/1", "news", city));
            Assert.Equal(("http://a/1", "news"), (db.Last()["@Link"], db.Last()["@Kind"]));

            db.On("select Link from Collect_Link").Table(new[] { "Link" }, new object[] { "http://a/1" }, new object[] { "http://a/2" });
            // getNoAnalasyUrl returns every Link in reply order, filtered by @Kind.
            Assert.Equal(new[] { "http://a/1", "http://a/2" }, CommonDAL.getNoAnalasyUrl("news", city));
            Assert.Equal("news", db.Last()["@Kind"]);

            db.On("insert into Collect_Article").Rows(2);
            // The call takes ten values plus the city. The ninth value, 武汉, is sent as @KeyWords,
            // the tenth, m.jpg, as @MainImage, and the row count 2 from the reply is returned as
            // is.
            Assert.Equal(2, CommonDAL.addCollectArticle("标题", "楼市", "导语", "记者", "2026-12-01", "正文", "http://a/1", "news", "武汉", "m.jpg", city));
            Request q = db.Last();
            Assert.Equal(new object[] { "标题", "楼市", "m.jpg", "记者", "http://a/1", "news", "武汉" },
                new[] { "@Title", "@Category", "@MainImage", "@Author", "@Link", "@Kind", "@KeyWords" }.Select(p => q[p]));

            db.On("update Collect_Link set IsUsed = 1").Rows(1);
            // Marking a link used returns the affected row count.
            Assert.Equal(1, CommonDAL.updateLinkUsed("http://a/2", "news", city));

            db.On("where AutoID = @AutoID").Table(new[] { "Category", "Title", "Author", "Info" }, new object[] { "楼市", "标题", "记者", "正文" });
            // getCollectArticle takes the numeric AutoID and maps the first row of the reply.
            CollectArticleModel art = CommonDAL.getCollectArticle(9, city);
            Assert.Equal(("楼市", "标题", "记者", "正文", 9), (art.Category, art.Title, art.Author, art.Info, db.Last()["@AutoID"]));

            db.On("insert into Collect_WendaList").Table(new[] { "wendaId" }, new object[] { 12 });
            // addWendaList returns the wendaId read from the reply row, not a row count. This is
            // the ID that addWenda then takes.
            Assert.Equal(12, CommonDAL.addWendaList("问答", "首付几成", "简介", "2026-12-01", "http://q/1", "wenda", city));
            Assert.Equal(("首付几成", "wenda"), (db.Last()["@Title"], db.Last()["@Kind"]));

            // The opening parenthesis sets this insert apart from the Collect_WendaList one, whose
            // text also begins with insert into Collect_Wenda.
            db.On("insert into Collect_Wenda(").Rows(1);
            Assert.Equal(1, CommonDAL.addWenda(12, "三成", "2026-12-02", "http://q/1", city));
            Assert.Equal((12, "三成"), (db.Last()["@WendaID"], db.Last()["@Content"]));
        }
    }
}
