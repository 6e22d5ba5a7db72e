namespace SELNONO.APP.Domain
{
    /// <summary>
    /// 请假单详情
    /// </summary>
    public class LeaveModel : ProcessDetailModel
    {
        /// <summary>
        /// 请假单ID
        /// </summary>
        public int QjxxID { get; set; }
    }
}
