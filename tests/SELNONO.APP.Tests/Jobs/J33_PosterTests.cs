/*
 * Checks the HBDAL poster methods against a local SQL Server that answers replies registered by a
 * fragment of the request text and logs every request it gets. Each test registers the rows or
 * outputs it needs and calls the DAL with the city parameter for database "remy". It then reads
 * the logged request back to check the SQL text and the parameter values. The field initializers
 * clear the replies and the log, so each test starts empty.
 */
using System.Linq;
using SELNONO.APP.Compoent;
using SELNONO.APP.Domain;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J33_PosterTests
    {
        /// <summary>
        /// Reset clears earlier replies and the request log, so db.Last only sees requests from
        /// this test.
        /// </summary>
        readonly TdsServer db = StandIn.Reset();
        /// <summary>
        /// The encoded city parameter that selects the "remy" database for every DAL call.
        /// </summary>
        readonly string city = StandIn.City("remy");

        [Fact]
        public void GetHBInfo_returns_the_poster_data_of_the_house_and_employee_or_null()
        {
            // One row whose column names match the HBInfo fields; the numeric columns fang, ting,
            // wei, issk and buildid come back as ints.
            db.On("from building b").Table(new[] { "buildname", "adreess", "builtarea", "fang", "ting", "wei", "saletotal", "housebq", "issk", "emplname", "emplid", "phone", "buildid" },
                new object[] { "东湖", "东湖路1号", "88.5", 3, 2, 1, "120", "满五", 1, "王五", "7", "13800000000", 31 });

            HBInfo h = HBDAL.GetHBInfo("501", "7", city);

            Request q = db.Last("from building b");
            Assert.Contains("where houseid = @houseid", q.Text);
            // Both ids reach the server as the strings that were passed in, not converted to
            // numbers.
            Assert.Equal(("501", "7"), (q["@houseid"], q["@emplid"]));
            Assert.Equal((31, "东湖", "东湖路1号", "88.5", 3, 2, 1, "120", "满五", 1, "王五", "7", "13800000000"),
                (h.buildid, h.buildname, h.adreess, h.builtarea, h.fang, h.ting, h.wei, h.saletotal, h.housebq, h.issk, h.emplname, h.emplid, h.phone));

            // With no reply registered, the query returns no row, and GetHBInfo gives null instead
            // of an empty HBInfo.
            db.Reset();
            Assert.Null(HBDAL.GetHBInfo("999", "7", city));
        }

        [Fact]
        public void AddPoster_copies_the_house_into_a_poster_and_counts_the_share_in_one_batch()
        {
            // The arguments are the template id, the house id and the employee id, in that order.
            HBDAL.AddPoster("2", "501", "7", city);

            // The insert and the ShareCount update share the last logged request, so they are sent
            // as a single batch.
            Request q = db.Last();
            Assert.Contains("insert into PosterInfo", q.Text);
            Assert.Contains("update MbInfo set ShareCount = ShareCount + 1 where MbID = @mbid", q.Text);
            Assert.Equal(("2", "501", "7"), (q["@mbid"], q["@houseid"], q["@emplid"]));
        }

        [Fact]
        public void GetMbInfo_lists_the_enabled_templates()
        {
            db.On("from MbInfo").Table(new[] { "MbID", "MbName", "PICName", "ShareCount" }, new object[] { 1, "春节", "cj.png", 5 }, new object[] { 2, "开盘", "kp.png", 0 });

            var list = HBDAL.GetMbInfo(city);

            // Without parameters the query goes out as a plain batch, and its text is matched
            // exactly, including the spaces around it.
            Assert.Equal((RequestKind.Batch, " select * from MbInfo where IsEnable = 1 "), (db.Last().Kind, db.Last().Text));
            Assert.Equal(new[] { "1 春节 cj.png 5", "2 开盘 kp.png 0" }, list.Select(m => $"{m.MbID} {m.MbName} {m.PICName} {m.ShareCount}"));
        }
    }
}
