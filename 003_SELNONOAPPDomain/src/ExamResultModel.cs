/*
 * Holds an ExamID with its RightAnswer and WrongAnswer strings; it only carries data.
 */
namespace SELNONO.APP.Domain
{
    public class ExamResultModel
    {
        public int ExamID { get; set; }

        public string RightAnswer { get; set; }

        public string WrongAnswer { get; set; }
    }
}
