/*
 * Holds one row with ApplyLevel, TargetScore, a Num count, DeptName and EncourageID;
 * StatisticalListModel collects these rows into its lists.
 */
namespace SELNONO.APP.Domain
{
    public class StatisticalModel
    {
        public int ApplyLevel { get; set; }

        public string TargetScore { get; set; }

        public int Num { get; set; }

        public string DeptName { get; set; }

        public int EncourageID { get; set; }
    }
}
