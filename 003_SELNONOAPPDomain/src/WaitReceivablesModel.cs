/*
 * Holds one row keyed by ApplyID with EmplName, DeptName, EmplAcco, ApplyNum, IsPayFor,
 * TargetScore and Principal. ApplyLevel is a string here, unlike the int ApplyLevel in
 * StatisticalModel and EncourageListModel.
 */
namespace SELNONO.APP.Domain
{
    public class WaitReceivablesModel
    {
        public int ApplyID { get; set; }

        public string EmplName { get; set; }

        public string DeptName { get; set; }

        public string EmplAcco { get; set; }

        public int ApplyNum { get; set; }

        public int IsPayFor { get; set; }

        public string TargetScore { get; set; }

        public string Principal { get; set; }

        public string ApplyLevel { get; set; }
    }
}
