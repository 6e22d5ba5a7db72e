/*
 * Pairs a FirstTopicID with an integer sumScores total; there is no logic.
 */
namespace SELNONO.APP.Domain
{
    public class ExamDataModel
    {
        public int FirstTopicID { get; set; }

        public int sumScores { get; set; }
    }
}
