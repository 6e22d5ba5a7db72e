/*
 * Holds a category's id and title with the integer fields SonNum, NowNum, IsColor, Scores and
 * isWaitExam; there is no behaviour.
 */
namespace SELNONO.APP.Domain
{
    public class LCXYCategoryModel
    {
        public int CategoryID { get; set; }

        public string CategoryTitle { get; set; }

        public int SonNum { get; set; }

        public int NowNum { get; set; }

        public int IsColor { get; set; }

        public int Scores { get; set; }

        public int isWaitExam { get; set; }
    }
}
