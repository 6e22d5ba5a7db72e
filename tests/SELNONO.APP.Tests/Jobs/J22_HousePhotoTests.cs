/*
 * Tests for house survey drafts, follow-up media, picture flags, image saving and QR codes. Each
 * test first scripts a canned reply on the server db, keyed by a fragment of SQL text or a
 * procedure name. It then calls the data-access method and checks both the value returned and the
 * recorded requests through db.Last() and db.Requests. xUnit builds a new class instance for each
 * test, so every test starts from a freshly reset db. Tests that write files work in a temporary
 * folder and restore the working directory and the disk in finally.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J22_HousePhotoTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void An_agent_lists_and_deletes_survey_drafts()
        {
            // The list query is matched by its text. The reply's diff value of 11 must reach the
            // model unchanged, even though the SQL for type 1 computes nothing.
            db.On("from HouseKc as hk,House as h where hk.Statu").Table(new[] { "HouseID", "HouseKcID", "BuildName", "dzname", "fhname", "dyname", "CreateAddress", "CreateTime", "diff" },
                new object[] { 300, 41, "东湖花园", "2栋", "301", "1单元", "东湖路1号", "2024-03-01 09:00:00", 11 });
            db.On("delete from HouseKc").Rows(1);

            var d = CommonDAL.getHouseKCList(12, 1, city).Single();
            Assert.Equal((300, 41, "东湖花园", "2栋", "301", "1单元", "东湖路1号", "2024-03-01 09:00:00", 11), (d.HouseID, d.HouseKcID, d.BuildName, d.dzname, d.fhname, d.dyname, d.CreateAddress, d.CreateTime, d.diff));
            // db.Last() is the most recent request, so this checks the list query before the
            // delete is sent.
            Assert.Equal(12, db.Last()["@EmplID"]);
            Assert.Equal(1, CommonDAL.deleteHouseKC(12, 300, 41, city));
            Request q = db.Last();
            Assert.Equal((12, 300, 41), (q["@EmplID"], q["@HouseID"], q["@HouseKcID"]));
            // No reply is scripted for the detail query, and getHouseKCDetail is expected to come
            // back null.
            Assert.Null(CommonDAL.getHouseKCDetail("41", city));
        }

        /// <summary>
        /// The SQL text differs by type. Type 1 selects the constant "11 as diff", while other
        /// types compute DATEDIFF in minutes from hk.CreateTime to now. The second argument is the
        /// fragment that must be absent.
        /// </summary>
        [Theory]
        [InlineData(1, "getdate()) as diff", "11 as diff")]
        [InlineData(2, "11 as diff", "DATEDIFF(mi,hk.CreateTime,getdate()) as diff")]
        public void getHouseKCList_reads_the_minutes_since_creation_except_for_type_1(int type, string not, string diff)
        {
            CommonDAL.getHouseKCList(12, type, city);
            Assert.Contains(diff, db.Last().Text);
            Assert.DoesNotContain(not, db.Last().Text);
        }

        [Fact]
        public void housesk_sends_the_follow_up_kind_it_is_given()
        {
            // housesk returns the procedure's return value, and mess comes from the @Message
            // output parameter.
            db.On("HouseSk_InputPic").Output("@Message", "/video/1.mp4").Return(1);

            Assert.Equal(1, XundianDAL.housesk(300, 12, 2, "1,2", "出售", out string mess, city));

            Request q = db.Last();
            Assert.Equal((300, 12, 2, "1,2", "出售"), (q["@HouseID"], q["@UserID"], q["@Sklx"], q["@PicmoreIN"], q["@FszType"]));
            Assert.Equal("/video/1.mp4", mess);
        }

        [Theory]
        [InlineData("A", "0")]
        [InlineData("N", "1")]
        [InlineData("S", "S")]
        public void houseskNew_maps_A_and_N_to_0_and_1(string sktype, string sent)
        {
            // No return value is scripted here, so the 2 that houseskNew returns has to come from
            // @BackInt, and mess from @BackStr.
            db.On("HouseList_GetSKsave").Output("@BackInt", 2).Output("@BackStr", "已保存");

            Assert.Equal(2, XundianDAL.houseskNew(300, 12, "1,2", sktype, out string mess, city));

            Assert.Equal("已保存", mess);
            Request q = db.Last();
            Assert.Equal((300, 12, "1,2", sent), (q["@HouseID"], q["@UserID"], q["@Picmore"], q["@SavtType"]));
        }

        /// <summary>
        /// The picture URL prefix depends on the city database. "wh" has no folder, which leaves an
        /// empty segment in "/img//". House 301 has issk 0 and gets no picture. huifang is reported
        /// as 1 only when the tb_PubPara value is "1"; with "0" or "" it is 0 even though the row
        /// holds 1.
        /// </summary>
        [Theory]
        [InlineData("remy", "/img/cq/HouseList/PIC/300/38_3.jpg", "1", 1)]
        [InlineData("cdremy", "/cdimg/chengdu/HouseList/PIC/300/38_3.jpg", "0", 0)]
        [InlineData("wh", "/img//HouseList/PIC/300/38_3.jpg", "", 0)]
        public void HousePrecisionfarmingMaintenance_builds_picture_urls_per_city(string database, string pic, string check, int huifang)
        {
            // This makes 37 zeros followed by "3", so the only nonzero slot is the 38th. Every
            // expected URL therefore ends in 38_3.jpg.
            string picmore = new string('0', 37) + "3";
            db.On("JjrApi_houseJg").Table(new[] { "HouseID", "issk", "picmore", "huifang" },
                new object[] { 300, 1, picmore, 1 }, new object[] { 301, 0, picmore, 1 });
            db.On("from tb_PubPara").Table(new[] { "ParaValue" }, new object[] { check });

            var list = XundianDAL.HousePrecisionfarmingMaintenance(12, StandIn.City(database));

            Assert.Equal(12, db.Last("JjrApi_houseJg")["@emplid"]);
            Assert.Equal(new[] { (300, pic, pic, huifang), (301, null, null, huifang) }, list.Select(h => (h.HouseID, h.pic, h.picimg, h.huifang)));
            // The parameter lookup runs once per returned house row. Two rows give two requests,
            // both for "房源认证".
            Assert.Equal(new object[] { "房源认证", "房源认证" }, db.Requests.Where(r => r.Text?.Contains("from tb_PubPara") == true).Select(r => r["@ParaName"]));
        }

        [Fact]
        public void The_picture_id_and_flags_go_to_their_procedures()
        {
            db.On("UPDATE GenJinPic_Cust").Rows(1);
            db.On("HouseKcShow").Return(1);
            db.On("HouseGJTop").Output("@mess", "已置顶").Return(1);
            db.On("HouseHideDDF").Return(1);

            // With kind "dk", the first argument goes to @sno and the second to @gjid. That is why
            // 5 and 9 appear swapped in the check below.
            Assert.Equal(1, XundianDAL.PicUpdId(5, 9, city, "dk"));
            Assert.Equal((9, 5), (db.Last()["@gjid"], db.Last()["@sno"]));
            // The same ids with kind "fy" return 0.
            Assert.Equal(0, XundianDAL.PicUpdId(5, 9, city, "fy"));
            Assert.Equal(1, XundianDAL.isHouseKcShow(300, 12, city));
            Assert.Equal((300, 12), (db.Last()["@HouseID"], db.Last()["@emplid"]));
            Assert.Equal(1, XundianDAL.IsHouseGjTop(300, 9, 2, 12, city, out string mess));
            Assert.Equal(("已置顶", 300, 9, 2, 12), (mess, db.Last()["@houseid"], db.Last()["@IsTopGjID"], db.Last()["@operation"], db.Last()["@EmplID"]));
            Assert.Equal(1, XundianDAL.SeeHouse(300, 12, city));
            Assert.Equal((12, 300), (db.Last()["@emplid"], db.Last()["@houseid"]));
        }

        /// <summary>
        /// Pictures under /HouseKC/ are saved below a folder built from the "FTP路径" value:
        /// "kc\\ftp1" when the value is set, "kc/img" when it is empty. Other paths are saved where
        /// they are named, and no query is sent.
        /// </summary>
        [Theory]
        [InlineData("/HouseKC/300/1.png", "ftp1", "kc\\ftp1", true)]
        [InlineData("/HouseKC/300/1.png", "", "kc/img", true)]
        [InlineData("/HouseList/300/2.jpg", "ftp1", "", false)]
        public void productImage_moves_survey_pictures_under_kcpic_and_saves_them_compressed(string name, string ftp, string prefix, bool png)
        {
            db.On("Pname = 'FTP路径'").Table(new[] { "Pvalue" }, new object[] { ftp });
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), cwd = Environment.CurrentDirectory;
            Directory.CreateDirectory(dir);
            try
            {
                // The prefixed target path is relative, so it resolves against the current
                // directory. The test points it at the temp folder and restores it in finally.
                Environment.CurrentDirectory = dir;
                tool.productImage(new Bitmap(40, 30), dir + name, png, city);

                // With an empty prefix, dir + name is absolute and Path.Combine returns it as is.
                // With a prefix, the absolute path becomes a subpath under dir.
                using (Image saved = Image.FromFile(Path.Combine(dir, prefix + dir + name)))
                    Assert.Equal((png ? ImageFormat.Png : ImageFormat.Jpeg, 40, 30), (saved.RawFormat, saved.Width, saved.Height));
                // Only the survey-picture branch reads the FTP parameter.
                Assert.Equal(png ? 1 : 0, db.Requests.Count);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void createQRCode_writes_a_png_once_creating_the_folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), file = Path.Combine(dir, "qr", "300.png");
            try
            {
                // An empty string means success, and the missing "qr" folder is created on the
                // way.
                Assert.Equal("", tool.createQRCode("https://m.example.com/house/300", file));
                byte[] first = File.ReadAllBytes(file);
                using (Image qr = Image.FromFile(file))
                    Assert.Equal((ImageFormat.Png, qr.Width, 0, 0), (qr.RawFormat, qr.Height, qr.Width % 4, (qr.Width / 4 - 8 - 21) % 4));

                // A second call with different text must leave the existing file byte for byte as
                // it was.
                tool.createQRCode("https://m.example.com/house/301", file);
                Assert.Equal(first, File.ReadAllBytes(file));
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }
    }
}
