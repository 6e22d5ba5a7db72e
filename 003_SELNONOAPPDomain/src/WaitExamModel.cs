/*
 * Holds summary data: TopicNum, examNum, hasLearnNum and scoresNum counts, CategoryTitle and
 * BagTitle, and FirstTopicID and BagID. Every count and id is an int that reads 0 when unset.
 */
namespace SELNONO.APP.Domain
{
    public class WaitExamModel
    {
        public int TopicNum { get; set; }

        public string CategoryTitle { get; set; }

        public int FirstTopicID { get; set; }

        public int hasLearnNum { get; set; }

        public int examNum { get; set; }

        public string BagTitle { get; set; }

        public int BagID { get; set; }

        public int scoresNum { get; set; }
    }
}
