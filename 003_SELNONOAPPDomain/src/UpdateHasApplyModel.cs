namespace SELNONO.APP.Domain
{
    public class UpdateHasApplyModel
    {
        /// <summary>
        /// Fields of ApplyShowDetail with HasApplyModel's ApplyNum, IsPayFor, IsActive and DeptName,
        /// plus IsSq and DeptId.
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
