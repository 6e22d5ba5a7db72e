/*
 * Holds one topic's title, content, type and text, plus the position ints nowOrder, sumNum,
 * hasLearnNum, nextID and beforeId and the beforeIsAnswer and nowIsAnswer flags. Ints read 0 when
 * unset, so a 0 in nextID or beforeId cannot be told from an absent value.
 */
namespace SELNONO.APP.Domain
{
    public class TopicModel
    {
        public int TopicID { get; set; }

        public string TopicTitle { get; set; }

        public string TopicContent { get; set; }

        public string ContentType { get; set; }

        public int sumNum { get; set; }

        public int nextID { get; set; }

        public string CategoryTitle { get; set; }

        public int beforeId { get; set; }

        public int nowOrder { get; set; }

        public int beforeIsAnswer { get; set; }

        public int nowIsAnswer { get; set; }

        public int hasLearnNum { get; set; }

        public string TopicText { get; set; }
    }
}
