/*
 * Holds one row with EncourageID and MainID ids, ApplyNum, IsPayFor and IsActive as ints,
 * department and employee names, TargetScore and a string CreateTime; there is no logic.
 */
namespace SELNONO.APP.Domain
{
    public class HasApplyModel
    {
        public int EncourageID { get; set; }

        public int ApplyNum { get; set; }

        public int IsPayFor { get; set; }

        public string DeptName { get; set; }

        public string EmplName { get; set; }

        public string TargetScore { get; set; }

        public string CreateTime { get; set; }

        public int IsActive { get; set; }

        public int MainID { get; set; }
    }
}
