/*
 * Tests the CommonDAL calls for the training academy and the teacher lookup. Each Proc_LCXY_*
 * reply is scripted as one or two result tables, added in the order the DAL reads them. The tests
 * check the parameters sent, how the first table feeds the out model and the second feeds the
 * list, and what each method returns when fewer tables or no rows come back.
 */
using System.Linq;
using SELNONO.APP.Compoent;
using SqlServerStandIn;
using Xunit;

namespace SELNONO.APP.Tests
{
    public class J28_AcademyExamTests
    {
        readonly TdsServer db = StandIn.Reset();
        readonly string city = StandIn.City("remy");

        [Fact]
        public void SubmitExam_sends_the_answers_and_maps_the_score_and_the_results()
        {
            // The first table carries the overall score and the second the per-question results.
            // SubmitExam returns the second table and passes the first out through score.
            db.On("Proc_LCXY_Exam").Table(new[] { "FirstTopicID", "sumScores" }, new object[] { 31, 80 })
                .Table(new[] { "ExamID", "RightAnswer", "WrongAnswer" }, new object[] { 1, "A", "" }, new object[] { 2, "BC", "B" });

            // BagID and BagTitle come after the out score in the argument list, but the assertion
            // below shows them sent last, after @ExamContent.
            var results = CommonDAL.SubmitExam(7, 30, 5, "1:A|2:B", out var score, 9, "新人卷", city);

            Request q = db.Last("Proc_LCXY_Exam");
            Assert.Equal(new object[] { 7, 30, 5, "1:A|2:B", 9, "新人卷" }, new[] { "@EmplID", "@DeptID", "@CategoryID", "@ExamContent", "@BagID", "@BagTitle" }.Select(p => q[p]));
            Assert.Equal((31, 80), (score.FirstTopicID, score.sumScores));
            Assert.Equal(new[] { (1, "A", ""), (2, "BC", "B") }, results.Select(r => (r.ExamID, r.RightAnswer, r.WrongAnswer)));
        }

        [Theory]
        [InlineData(2, "销售入门")]
        [InlineData(1, "")]
        public void getLCXYCategoryList_takes_the_title_only_when_two_tables_come_back(int tables, string title)
        {
            // The reply is kept in a variable so the optional title table can be added before the
            // list table. Each Table call adds the next result set in order.
            var reply = db.On("Proc_LCXY_CategoryList");
            if (tables == 2) reply.Table(new[] { "CategoryTitle" }, new object[] { "销售入门" });
            reply.Table(new[] { "CategoryID", "CategoryTitle", "SonNum" }, new object[] { 5, "带看", 3 });

            // With only one table, that table is the category list and mainName comes back as an
            // empty string rather than null.
            var list = CommonDAL.getLCXYCategoryList(7, 2, out string mainName, city);

            Assert.Equal((7, 2), (db.Last("Proc_LCXY_CategoryList")["@EmplId"], db.Last("Proc_LCXY_CategoryList")["@ParentID"]));
            Assert.Equal(title, mainName);
            Assert.Equal((5, "带看", 3), (list.Single().CategoryID, list[0].CategoryTitle, list[0].SonNum));
        }

        [Theory]
        [InlineData(2, 12, 1)]
        [InlineData(1, 0, 0)]
        public void getLCXYTopicModel_maps_the_topic_and_tests_only_from_two_tables(int tables, int topic, int tests)
        {
            // The topic table is always scripted. In the one-table case the expected model has
            // TopicID 0 and an empty list, so the topic is only read when both tables are present.
            var reply = db.On("Proc_LCXY_Topic").Table(new[] { "TopicID", "TopicTitle", "nextID" }, new object[] { 12, "带看礼仪", 13 });
            if (tables == 2) reply.Table(new[] { "TestID", "TestTitle", "IsMulti" }, new object[] { 40, "第一题", 1 });

            var model = CommonDAL.getLCXYTopicModel(5, 7, 11, out var list, city);

            Request q = db.Last("Proc_LCXY_Topic");
            Assert.Equal((7, 5, 11), (q["@EmplId"], q["@CategoryID"], q["@NowTopicID"]));
            Assert.Equal((topic, tests), (model.TopicID, list.Count));
        }

        [Theory]
        [InlineData(1, "新人卷", 0)]
        [InlineData(2, "新人卷", 2)]
        [InlineData(5, null, 0)]
        public void getWaitExamModel_reads_the_questions_only_for_kinds_2_and_3(int kind, string bag, int questions)
        {
            db.On("Proc_LCXY_WaitExam").Table(new[] { "TopicNum", "BagTitle", "BagID" }, new object[] { 20, "新人卷", 9 })
                .Table(new[] { "ExamID", "ExamTitle", "Scores" }, new object[] { 1, "第一题", 5 }, new object[] { 2, "第二题", 5 });

            var model = CommonDAL.getWaitExamModel(5, 7, kind, out var list, city);

            Request q = db.Last("Proc_LCXY_WaitExam");
            Assert.Equal((5, 7, kind), (q["@CategoryID"], q["@EmplID"], q["@Kind"]));
            Assert.Equal((bag, questions), (model.BagTitle, list.Count));
        }

        [Theory]
        [InlineData(true, 85)]
        [InlineData(false, -1)]
        public void getTeacherList_gives_a_BeforeScore_of_minus_1_when_nothing_comes_back(bool row, int before)
        {
            // When row is false no reply is scripted. The model then keeps its defaults of ID 0
            // and a null name, with BeforeScore -1.
            if (row) db.On("from PxPlanDetail").Table(new[] { "ID", "EName1", "fenshu", "BeforeScore" }, new object[] { 3, "王老师", 90, 85 });

            var t = CommonDAL.getTeacherList(7, city);

            // @EmplID is still sent even when no row comes back.
            Assert.Equal(7, db.Last("from PxPlanDetail")["@EmplID"]);
            Assert.Equal((row ? 3 : 0, row ? "王老师" : null, before), (t.ID, t.EName1, t.BeforeScore));
        }
    }
}
