namespace SELNONO.APP.Domain
{
    public class UpdateHasApplyModel
    {
        /// <summary>
        /// Holds the same fields as ApplyShowDetail and HasApplyModel, plus the department.
        /// </summary>
        public int IsSq { get; set; }

        public int LevelDetail { get; set; }

        public string TargetScore { get; set; }

        public string Principal { get; set; }

        public string Reward { get; set; }

        public int EncourageID { get; set; }

        public int ApplyNum { get; set; }

        public int IsPayFor { get; set; }

        public int IsActive { get; set; }

        public string DeptName { get; set; }

        public int DeptId { get; set; }
    }
}
