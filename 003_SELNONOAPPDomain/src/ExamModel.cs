/*
 * Holds one exam item's id, title, answer text, AddTime as a string, an integer score, a bag
 * title, an IsMulti int flag and an analysis string; it only carries data.
 */
namespace SELNONO.APP.Domain
{
    public class ExamModel
    {
        public int ExamID { get; set; }

        public string ExamTitle { get; set; }

        public string AnswerContent { get; set; }

        public string AddTime { get; set; }

        public int Scores { get; set; }

        public string BagTitle { get; set; }

        public int IsMulti { get; set; }

        public string Analysis { get; set; }
    }
}
