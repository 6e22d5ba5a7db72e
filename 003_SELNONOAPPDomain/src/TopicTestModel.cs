/*
 * Holds one test question's title, TestAnswer, RightAnswer, Analysis, a TestID and an IsMulti int
 * flag; no answers are checked here.
 */
namespace SELNONO.APP.Domain
{
    public class TopicTestModel
    {
        public string TestTitle { get; set; }

        public string TestAnswer { get; set; }

        public string RightAnswer { get; set; }

        public string Analysis { get; set; }

        public int TestID { get; set; }

        public int IsMulti { get; set; }
    }
}
