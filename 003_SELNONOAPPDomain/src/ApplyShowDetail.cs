namespace SELNONO.APP.Domain
{
    public class ApplyShowDetail
    {
        /// <summary>
        /// 下面申请的级别
        /// </summary>
        public int LevelDetail { get; set; }

        /// <summary>
        /// 指标值
        /// </summary>
        public string TargetScore { get; set; }
        /// <summary>
        /// 负责人
        /// </summary>
        public string Principal { get; set; }

        /// <summary>
        /// 奖励
        /// </summary>
        public string Reward { get; set; }

        /// <summary>
        /// Links this row to the EncourageID used by the other incentive records.
        /// </summary>
        public int EncourageID { get; set; }
    }
}
